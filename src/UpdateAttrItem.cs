/*
 * One row of the entry-conditions panel. It holds an icon and a state texture, the requirement it
 * checks and the centering target for it, all set by EnterAttrUpdateManage. doClicked builds the
 * row's hint text. callBack opens the gun choice or the upgrade view when the row is short. toMain
 * and toOther equip the gun cached by doClicked and then call m_flash so the panel is rebuilt.
 */
using UnityEngine;

public class UpdateAttrItem : MonoBehaviour
{

    public UITexture m_ico;
    public UITexture m_state;
    //shou无效果，yi 有效果，mei未激活
    public int m_id;
    //属性对应id 0枪支 1伤害 2精准 3放大 4弹匣 5热能
    public int m_updateId;
    //点击更新的id 0直接更换枪支 1，2，3直接属性表中的1,2,3 4，5，6带属性的情况下第三项id
    public int m_gunStateId;
    //平时对应装备位置，strick对应在占领中
    public int m_shouldGunType;
    //需要装备的枪
    public bool m_fullState;
    //是否可更换 可更换true 不可更换false

    public ShowGunControl m_showGun;
    public float m_shouldValue;
    public UISwitchInputControl m_switch;

    public GoodsList m_goodsList;

    private string m_shoutex;

    public delegate void flash();

    /// <summary>
    /// Set by doClicked on a short gun row and read by toMain and toOther, so doClicked must run
    /// first.
    /// </summary>
    private int gunId;

    public flash m_flash;

    public int m_mapState;//0boss地图1平时地图

    public void setInfo(Texture ico, Texture state)
    {
        m_ico.mainTexture = ico;
        m_state.mainTexture = state;
    }

    /// <summary>
    /// Returns the hint text for this row. m_shoutex keeps the last text, so an m_id outside 0 to 5
    /// returns the previous value.
    /// </summary>
    public string doClicked()
    {
        int fullJud = -1;

        if (m_fullState)
        {
            fullJud = 0;
        }

        #region 判断选择key

        switch (m_id)
        {
            case 0:
                #region 0直接更换枪支
                // Only a short gun row looks up an owned gun of the needed type, where a negative
                // id means none is owned. The text is the same gun hint either way.
                if (fullJud == -1)
                {
                    gunId = PlayerData.Instance.getPlayerGunIdByType(m_shouldGunType);
                    if (gunId < 0)//是否拥有枪支
                    {
                        fullJud = 1;
                    }
                    else
                    {
                        fullJud = 2;
                    }

                }
                m_shoutex = m_goodsList.m_gunInfo[m_shouldGunType];
                #endregion
                break;
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                #region 1，2，3，4，5属性选取
                // Short rows show boss text on map state 0 and normal text otherwise; rows that
                // are met show the enough text. Every table is indexed by m_id minus one, with the
                // required value inserted as formatStr formats it.
                if (fullJud == -1)
                {
                    fullJud = 1;

                    if (m_mapState == 0)
                    {
                        m_shoutex = string.Format(m_goodsList.m_attrBossInfoList[m_id - 1], formatStr(m_shouldValue));
                    }
                    else
                    {
                        m_shoutex = string.Format(m_goodsList.m_attrInfoList[m_id - 1], formatStr(m_shouldValue));
                    }
                }
                else
                {
                    m_shoutex = string.Format(m_goodsList.m_enoughAttrList[m_id - 1], formatStr(m_shouldValue));
                }
                #endregion
                break;

        }

        #endregion
        return m_shoutex;
    }

    public void callBack()
    {
        // Rows that are met do nothing when clicked.
        if (m_fullState)
        {
            return;
        }

        switch (m_id)
        {
            case 0:
                #region 0枪支更换
                m_switch.UIS_Init();
                // The gun row resets the switch and opens the gun choice for the needed type at id
                // 0.
                m_showGun.choseGun(m_shouldGunType, 0);
                #endregion
                break;
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                #region 1，2，3，4，5属性选取
                // Gun state 2 opens the upgrade view for the other gun; states 1 and 0 open it for
                // the main gun. Type and id are made 0-based.
                if (m_gunStateId == 2)
                {
                    m_switch.UIS_Init();
                    m_showGun.choseGun(PlayerData.Instance.getOhterGun().GunType - 1, PlayerData.Instance.getOhterGun().GunId - 1);
                    m_switch.UIS_GunUpdateItem();
                    m_showGun.changeToUpdate();
                }
                else
                {
                    m_switch.UIS_Init();
                    m_showGun.choseGun(PlayerData.Instance.getMainGun().GunType - 1, PlayerData.Instance.getMainGun().GunId - 1);
                    m_switch.UIS_GunUpdateItem();
                    m_showGun.changeToUpdate();
                }
                #endregion
                break;
        }
    }

    public void toMain()
    {
        // Equips the cached gun in slot 1, converting type and id back to 1-based. m_flash must be
        // set, which setInfo does only for row 0.
        PlayerData.Instance.equipGun((enGunInfoType)(m_shouldGunType + 1), gunId + 1, 1);
        m_flash();
    }

    public void toOther()
    {
        // Same as toMain but equips into slot 2.
        PlayerData.Instance.equipGun((enGunInfoType)(m_shouldGunType + 1), gunId + 1, 2);
        m_flash();
    }

    private string formatStr(float fValue)
    {
        string resultStr = string.Empty;
        string baseNumber = "{0:F1}";
        string baseNumberPrecent = "{0:F1} %";
        string baseTime = "x {0:#0}";
        string baseInt = "{0:#0}";
        string baseSec = "{0:#0} sec";


        // Formats by attribute id and prefixes a space. For 42.0 this gives " 42.0" for damage, "
        // 42.0 %" for accuracy, " x 42" for zoom, " 42" for clip and " 42 sec" for thermal; id 0
        // gives just " ".
        switch (m_id)
        {
            case 0:
                break;
            case 1:
                resultStr = string.Format(baseNumber, fValue);
                break;
            case 2:
                resultStr = string.Format(baseNumberPrecent, fValue);
                break;
            case 3:
                resultStr = string.Format(baseTime, fValue);
                break;
            case 4:
                resultStr = string.Format(baseInt, fValue);
                break;
            case 5:
                resultStr = string.Format(baseSec, fValue);
                break;
        }

        return " " + resultStr;
    }

}
