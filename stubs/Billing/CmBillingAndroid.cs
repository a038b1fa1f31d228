// Stand-in for the carrier billing SDK's Unity wrapper (CmBillingAndroid). It is a stand-in that
// answers every payment UNPAID, as it ships. Only a test's own call to SetAnswerForTest may make it
// answer paid; no setting, environment variable or start flag changes that.
// Answers come on a later frame than the request, through a small hidden object that survives scene
// loads (made again if it is gone). A fresh engine (whose objects are all gone) starts unpaid again,
// and payments still waiting when the engine was reset are dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CmBillingAndroid
{
	private static CmBillingAndroid s_instance;

	public static CmBillingAndroid Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new CmBillingAndroid();
			}
			return s_instance;
		}
	}

	private CmBillingAnswerer m_answerer;

	public void InitializeApp()
	{
	}

	/// <summary>Whether the phone's settings have game music on; here it always is.</summary>
	public bool IsMusicEnabled()
	{
		return true;
	}

	/// <summary>The SDK's exit dialog; there is no such UI here, so nothing happens.</summary>
	public void ExitWithUI()
	{
	}

	/// <summary>
	/// Asks to pay for payCode. onResult gets the answer on a later frame: false (unpaid) unless a
	/// test has called SetAnswerForTest(true) in this engine run.
	/// </summary>
	public void Pay(string payCode, Action<bool> onResult)
	{
		Answerer().Enqueue(onResult);
	}

	/// <summary>
	/// For tests only: the answer later payments get, until the engine is reset.
	/// </summary>
	public void SetAnswerForTest(bool paid)
	{
		Answerer().SetAnswer(paid);
	}

	private CmBillingAnswerer Answerer()
	{
		if (m_answerer == null)
		{
			GameObject go = new GameObject("CmBillingAndroid");
			go.hideFlags = HideFlags.HideInHierarchy;
			UnityEngine.Object.DontDestroyOnLoad(go);
			m_answerer = go.AddComponent<CmBillingAnswerer>();
		}
		return m_answerer;
	}
}

/// <summary>
/// CmBillingAndroid's hidden helper: holds the answer and the waiting payments, and answers each in
/// its Update on the first frame after the one it was asked in.
/// </summary>
public class CmBillingAnswerer : MonoBehaviour
{
	private struct Waiting
	{
		public Action<bool> onResult;
		public bool paid;
		public int frame;
	}

	private bool m_paid = false;

	private readonly List<Waiting> m_waiting = new List<Waiting>();

	internal void SetAnswer(bool paid)
	{
		m_paid = paid;
	}

	internal void Enqueue(Action<bool> onResult)
	{
		Waiting w = new Waiting();
		w.onResult = onResult;
		w.paid = m_paid;
		w.frame = Time.frameCount;
		m_waiting.Add(w);
	}

	void Update()
	{
		List<Waiting> due = m_waiting.FindAll(w => w.frame < Time.frameCount);
		if (due.Count == 0)
		{
			return;
		}
		m_waiting.RemoveAll(w => w.frame < Time.frameCount);
		for (int i = 0; i < due.Count; i++)
		{
			if (due[i].onResult != null)
			{
				due[i].onResult(due[i].paid);
			}
		}
	}
}
