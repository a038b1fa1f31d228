/*
 * Fills one kill-task card from MapManage's kill job at the given index and from PlayerData's
 * progress: cost, task icon, description, name image, coin reward and two unlock conditions.
 * Levels at or beyond MapZhongjiChallenge show a fixed text instead of the task description. The
 * not-enough flag is only stored and read through the JobItemInterface accessors, and setInfo does
 * not change it.
 */
using UnityEngine;

public class KillJobItem : MonoBehaviour, JobItemInterface
{
    public GameObject m_parents;

    public Texture[] killTask;
    public UILabel m_castNum;
    public UITexture m_killTask;
    public UILabel m_des;
    bool m_hasNotEnough = false;
    public UIButton m_button;
    public GoodsList m_goodsList;

    public UITexture m_name;

    public GameObject m_coinObj;
    public UILabel m_coinLabel;


    public GameObject m_jiesuoObj;
    public GameObject m_firstStateObj;
    public UILabel m_firstLabel;
    public GameObject m_secondStateObj;
    public UILabel m_secondLabel;


    /// <summary>
    /// Gradient pairs for the two condition labels: the OK pair when a condition is met, the NO
    /// pair when it is not.
    /// </summary>
    Color _OK_Top = new Color(145f / 255f, 188f / 255f, 163f / 255f);
    Color _OK_Bottom = new Color(110f / 255f, 218 / 255f, 155f / 255f);

    Color _NO_Top = new Color(1, 36f / 255f, 36f / 255f);
    Color _NO_Bottom = new Color(229f / 255f, 54f / 255f, 54f / 255f);

    public void setInfo(int level)
    {
        
       SmallMapStruct map = TSingleton<MapManage>.Instance.m_killJob[level];
        m_castNum.text = "-" + TSingleton<MapManage>.Instance.getKillCast();
       m_killTask.mainTexture = killTask[map.getTaskType()];
       if (level >= PlayerData.Instance.MapZhongjiChallenge)
       {
           m_des.text = "未开启";
       }
       else
       {
           m_des.text = "[2D9A30]任务:[-]" + map.getSnipDes();
       }
        
        m_name.mainTexture = m_goodsList.m_killTaskName[level];

        // Coin reward visibility depends on the level relative to max. Earlier levels hide it, max
        // shows it until getLevelFinish reports at least 1, and later levels always show it. E.g.
        // with MapZhongjiChallenge 3, level 1 hides, level 2 depends on getLevelFinish, and level
        // 3 shows.
        int max = PlayerData.Instance.MapZhongjiChallenge - 1;
        if (level < max)
        {
            m_coinObj.SetActive(false);
        }
        else if (level == max)
        {
            if (PlayerData.Instance.getLevelFinish() >= 1)
            {
                m_coinObj.SetActive(false);
            }
            else
            {
                m_coinObj.SetActive(true);
                m_coinLabel.text = "X" + map.getCoin();
            }
        }
        else
        {
            m_coinObj.SetActive(true);
            m_coinLabel.text = "X" + map.getCoin();
        }

        // Level 0 has no unlock conditions. Other levels check two conditions separately: the
        // previous kill task finished, and checkKillTaskTotal for this level.
        if (level == 0)
        {
            m_jiesuoObj.SetActive(false);
        }
        else
        {
            m_jiesuoObj.SetActive(true);
            if (PlayerData.Instance.checkKillTaskFinish(level - 1))
            {
                m_firstStateObj.SetActive(true);
                m_firstLabel.gradientTop = _OK_Top;
                m_firstLabel.gradientBottom = _OK_Bottom;
            }
            else
            {
                m_firstStateObj.SetActive(false);
                m_firstLabel.gradientTop = _NO_Top;
                m_firstLabel.gradientBottom = _NO_Bottom;
            }

            m_secondLabel.text = "积攒 " + map.getKillTaskShowNum();
            if (PlayerData.Instance.checkKillTaskTotal(level))
            {
                m_secondStateObj.SetActive(true);
                m_secondLabel.gradientTop = _OK_Top;
                m_secondLabel.gradientBottom = _OK_Bottom;
            }
            else
            {
                m_secondStateObj.SetActive(false);
                m_secondLabel.gradientTop = _NO_Top;
                m_secondLabel.gradientBottom = _NO_Bottom;
            }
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
