/*
 * Decides once at Start whether this icon is visible, and hides it later when PlayerData reports
 * it bought. It stays visible only when all of these hold: PhoneType and SwitchYD are both 1, the
 * player is not in region 1 below MapPrimary 6, getLockInfo(7) is 0, and the Umeng online
 * parameter xinshou is non-empty and not "true". Update hides it when m_isBuyXinshou is raised and
 * getLockInfo(7) has become 1.
 */
using UnityEngine;

public class XinshouIco : MonoBehaviour {

    private bool m_show = false;

	// Use this for initialization
	void Start () {

        if (PlayerData.Instance.PhoneType == 1
            && PlayerData.Instance.SwitchYD == 1)
        {
            if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 6)
            {
                gameObject.SetActive(false);
            }
            else if (PlayerData.Instance.getLockInfo(7) == 0)
            {
                int nTemp = 1;
                try
                {
                }
                catch (System.Exception)
                {
                    nTemp = 1;
                }

                // An empty or missing parameter keeps nTemp at 1 and hides the icon. The string
                // "true" also hides it, and any other value shows it.
                string strTemp = Umeng.Analytics.GetConfigParamForKey("xinshou");
                if (!string.IsNullOrEmpty(strTemp))
                {
                    if ("true".Equals(strTemp))
                    {
                        nTemp = 1;
                    }
                    else
                    {
                        nTemp = 0;
                    }
                }

                if (nTemp == 0)
                {
                    m_show = true;
                    gameObject.SetActive(true);
                }
                else
                {
                    m_show = false;
                    gameObject.SetActive(false);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
	}

    void Update()
    {
        // The flag is cleared as soon as it is seen, whether or not the icon hides. Hiding happens
        // only if Start had shown the icon.
        if (PlayerData.Instance.m_isBuyXinshou)
        {
            PlayerData.Instance.m_isBuyXinshou = false;
            if (m_show && PlayerData.Instance.getLockInfo(7) == 1)
            {
                m_show = false;
                gameObject.SetActive(false);
            }
        }
    }

}
