/*
 * Countdown display driven by static state. TimePanelSet calls setGameTime, and the first GameTime
 * instance to run Update afterwards claims the static start flag and begins counting. Type 1 shows
 * minutes and seconds on a UILabel, blinking in the last ten seconds. Type 2 scales its height by
 * the elapsed fraction and pulses its texture alpha once time runs out.
 */
using UnityEngine;

public class GameTime : MonoBehaviour {

	private static float m_leftTime;
	
	private static float m_maxLeftTime = -1;
	
	private static int m_nType;
	
	private string m_format = "{0:D2}:{1:00.00}";
	
	private UILabel m_show_1;
	
	private Transform m_show_2;
	
	private UITexture m_show_2_Texture;
	
	private float m_backTime;
	
	private float m_shanTimeBack;
	
	private float m_continueTime = 0.3f;
	
	private bool t_shan = false;
	
	private Vector3 m_Show2_Vec = new Vector3(1,0,1);
	
	private static bool _isTimeStart = false;
	
	private bool _isTimeUpdate = false;
	
	void Start () {
		
		m_backTime = Time.time;
		m_shanTimeBack = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(_isTimeStart)
		{
			if(m_nType == 1)
			{
				m_show_1 = GetComponent<UILabel>();
			}
			else if(m_nType == 2)
			{
				m_show_2 = transform;
				m_show_2_Texture = m_show_2.GetComponent<UITexture>();
			}
			
			_isTimeStart = false;
			_isTimeUpdate = true;
		}
		
		if(_isTimeUpdate)
		{
			TimeUpdate();
		}
		
	}
	
	private void TimeUpdate ()
	{
		// Paused frames only move m_backTime, so paused time is never subtracted.
		if(GameControl.getInstance.GameStatus != GameControl.enGameStatus.pause)
		{
			float t_time = Time.time-m_backTime;
			
			m_backTime = Time.time;
			
			m_leftTime -= t_time;
			
			if(m_nType == 1)
			{
				// Example: 75.5 seconds left shows 01:15.50; a slightly negative remainder gives 0
				// minutes and seconds clamped to 0.
				int t_minute = (int)(m_leftTime/60);
				
				float t_seconds = m_leftTime - t_minute*60;
				
				if(t_minute == 0 && t_seconds <= 10 && (Time.time  - m_shanTimeBack) >= m_continueTime)
				{
				    if(t_shan)
					{
						Color t_color = new Color(0.768627451f,0.254901961f,0.08627451f);
					    m_show_1.color = t_color;
					}
					else
					{
						Color t_color = new Color(0.423529412f,0.08627451f,0.08627451f);
					    m_show_1.color = t_color;
					}
					
					t_shan = !t_shan;
					
					m_shanTimeBack = Time.time;
				}
				
				if(t_seconds <= 0)
				{
					t_seconds = 0;
				}
				
				m_show_1.text = string.Format(m_format,t_minute,t_seconds);
			}
			else if(m_nType == 2)
			{
				// setGameTime overwrites the -1 sentinel, so this fetch happens only if it was
				// never called or was given -1.
				if(m_maxLeftTime == -1)
				{
					m_maxLeftTime = EnemyController.getInstance.getGameTime();
					
					m_leftTime = m_maxLeftTime;
				}
				else
				{
					if(m_leftTime <= 0)
					{
						m_leftTime = 0;
					}
					
					if(m_leftTime > 0)
					{
						// Example: 60 seconds total with 45 left gives a height scale of 0.25; x
						// and z stay 1.
						m_Show2_Vec.y = (m_maxLeftTime-m_leftTime)/m_maxLeftTime;
						
						m_show_2.localScale = m_Show2_Vec;
					}
					else if(m_Show2_Vec.y != 1)
					{
						m_Show2_Vec.y = 1;
						
						m_show_2.localScale = m_Show2_Vec;
					}
					else if(m_Show2_Vec.y == 1)
					{
						// Once the bar is full, alpha moves 0.01 per frame between 0.7 and 1.
						if(t_shan)
						{
							if(m_show_2_Texture.alpha < 1)
							{
								m_show_2_Texture.alpha+=0.01f;
							}
							else
							{
								t_shan = false;
							}
						}
						else
						{
							if(m_show_2_Texture.alpha > 0.7f)
							{
								m_show_2_Texture.alpha -= 0.01f;
							}
							else
							{
								t_shan = true;
							}
						}
					}
				}
			}
		}
		else
		{
			m_backTime = Time.time;
		}
	}
	
	public static void setGameTime(int nType,float fTime)
	{
		m_nType = nType;
		
		m_leftTime = fTime;
		
		m_maxLeftTime = fTime;
		
		_isTimeStart = true;
	}
	
	/// <summary>
	/// Setting true zeroes the time in type 2, filling the bar at once; false does nothing.
	/// </summary>
	public static  bool playerShoot {
		set {
			if(value)
			{
				if(m_nType == 2)
				{
					m_leftTime = 0;
				}
			}
		}
	}
}
