using UnityEngine;
using System.Collections.Generic;

public class NGUIzAnima : MonoBehaviour {
	
	public List<Texture2D> Animas = new List<Texture2D>();  // 动画图片
	UITexture m_mainTexture;
	
	int m_frame = 0;
	public int m_speed;
	int m_speedO = 0;
	
	public bool m_isPlayOnAwake = true;
	// Use this for initialization
	void Start () {
		m_mainTexture = GetComponent<UITexture>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if (m_isPlayOnAwake)
		{
			// On the first update only, switching off and on fires OnDisable and OnEnable once.
			if (m_speedO == 0)
			{
				gameObject.SetActive(false);
				gameObject.SetActive(true);
			}
			
			// A speed of 0 plays a frame every update.
			if (m_speed == 0 || m_speedO % m_speed == 0)
			{
				PlayAnimation();
			}

			++m_speedO;
		}
	}
	
	void PlayAnimation()
	{
		m_mainTexture.mainTexture = Animas[m_frame];
		// Wraps to frame 0 after the last one. With m_speed 3, each frame stays for 3 updates.
		if (m_frame >= Animas.Count - 1)
		{
			m_frame = 0;
		}
		else
		{
			++m_frame;
		}
	}
	
	
	/// <summary>
	/// Resuming keeps m_frame and m_speedO, so playback continues where it stopped.
	/// </summary>
	public void StartPlay()
	{
		m_isPlayOnAwake = true;
	}
	
	public void StopPlay()
	{
		m_isPlayOnAwake = false;
	}
	
}
