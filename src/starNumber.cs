/*
 * Plays a chain of star animations. A star starts only after both playAnimation and setplay are
 * called, and the star with m_starId 1 sets its own play flag every frame. When its animation
 * ends, it shows its child texture for half a second and calls setplay on m_nextObject's star.
 */
using UnityEngine;

public class starNumber : MonoBehaviour {
	
	public int m_allStar = 3;
	
	private UISpriteAnimation m_spritAnimation;
	
	private bool m_playAnimaiton;
	
	private bool m_shouldPlay;
	
	public GameObject m_nextObject;
	
	private bool m_firstvisit = true;
	
	public int m_starId;
	
	private UITexture m_texture;
	
	private float m_backTime;
	private float m_showTime = 0.5f;

	// Use this for initialization
	void Start () {
	
		m_spritAnimation = GetComponent<UISpriteAnimation>();
		
		m_texture = GetComponentInChildren<UITexture>();
		
		if(m_texture)
		{
		    m_texture.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(m_starId == 1)
		{
			setplay();
		}
		
		if(m_playAnimaiton && m_shouldPlay)
		{
			if(m_firstvisit)
			{
				m_spritAnimation.framesPerSecond = 30;
			   m_firstvisit = false;	
			}
		}
		
		if(m_texture != null && m_texture.enabled)
		{
			if((Time.time-m_backTime) >= m_showTime)
			{
				m_texture.enabled = false;
			}
		}
		
		if(m_spritAnimation && m_playAnimaiton && m_shouldPlay && !m_spritAnimation.isPlaying && m_spritAnimation.framesPerSecond != 0)
		{
			// Setting the rate to 0 keeps this block from running again.
			m_spritAnimation.framesPerSecond = 0;
			
			if(m_texture != null)
			{
				m_backTime = Time.time;
				
				m_texture.enabled = true;
			}
			if(m_nextObject != null)
			{
				m_nextObject.GetComponent<starNumber>().setplay();
			}
		}
	}
	
	public void playAnimation()
	{
		m_playAnimaiton = true;
	}
	
	public void setplay()
	{
		m_shouldPlay = true;
	}
}
