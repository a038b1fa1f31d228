/*
 * Shows the rewards of one selected day in a seven-day list, along with the state of its claim
 * button. clickDay holds the selected day. showDay sets it to the player's current day, each
 * clickDayN sets a fixed day, and all of them call setTexture. setTexture fills up to three reward
 * slots from SevenDayManage and marks the day items. It picks the button texture from the day's
 * position relative to getSevenDay and from its claim state. getGoods claims through PlayerData
 * and shows the goods received; getGoods and close both hide the panel.
 */
using UnityEngine;

public class SevenDayUI : MonoBehaviour {

    public UITexture[] m_tex;
    public GameObject m_button;

    public GameObject m_parents;

    public Texture[] m_buttonState;

    public SevenDayNumItem[] m_day;

    public delegate void endFunction();
    public endFunction m_endCallBack;

    /// <summary>
    /// Stays 0 until showDay or a clickDayN call sets it, and setTexture hides the panel for 0.
    /// </summary>
    private int clickDay;


    public void setTexture()
    {
        // Guards the m_sevenDay[clickDay - 1] lookups below. For example, a day of 8 from
        // getSevenDay closes the panel instead.
        if (clickDay > 7 || clickDay <= 0)
        {
            m_parents.SetActive(false);
            return;
        }

        // Goods ids are 1-based, so each icon is m_goodList[id - 1]. Slots past the count are hidden.
        switch (TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_count)
        {
            // A count other than 1, 2 or 3 matches no case and leaves all three slots as they
            // were.
            case 1:
                m_tex[0].gameObject.SetActive(true);
                m_tex[0].mainTexture = GoodsList.getInstance.m_goodList[TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[0].getGoodsId() - 1];
                // The slot label is X followed by the amount, so an amount of 5 shows as X5.
                m_tex[0].gameObject.GetComponentInChildren<UILabel>().text = "X" + TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[0].getGoodsNum();

                m_tex[1].gameObject.SetActive(false);
                m_tex[2].gameObject.SetActive(false);
                break;
            case 2:
                m_tex[0].gameObject.SetActive(true);
                m_tex[0].mainTexture = GoodsList.getInstance.m_goodList[TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[0].getGoodsId() - 1];
                m_tex[0].gameObject.GetComponentInChildren<UILabel>().text = "X" + TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[0].getGoodsNum();

                m_tex[1].gameObject.SetActive(true);
                m_tex[1].mainTexture = GoodsList.getInstance.m_goodList[TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[1].getGoodsId() - 1];
                m_tex[1].gameObject.GetComponentInChildren<UILabel>().text = "X" + TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[1].getGoodsNum();

                m_tex[2].gameObject.SetActive(false);
                break;
            case 3:
                m_tex[0].gameObject.SetActive(true);
                m_tex[0].mainTexture = GoodsList.getInstance.m_goodList[TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[0].getGoodsId() - 1];
                m_tex[0].gameObject.GetComponentInChildren<UILabel>().text = "X" + TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[0].getGoodsNum();

                m_tex[1].gameObject.SetActive(true);
                m_tex[1].mainTexture = GoodsList.getInstance.m_goodList[TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[1].getGoodsId() - 1];
                m_tex[1].gameObject.GetComponentInChildren<UILabel>().text = "X" + TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[1].getGoodsNum();

                m_tex[2].gameObject.SetActive(true);
                m_tex[2].mainTexture = GoodsList.getInstance.m_goodList[TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[2].getGoodsId() - 1];
                m_tex[2].gameObject.GetComponentInChildren<UILabel>().text = "X" + TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[2].getGoodsNum();
                break;
        }

        // With clickDay 3, index 2 gets showClick, indices 0 and 1 get toLeft, and indices 3 to 6
        // get toRight. m_day needs at least seven entries; null ones are skipped.
        for (int i = 0; i < 7; i++)
        {
            if (m_day[i] != null)
            {
                int dayIndex = clickDay - 1;
                if (i > dayIndex)
                {
                    m_day[i].toRight();
                }
                else if (i == dayIndex)
                {
                    m_day[i].showClick();
                }
                else
                {
                    m_day[i].toLeft();
                }
            }
        }

        // On the current day, state 0 enables the button with m_buttonState[0], and any other
        // state shows [2] disabled. An earlier day shows [1] for state 0 and [2] otherwise, both
        // disabled. A later day shows [3], disabled. So only the current day in state 0 can be
        // clicked.
        if (clickDay == PlayerData.Instance.getSevenDay())
        {
            if (PlayerData.Instance.getSevenDayStateById(clickDay) == 0)
            {
                m_button.GetComponent<UIButton>().enabled = true;
                m_button.GetComponent<UITexture>().mainTexture = m_buttonState[0];
            }
            else
            {
                m_button.GetComponent<UIButton>().enabled = false;
                m_button.GetComponent<UITexture>().mainTexture = m_buttonState[2];
            }

        }
        else if(clickDay < PlayerData.Instance.getSevenDay())
        {
            if (PlayerData.Instance.getSevenDayStateById(clickDay) == 0)
            {
                m_button.GetComponent<UIButton>().enabled = false;
                m_button.GetComponent<UITexture>().mainTexture = m_buttonState[1];
            }
            else
            {
                m_button.GetComponent<UIButton>().enabled = false;
                m_button.GetComponent<UITexture>().mainTexture = m_buttonState[2];
            }
        }
        else
        {
            m_button.GetComponent<UIButton>().enabled = false;
            m_button.GetComponent<UITexture>().mainTexture = m_buttonState[3];
        }
    }

    public void showDay()
    {
        // Opens on the player's day; values outside 1 to 7 close the panel in setTexture.
        clickDay = PlayerData.Instance.getSevenDay();
        setTexture();
    }

    /// <summary>
    /// Selecting the day already shown does nothing. The seven handlers differ only in the day they
    /// set.
    /// </summary>
    public void clickDay1()
    {
        if (clickDay != 1)
        {
            clickDay = 1;
            setTexture();
        }
    }

    public void clickDay2()
    {
        if (clickDay != 2)
        {
            clickDay = 2;
            setTexture();
        }
    }

    public void clickDay3()
    {
        if (clickDay != 3)
        {
            clickDay = 3;
            setTexture();
        }
    }

    public void clickDay4()
    {
        if (clickDay != 4)
        {
            clickDay = 4;
            setTexture();
        }
    }

    public void clickDay5()
    {
        if (clickDay != 5)
        {
            clickDay = 5;
            setTexture();
        }
    }

    public void clickDay6()
    {
        if (clickDay != 6)
        {
            clickDay = 6;
            setTexture();
        }
    }

    public void clickDay7()
    {
        if (clickDay != 7)
        {
            clickDay = 7;
            setTexture();
        }
    }

    /// <summary>
    /// When getSevenDayGoods returns true, this builds zero-based goods indices (id minus 1, as in
    /// setTexture) and amounts for clickDay, shows them and disables the button. When it returns
    /// false, only the end callback runs. The panel closes in both cases, but the end callback does
    /// not run on success.
    /// </summary>
    public void getGoods()
    {
        if (PlayerData.Instance.getSevenDayGoods())
        {
            int[] ids = new int[TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_count];
            int[] nums = new int[TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_count];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[i].getGoodsId() - 1;
                nums[i] = TSingleton<SevenDayManage>.Instance.m_sevenDay[clickDay - 1].m_goods[i].getGoodsNum();
            }
            UISwitchInputControl.getInstance.showGetGoods(ids,nums);

            m_button.GetComponent<UIButton>().isEnabled = false;
        }
        else if (m_endCallBack != null)
        {
            m_endCallBack();
        }
        m_parents.SetActive(false);
    }

    /// <summary>
    /// Runs the end callback first, then hides the panel.
    /// </summary>
    public void close()
    {
        if (m_endCallBack != null)
        {
            m_endCallBack();
        }
        m_parents.SetActive(false);
    }
}
