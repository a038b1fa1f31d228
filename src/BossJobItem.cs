/*
 * Fills a boss-job card for the player's current region. Start loads the boss portrait from the
 * current region and mission. setInfo, which other code calls, fills the cost, reward and entry
 * conditions, but only when the given region is the player's current one. The condition result is
 * kept in m_hasNotEnough, which other code reads through getNotEnough or overwrites with
 * setNotEnough.
 */
using UnityEngine;

public class BossJobItem : MonoBehaviour, JobItemInterface
{
    public UITexture m_head;
    public UILabel[] m_moneyNum;
    public UILabel m_castNum;
    public EnterAttrItemManage m_enterManage;

    public UIButton m_button;

    void Start()
    {
        loadBoss();
    }

    private bool m_hasNotEnough = false;

    /// <summary>
    /// 任务信息初始化
    /// </summary>
    public void setInfo(int mapRegion)
    {
        // Both progress values are 1-based, so they are turned into 0-based indexes for the map
        // tables.
        int mapSnip = PlayerData.Instance.MapBlackOps - 1;
        int mapMax = PlayerData.Instance.MapRegion - 1;

        // Regions before the current one hide the button; regions past it change nothing.
        if (mapRegion < mapMax)
        {
            m_button.gameObject.SetActive(false);
        }
        else if (mapRegion == mapMax)
        {
            #region 设置3星任务信息
            SmallMapStruct map = TSingleton<MapManage>.Instance.m_map[mapMax].m_snipJob[mapSnip];

            m_castNum.text = "-" + TSingleton<MapManage>.Instance.m_map[mapMax].getSnipCast();

            int moneyNumber = map.getBaseMoney();

            // The reward goes into one of four labels chosen by digit count after all are hidden:
            // 7 uses label 0, 85 label 1, 850 label 2, and 1200 or more label 3, so at least four
            // labels are needed.
            for (int p = 0; p < m_moneyNum.Length; p++)
            {
                m_moneyNum[p].gameObject.SetActive(false);
            }

            if (moneyNumber < 10)
            {
                m_moneyNum[0].gameObject.SetActive(true);
                m_moneyNum[0].text = string.Empty + moneyNumber;
            }
            else if (moneyNumber < 100)
            {
                m_moneyNum[1].gameObject.SetActive(true);
                m_moneyNum[1].text = string.Empty + moneyNumber;
            }
            else if (moneyNumber < 1000)
            {
                m_moneyNum[2].gameObject.SetActive(true);
                m_moneyNum[2].text = string.Empty + moneyNumber;
            }
            else
            {
                m_moneyNum[3].gameObject.SetActive(true);
                m_moneyNum[3].text = string.Empty + moneyNumber;
            }

            // Stores the entry manager's condition result before the button is shown.
            m_hasNotEnough = m_enterManage.setInfo(mapRegion, MapType.SnipMap, mapSnip);
            m_button.gameObject.SetActive(true);

            #endregion
        }
        else
        {

        }
    }

    /// <summary>
    /// 加载boss头像
    /// </summary>
    void loadBoss()
    {
        int mission = PlayerData.Instance.MapBlackOps;
        int region = PlayerData.Instance.MapRegion;

        // Regions 1 to 4 each have their own portrait table, indexed by mission minus one; any
        // other region leaves the texture as it was.
        switch (region)
        {
            case 1:
                m_head.mainTexture = GoodsList.getInstance.m_region1BossImage[mission - 1];
                break;
            case 2:
                m_head.mainTexture = GoodsList.getInstance.m_region2BossImage[mission - 1];
                break;
            case 3:
                m_head.mainTexture = GoodsList.getInstance.m_region3BossImage[mission - 1];
                break;
            case 4:
                m_head.mainTexture = GoodsList.getInstance.m_region4BossImage[mission - 1];
                break;
        }
    }

    public bool getNotEnough()
    {
        return m_hasNotEnough;
    }

    public void setNotEnough(bool notEnough)
    {
        m_hasNotEnough = notEnough;
    }
}
