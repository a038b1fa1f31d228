/*
 * Drives the weapon showroom. It keeps one array of gun models per gun type (0, 1, 2) and an index
 * m_midNum of the gun in the center slot. Switching left or right, or changing type, moves the old
 * center gun out and a new one in through MoveGun. It then refreshes the info panel through
 * ChangeGunInfo and the set display through updateGunSet. The panel toggles between buy mode and
 * upgrade mode, and in upgrade mode Update keeps m_updateSelectId in step with the centered
 * attribute. Purchases, upgrades and equipping go to PlayerData with the type plus one and a
 * 1-based gun id, and negative result codes map to alerts.
 */
using UnityEngine;
using System.Collections;

public class ShowGunControl : MonoBehaviour
{
    /// <summary>
    /// Gun models per type; m_gunType 0, 1 and 2 select m_gunSnip, m_gunChonfeng and m_gunZhongji
    /// in every lookup below.
    /// </summary>
    public GameObject[] m_gunSnip;
    public GameObject[] m_gunChonfeng;
    public GameObject[] m_gunZhongji;
    /// <summary>
    /// Index of the centered gun inside the array for m_gunType; PlayerData calls receive it plus
    /// one.
    /// </summary>
    public int m_midNum;
    public int m_gunType;
    public GameObject m_left;
    public GameObject m_center;
    public GameObject m_right;

    public ChangeGunInfo m_changInfo;
    public UpdateControl m_updateControl;

    #region 界面其他逻辑
    /// <summary>
    /// MoveGun of the gun currently in the center slot; a type change or a switch moves it out
    /// before the new gun moves in.
    /// </summary>
    private MoveGun m_movCenter;
    public UICenterOnChild m_center_onChild;
    /// <summary>
    /// Index of the upgrade attribute being shown, 0 to 4, read from the name of the centered child
    /// while in upgrade mode.
    /// </summary>
    int m_updateSelectId = 0;
    string centerName;
    bool m_isInUpdate = false;         //当前是否在升级界面
    public GameObject m_effect;
    public TuiJianGuan m_tuijian;
    #endregion

    public EnterAttrUpdateManage m_UpdateManage;

    #region 武器属性升级表现
    public Texture[] m_GunUnit;
    public UIAtlas[] m_GunAtlas;
    public Texture[] m_GunMax;
    public UITexture m_GunUnitSet;
    public GameObject m_GunUnitSet2;
    public UISprite m_GunAtlasSet;
    public UILabel m_GunLabelSet;
    public GameObject m_GunSetObj;
    public UITexture m_GunMaxSet;
    public Transform[] m_TargetCenter;
    public UpdateAnimation m_GunUpdateAniamtion;
    /// <summary>
    /// Format strings for the upgrade gain popup: e.g. damage 2.5 shows "+2.5", accuracy 3 shows
    /// "+3.0%" and zoom 4 shows "+4".
    /// </summary>
    private string m_formt_damage_add = "+{0:F1}";
    private string m_formt_acc_add = "+{0:F1}%";
    private string m_formt_zoom_add = "+{0:#0}";
    private string m_formt_clip_add = "+{0:#0}";
    private string m_formt_ther_add = "+{0:#0}";
    /// <summary>
    /// Filled by setGunUpdateStr with up to two gain texts for the upgrade animation; an empty
    /// value means there is no gain to show.
    /// </summary>
    private string m_firstAddStr = string.Empty;
    private string m_secondAddStr = string.Empty;
    #endregion


	// Use this for initialization
	void Start ()
    {
        // Cleared before init so the first layout moves no previous gun to the left slot.
        m_movCenter = null;
        init();
        m_updateSelectId = 0;
        m_changInfo.setTex(m_gunType);
        m_changInfo.gameObject.SetActive(true);
        m_updateControl.gameObject.SetActive(false);
        m_isInUpdate = false;
        m_changInfo.buyOrUpdate(m_gunType,m_midNum);

        updateGunSet();
	}

	// Update is called once per frame
	void Update ()
    {
        #region 界面特性逻辑
        if (m_isInUpdate)
        {
            // Centered child names must carry an integer after the first underscore; e.g. a name
            // ending in _3 selects attribute 3, and a name without one makes the split or parse
            // throw.
            GameObject centerObj = m_center_onChild.centeredObject;
            if (centerObj != null)
            {
                centerName = m_center_onChild.centeredObject.name;
                string[] parts = centerName.Split('_');
                int t_updateId = int.Parse(parts[1]);
                if (t_updateId != m_updateSelectId)
                {
                    // The click sound plays only when the audioMusic preference is 0, and only
                    // when the selection actually changes.
                    if (PlayerPrefs.GetInt("audioMusic") == 0)
                    {
                  m_center_onChild.GetComponentInChildren<UIPlaySound>().Play();
                }
                    m_updateSelectId = t_updateId;
                    // The attribute panel is refreshed only on a change, not every frame.
                    m_updateControl.changeAttr(m_gunType, m_midNum, m_updateSelectId);
                }
            }
        }
        #endregion  
    }
    /// <summary>
    /// Resets to the first gun of the current type. The previous center gun slides to the left slot
    /// with rotation disabled, and gun 0 slides into the center with rotation enabled. An unknown
    /// type leaves everything unchanged.
    /// </summary>
    void init()
    {
        m_midNum = 0;
        GameObject[] t_gun = null;
        switch (m_gunType)
        { 
            case 0:
                t_gun = m_gunSnip;
                break;
            case 1:
                t_gun = m_gunChonfeng;
                break;
            case 2:
                t_gun = m_gunZhongji;
                break;
        }
        if (t_gun != null)
        {
            if (m_movCenter != null)
            {
                m_movCenter.doLeft(1, m_left.transform, false);
            }
            // Requires the chosen array to hold at least one gun, since index 0 is read without a
            // length check.
            MoveGun t_moveCenter = t_gun[m_midNum].GetComponent<MoveGun>();
            m_movCenter = t_moveCenter;
            t_moveCenter.doLeft(0, m_center.transform, true);

            m_changInfo.changInfo(m_gunType,m_midNum);
        }
    }
    /// <summary>
    /// 向左切换
    /// </summary>
    public void doLeft()
    {
        GameObject[] t_gun = null;
        switch (m_gunType)
        { 
            case 0:
                t_gun = m_gunSnip;
                break;
            case 1:
                t_gun = m_gunChonfeng;
                break;
            case 2:
                t_gun = m_gunZhongji;
                break;
        }
        // Types with no array, or with zero or one gun, leave the showroom unchanged because there
        // is nothing to switch to.
        if (t_gun == null)
        {
            return;
        }
        int t_length = t_gun.Length;
        if (t_length <= 0)
        {
            return;
        }
        if (t_length == 1)
        { 
            return;
        }
        // The current center gun leaves under the right slot using tween group 4 and stops
        // rotating.
        MoveGun t_moveRight = t_gun[m_midNum].GetComponent<MoveGun>();
        t_moveRight.doRight(4, m_right.transform, false);
        #region 界面逻辑
        m_updateSelectId = 0;
        m_midNum--;
        m_isInUpdate = false;
        // Example with three guns: index 0 decremented to -1 wraps to 2.
        if (m_midNum < 0)   //如果说当前武器显示到第一个，激活最后一个
        {
            m_midNum = t_length - 1;
        }
        t_moveRight = t_gun[m_midNum].GetComponent<MoveGun>();
        m_movCenter = t_moveRight;
        // The new center gun comes in with group 3, a different group from doRight's group 0.
        t_moveRight.doRight(3, m_center.transform, true);
        m_changInfo.changInfo(m_gunType, m_midNum);    
        #endregion
        m_changInfo.buyOrUpdate(m_gunType, m_midNum);
        // Switching always returns to buy mode, which also refreshes the set display.
        changeToBuy();
    }
    /// <summary>
    /// 向右切换
    /// </summary>
    public void doRight()
    {
        GameObject[] t_gun = null;
        switch (m_gunType)
        { 
            case 0:
                t_gun = m_gunSnip;
                break;
            case 1:
                t_gun = m_gunChonfeng;
                break;
            case 2:
                t_gun = m_gunZhongji;
                break;
        }
        if (t_gun == null)
        {
            return;
        }
        int t_length = t_gun.Length;
        if (t_length <= 0)
        {
            return;
        }
        if (t_length == 1)
        { 
            return;
        }
        // Mirror of doLeft: the center gun leaves under the left slot with group 1, the index
        // advances, and the next gun enters with group 0.
        MoveGun t_moveLeft = t_gun[m_midNum].GetComponent<MoveGun>();
        t_moveLeft.doLeft(1, m_left.transform, false);
        #region 界面逻辑
        m_updateSelectId = 0;
        m_midNum++;
        m_isInUpdate = false;
        // Example with three guns: index 2 advanced to 3 wraps back to 0.
        if (m_midNum >= t_gun.Length)
        {
            m_midNum = 0;
        }
        t_moveLeft = t_gun[m_midNum].GetComponent<MoveGun>();
        m_movCenter = t_moveLeft;
        t_moveLeft.doLeft(0, m_center.transform, true);
        m_changInfo.changInfo(m_gunType, m_midNum);
        #endregion
        m_changInfo.buyOrUpdate(m_gunType, m_midNum);
        changeToBuy();

    }

    /// <summary>
    /// Runs after a short wait, on a later frame than changeToUpdate; it centers nothing while
    /// m_UpdateManage's object is active.
    /// </summary>
    IEnumerator onCenter()
    {
        yield return new WaitForSeconds(0.001f);
        if (!m_UpdateManage.gameObject.activeSelf)
        {
            if (m_gunType == 0 && m_midNum == 0)
            {
                PlayerGunStruct t_playerGun = PlayerData.Instance.getPlayerGunStruct(m_gunType, m_midNum);
                //进入升级界面需要选择5个属性中级数最低的武器
                int min = int.MaxValue;
                int t_updateSelectId = 0;
                // Scans the five attributes with a strict less-than, so on a tie the lowest index
                // wins; e.g. levels 2, 1, 1, 3, 4 select attribute 1.
                for (int i = 0; i < 5; i++)
                {
                    int t_level = t_playerGun.getAttrButeLevel((EnumUpdateAttribute)i);
                    if (t_level < min)
                    {
                        min = t_level;
                        t_updateSelectId = i;
                    }
                }
                // Centering the matching target lets Update read its name and switch
                // m_updateSelectId on a following frame.
                m_center_onChild.CenterOn(m_TargetCenter[t_updateSelectId]);
            }
            else
            {
                // For every other gun, the star list's first item is centered instead.
                m_updateControl.m_starMan.gameObject.GetComponentInChildren<UICenterOnChild>().CenterOn(m_updateControl.m_starMan.m_first.transform);
            }
        }
    }

    /// <summary>
    /// 切换到狙击枪
    /// </summary>
    public void changeToSnip()
    {
        // Reselecting the current type does nothing. Otherwise the type changes, upgrade mode
        // ends, and init returns to the type's first gun.
        if (m_gunType == 0)
        {
            return;
        }
        m_gunType = 0;
        m_changInfo.setTex(m_gunType);
        m_isInUpdate = false;
        m_updateSelectId = 0;
        init();
        m_changInfo.buyOrUpdate(m_gunType, m_midNum);

        updateGunSet();
    }
    /// <summary>
    /// 切换到突击步枪
    /// </summary>
    public void changeToChongfeng()
    {
        // Same sequence as changeToSnip with type 1.
        if (m_gunType == 1)
        {
            return;
        }
        m_gunType = 1;
        m_changInfo.setTex(m_gunType);
        m_isInUpdate = false;
        m_updateSelectId = 0;
        init();
        m_changInfo.buyOrUpdate(m_gunType, m_midNum);

        updateGunSet();
    }
    /// <summary>
    /// 切换到中机枪
    /// </summary>
    public void changeToZhongji()
    {
        // Same sequence as changeToSnip with type 2.
        if (m_gunType == 2)
        {
            return;
        }
        m_gunType = 2;
        m_changInfo.setTex(m_gunType);
        m_isInUpdate = false;
        m_updateSelectId = 0;
        init();
        m_changInfo.buyOrUpdate(m_gunType, m_midNum);

        updateGunSet();
    }
    /// <summary>
    /// 切换到升级界面
    /// </summary>
    public void changeToUpdate()
    {
        // Shows the upgrade panel and schedules the centering, then refreshes stars and attributes
        // for the current selection. m_isInUpdate is set last, so Update starts following the
        // centered attribute.
        m_changInfo.gameObject.SetActive(false);
        m_updateControl.gameObject.SetActive(true);
        StartCoroutine(onCenter());
        m_updateControl.changeStar(m_gunType, m_midNum);
        m_updateControl.changeAttr(m_gunType, m_midNum, m_updateSelectId);
        m_isInUpdate = true;
       
    }
    /// <summary>
    /// 切换到购买界面
    /// </summary>
    public void changeToBuy()
    {
        m_changInfo.gameObject.SetActive(true);
        m_updateControl.gameObject.SetActive(false);
        m_isInUpdate = false;

        updateGunSet();
    }
    /// <summary>
    /// 请求购买武器 使用资金
    /// </summary>
    public void buyGunUseMoney()
    {
        // PlayerData takes the type shifted by one as an enGunInfoType and a 1-based gun id; e.g.
        // type 0, index 2 becomes type value 1, id 3.
        enGunInfoType t_gunInfoType = (enGunInfoType)(m_gunType+1);
        int t_msg = PlayerData.Instance.buyGunByMoney(t_gunInfoType,m_midNum +1);
        // Positive codes mean success: the effect plays and the panel is refreshed. Codes -1 and
        // -3 show the data error alert and -2 the already-bought alert. A code of 0 or any other
        // negative falls to the not-enough-money alert.
        if (t_msg > 0)
        {
            //添加枪械升级成功特效
            showGunUpdateSucEffect();
            m_changInfo.buyOrUpdate(m_gunType, m_midNum);
        }
        else if (t_msg == -1)
        {
            //数据错误
            UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_errData);
        }
        else if (t_msg == -2)
        {
            //已经购买了枪械  非法操作
            UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_hasBuyGun);
        }
        else if ( t_msg == -3)
        { 
            //非法操作
            UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_errData);
        }
        else
        {
            //金币不足 弹出 金币不足的提示
            UISwitchInputControl.getInstance.ShowMessage(2, StringManage.str_alert_moneyNotEnoughToBuy);
        }
    }
    /// <summary>
    /// 请求购买武器 使用游戏币
    /// </summary>
     public void buyGunUseCoin()
     {
         // Same codes and handling as buyGunUseMoney, but the purchase goes through buyGunByCoin.
         enGunInfoType t_gunInfoType = (enGunInfoType)(m_gunType + 1);
         int t_msg = PlayerData.Instance.buyGunByCoin(t_gunInfoType, m_midNum + 1);
         if (t_msg > 0)
         {
             //添加枪械升级成功特效
             showGunUpdateSucEffect();
             m_changInfo.buyOrUpdate(m_gunType, m_midNum);
         }
         else if (t_msg == -1)
         {
             //数据错误
             UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_errData);
         }
         else if (t_msg == -2)
         {
             //已经购买了枪械  非法操作
             UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_hasBuyGun);
         }
         else if (t_msg == -3)
         {
             //非法操作
             UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_errData);
         }
         else
         {
             //金币不足 弹出 金币不足的提示
             UISwitchInputControl.getInstance.ShowMessage(2, StringManage.str_alert_moneyNotEnoughToBuy);
         }
     }

     public void showGunUpdateSucEffect()
     {
        // Spawns a copy of m_effect under the center slot at local offset (0, -0.15, 2), plays the
        // upgrade sound, kicks the center gun into a fast spin through round, then calls
        // m_UpdateManage.onClick. It needs m_movCenter set, which init does in Start.
        GameObject t_effect = (GameObject)Instantiate(m_effect, m_effect.transform.position, m_effect.transform.rotation);
        t_effect.transform.parent = m_center.transform;
        t_effect.transform.localPosition = new Vector3(0f, -0.15f, 2f);

        m_updateControl.playUpdateMusic();
        m_movCenter.gameObject.GetComponent<RotateGun>().round();

        m_UpdateManage.onClick();
     }

     public void setGunUpdateStr()
     {
         // Both strings are cleared first, so any early return leaves them empty and callers treat
         // that as no gain to display.
         m_firstAddStr = string.Empty;
         m_secondAddStr = string.Empty;

         GunStruct t_gunStruct = TSingleton<GunDataManage>.Instance.getGun(m_gunType, m_midNum);
         if (t_gunStruct == null)
         { 
             return;
         }
         PlayerGunStruct t_playerGun = PlayerData.Instance.getPlayerGunStruct(m_gunType, m_midNum);
         if (t_playerGun == null)
         { 
             return;
         }
        
         // Attribute levels are 1-based while m_gunAttribute is indexed from 0: level 3 reads
         // entry 2, and level 0 returns with nothing to show.
         int t_upLevel = t_playerGun.getAttrButeLevel((EnumUpdateAttribute)m_updateSelectId);
         t_upLevel = t_upLevel - 1;
         if (t_upLevel < 0)
         {
             return;
         }
        // Indexed by attribute, then by level; a missing entry returns with both strings still
        // empty.
        GunAttributeManage t_gunAttr = t_gunStruct.m_gunAttribute[m_updateSelectId, t_upLevel];
        if (t_gunAttr == null)
        { 
            return;
        }
        int t_strStatus = 0;
        // Checked in order damage, accuracy, zoom, clip, thermal; the first two that are above
        // zero fill m_firstAddStr and m_secondAddStr, and the rest are dropped.
        if (t_gunAttr.getDamage() > 0.0f)
        {
            m_firstAddStr = string.Format(m_formt_damage_add,t_gunAttr.getDamage());
            t_strStatus ++;
        }
        if (t_gunAttr.getAccuracy() > 0.0f)
        {
            if (t_strStatus == 0)
            {
                 m_firstAddStr = string.Format(m_formt_acc_add, t_gunAttr.getAccuracy());
                 t_strStatus++;
            }
            else
            {
                 m_secondAddStr = string.Format(m_formt_acc_add, t_gunAttr.getAccuracy());
                 t_strStatus++;	
            }        
        }
        if (t_gunAttr.getZoom() > 0.0f && t_strStatus < 2)
        {
            if (t_strStatus == 0)
            {
                m_firstAddStr = string.Format(m_formt_zoom_add, t_gunAttr.getZoom());
                t_strStatus++;
            }
            else
            {
                m_secondAddStr = string.Format(m_formt_zoom_add, t_gunAttr.getZoom());
                t_strStatus++;
            }
        }
        if (t_gunAttr.getClip() > 0.0f && t_strStatus < 2)
        {
            if (t_strStatus == 0)
            {
                m_firstAddStr = string.Format(m_formt_clip_add, t_gunAttr.getClip());
                t_strStatus++;
            }
            else
            {
                m_secondAddStr = string.Format(m_formt_clip_add, t_gunAttr.getClip());
                t_strStatus++;
            }
        }
        if (t_gunAttr.getThermal() > 0.0f && t_strStatus < 2)
        {
            if (t_strStatus == 0)
            {
                m_firstAddStr = string.Format(m_formt_ther_add, t_gunAttr.getThermal());
                t_strStatus++;
            }
            else
            {
                m_secondAddStr = string.Format(m_formt_ther_add, t_gunAttr.getThermal());
                t_strStatus++;
            }
        }
     }
     public void updateGunAttr()
     {
         //确定是升级同款武器 
         PlayerGunStruct t_playerGun = PlayerData.Instance.getPlayerGunStruct(m_gunType, m_midNum);
         // A nonzero wait time on the selected attribute sends this branch to fastUpdateGunCDTime.
         // Every outcome here returns before the onClick at the end, and only success reaches
         // onClick, through showGunUpdateSucEffect.
         if (t_playerGun.getAttrButeTime((EnumUpdateAttribute)m_updateSelectId) != 0)
         {
             //进行 CD加速
             int t_msg = PlayerData.Instance.fastUpdateGunCDTime((enGunInfoType)(m_gunType + 1), m_midNum + 1, (EnumUpdateAttribute)m_updateSelectId);
             // -4 shows the not-enough-gold alert, other negative codes show the data error, and 0
             // does nothing.
             if (t_msg == -4)
             {
                UISwitchInputControl.getInstance.ShowMessage(2, StringManage.str_alert_moneyNotEnoughToGoldUpdate);
                 //钱不够
             }
             else if (t_msg < 0)
             { 
                 //非法操作 
                UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_errData);
             }
             else if (t_msg > 0)
             {
                 //更新成功
                 m_updateControl.starLevelUp(m_gunType, m_midNum, m_updateSelectId);
                 m_updateControl.changeAttr(m_gunType, m_midNum, m_updateSelectId);
                 showGunUpdateSucEffect();

                 setGunUpdateStr();
                 if (string.IsNullOrEmpty(m_firstAddStr))
                 { 
                 //不存在属性更改
                     return;
                 }
                 // With a single gain, the animation's second text is the fixed "+1.0%".
                 if (string.IsNullOrEmpty(m_secondAddStr))
                 { 
                     //只有一个属性进行表现
                     m_GunUpdateAniamtion.setStatus(m_updateSelectId,m_firstAddStr,"+1.0%");
                     return;
                 }
                 else
                 { 
                 //2个属性进行表现
                     m_GunUpdateAniamtion.setStatus(m_updateSelectId, m_firstAddStr,m_secondAddStr);
                     return;
                 }
             }
             return;
         }
         else
         {
             // Otherwise the upgrade is requested through updateGunByMoney. Code 2 completes it
             // with the full effect, and 1 raises the star and attributes without the effect. Code
             // -4 retries through fastUpdateGunCDTime, and the other codes show alerts.
             int t_msg = PlayerData.Instance.updateGunByMoney((enGunInfoType)(m_gunType + 1), m_midNum + 1, (EnumUpdateAttribute)m_updateSelectId);
             if (t_msg == 2)
             { 
                 //升级成功
                 m_updateControl.starLevelUp(m_gunType, m_midNum, m_updateSelectId);
                 m_updateControl.changeAttr(m_gunType, m_midNum, m_updateSelectId);

                 m_updateControl.playUpdateMusic();

                 // Repeats showGunUpdateSucEffect's steps except onClick, which this path reaches
                 // either just below when no gain text exists or at the end of the method.
                 GameObject t_effect = (GameObject)Instantiate(m_effect, m_effect.transform.position, m_effect.transform.rotation);
                 t_effect.transform.parent = m_center.transform;
                 t_effect.transform.localPosition = new Vector3(0f, -0.15f, 2f);
                
                 m_movCenter.gameObject.GetComponent<RotateGun>().round();

                 setGunUpdateStr();
                 if (string.IsNullOrEmpty(m_firstAddStr))
                 { 
                 //不存在属性更改
                     m_UpdateManage.onClick();
                     return;
                 }
                 if (string.IsNullOrEmpty(m_secondAddStr))
                 { 
                     //只有一个属性进行表现
                       m_GunUpdateAniamtion.setStatus(m_updateSelectId,m_firstAddStr,"+1.0%");
                 }
                 else
                 { 
                 //2个属性进行表现
                     m_GunUpdateAniamtion.setStatus(m_updateSelectId,m_firstAddStr,m_secondAddStr);
                 }
             }
             else if (t_msg == 1)
             { 
                 //更新成功 但是 需要等待其他位置的属性更新完毕
                 m_updateControl.starLevelUp(m_gunType, m_midNum, m_updateSelectId);
                 m_updateControl.changeAttr(m_gunType, m_midNum, m_updateSelectId);
             }
             else if (t_msg == -1)
             {
                 //数据错误
                 UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_errData);
             }
             else if (t_msg == -2)
             {
                 //枪没有买 
                 UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_gunNotBuy);
             }
             else if(t_msg == -3)
             { 
                //已经升到该枪能达到的属性的最高级
                 UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_maxAttrGun);
             }
             else if (t_msg == -4)
             {
                 //进行使用金币加速该次更新,以及之后的属性更新
                 int t_msg1 = PlayerData.Instance.fastUpdateGunCDTime((enGunInfoType)(m_gunType + 1), m_midNum + 1, (EnumUpdateAttribute)m_updateSelectId);
                 // -4 again shows the upgrade not-enough-money alert, and other negatives show the
                 // data error.
                 if (t_msg1 == -4)
                 {
                     //金币不足
                     UISwitchInputControl.getInstance.ShowMessage(2, StringManage.str_alert_moneyNotEnoughToUpdate);
                 }
                 else if (t_msg1 < 0)
                 {
                     UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_errData);
                 }
                 else if (t_msg1 > 0)
                 {
                     // Refreshes the stars, the stats and the effect; showGunUpdateSucEffect runs onClick.
                     m_updateControl.changeStar(m_gunType, m_midNum);
                     m_updateControl.changeAttr(m_gunType, m_midNum, m_updateSelectId);
                     showGunUpdateSucEffect();
                     return;
                 }
             }
             else if (t_msg == -5)
             {
                  //非法操作
                 UISwitchInputControl.getInstance.ShowMessage(1, StringManage.str_alert_errData);

             }
             else
             {
                  //钱不够 金币不足 弹出 金币不足的提示
                 UISwitchInputControl.getInstance.ShowMessage(2, StringManage.str_alert_moneyNotEnoughToUpdate);
             }
         }
         // Reached by every updateGunByMoney outcome except a no-gain success and a successful -4
         // retry, both of which have already called onClick.
         m_UpdateManage.onClick();
     }
     /// <summary>
     /// 装备为主武器
     /// </summary>
     public void equip_MainItem()
     {      //主武器
         // Slot 1 equips the gun as main weapon and slot 2 as backup in equip_BackupItem; success
         // refreshes the panel and failure only logs.
         bool t_flag = PlayerData.Instance.equipGun((enGunInfoType)(m_gunType + 1), m_midNum + 1, 1);
         if (t_flag)
         {
            m_changInfo.buyOrUpdate(m_gunType, m_midNum);
         }
         else
         {
            Debug.Log("equip_MainItem Error!");
         }
     }
     /// <summary>
     /// 装备为副武器
     /// </summary>
     public void equip_BackupItem()
     {    //副武器
         bool t_flag = PlayerData.Instance.equipGun((enGunInfoType)(m_gunType + 1), m_midNum + 1, 2);
         if (t_flag)
         {
            m_changInfo.buyOrUpdate(m_gunType, m_midNum);
         }
         else
         {
            Debug.Log("equip_BackupItem Error!");
         }

     }

     /// <summary>
     /// 选则枪械
     /// </summary>
     /// <param name="gunType"></param>
     /// <param name="gunId"></param>
     public void choseGun(int gunType,int gunId)
     {
         GameObject[] t_gun = null;
         switch (gunType)
         { 
             case 0:
                 t_gun = m_gunSnip;
                 break;
             case 1:
                 t_gun = m_gunChonfeng;
                 break;
             case 2:
                 t_gun = m_gunZhongji;
                 break;
         }
         // Jumps straight to the given gun without animation. The old center gun is placed under
         // the left slot with rotation off, and the chosen one under the center with rotation on.
         // gunId must be a valid index into the type's array. Unlike changeToSnip, this keeps
         // m_isInUpdate and the shown panel as they are.
         if (t_gun != null)
         {
             if (m_movCenter != null)
             {
                 m_movCenter.doLeftDirect(1, m_left.transform, false);
             }
             if (m_tuijian != null)
             {
                 // The chosen model is handed to m_tuijian when one is assigned.
                 m_tuijian.m_centerGun = t_gun[gunId];
             }
             MoveGun t_moveCenter = t_gun[gunId].GetComponent<MoveGun>();
             m_midNum = gunId;
             m_movCenter = t_moveCenter;
             m_gunType = gunType;
             t_moveCenter.doLeftDirect(0, m_center.transform, true);

             m_changInfo.setTex(gunType);
             m_changInfo.changInfo(m_gunType, m_midNum);

             m_changInfo.buyOrUpdate(gunType, gunId);
             updateGunSet();
         }
     }


     /// <summary>
     /// 更新属性界面的枪械
     /// </summary>
     void updateGunSet()
     {
          // Picks the atlas for the type, then decides which of the label, unit texture, unit
          // group and max texture appear for the centered gun.
          m_GunAtlasSet.atlas = m_GunAtlas[m_gunType];
          // Type 2 shows a range label per gun, e.g. index 1 shows "7-10"; index 4 swaps the label
          // for m_GunMax[1], and the unit texture stays hidden in both cases.
          if (m_gunType == 2)
          {
              string t_name = string.Empty;
              switch (m_midNum)
              { 
                  case 0:
                      t_name = "1-6";
                      break;
                  case 1:
                      t_name = "7-10";
                      break;
                  case 2:
                      t_name = "11-14";
                      break; 
                  case 3:
                      t_name = "15-18";
                      break;
                  case 4:
                      t_name = "19-20";
                      break;
              }
              m_GunLabelSet.text = t_name;
              if (m_midNum == 4)
              { 
                  m_GunLabelSet.gameObject.SetActive(false);
                  m_GunUnitSet.gameObject.SetActive(false);
                  m_GunUnitSet2.SetActive(false);
                  m_GunSetObj.SetActive(true);
                  m_GunMaxSet.gameObject.SetActive(true);
                  m_GunMaxSet.mainTexture = m_GunMax[1];
              }
              else
              { 
                  m_GunMaxSet.gameObject.SetActive(false);
                  m_GunUnitSet.gameObject.SetActive(false);
                  m_GunSetObj.SetActive(true);
                  m_GunLabelSet.gameObject.SetActive(true);
                  m_GunUnitSet2.SetActive(true);
              }
          }
          else
          {
              int t_index = 0;
              if (m_gunType == 0)
              {
                  // Type 0 maps indexes 0-1 to 1 and 2-3 to 2, then 4, 5 and 6 to 3, 4 and 5; e.g.
                  // index 3 gives t_index 2 and texture m_GunUnit[1].
                  switch (m_midNum)
                  {
                      case 0:
                          t_index = 1;
                          break;
                      case 1:
                          t_index = 1;
                          break;
                      case 2:
                          t_index = 2;
                          break;
                      case 3:
                          t_index = 2;
                          break;
                      case 4:
                          t_index = 3;
                          break;
                      case 5:
                          t_index = 4;
                          break;
                      case 6:
                          t_index = 5;
                          break;
                  }

                  //*****设置显示
                  if (m_midNum == 0 || m_midNum == 2)
                  {
                      m_GunSetObj.SetActive(false);
                  }
                  else if (m_midNum == 6)
                  {
                      m_GunLabelSet.gameObject.SetActive(false);
                      m_GunUnitSet.gameObject.SetActive(false);
                      m_GunUnitSet2.SetActive(false);
                      m_GunSetObj.SetActive(true);
                      m_GunMaxSet.gameObject.SetActive(true);
                      m_GunMaxSet.mainTexture = m_GunMax[0];
                  }
                  else
                  { 
                      m_GunMaxSet.gameObject.SetActive(false);
                      m_GunLabelSet.gameObject.SetActive(false);
                      m_GunSetObj.SetActive(true);
                      m_GunUnitSet2.SetActive(true);
                      m_GunUnitSet.gameObject.SetActive(true);
                      // The -1 turns the 1-based t_index into an array index: m_midNum 1 gives
                      // t_index 1 and so m_GunUnit[0].
                      m_GunUnitSet.mainTexture = m_GunUnit[t_index -1];
                  }
              }
              else if (m_gunType == 1)
              { 
                  // Type 1 maps 0-1 to 1, 2 to 2, 3-4 to 3 and 5 to 4; only index 0 hides the set
                  // display.
                  switch (m_midNum)
                  {
                      case 0:
                          t_index = 1;
                          break;
                      case 1:
                          t_index = 1;
                          break;
                      case 2:
                          t_index = 2;
                          break;
                      case 3:
                          t_index = 3;
                          break;
                      case 4:
                          t_index = 3;
                          break;
                      case 5:
                          t_index = 4;
                          break;
                  }

                  //*****设置显示
                  if (m_midNum == 0)
                  {
                      m_GunSetObj.SetActive(false);
                  }
                  else
                  {
                      m_GunMaxSet.gameObject.SetActive(false);
                      m_GunLabelSet.gameObject.SetActive(false);
                      m_GunSetObj.SetActive(true);
                      m_GunUnitSet2.SetActive(true);
                      m_GunUnitSet.gameObject.SetActive(true);
                      m_GunUnitSet.mainTexture = m_GunUnit[t_index -1];
                  }
              }
          }
     }
}
