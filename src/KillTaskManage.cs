/*
 * Runs a horizontal carousel of kill-task items. The first frame centers the current challenge
 * item. Each frame it then handles a newly centered item, scrolls a background in parallax and
 * scales every item by its distance from the center.
 */
using UnityEngine;

public class KillTaskManage : MonoBehaviour
{

    public UICenterOnChild m_centerOnChild;
    UICamera m_uic;
    public UIScrollView m_scroll;
    public GameObject m_bgObj;
    public UIPanel m_panel;
    float m_bgSize;
    float m_tableSize;

    public GameObject[] m_gameObjs;
    GameObject m_obj;
    float offset = 248;

    public UISwitchInputControl m_switchControl;
    public UILabel m_switchLabel;
    bool _isfirst = true;

    // Use this for initialization
    void Start()
    {
        m_bgSize = 1120f;
        m_tableSize = offset * (m_gameObjs.Length - 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (_isfirst)
        {
            _isfirst = false;
            m_centerOnChild.CenterOn(m_gameObjs[PlayerData.Instance.MapZhongjiChallenge - 1].transform);
        }

        GameObject centered = m_centerOnChild.centeredObject;
        if (centered != null && centered != m_obj)
        {
            m_obj = centered;
            // The index is parsed from the item name after its first five characters and shown out
            // of 20. The switch control receives it 0-based.
            int index = int.Parse((m_obj.name.Remove(0, 5)));
            m_switchLabel.text = index.ToString() + "/20";
            if (PlayerPrefs.GetInt("audioMusic") == 0)
            {
                m_centerOnChild.gameObject.GetComponent<UIPlaySound>().Play();
            }
            m_switchControl.UIS_KillTaskSet(index - 1);
        }
        float changeX = m_panel.clipOffset.x;
        if (m_bgObj != null)
        {
            // Maps the scroll offset onto 0..m_bgSize, e.g. with 5 items (table size 992) an
            // offset of 496 moves the background 560 left.
            float dlength = changeX / m_tableSize * m_bgSize;
            if (dlength < 0)
            {
                dlength = 0;
            }
            else if (dlength > m_bgSize)
            {
                dlength = m_bgSize;
            }
            m_bgObj.transform.localPosition = new Vector3(-dlength, 0, 0);
        }


        for (int i = 0; i < m_gameObjs.Length; i++)
        {
            float offx = m_gameObjs[i].transform.localPosition.x;
            float dis = offx - changeX;
            // Within 30 of the center the scale is 1.2. From there it falls linearly toward 0.7 at
            // one offset away, e.g. dis 124 gives 0.95, and from one offset onward it is 0.6.
            float scl = 0.6f;
            if (dis <= -offset || dis >= offset)
            {
                scl = 0.6f;
            }
            else if (dis < -30f)
            {
                scl = 1.2f + ((dis / offset) * 0.5f);
            }
            else if (dis > 30f)
            {
                scl = 1.2f - ((dis / offset) * 0.5f);
            }
            else
            {
                scl = 1.2f;
            }

            m_gameObjs[i].transform.GetComponent<TaskKillItemShow>().setScl(scl);
        }


    }

    /// <summary>
    /// Clearing m_obj makes the next Update treat the centered item as new, so it calls
    /// UIS_KillTaskSet again.
    /// </summary>
    public void moveToChallange()
    {
        m_obj = null;
    }

}
