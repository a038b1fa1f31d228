/*
 * Plays one-shot sound effects through the AudioSource on the same object, reached through a
 * scene-wide cached lookup. Start must run before PlayOneShot, because the source is cached there.
 */
using UnityEngine;
/// <summary>
/// 游戏音效控制
/// </summary>
public class GameAudioControl : MonoBehaviour
{
    private AudioSource m_AudioSource;
    private static GameAudioControl _instance;
    public static GameAudioControl getInstance {
        get {
            if(_instance == null) {
                _instance = (GameAudioControl) FindObjectOfType(typeof(GameAudioControl));
                if(_instance == null) {
                    Debug.LogError ("There needs to be one active UIInputControl script on a GameObject in your scene.");
                }
            }
            return _instance;
        }
    }

    // Use this for initialization
	void Start () {
	
        m_AudioSource = audio;
	}
	
    /// <summary>
    /// 播音
    /// </summary>
    /// <param name="clip"></param>
    /// <param name="volume"></param>
    public void PlayOneShot(AudioClip clip, float volume) {
        // An audioMusic value of 0, which is also the value when the key is unset, means sound is
        // on; any other value mutes the effect.
        if (PlayerPrefs.GetInt("audioMusic") == 0)
            m_AudioSource.PlayOneShot(clip, volume);
    }
}
