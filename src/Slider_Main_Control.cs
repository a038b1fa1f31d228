/*
 * Sets a slider and label to the main jobs finished in region unit (1-based). A region behind the
 * player's shows full with the job count. Otherwise it shows MapPrimary - 1 out of the region's
 * job count.
 */
using UnityEngine;

public class Slider_Main_Control : MonoBehaviour
{

    public int unit;
    public UILabel m_Label;
    // Use this for initialization
    void Start()
    {
        if (PlayerData.Instance.MapRegion > unit)
        {
            transform.GetComponent<UISlider>().value = 1;
            m_Label.text = TSingleton<MapManage>.Instance.m_map[unit - 1].m_mainJob.Length.ToString();
        }
        else
        {
            transform.GetComponent<UISlider>().value = (float)(PlayerData.Instance.MapPrimary - 1) / (float)TSingleton<MapManage>.Instance.m_map[unit - 1].m_mainJob.Length;
            m_Label.text = (PlayerData.Instance.MapPrimary - 1).ToString();
        }

    }
}
