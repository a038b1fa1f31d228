/*
 * Builds the panel that lists what the player's equipped guns lack for the selected map. Row 0
 * checks the required gun type, and the following rows check damage, accuracy, zoom, clip and
 * thermal against the map's minimums. onClick reads the map type and level from the switch control
 * and player progress. setInfo then picks which equipped gun to judge, and setItem fills one row
 * per required attribute, marking short rows and choosing an upgrade slot to center on. The last
 * arguments are stored so flash can rebuild the panel after row 0 equips a gun.
 */
using UnityEngine;

public class EnterAttrUpdateManage : MonoBehaviour
{
    /// <summary>
    /// setInfo fixes the row order: index 0 is the gun-type row, then one row per required
    /// attribute in the order damage, accuracy, zoom, clip, thermal.
    /// </summary>
    public GameObject[] m_items;//属性item项目
    public GoodsList m_goodList;
    /// <summary>
    /// Index into m_items of the row whose text is shown in m_attrLabel.
    /// </summary>
    public int clickId = 0;//选中项id
    /// <summary>
    /// These three hold the last setInfo arguments so flash can rebuild with the same map.
    /// </summary>
    private int m_bigMap;
    private MapType m_mapType;
    private int m_level;

    public UISwitchInputControl m_switchControl;

    public GameObject m_attrLabelObj;
    public UILabel m_attrLabel;

    public UICenterOnChild m_UpdateCenterChild;
    /// <summary>
    /// Indexed by the m_updateId that setItem stores on a short row (0 to 6), so it needs an entry
    /// for each id used.
    /// </summary>
    public Transform[] m_TargetCenter;
    /// <summary>
    /// One-shot flag set by onClick and cleared by the next Update.
    /// </summary>
    private bool _isCenterOn = false;

    /// <summary>
    /// onClick does nothing while this is false.
    /// </summary>
    public bool m_jud;

    /// <summary>
    /// setInfo resets this to true so that, in each rebuild, only the first short attribute row is
    /// pre-clicked.
    /// </summary>
    private bool _isFirstShow = true;

    void Update()
    {
        // Centers on the selected row's target one frame after onClick, once the rows have been
        // activated and filled.
        if (_isCenterOn)
        {
            _isCenterOn = false;
            m_UpdateCenterChild.CenterOn(m_TargetCenter[m_items[clickId].GetComponent<UpdateAttrItem>().m_updateId]);
        }
    }

    public void LabelClick_0()
    {
        // Row 0 is the gun row, so its click only updates the text and does not scroll.
        clickId = 0;	

        // doClicked returns the row's hint text; for a short gun row it also caches the owned gun
        // that toMain and toOther will equip.
        m_attrLabel.text = m_items[clickId].GetComponent<UpdateAttrItem>().doClicked();
    }

    public void LabelClick_1()
    {
        clickId = 1;

        m_attrLabel.text = m_items[clickId].GetComponent<UpdateAttrItem>().doClicked();
        // Rows 1 to 3 scroll to the target chosen for that row by setItem.
        m_UpdateCenterChild.CenterOn(m_TargetCenter[m_items[clickId].GetComponent<UpdateAttrItem>().m_updateId]);
    }

    public void LabelClick_2()
    {
        clickId = 2;

        m_attrLabel.text = m_items[clickId].GetComponent<UpdateAttrItem>().doClicked();
        m_UpdateCenterChild.CenterOn(m_TargetCenter[m_items[clickId].GetComponent<UpdateAttrItem>().m_updateId]);
    }

    public void LabelClick_3()
    {
        clickId = 3;

        m_attrLabel.text = m_items[clickId].GetComponent<UpdateAttrItem>().doClicked();
        m_UpdateCenterChild.CenterOn(m_TargetCenter[m_items[clickId].GetComponent<UpdateAttrItem>().m_updateId]);
    }

    /// <summary>
    /// Shows and rebuilds the panel for the map chosen in the switch control, then selects a row
    /// that still needs attention.
    /// </summary>
    public void onClick()
    {
        if (!m_jud)
        {
            return;
        }
        gameObject.SetActive(true);

        MapType mt = m_switchControl._type;

        // The switch unit is 1-based and is passed on as bigMap minus one.
        int bigMap = m_switchControl.m_MapSwitch.unit;
        int level = 0;


        // Level is the player's 1-based progress on that map made 0-based; kill and daily maps
        // keep level 0.
        switch (mt)
        {
            case MapType.MainMap:
                level = PlayerData.Instance.MapPrimary - 1;
                break;
            case MapType.MoneyMap:
                level = PlayerData.Instance.getMoneyMap(bigMap) - 1;
                break;
            case MapType.KillMap:
                break;
            case MapType.SnipMap:
                level = PlayerData.Instance.MapBlackOps - 1;
                break;
            case MapType.DailyMap:
                break;
            default:
                level = PlayerData.Instance.MapPrimary - 1;
                break;
        }

        setInfo(bigMap - 1, mt, level);

        // If the kept selection is already met, moves to the first row that is not. setInfo marked
        // hidden rows as full, so they are never picked. If every row is full, the old index
        // stays.
        if (m_items[clickId].GetComponent<UpdateAttrItem>().m_fullState == true)
        {
            for (int p = 0; p < m_items.Length; p++)
            {
                if (m_items[p].GetComponent<UpdateAttrItem>().m_fullState != true)
                {
                    clickId = p;
                    break;
                }
            }
        }

        // The label shows the selected row's text, computed again from the freshly filled row.
        m_attrLabel.text = m_items[clickId].GetComponent<UpdateAttrItem>().doClicked();

        // Deferred to Update; see the comment there. Row 0 does not center, as in LabelClick_0.
        _isCenterOn = clickId != 0;
    }

    /// <summary>
    /// 初始化出击条件信息，若可以继续升级，返回true
    /// </summary>
    /// <param name="bigMap"></param>
    /// <param name="mapType"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool setInfo(int bigMap, MapType mapType, int level)
    {
        // Stored before anything else so flash reuses exactly these arguments.
        m_bigMap = bigMap;
        m_mapType = mapType;
        m_level = level;

        SmallMapStruct map = null;
        bool returnJud = false;

        // Either gun may be null; the null checks below keep an empty slot from matching.
        PlayerGunStruct playerMainGun = PlayerData.Instance.getMainGun();
        PlayerGunStruct playerOtherGun = PlayerData.Instance.getOhterGun();

        PlayerGunStruct judGun = playerMainGun;

        // Daily maps have no case that sets map, so it stays null; every row ends hidden and false
        // is returned.
        switch (mapType)
        {
            case MapType.DailyMap:
                map = null;
                break;
            case MapType.KillMap:
                map = TSingleton<MapManage>.Instance.m_killJob[level];
                break;
            case MapType.MainMap:
                map = TSingleton<MapManage>.Instance.m_map[bigMap].m_mainJob[level];
                break;
            case MapType.MoneyMap:
                map = TSingleton<MapManage>.Instance.m_map[bigMap].m_moneyJob[level];
                break;
            case MapType.SnipMap:
                map = TSingleton<MapManage>.Instance.m_map[bigMap].m_snipJob[level];
                break;
        }


        // Every row starts hidden and marked full, so rows not filled below stay hidden and
        // onClick skips them. m_shouldGunType is stored 0-based.
        for (int p = 0; p < m_items.Length; p++)
        {
            m_items[p].SetActive(false);

            m_items[p].GetComponent<UpdateAttrItem>().m_fullState = true;
            if (map != null)
            {
                m_items[p].GetComponent<UpdateAttrItem>().m_shouldGunType = map.getGunType() - 1;
            }
        }

        if (map == null)
        {
            return returnJud;
        }

        int count = 0;

        int gunNum = 0;
        int gun_judId = 0;

        // Gun types on the guns and on the map are both 1-based and compared directly. When both
        // slots match, this leaves the other gun selected, but the scoring below makes the final
        // choice.
        if (playerMainGun != null && playerMainGun.GunType == map.getGunType())
        {
            gunNum++;
            gun_judId = 1;
            judGun = playerMainGun;


        }
        if (playerOtherGun != null && playerOtherGun.GunType == map.getGunType())
        {
            gunNum++;
            gun_judId = 2;
            judGun = playerOtherGun;
        }

        // With no matching gun, row 0 is marked short (one texture on snip maps, another
        // elsewhere) and the result becomes true. The attribute rows are then still judged against
        // the main gun, with gun id 0.
        if (gunNum == 0)
        {
            m_items[count].SetActive(true);
            m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_gunType[map.getGunType() - 1],
                m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
            m_items[count].GetComponent<UpdateAttrItem>().m_id = 0;
            m_items[count].GetComponent<UpdateAttrItem>().m_fullState = false;

            returnJud = true;
        }
        else
        {
            m_items[count].SetActive(true);
            m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_gunType[map.getGunType() - 1], m_goodList.m_state[0]);
            m_items[count].GetComponent<UpdateAttrItem>().m_id = 0;
        }

        // Only row 0 gets the rebuild callback, so equipping a gun from it refreshes the whole
        // panel.
        m_items[count].GetComponent<UpdateAttrItem>().m_flash = new UpdateAttrItem.flash(flash);
        count++;

        // When both guns are the right type, each scores one point per required attribute it falls
        // short of, and the lower score wins, with ties going to the main gun. Example: the map
        // needs damage 50 and accuracy 30; main at 40 and 20 scores 2, other at 60 and 35 scores
        // 0, so the other gun (id 2) is judged.
        if (gunNum > 1)
        {
            int gun_mainScore = 0;
            int gun_otherScore = 0;

            if (map.getDam() > 0.0f)
            {
                if (playerMainGun.Damage < map.getDam()) { gun_mainScore++; }
                if (playerOtherGun.Damage < map.getDam()) { gun_otherScore++; }
            }
            if (map.getAcc() > 0.0f)
            {
                if (playerMainGun.Accuracy < map.getAcc()) { gun_mainScore++; }
                if (playerOtherGun.Accuracy < map.getAcc()) { gun_otherScore++; }
            }
            if (map.getZoom() > 0.0f)
            {
                if (playerMainGun.Zoom < map.getZoom()) { gun_mainScore++; }
                if (playerOtherGun.Zoom < map.getZoom()) { gun_otherScore++; }
            }
            if (map.getClip() > 0.0f)
            {
                if (playerMainGun.Clip < map.getClip()) { gun_mainScore++; }
                if (playerOtherGun.Clip < map.getClip()) { gun_otherScore++; }
            }
            if (map.getTherm() > 0.0f)
            {
                if (playerMainGun.Thermal < map.getTherm()) { gun_mainScore++; }
                if (playerOtherGun.Thermal < map.getTherm()) { gun_otherScore++; }
            }

            if (gun_mainScore <= gun_otherScore)
            {
                judGun = playerMainGun;
                gun_judId = 1;
            }
            else
            {
                judGun = playerOtherGun;
                gun_judId = 2;
            }
        }
        // Must be reset before setItem so the first short attribute row is pre-clicked.
        _isFirstShow = true;
        bool attrShort = setItem(map, judGun, count, gun_judId);
        // True when the gun is missing or any attribute row is short.
        returnJud = returnJud || attrShort;

        return returnJud;
    }

    /// <summary>
    /// Fills attribute rows starting at index count and returns true if any required value is not
    /// met. A requirement of zero or less skips that attribute without using a row.
    /// </summary>
    private bool setItem(SmallMapStruct map, PlayerGunStruct m_judGun, int count, int gun_judId)
    {
        bool returnJud = false;

        #region 修改激活属性按钮状态设置
        // A damage row counts as met when the gun's value is at least the requirement or within
        // 0.01 of it.
        if (map.getDam() > 0.0f)
        {
            m_items[count].SetActive(true);
            m_items[count].GetComponent<UpdateAttrItem>().m_shouldValue = map.getDam();

            if (m_judGun.Damage >= map.getDam() || Mathf.Abs(m_judGun.Damage - map.getDam()) <= 0.01f)
            {
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[0], m_goodList.m_state[0]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 1;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
            }
            else
            {
                // A short row uses the snip texture on snip maps and another texture elsewhere, is
                // marked not full, and then gets an upgrade slot chosen for it.
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[0],
                    m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 1;
                m_items[count].GetComponent<UpdateAttrItem>().m_fullState = false;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
                returnJud = true;

                // Gun type and id are 1-based; the gun's attribute table is indexed by slot and by
                // the slot's current level.
                GunStruct gun = TSingleton<GunDataManage>.Instance.getGun(m_judGun.GunType - 1, m_judGun.GunId - 1);

                int updateId = 0;

                float upDam1 = 0.0f;
                float upDam2 = 0.0f;
                float upDam3 = 0.0f;

                //配件1效果值是 damage + 配件
                int updateBarleLevel = m_judGun.getAttrButeLevel(EnumUpdateAttribute.Barrel);
                // A level of 5 or more adds nothing, so that slot contributes only the current
                // value.
                if (updateBarleLevel >= 5)
                {
                    upDam1 = 0.0f;
                }
                else
                {
                    upDam1 = gun.m_gunAttribute[1, updateBarleLevel].getDamage();
                }


                //配件2效果值是 damage + 配件
                float upDam2_add = 0.0f;
                int updateMuzzleLevel = m_judGun.getAttrButeLevel(EnumUpdateAttribute.Muzzle);
                if (updateMuzzleLevel >= 5)
                {
                    upDam2_add = 0.0f;
                }
                else
                {
                    upDam2_add = gun.m_gunAttribute[2, updateMuzzleLevel].getDamage();
                }

                // Each candidate margin is the value after that one upgrade minus the requirement.
                upDam2 = m_judGun.Damage + upDam2_add - map.getDam();
                upDam1 = m_judGun.Damage + upDam1 - map.getDam();

                // Chooses between barrel and muzzle. If both reach the requirement, the smaller
                // margin wins; if neither does, the larger wins; otherwise the one that reaches it
                // wins. Ties go to barrel.
                if (upDam1 >= 0.0f && upDam2 >= 0.0f)
                {
                    if (upDam1 <= upDam2)
                    {
                        updateId = 1;
                        upDam3 = upDam1;
                    }
                    else
                    {
                        updateId = 2;
                        upDam3 = upDam2;
                    }
                }
                else if (upDam1 < 0.0f && upDam2 < 0.0f)
                {
                    if (upDam1 >= upDam2)
                    {
                        updateId = 1;
                        upDam3 = upDam1;
                    }
                    else
                    {
                        updateId = 2;
                        upDam3 = upDam2;
                    }
                }
                else if (upDam1 >= 0.0f && upDam2 < 0.0f)
                {
                    updateId = 1;
                    upDam3 = upDam1;
                }
                else
                {
                    updateId = 2;
                    upDam3 = upDam2;
                }

                // Ammo is then compared with the winner the same way and wins ties. If ammo falls
                // short while the winner reaches the requirement, the winner stays. Example:
                // requirement 50, damage 42, barrel +5, muzzle +10 and ammo +12 give margins -3, 2
                // and 4, so muzzle (id 2) is chosen.
                float upDam0_add = 0.0f;
                int updateAmmoLevel = m_judGun.getAttrButeLevel(EnumUpdateAttribute.Ammo);
                if (updateAmmoLevel >= 5)
                {
                }
                else
                {
                    upDam0_add = gun.m_gunAttribute[0, updateAmmoLevel].getDamage();
                }

                float upDam0 = m_judGun.Damage + upDam0_add - map.getDam();

                if (upDam0 >= 0.0f && upDam3 >= 0.0f)
                {
                    if (upDam0 <= upDam3)
                    {
                        updateId = 3;
                        upDam3 = upDam0;
                    }
                    else
                    {
                    }
                }
                else if (upDam0 < 0.0f && upDam3 < 0.0f)
                {
                    if (upDam0 >= upDam3)
                    {
                        updateId = 3;
                        upDam3 = upDam0;
                    }
                    else
                    {
                    }
                }
                else if (upDam0 >= 0.0f && upDam3 < 0.0f)
                {
                    updateId = 3;
                    upDam3 = upDam0;
                }

                // The choice becomes the index into m_TargetCenter: barrel 1, muzzle 2, ammo 0.
                switch (updateId)
                {
                    case 1:
                        m_items[count].GetComponent<UpdateAttrItem>().m_updateId = 1;
                        break;
                    case 2:
                        m_items[count].GetComponent<UpdateAttrItem>().m_updateId = 2;
                        break;
                    case 3:
                        m_items[count].GetComponent<UpdateAttrItem>().m_updateId = 0;
                        break;
                }
                // Map state 0 on snip maps selects boss text in UpdateAttrItem; 1 selects the
                // normal text.
                m_items[count].GetComponent<UpdateAttrItem>().m_mapState = m_mapType == MapType.SnipMap ? 0 : 1;

                // Only the first short row in a rebuild is pre-clicked; the returned text is not
                // used here.
                if (_isFirstShow)
                {
                    _isFirstShow = false;
                    m_items[count].GetComponent<UpdateAttrItem>().doClicked();
                }
            }
            count++;
        }

        // The accuracy row follows the same steps as damage, taking its bonuses from the accuracy
        // values of barrel, muzzle and stock.
        if (map.getAcc() > 0.0f)
        {
            m_items[count].SetActive(true);
            m_items[count].GetComponent<UpdateAttrItem>().m_shouldValue = map.getAcc();

            if (m_judGun.Accuracy >= map.getAcc() || Mathf.Abs(m_judGun.Accuracy - map.getAcc()) <= 0.01f)
            {
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[1], m_goodList.m_state[0]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 2;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
            }
            else
            {
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[1],
                    m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 2;
                m_items[count].GetComponent<UpdateAttrItem>().m_fullState = false;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
                returnJud = true;

                GunStruct gun = TSingleton<GunDataManage>.Instance.getGun(m_judGun.GunType - 1, m_judGun.GunId - 1);

                int updateId = 0;

                float upDam1 = 0.0f;
                float upDam2 = 0.0f;
                float upDam3 = 0.0f;

                int updateBarleLevel = m_judGun.getAttrButeLevel(EnumUpdateAttribute.Barrel);
                if (updateBarleLevel >= 5)
                {
                    upDam1 = 0.0f;
                }
                else
                {
                    upDam1 = gun.m_gunAttribute[1, updateBarleLevel].getAccuracy();
                }


                float upDam2_add = 0.0f;
                int updateMuzzleLevel = m_judGun.getAttrButeLevel(EnumUpdateAttribute.Muzzle);
                if (updateMuzzleLevel >= 5)
                {
                    upDam2_add = 0.0f;
                }
                else
                {
                    upDam2_add = gun.m_gunAttribute[2, updateMuzzleLevel].getAccuracy();
                }

                upDam2 = m_judGun.Accuracy + upDam2_add - map.getAcc();
                upDam1 = m_judGun.Accuracy + upDam1 - map.getAcc();

                if (upDam1 >= 0.0f && upDam2 >= 0.0f)
                {
                    if (upDam1 <= upDam2)
                    {
                        updateId = 1;
                        upDam3 = upDam1;
                    }
                    else
                    {
                        updateId = 2;
                        upDam3 = upDam2;
                    }
                }
                else if (upDam1 < 0.0f && upDam2 < 0.0f)
                {
                    if (upDam1 >= upDam2)
                    {
                        updateId = 1;
                        upDam3 = upDam1;
                    }
                    else
                    {
                        updateId = 2;
                        upDam3 = upDam2;
                    }
                }
                else if (upDam1 >= 0.0f && upDam2 < 0.0f)
                {
                    updateId = 1;
                    upDam3 = upDam1;
                }
                else
                {
                    updateId = 2;
                    upDam3 = upDam2;
                }

                float upDam0_add = 0.0f;
                // The third candidate here is the stock slot (table row 3), mapped below to
                // centering index 3.
                int updateAmmoLevel = m_judGun.getAttrButeLevel(EnumUpdateAttribute.Stock);
                if (updateAmmoLevel >= 5)
                {
                }
                else
                {
                    upDam0_add = gun.m_gunAttribute[3, updateAmmoLevel].getAccuracy();
                }

                float upDam0 = m_judGun.Accuracy + upDam0_add - map.getAcc();

                if (upDam0 >= 0.0f && upDam3 >= 0.0f)
                {
                    if (upDam0 <= upDam3)
                    {
                        updateId = 3;
                        upDam3 = upDam0;
                    }
                    else
                    {
                    }
                }
                else if (upDam0 < 0.0f && upDam3 < 0.0f)
                {
                    if (upDam0 >= upDam3)
                    {
                        updateId = 3;
                        upDam3 = upDam0;
                    }
                    else
                    {
                    }
                }
                else if (upDam0 >= 0.0f && upDam3 < 0.0f)
                {
                    updateId = 3;
                    upDam3 = upDam0;
                }

                switch (updateId)
                {
                    case 1:
                        m_items[count].GetComponent<UpdateAttrItem>().m_updateId = 1;
                        break;
                    case 2:
                        m_items[count].GetComponent<UpdateAttrItem>().m_updateId = 2;
                        break;
                    case 3:
                        m_items[count].GetComponent<UpdateAttrItem>().m_updateId = 3;
                        break;
                }
                m_items[count].GetComponent<UpdateAttrItem>().m_mapState = m_mapType == MapType.SnipMap ? 0 : 1;

                if (_isFirstShow)
                {
                    _isFirstShow = false;
                    m_items[count].GetComponent<UpdateAttrItem>().doClicked();
                }
            }
            count++;
        }

        // Zoom has no slot choice: a short zoom row always uses centering index 4.
        if (map.getZoom() > 0.0f)
        {
            m_items[count].SetActive(true);
            m_items[count].GetComponent<UpdateAttrItem>().m_shouldValue = map.getZoom();

            if (m_judGun.Zoom >= map.getZoom() || Mathf.Abs(m_judGun.Zoom - map.getZoom()) <= 0.01f)
            {
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[2], m_goodList.m_state[0]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 3;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
            }
            else
            {
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[2],
                    m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 3;
                m_items[count].GetComponent<UpdateAttrItem>().m_fullState = false;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
                returnJud = true;

                m_items[count].GetComponent<UpdateAttrItem>().m_updateId = 4;
                m_items[count].GetComponent<UpdateAttrItem>().m_mapState = m_mapType == MapType.SnipMap ? 0 : 1;

                if (_isFirstShow)
                {
                    _isFirstShow = false;
                    m_items[count].GetComponent<UpdateAttrItem>().doClicked();
                }
            }
            count++;
        }

        // Clip and thermal are added only while fewer than four rows are used, so at most three
        // attribute rows follow the gun row. A short clip row uses index 5.
        if (count < 4 && map.getClip() > 0.0f)
        {
            m_items[count].SetActive(true);
            m_items[count].GetComponent<UpdateAttrItem>().m_shouldValue = map.getClip();

            if (m_judGun.Clip >= map.getClip() || Mathf.Abs(m_judGun.Clip - map.getClip()) <= 0.01f)
            {
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[3], m_goodList.m_state[0]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 4;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
            }
            else
            {
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[3],
                    m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 4;
                m_items[count].GetComponent<UpdateAttrItem>().m_fullState = false;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
                m_items[count].GetComponent<UpdateAttrItem>().m_updateId = 5;
                returnJud = true;
                m_items[count].GetComponent<UpdateAttrItem>().m_mapState = m_mapType == MapType.SnipMap ? 0 : 1;

                if (_isFirstShow)
                {
                    _isFirstShow = false;
                    m_items[count].GetComponent<UpdateAttrItem>().doClicked();
                }
            }
            count++;
        }

        // A short thermal row uses index 6; thermal is dropped when three attribute rows are
        // already shown.
        if (count < 4 && map.getTherm() > 0.0f)
        {
            m_items[count].SetActive(true);
            m_items[count].GetComponent<UpdateAttrItem>().m_shouldValue = map.getTherm();
            if (m_judGun.Thermal >= map.getTherm() || Mathf.Abs(m_judGun.Thermal - map.getTherm()) <= 0.01f)
            {
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[4], m_goodList.m_state[0]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 5;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
            }
            else
            {
                m_items[count].GetComponent<UpdateAttrItem>().setInfo(m_goodList.m_attrList[4],
                    m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
                m_items[count].GetComponent<UpdateAttrItem>().m_id = 5;
                m_items[count].GetComponent<UpdateAttrItem>().m_fullState = false;
                m_items[count].GetComponent<UpdateAttrItem>().m_gunStateId = gun_judId;
                returnJud = true;
                m_items[count].GetComponent<UpdateAttrItem>().m_updateId = 6;
                m_items[count].GetComponent<UpdateAttrItem>().m_mapState = m_mapType == MapType.SnipMap ? 0 : 1;

                if (_isFirstShow)
                {
                    _isFirstShow = false;
                    m_items[count].GetComponent<UpdateAttrItem>().doClicked();
                }
            }
            count++;
        }

        #endregion
        return returnJud;
    }

    /// <summary>
    /// Callback given to row 0. It rebuilds from the stored arguments and leaves clickId and the
    /// label text as they were.
    /// </summary>
    public void flash()
    {
        setInfo(m_bigMap, m_mapType, m_level);
    }
}
