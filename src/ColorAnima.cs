using UnityEngine;

public class ColorAnima : MonoBehaviour {

	UITexture	m_selfTexture;
	int			m_nIndex;
	float		m_alpha = 0.1f;
	public float m_speed;

	// Use this for initialization
	void Start () {
		m_selfTexture = GetComponent<UITexture>();
	}

	// Update is called once per frame
	void Update () {
		// Every m_speed frames, alpha moves 0.1 and bounces between 0 and 1. A float % 0 gives
		// NaN, so m_speed 0 never steps.
		if (m_nIndex % m_speed == 0)
		{
			if (m_selfTexture.alpha >= 1.0f)
			{
				m_alpha = -0.1f;
			}
			else if (m_selfTexture.alpha <= 0.0f)
			{
				m_alpha = 0.1f;
			}
			
			m_selfTexture.alpha += m_alpha;
		}
		
		++m_nIndex;
	}
}
