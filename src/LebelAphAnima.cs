using UnityEngine;

public class LebelAphAnima : MonoBehaviour {

	UILabel	m_selfLabel;
	int			m_nIndex;
	float		m_alpha = 0.1f;
	public float m_speed;

	// Use this for initialization
	void Start () {
		m_selfLabel = GetComponent<UILabel>();
	}

	// Update is called once per frame
	void Update () {
		if (m_nIndex % m_speed == 0)
		{
			if (m_selfLabel.alpha >= 1.0f)
			{
				m_alpha = -0.1f;
			}
			else if (m_selfLabel.alpha <= 0.0f)
			{
				m_alpha = 0.1f;
			}
			
			m_selfLabel.alpha += m_alpha;
		}
		
		++m_nIndex;
	}
}
