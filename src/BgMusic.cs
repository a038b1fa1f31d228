using UnityEngine;

public class BgMusic : MonoBehaviour {
	private AudioSource m_audio;
	private int m_audioMusic;

	// Use this for initialization
	void Start () {
		m_audio = GetComponent<AudioSource>();

		m_audioMusic = PlayerPrefs.GetInt("bgMusic");
		SoundState(m_audioMusic);
	}

	public void SoundState(int num)
	{
		m_audioMusic = num;

		if(num == 0)
			m_audio.Play();
		else
			m_audio.Pause();
	}
}
