/*
 * Fills the main-job card for a region from MapManage and PlayerData: cost, a progress bar and
 * count of finished main jobs, the next job's description, its base money reward and the entry
 * attribute items. The bool returned by EnterAttrItemManage.setInfo becomes the not-enough flag.
 */
using UnityEngine;

public class MainJobItem : MonoBehaviour, JobItemInterface
{
    public GameObject m_obj;
    public UILabel m_castNum;
    public UITexture m_jinduTiao;
    public UILabel m_jindu;
    public UILabel m_des;


    public UILabel[] m_moneyNum;
    public EnterAttrItemManage m_enterManage;
    public UIButton m_button;
    bool m_hasNotEnough = false;
    string m_form = "{0}/{1}";



    public void setInfo(int mapRegion)
    {
        // mapRegion is compared with the 0-based current region. A lower region, or a MapPrimary
        // beyond the job count, hides the button, and the card is filled only when mapRegion
        // equals it.
        int regionIndex = PlayerData.Instance.MapRegion - 1;
        int level = 0;

        if ((mapRegion < regionIndex) || PlayerData.Instance.MapPrimary > TSingleton<MapManage>.Instance.m_map[regionIndex].m_mainJob.Length)
        {
            m_button.gameObject.SetActive(false);
        }
        else if (mapRegion == regionIndex)
        {
            level = PlayerData.Instance.MapPrimary - 1;
            SmallMapStruct map = TSingleton<MapManage>.Instance.m_map[regionIndex].m_mainJob[level];

            m_castNum.text = "-" + TSingleton<MapManage>.Instance.m_map[regionIndex].getMainCast();
            // Progress counts finished jobs: MapPrimary 3 of 10 jobs gives level 2, a bar scaled
            // to 0.2 and the text 2/10.
            float progress = (float)level / (float)TSingleton<MapManage>.Instance.m_map[regionIndex].m_mainJob.Length;

            m_jinduTiao.transform.localScale = new Vector3(progress, 1, 1);
            m_jindu.text = string.Format(m_form, level, TSingleton<MapManage>.Instance.m_map[regionIndex].m_mainJob.Length);

            m_des.text = "[2D9A30]任务:[-]" + map.getInfo();

            int money = map.getBaseMoney();
            for (int i = 0; i < m_moneyNum.Length; i++)
            {
                m_moneyNum[i].gameObject.SetActive(false);
            }

            // One money label exists per digit count: 7 uses index 0, 45 index 1, 300 index 2, and
            // 1000 and above index 3.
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


            m_hasNotEnough = m_enterManage.setInfo(mapRegion, MapType.MainMap, level);
            m_button.gameObject.SetActive(true);
        }
        else
        {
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
