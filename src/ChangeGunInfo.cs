/*
 * Fills a gun detail view from the gun table and from the player's ownership state. changInfo
 * reads one GunStruct from GunDataManage and writes its stats into whichever labels are assigned.
 * setTex highlights one of three category textures. buyOrUpdate chooses between the buy panel and
 * the upgrade and equip panels, depending on whether PlayerData holds the gun. The three methods
 * take the same gunType and gunId pair but share no state, so callers refresh each part
 * separately.
 */
using UnityEngine;

public class ChangeGunInfo : MonoBehaviour {
    
    public UILabel damage;
    public UILabel accuracy;
    public UILabel zoom;
    public UILabel clip;
    public UILabel thermal;
    public UILabel maxaDamage;
    public UILabel reload;
    public UILabel fireRate;
    public UILabel needMoney;
    public UILabel needCoin;
    public UILabel name;

    private MoveGun m_movCenter;

    public UITexture snip;
    public Texture[] snip_tex;
    public UITexture chongfeng;
    public Texture[] cf_tex;
    public UITexture zhongji;
    public Texture[] zj_tex;

    public GameObject m_updatePanel;

    public GameObject m_buyPanel;

    public EquipPanel m_EquipPanel;

    /// <summary>
    /// F1 gives one decimal place, so 12.345 shows as 12.3. #0 rounds to a whole number with at
    /// least one digit, so 0.4 shows as 0 and 7.6 as 8.
    /// </summary>
    private string m_formt_damage = "{0:F1}";
    private string m_formt_acc = "{0:F1} %";
    /// <summary>
    /// A zoom of 4 is shown as "X 4".
    /// </summary>
    private string m_formt_zoom = "X {0:#0}";
    private string m_formt_clip = "{0:#0}";
    private string m_formt_ther = "{0:#0} sec";
    private string m_formt_reload = "{0:F1} sec";
    private string m_formt_fir = "{0:F1} /s";
    private string m_formt_coin = "{0:#0}";
    private string m_formt_money = "{0:#0}";

    /// <summary>
    /// Index 1 of each texture pair marks the chosen one and index 0 the others. gunType 0 lights
    /// snip, 1 lights chongfeng and 2 lights zhongji, and any other value leaves all three textures
    /// unchanged. Each array needs at least two entries.
    /// </summary>
    public void setTex(int gunType)
    {
        switch (gunType)
        {
            case 0:
                if (snip)
                {
                    snip.mainTexture = snip_tex[1];
                }
                if (chongfeng)
                {
                    chongfeng.mainTexture = cf_tex[0];
                }
                if (zhongji)
                {
                    zhongji.mainTexture = zj_tex[0];
                }
                break;
            case 1:
                if (snip)
                {
                    snip.mainTexture = snip_tex[0];
                }
                if (chongfeng)
                {
                    chongfeng.mainTexture = cf_tex[1];
                }
                if (zhongji)
                {
                    zhongji.mainTexture = zj_tex[0];
                }
                break;
            case 2:
                if (snip)
                {
                    snip.mainTexture = snip_tex[0];
                }
                if (chongfeng)
                {
                    chongfeng.mainTexture = cf_tex[0];
                }
                if (zhongji)
                {
                    zhongji.mainTexture = zj_tex[1];
                }
                break;

        }
    }

    /// <summary>
    /// If the table has no gun for this type and id, nothing is written, so the labels keep the
    /// previous gun's values.
    /// </summary>
    public void changInfo(int gunType, int gunId)
    {
        GunStruct gunStruct = TSingleton<GunDataManage>.Instance.getGun(gunType, gunId);
        if (gunStruct != null)
        {
            // Unassigned labels test false through Unity's object bool conversion and are skipped,
            // so a view can show any subset of these stats.
            if (damage)
            {
                damage.text = string.Format(m_formt_damage, gunStruct.getDamage());
            }
            if (accuracy)
            {
                accuracy.text = string.Format(m_formt_acc, gunStruct.getAccuracy());
            }
            if (zoom)
            {
                zoom.text = string.Format(m_formt_zoom, gunStruct.getZoom());
            }
            if (clip)
            {
                clip.text = string.Format(m_formt_clip, gunStruct.getClip());
            }
            if (thermal)
            {
                thermal.text = string.Format(m_formt_ther, gunStruct.getThermal());
            }
            // maxaDamage reuses the damage format and shows one decimal place.
            if (maxaDamage)
            {
                maxaDamage.text = string.Format(m_formt_damage, gunStruct.getMaxDamage());
            }
            if (reload)
            {
                reload.text = string.Format(m_formt_reload, gunStruct.getReload());
            }
            if (fireRate)
            {
                fireRate.text = string.Format(m_formt_fir, gunStruct.getFireRate());
            }
            if (needMoney)
            {
                needMoney.text = string.Format(m_formt_money, gunStruct.getNeedMoney());
            }
            if (needCoin)
            {
                needCoin.text = string.Format(m_formt_coin, gunStruct.getNeedCoin());
            }
            if (name)
            {
                name.text = gunStruct.m_gunName;
            }
        }
    }

    /// <summary>
    /// A gun missing from the player's inventory shows only the buy panel and passes status 3 to
    /// EquipPanel. An owned gun hides the buy panel and forwards checkEquip's status.
    /// m_updatePanel, m_buyPanel and m_EquipPanel are used without null checks, so all three must
    /// be assigned.
    /// </summary>
    public void buyOrUpdate(int gunType, int gunId)
    {
        if (PlayerData.Instance.getPlayerGunStruct(gunType, gunId) == null)
        {
            m_updatePanel.SetActive(false);
            // The EquipPanel object is hidden, yet setEquipStatus(3) below still sets its
            // children, so they hold the not-owned state when the object is next activated.
            m_EquipPanel.gameObject.SetActive(false);

            m_buyPanel.SetActive(true);
            m_buyPanel.GetComponent<GunBuyPanelManage>().setInfo(gunType, gunId);
            m_EquipPanel.setEquipStatus(3);
        }
        else
        {
            m_buyPanel.SetActive(false);
            // checkEquip takes one-based values. For example, gunType 0 and gunId 2 are passed as
            // (enGunInfoType)1 and 3.
            int status = PlayerData.Instance.checkEquip((enGunInfoType)(gunType + 1), gunId + 1);
            // Only statuses 1 and 2 show the upgrade panel; 0, 3 or any other value hides it.
            if (status == 1 || status == 2)
            {
                m_updatePanel.SetActive(true);
            }
            else
            {
                m_updatePanel.SetActive(false);
            }

            m_EquipPanel.gameObject.SetActive(true);
            m_EquipPanel.setEquipStatus(status);
        }
    }

}
