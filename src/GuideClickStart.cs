using UnityEngine;


public class GuideClickStart : MonoBehaviour
{
    public GameObject m_guide;

    private bool m_type = false;
    private bool m_nowType = false;

    void Start()
    {
        gameObject.GetComponent<GuideShouAnim>().runAnim();
        gameObject.GetComponent<UITexture>().enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        // Shown in region 1 up to map 10, only while m_guide is hidden.
        if (PlayerData.Instance.MapPrimary <= 10 && PlayerData.Instance.MapRegion == 1 && !m_guide.activeSelf)
        {
            m_type = true;
        }
        else
        {
            m_type = false;
        }

        if (m_type && !m_nowType)
        {
            gameObject.GetComponent<UITexture>().enabled = true;
            m_nowType = true;
        }
        else if(!m_type && m_nowType)
        {
            gameObject.GetComponent<UITexture>().enabled = false;
            m_nowType = false;
        }
    }
}
