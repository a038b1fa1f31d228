/*
 * Hides the child markers named Secret_<i> for snip jobs in region unit from the player's
 * MapBlackOps onward. A region behind the player's hides none.
 */
using UnityEngine;

public class Slider_Secret_Control : MonoBehaviour
{

    public int unit;
    // Use this for initialization
    void Start()
    {
        int sniplen = TSingleton<MapManage>.Instance.m_map[unit - 1].m_snipJob.Length;

        Transform marker;
        int nullNum = 0;
        if (PlayerData.Instance.MapRegion > unit)
        {
            nullNum = sniplen;
        }
        else
        {
            // With MapBlackOps 3 of 5 snip jobs, markers 2, 3 and 4 are hidden.
            nullNum = PlayerData.Instance.MapBlackOps - 1;
        }
        for (int i = nullNum; i < sniplen; i++)
        {
            marker = transform.FindChild("Secret_" + i);
            if (marker)
            {
                marker.gameObject.SetActive(false);
            }
        }
    }
}
