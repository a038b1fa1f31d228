/*
 * Plays or pauses this object's AudioSource from the saved bgMusic setting: 0 plays and any other
 * value pauses.
 */
using UnityEngine;

public class BgMusic : MonoBehaviour {
	private AudioSource m_audio;
	private int m_bgMusic;

	// Use this for initialization
	void Start () {
		m_audio = GetComponent<AudioSource>();

		m_bgMusic = PlayerPrefs.GetInt("bgMusic");
		SoundState(m_bgMusic);
	}

	public void SoundState(int bgMusic)
	{
		m_bgMusic = bgMusic;

		if(bgMusic == 0)
			m_audio.Play();
		else
			m_audio.Pause();
	}
}
