/*
 * Sets the equip panel's buttons, background and status image to match a status code, which
 * ChangeGunInfo.buyOrUpdate supplies. Each handled case activates one of the two backgrounds and
 * one of the three status images and assigns the texture that case needs. Cases 0 to 2 also choose
 * which of the main, backup and or buttons are visible.
 */
using UnityEngine;

public class EquipPanel : MonoBehaviour {

    public GameObject m_Equip_main;
    public GameObject m_Equip_backup;
    public GameObject m_Equip_or;

    public UITexture m_Equip_Status_bg_1;
    public UITexture m_Equip_Status_bg_2;

    public UITexture m_Equip_Status_1;
    public UITexture m_Equip_Status_2;
    public UITexture m_Equip_Status_3;

    public Texture m_bg_1;
    public Texture m_bg_3;

    public Texture m_status_2_1;
    public Texture m_status_2_2;

    /// <summary>
    /// 0 shows all three buttons with bg_1 textured m_bg_1 and status image 1. 1 keeps only the
    /// backup button and 2 keeps only the main button; both use bg_2 and status image 2, textured
    /// m_status_2_1 and m_status_2_2 respectively. Any other value changes nothing.
    /// </summary>
    public void setEquipStatus(int nStatus)
    {
        switch (nStatus)
        { 
            case 0:
                m_Equip_main.SetActive(true);
                m_Equip_backup.SetActive(true);
                m_Equip_or.SetActive(true);

                m_Equip_Status_bg_2.gameObject.SetActive(false);
                m_Equip_Status_bg_1.gameObject.SetActive(true);
                m_Equip_Status_bg_1.mainTexture = m_bg_1;

                m_Equip_Status_2.gameObject.SetActive(false);
                m_Equip_Status_3.gameObject.SetActive(false);
                m_Equip_Status_1.gameObject.SetActive(true);

                break;
            //可装备 装备到副枪
            case 1:
                m_Equip_main.SetActive(false);
                m_Equip_or.SetActive(false);
                m_Equip_backup.SetActive(true);

                m_Equip_Status_bg_1.gameObject.SetActive(false);
                m_Equip_Status_bg_2.gameObject.SetActive(true);

                //状态
                m_Equip_Status_1.gameObject.SetActive(false);
                m_Equip_Status_3.gameObject.SetActive(false);
                m_Equip_Status_2.gameObject.SetActive(true);
                m_Equip_Status_2.mainTexture = m_status_2_1;

                break;
            //可装备 装备到主枪
            case 2:
                m_Equip_backup.SetActive(false);
                m_Equip_or.SetActive(false);
                m_Equip_main.SetActive(true);

                m_Equip_Status_bg_1.gameObject.SetActive(false);
                m_Equip_Status_bg_2.gameObject.SetActive(true);

                //状态
                m_Equip_Status_1.gameObject.SetActive(false);
                m_Equip_Status_3.gameObject.SetActive(false);
                m_Equip_Status_2.gameObject.SetActive(true);
                m_Equip_Status_2.mainTexture = m_status_2_2;
                break;
            //未拥有
            case 3:
                // Case 3 leaves the main, backup and or buttons in whatever state an earlier call
                // set; buyOrUpdate hides the whole panel object before passing 3.
                m_Equip_Status_bg_2.gameObject.SetActive(false);
                m_Equip_Status_bg_1.gameObject.SetActive(true);
                m_Equip_Status_bg_1.mainTexture = m_bg_3;

                //状态 未拥有
                m_Equip_Status_1.gameObject.SetActive(false);
                m_Equip_Status_2.gameObject.SetActive(false);
                m_Equip_Status_3.gameObject.SetActive(true);

                break;
            default:
                break;
        }
    }
    
}
