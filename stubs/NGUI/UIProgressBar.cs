// Stand-in for NGUI's UIProgressBar: a bar whose fill is a value from 0 to 1, and the onChange list
// of what a drag on it calls (the host's tap finds a slider by it).
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] private float m_value = 1f;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public float value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}
