/*
 * Waits m_MaxAnima frames, then tweens the object once to m_TargetVec over 0.1 seconds. Meanwhile
 * it fades the texture in from 0 by 0.1 per frame, reaching full alpha after about 10 frames.
 */
using UnityEngine;

public class MoveAnima : MonoBehaviour {

	UITexture	m_selfTexture;
	public Vector3 m_TargetVec;
	public int	m_MaxAnima;
	int			m_nAnima;
	bool		m_isStartAnima;

	// Use this for initialization
	void Start () {
		m_selfTexture = GetComponent<UITexture>();
		m_selfTexture.alpha = 0.0f;
		StartAnima();
	}

	void Update () {
		if (m_nAnima < m_MaxAnima)
		{
			++m_nAnima;
		}
		else
		{
			if (m_isStartAnima)
			{
				TweenPosition.Begin(gameObject, 0.1f, m_TargetVec);
				m_isStartAnima = false;
			}
			if (m_selfTexture.alpha < 1.0f)
			{
				m_selfTexture.alpha += 0.1f;			
			}
		}
	}

	void StartAnima()
	{
		m_isStartAnima = true;
	}
}
