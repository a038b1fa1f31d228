using UnityEngine;

/// <summary>
/// An arrow in the level pointing at something (the tutorial puts one over the radio box). Its
/// children are shown during the spans set by m_ShowTime (start, seconds after it appears) and
/// m_ShowTimeLast (length), hidden between them, and it goes away once the last span is over.
/// </summary>
public class ArrowPoint : MonoBehaviour {
	public float[] m_ShowTime;
	public float[] m_ShowTimeLast;

	private float m_startTime;
	private bool m_isShow = true;

	void Start () {
		m_startTime = Time.time;
		ShowUpdate();
	}

	void Update () {
		ShowUpdate();
	}

	private void ShowUpdate () {
		if (m_ShowTime == null || m_ShowTimeLast == null) {
			return;
		}
		float t = Time.time - m_startTime;
		bool show = false;
		bool over = true;
		for (int i = 0; i < m_ShowTime.Length && i < m_ShowTimeLast.Length; i++) {
			if (t >= m_ShowTime[i] && t < m_ShowTime[i] + m_ShowTimeLast[i]) {
				show = true;
			}
			if (t < m_ShowTime[i] + m_ShowTimeLast[i]) {
				over = false;
			}
		}
		if (over) {
			Destroy(gameObject);
			return;
		}
		if (show != m_isShow) {
			m_isShow = show;
			foreach (Transform child in transform) {
				child.gameObject.SetActive(show);
			}
		}
	}
}
