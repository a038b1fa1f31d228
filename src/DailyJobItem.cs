/*
 * Fills the daily challenge card from the current region and daily challenge: reward, task text,
 * the name of the required gun and its image. setInfo must be called from outside and ends by
 * loading the gun image. The not-enough flag is changed only through setNotEnough.
 */
using UnityEngine;

public class DailyJobItem : MonoBehaviour, JobItemInterface
{
    public GameObject m_parent;

    public UILabel m_castNum;

    public UILabel[] m_moneyNum;

    public UITexture m_gun;
    public UILabel m_gunName;

    public UILabel m_des;

    private bool m_hasNotEnough = false;

    public UIButton m_button;

    public void setInfo()
    {
        // Region and challenge numbers are 1-based and become 0-based indexes.
        SmallMapStruct map = TSingleton<MapManage>.Instance.m_map[PlayerData.Instance.MapRegion - 1].m_dailyJob[PlayerData.Instance.MapDailyChallenge - 1];

        int moneyNumber = map.getBaseMoney();

        // Same digit-count rule as the boss card: under 10 uses label 0, under 100 label 1, under
        // 1000 label 2, otherwise label 3.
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

        m_des.text = "[2D9A30]任务:[-]" + map.getInfo();

		// Gun type and id are 1-based; both are shifted to index the gun table.
		GunStruct gunInfo = TSingleton<GunDataManage>.Instance.m_guns[PlayerData.Instance.getDailyGunType() -1][PlayerData.Instance.getDailyGunId() -1];

        m_gunName.text = gunInfo.m_gunName;

        m_button.gameObject.SetActive(true);

        loadGun();
    }

    void loadGun()
    {
        // Types 1 to 3 each use their own image table. The type 1 table is indexed with id minus
        // two and the others with id minus one; any other type leaves the texture unchanged.
        switch(PlayerData.Instance.getDailyGunType())
        {
            case 1:
                m_gun.mainTexture = GoodsList.getInstance.m_gunSnipImage[PlayerData.Instance.getDailyGunId() - 2];
                break;
            case 2:
                m_gun.mainTexture = GoodsList.getInstance.m_gunChongFengImage[PlayerData.Instance.getDailyGunId() - 1];
                break;
            case 3:
                m_gun.mainTexture = GoodsList.getInstance.m_gunZhongjiImage[PlayerData.Instance.getDailyGunId() - 1];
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
