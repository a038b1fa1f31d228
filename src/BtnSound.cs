/*
 * Enables this object's UIPlaySound when the saved audioMusic setting is 0 and disables it
 * otherwise, and SoundState can apply a new value later.
 */
using UnityEngine;

public class BtnSound : MonoBehaviour {
	private UIPlaySound m_sound;
	private int m_audioMusic;

	// Use this for initialization
	void Start () {
		m_sound = GetComponent<UIPlaySound>();

		m_audioMusic = PlayerPrefs.GetInt("audioMusic");
		SoundState(m_audioMusic);
	}

	public void SoundState(int num)
	{
		m_audioMusic = num;

		if(num == 0)
		{
			if(m_sound != null)
				m_sound.enabled = true;
		}
		else
		{
			if(m_sound != null)
				m_sound.enabled = false;
		}
	}
}
