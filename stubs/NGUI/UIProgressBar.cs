// Stand-in for NGUI's UIProgressBar: a bar whose fill is a value from 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] private float m_value = 1f;

	public float value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}
