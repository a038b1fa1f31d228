/*
 * Shows one kill-task carousel item. It starts at half scale and half alpha, with logo if its id
 * is within MapZhongjiChallenge and logo_hui otherwise. KillTaskManage then drives its scale
 * through setScl.
 */
using UnityEngine;

public class TaskKillItemShow : MonoBehaviour
{
    public Texture logo;
    public Texture logo_hui;
    public UITexture m_tex;
    public int m_id;
    public UILabel m_label;

    float m_last = 0.5f;
    UIWidget m_Widget;
    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(0.5f, 0.5f, 1);
        m_Widget = GetComponent<UIWidget>();
        m_Widget.alpha = 0.5f;
        if (PlayerData.Instance.MapZhongjiChallenge >= m_id)
        {
            if (logo != null)
            {
                m_tex.mainTexture = logo;
            }
        }
        else
        {
            if (logo_hui != null)
            {
                m_tex.mainTexture = logo_hui;
            }
        }

        if (m_id - 1 >= 0)
        {
            m_label.text = m_id.ToString();
        }
    }

    public void setScl(float scl)
    {
        // The scale is also written as the widget alpha, e.g. 0.6 gives a scale and alpha of 0.6.
        // m_last starts at 0.5 to match Start, and a repeat of the last value does nothing.
        if (scl == m_last)
        {
            return;
        }
        m_last = scl;
        transform.localScale = new Vector3(scl, scl, 1);
        m_Widget.alpha = scl;
    }
}
