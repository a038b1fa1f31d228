/*
 * Shows three toggles backed by the PlayerPrefs keys bgMusic, audioMusic and effect, each drawn as
 * a normal object and a hui object. Start reads the stored values into fields and activates one
 * object of each pair. Each click method flips its field, swaps the pair and writes its key at
 * once. close runs the optional end callback, writes all three keys again and hides the panel.
 */
using UnityEngine;

public class SettingManage : MonoBehaviour {

    public delegate void endFunction();
    public endFunction m_endCallBack;

    public GameObject m_parent;

    public GameObject m_effect;
    public GameObject m_effect_hui;
    public GameObject m_music;
    public GameObject m_music_hui;
    public GameObject m_bg;
    public GameObject m_bg_hui;

    /// <summary>
    /// A value of 0 shows the normal object and any other value shows the hui object. Start and the
    /// click handlers treat any non-zero value like 1, and the handlers flip it to 0.
    /// </summary>
    private int m_bgMusic;
    private int m_audioMusic;
    private int m_eff;

	// Use this for initialization
	void Start () {

        try
        {
            m_bgMusic = PlayerPrefs.GetInt("bgMusic");
        }
        catch (System.Exception)
        {
            m_bgMusic = 0;
        }

        try
        {
            m_audioMusic = PlayerPrefs.GetInt("audioMusic");
        }
        catch (System.Exception)
        {
            m_audioMusic = 0;
        }

        try
        {
            // A missing key reads as 0, so effects start with the normal object shown. The default
            // of 1 applies only if GetInt throws.
            m_eff = PlayerPrefs.GetInt("effect");
        }
        catch (System.Exception)
        {
            m_eff = 1;
        }

        if (m_bgMusic == 0)
        {
            m_bg.SetActive(true);
            m_bg_hui.SetActive(false);
        }
        else
        {
            m_bg.SetActive(false);
            m_bg_hui.SetActive(true);
        }

        if (m_audioMusic == 0)
        {
            m_music.SetActive(true);
            m_music_hui.SetActive(false);
        }
        else
        {
            m_music.SetActive(false);
            m_music_hui.SetActive(true);
        }

        if (m_eff == 0)
        {
            m_effect.SetActive(true);
            m_effect_hui.SetActive(false);
        }
        else
        {
            m_effect.SetActive(false);
            m_effect_hui.SetActive(true);
        }
	}

    public void clickYXMusic()
    {
        if (m_audioMusic == 0)
        {
            m_music.SetActive(false);
            m_music_hui.SetActive(true);
            m_audioMusic = 1;
        }
        else
        {
            m_music.SetActive(true);
            m_music_hui.SetActive(false);
            m_audioMusic = 0;
        }
        PlayerPrefs.SetInt("audioMusic", m_audioMusic);
    }

    public void clickBGMusic()
    {
        if (m_bgMusic == 0)
        {
            m_bg.SetActive(false);
            m_bg_hui.SetActive(true);

            m_bgMusic = 1;
        }
        else
        {
            m_bg.SetActive(true);
            m_bg_hui.SetActive(false);

            m_bgMusic = 0;

        }
        PlayerPrefs.SetInt("bgMusic", m_bgMusic);
        // Only the background toggle notifies UISwitchInputControl. BgAudioInit runs after the key
        // is saved, so the new value is already in PlayerPrefs.
        UISwitchInputControl.getInstance.BgAudioInit();
    }

    public void clickEffect()
    {
        if (m_eff == 0)
        {
            m_effect.SetActive(false);
            m_effect_hui.SetActive(true);
            m_eff = 1;
        }
        else
        {
            m_effect.SetActive(true);
            m_effect_hui.SetActive(false);
            m_eff = 0;
        }
        PlayerPrefs.SetInt("effect", m_eff);
    }

    /// <summary>
    /// The callback runs before the keys are written and the panel is hidden.
    /// </summary>
    public void close()
    {
        if (m_endCallBack != null)
        {
            m_endCallBack();
        }
        PlayerPrefs.SetInt("audioMusic", m_audioMusic);
        PlayerPrefs.SetInt("bgMusic", m_bgMusic);
        PlayerPrefs.SetInt("effect", m_eff);
        m_parent.SetActive(false);
    }
}
