using UnityEngine;

public class ArrowPoint : MonoBehaviour {
	public float[] m_ShowTime;
	public float[] m_ShowTimeLast;
}
