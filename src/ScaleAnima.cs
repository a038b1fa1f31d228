/*
 * Shrinks the object from m_StartScaleVec back to its original scale while fading its texture in.
 * When done it plays its sound, makes the texture fully opaque and shows m_fubiao if it is set.
 */
using UnityEngine;

public class ScaleAnima : MonoBehaviour {

	Transform	m_selfTransform;
	Vector3	m_StartScale;
	public Vector3	m_StartScaleVec;
	public float m_ScaleSpeed;
	Vector3 m_SpeedScaleVec = new Vector3(0.1f,0.1f,0.1f);
	public GameObject m_fubiao;
	AudioSource	m_source;
	UITexture	m_Texture;
	
	bool _startAnima;
	// Use this for initialization
	void Start () {
		m_selfTransform = transform;
		m_StartScale = m_selfTransform.localScale;
		m_selfTransform.localScale = m_StartScaleVec;
		m_source = audio;
		m_Texture = GetComponent<UITexture>();
		m_Texture.alpha = 0.0f;
		PlayScaleAnima();
	}

	void Update () {
		if (_startAnima)
		{
			// Only x is compared. Each frame removes 0.1 * m_ScaleSpeed on every axis, so
			// shrinking from x 2 to 1 at speed 1 takes 10 frames.
			if (m_selfTransform.localScale.x > m_StartScale.x)
			{
				m_selfTransform.localScale -= m_SpeedScaleVec * m_ScaleSpeed;			
			}
			else
			{
				m_source.Play();
				m_Texture.alpha = 1f;
				_startAnima = false;
				if (m_fubiao != null)
				{
					m_fubiao.SetActive(true);
				}
			}
			
			if (m_Texture.alpha < 1.0f)
			{
				m_Texture.alpha += 0.1f;			
			}
		}
	}
	
	void PlayScaleAnima()
	{
		_startAnima = true;
	}
}
