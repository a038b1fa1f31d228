/*
 * Keeps a sprite animation frozen at zero frames per second until Test sets 15, then hides the
 * sprite once that run stops.
 */
using UnityEngine;

public class RunAnimation : MonoBehaviour {
	
	UISpriteAnimation m_spriteAnimation = null;
	
	UISprite m_sprite = null;

	// Use this for initialization
	void Start () {
		
		m_spriteAnimation = GetComponent<UISpriteAnimation>();
		m_spriteAnimation.framesPerSecond = 0;
		
		m_sprite = GetComponent<UISprite>();
		m_sprite.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		// The nonzero rate check keeps the sprite visible while the animation is still frozen.
		if(m_spriteAnimation && !m_spriteAnimation.isPlaying && m_spriteAnimation.framesPerSecond != 0)
		{
			if(m_sprite.enabled)
			{
				m_sprite.enabled = false;
			}
		}
	}
	
	public void Test()
	{
		m_spriteAnimation.framesPerSecond = 15;
	}
}
