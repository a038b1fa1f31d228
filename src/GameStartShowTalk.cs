/*
 * Shows a bubble of talk lines at level start, taking them from MapTalkDataManage by the started
 * map type, region and level, and hides the bubble for other types or on any lookup error. Start
 * shows the first line. Update keeps the bubble aligned with m_obj, advances a line every
 * m_changeTime seconds of real time and hides the bubble after the last line. click skips ahead,
 * or, once all lines are shown, hides the bubble or replays from the start. m_count is the index
 * of the next line.
 */
using UnityEngine;

public class GameStartShowTalk : MonoBehaviour
{
    public UITexture m_talk;
    public UILabel m_talkLabel;
    Camera m_UICamera;
    public Camera m_camera;
    public Transform m_obj;
    TalkData m_talkData;
    float backTime;
    bool m_show;
    int m_count = 0;
    float m_changeTime = 4f;

    Vector3 m_ChangeVec = Vector3.zero;

    void Start()
    {
        m_UICamera = UIInputControl.getInstance.UICamera;
        try
        {
            switch (PlayerData.Instance.getStartGameType())
            {
                case MapType.MainMap:
                    // Region and level are 1-based in PlayerData, hence the -1. An index out of
                    // range throws and goes to the catch below, which hides the bubble.
                    m_talkData = TSingleton<MapTalkDataManage>.Instance.m_mapTalk[PlayerData.Instance.getStartGameReg() - 1].m_mainTalk[PlayerData.Instance.getStartGameLevel() - 1];
                    break;
                case MapType.SnipMap:
                    m_talkData = TSingleton<MapTalkDataManage>.Instance.m_mapTalk[PlayerData.Instance.getStartGameReg() - 1].m_snipTalk[PlayerData.Instance.getStartGameLevel() - 1];
                    break;
                default:
                    m_talk.gameObject.SetActive(false);
                    m_talkData = null;
                    break;
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("GameStartShowTalk " + e.ToString());
            m_talk.gameObject.SetActive(false);
            m_talkData = null;
        }

        if (m_talkData != null && m_talkData.m_num > 0)
        {
            m_show = true;
            m_talkLabel.text = m_talkData.m_talk[m_count];
            m_count++;
        }
        // Real time keeps the line timing independent of Time.timeScale.
        backTime = Time.realtimeSinceStartup;
    }

    void Update()
    {

        if (m_show && m_obj != null)
        {
            // Only the x of the projected point is used, so the bubble follows the object sideways
            // and keeps its own height. It is then shifted left by 60% of its width in local
            // space, e.g. 120 units for a width of 200.
            m_ChangeVec = WorldToUI(m_obj.position);
            float _x = m_ChangeVec.x;
            m_ChangeVec = m_talk.transform.position;
            m_ChangeVec.x = _x;
            m_talk.transform.position = m_ChangeVec;


            m_ChangeVec = m_talk.transform.localPosition;
            m_ChangeVec.x -= m_talk.width * 0.6f;
            m_talk.transform.localPosition = m_ChangeVec;


        }

        if (m_show && Time.realtimeSinceStartup - backTime >= m_changeTime)
        {
            if (m_count >= m_talkData.m_num)
            {
                m_talk.gameObject.SetActive(false);
                m_show = false;
            }
            else
            {
                m_talkLabel.text = m_talkData.m_talk[m_count];
                m_count++;
                backTime = Time.realtimeSinceStartup;

            }
        }
    }
    public void click()
    {
        if (m_count >= m_talkData.m_num)
        {
            if (m_show == true)
            {
                m_talk.gameObject.SetActive(false);
                m_show = false;
            }
            else
            {
                m_show = true;
                m_talk.gameObject.SetActive(true);
                m_count = 0;
                m_talkLabel.text = m_talkData.m_talk[m_count];
                m_count++;
                backTime = Time.realtimeSinceStartup;

            }
        }
        else
        {
            m_talkLabel.text = m_talkData.m_talk[m_count];
            m_count++;
            backTime = Time.realtimeSinceStartup;
        }
    }

    Vector3 WorldToUI(Vector3 point)
    {
        Vector3 scr_pos = m_camera.WorldToScreenPoint(point);

        Vector3 ret_pos = m_UICamera.ScreenToWorldPoint(scr_pos);
        ret_pos.z = 0f;
        return ret_pos;
    }
}
