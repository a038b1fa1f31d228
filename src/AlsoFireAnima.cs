/*
 * Makes a recoil-style kick: fireAnima pushes the transform by m_TargetFen from its current spot,
 * and each frame Update moves it back by 6% of m_TargetFen until GameDistance to the start
 * position is 0.5 or less.
 */
using UnityEngine;

public class AlsoFireAnima : MonoBehaviour {

	public Vector3 m_TargetFen;
	private Transform m_selfTransform;
	public Vector3 m_startPos;

	// Use this for initialization
	void Start () 
	{
		m_selfTransform = this.transform;
		m_startPos = m_selfTransform.localPosition;
	}

	// Update is called once per frame
	void Update () 
	{
		subAnima();
	}

	void subAnima()
	{
		if(GameFunc.getInstance.GameDistance(m_startPos,m_selfTransform.localPosition) > 0.5f)
		{
			m_selfTransform.localPosition -= m_TargetFen*0.06f;
		}
	}
	public void fireAnima()
	{
		Vector3 tmpPos = m_selfTransform.localPosition + m_TargetFen;
		if(GameFunc.getInstance.GameDistance(m_startPos,tmpPos) < 30)
		{
			m_selfTransform.localPosition = tmpPos;
		}
		else
		{
			// If the push would reach 30 or more from the start, the transform jumps to ten steps
			// out instead.
			m_selfTransform.localPosition = m_startPos + m_TargetFen*10f;
		}
	}
}
