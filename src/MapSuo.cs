/*
 * At Start, shows m_suo when MapRegion is below m_mapid and hides it otherwise. For example,
 * region 2 with m_mapid 3 shows it.
 */
using UnityEngine;

public class MapSuo : MonoBehaviour {

    public GameObject m_suo;
    public int m_mapid;

	// Use this for initialization
	void Start () {
        if (PlayerData.Instance.MapRegion < m_mapid)
        {
            m_suo.SetActive(true);
        }
        else
        {
            m_suo.SetActive(false);
        }
	}
}
