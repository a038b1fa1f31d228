/*
 * Shows the number of kill awards not yet collected, re-read from PlayerData at start and then
 * every three seconds.
 */
using UnityEngine;

public class Achievement2Num : MonoBehaviour {
    public UILabel m_Label;
    private float m_UpdateTime;
    public GameObject m_EffectTexture;
    private UITexture m_QuanTexture;

	// Use this for initialization
	void Start () {
        m_QuanTexture = this.GetComponent<UITexture>();
        AchievementNumUpdate();
        m_UpdateTime = Time.time + 3.0f;
	}
	
	// Update is called once per frame
	void Update () {

        if (m_UpdateTime < Time.time)
        {
            m_UpdateTime = Time.time + 3.0f;
            AchievementNumUpdate();
        }
	}

    private void AchievementNumUpdate()
    {
        int num = PlayerData.Instance.getKillAwardNotGetNum();
        // Zero or less hides the effect object and makes this object's UITexture transparent, and
        // a positive count reverses both. Each switch happens only when activeSelf changes, and
        // the label gets the number every time.
        if (num <= 0)
        {
            if (m_EffectTexture.activeSelf)
            {
                m_EffectTexture.SetActive(false);
                m_QuanTexture.alpha = 0;
            }
        }
        else
        {
            if (!m_EffectTexture.activeSelf)
            {
                m_EffectTexture.SetActive(true);
                m_QuanTexture.alpha = 1;
            }

        }
        m_Label.text = num.ToString();
    }
}
