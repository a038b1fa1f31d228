/*
 * Fills a money-job card for the given level in the player's current region: cost, description,
 * base money reward and entry attribute items. The result from EnterAttrItemManage becomes the
 * not-enough flag.
 */
using UnityEngine;

public class MoneyJobItem : MonoBehaviour,JobItemInterface {
    public GameObject m_obj;
    public UILabel m_castNum;
    public UILabel m_des;

    public UILabel[] m_moneyNum;
    public EnterAttrItemManage m_enterManage;
    public UIButton m_button;
    bool m_hasNotEnough = false;
    public void setInfo(int mapRegion, int level)
    {
        int regionIndex = PlayerData.Instance.MapRegion - 1;
        // The job is always read from the current MapRegion. mapRegion is only passed on to
        // EnterAttrItemManage.
        SmallMapStruct map = TSingleton<MapManage>.Instance.m_map[regionIndex].m_moneyJob[level];

        m_castNum.text = "-" + TSingleton<MapManage>.Instance.m_map[regionIndex].getMoneyCast();

        m_des.text = "[2D9A30]任务:[-]" + map.getInfo();

        int money = map.getBaseMoney();
        for (int i = 0; i < m_moneyNum.Length; i++)
        {
            m_moneyNum[i].gameObject.SetActive(false);
        }

        // As in the main card, there is one label per digit count: under 10 uses index 0, under
        // 100 index 1, under 1000 index 2, else index 3. m_moneyNum therefore needs at least four
        // entries.
        if (money < 10)
        {
            //money < 10
            m_moneyNum[0].gameObject.SetActive(true);
            m_moneyNum[0].text = "" + money;
        }
        else if (money < 100)
        {
            //money < 100
            m_moneyNum[1].gameObject.SetActive(true);
            m_moneyNum[1].text = "" + money;
        }
        else if (money < 1000)
        {
            m_moneyNum[2].gameObject.SetActive(true);
            m_moneyNum[2].text = "" + money;
        }
        else
        {
            m_moneyNum[3].gameObject.SetActive(true);
            m_moneyNum[3].text = "" + money;
        }

       m_hasNotEnough = m_enterManage.setInfo(mapRegion, MapType.MoneyMap, level);
        m_button.gameObject.SetActive(true);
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
