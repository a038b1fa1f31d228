/*
 * Shows at most one upgrade info panel at a time, chosen by a one-based id into m_updateInfo.
 * showUpdate passes a cost and a hint time to that panel's UpdateInfo, showCDTime passes cooldown
 * data instead, and disabledUpdate hides every panel.
 */
using UnityEngine;

public class ShowUpdateControl : MonoBehaviour
{
    public UITexture[] m_updateInfo;

    void Start()
    {

    }
    /// <summary>
    /// 显示更新
    /// </summary>
    /// <param name="id">1,2,3,4,5</param>
    /// <param name="money">金钱</param>
    /// <param name="time">提示时间</param>
    public void showUpdate(int id, int money, int time)
    {
        // id is one-based: id 2 shows index 1. An id outside 1 to Length hides every panel.
        for (int i = 0; i < m_updateInfo.Length; i++)
        {
            if (i == (id-1))
            {
                m_updateInfo[i].gameObject.SetActive(true);
                UpdateInfo info = m_updateInfo[i].GetComponentInChildren<UpdateInfo>();
                info.setValue(money);
                info.setTishi(time);
            }
            else
            {
                m_updateInfo[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same selection as showUpdate; the cooldown arguments go unchanged to
    /// UpdateInfo.showLeftTime.
    /// </summary>
    public void showCDTime(int id, int attr, PlayerGunStruct gun, int CDTime, int nextime, int nexvalue)
    {
        for (int i = 0; i < m_updateInfo.Length; i++)
        {
            if (i == (id - 1))
            {
                m_updateInfo[i].gameObject.SetActive(true);
                UpdateInfo info = m_updateInfo[i].GetComponentInChildren<UpdateInfo>();
                info.showLeftTime(attr, gun, CDTime, nextime, nexvalue);
            }
            else
            {
                m_updateInfo[i].gameObject.SetActive(false);
            }
        }
    }
    public void disabledUpdate()
    {
        for (int i = 0; i < m_updateInfo.Length; i++)
        {
            m_updateInfo[i].gameObject.SetActive(false);
        }
    }
}
