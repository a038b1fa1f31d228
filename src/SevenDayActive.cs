/*
 * Controls a seven-day entry and its highlight effect. Start hides the whole entry once
 * getSevenDay exceeds 7, or while the player is in region 1 below MapPrimary 6. Otherwise Start
 * shows the effect if PlayerData.m_alertSevenDay is set. Update turns the effect off once that
 * flag clears; only Start sets m_ishow, so the effect does not come back.
 */
using UnityEngine;

public class SevenDayActive : MonoBehaviour {

    public GameObject m_parents;
    public GameObject m_effect;

    private bool m_ishow;

	// Use this for initialization
	void Start () {
        if (PlayerData.Instance.getSevenDay() > 7
            || ( PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 6 ))
        {
            m_parents.SetActive(false);
        }
        else if (PlayerData.Instance.m_alertSevenDay)
        {
            m_effect.SetActive(true);
            m_ishow = true;
        }
        else
        {
            m_effect.SetActive(false);
        }
	}

    void Update()
    {

        if (m_ishow && !PlayerData.Instance.m_alertSevenDay)
        {
            m_ishow = false;
            m_effect.SetActive(false);
        }
    }
}
