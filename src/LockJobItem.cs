/*
 * Sets up a locked map card for a region id at or beyond the player's MapRegion: it shows the map
 * image (the list is 0-based) and a text chosen by id, then hides the enter button. Lower ids
 * return and leave the card untouched.
 */
using UnityEngine;

public class LockJobItem : MonoBehaviour
{
    public GoodsList m_goodsList;
    public UITexture m_map;
    public UILabel m_des;
    public GameObject m_button;

    // Use this for initialization
    void Start()
    {

    }

    public void setInfo(int mapId)
    {
        if (mapId < PlayerData.Instance.MapRegion)
        {
            return;
        }
        m_map.mainTexture = m_goodsList.m_mapsList[mapId - 1];

        if (mapId >= 4 && PlayerData.Instance.MapRegion >= 4)
        {
            m_des.text = "即将开启。";
        }
        else
        {
            m_des.text = "本关未开启。开启条件：通关第" + (mapId - 1) + "章首要任务和秘密行动。";
        }
        m_button.SetActive(false);
    }
}
