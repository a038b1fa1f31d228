/*
 * Shows the daily entry count, hides itself until region 1 reaches primary stage 6, and refreshes
 * when the player's count changes.
 */
using UnityEngine;

public class DailyEnterNum : MonoBehaviour
{
    public UILabel m_num;

    private int nBasicNum = -1;

	// Use this for initialization
	void Start () 
    {
        setNum();
	}

    public void setNum()
    {
        nBasicNum = PlayerData.Instance.getEnterDailyNum();

        //屏蔽第一章未解锁
        if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 6)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            m_num.text = nBasicNum.ToString();
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Compares with the last value read, so setNum runs only when the count changes.
        if (nBasicNum != PlayerData.Instance.getEnterDailyNum())
        {
            setNum();
        }
	}
}
