using UnityEngine;

/// <summary>
/// The heavy gunner's machine gun (the item its spawner places). HeavyEnemy fires it when it
/// reaches it; EnemySet stops it when the gunner dies and silences it for the final-shot camera.
/// </summary>
// 重机枪
public class EnemyHeavyGun : MonoBehaviour {

	public GameObject m_fireEffect;		// 枪口火光
	public AudioClip m_shootAudio;		// 开火声音

	private AudioSource m_audioSource;
	private bool m_isShooting = false;

	void Start () {
		if (m_fireEffect != null && !m_isShooting) {
			m_fireEffect.SetActive(false);
		}
	}

	// 开火
	public void shoot() {
		m_isShooting = true;
		if (m_fireEffect != null) {
			m_fireEffect.SetActive(true);
		}
		if (PlayerPrefs.GetInt("audioMusic") == 0 && m_shootAudio != null) {
			m_audioSource = GetComponent<AudioSource>();
			if (m_audioSource == null) {
				m_audioSource = gameObject.AddComponent<AudioSource>();
			}
			m_audioSource.clip = m_shootAudio;
			m_audioSource.loop = true;
			m_audioSource.Play();
		}
	}

	// 停火
	public void shootStop() {
		m_isShooting = false;
		if (m_fireEffect != null) {
			m_fireEffect.SetActive(false);
		}
		stopMusic();
	}

	// 停止声音
	public void stopMusic() {
		if (m_audioSource != null) {
			m_audioSource.Stop();
		}
	}
}
