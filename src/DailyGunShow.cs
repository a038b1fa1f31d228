/*
 * Presents the daily gun. setInfo fills the stat labels for the gun picked by the player's daily
 * gun type and id. It then saves the active states of the main camera and the gun showcase,
 * switches to the showcase camera and selects the gun in ShowGunControl. startGame reverses this
 * by restoring the saved states, and then starts the game through the switch control. It therefore
 * relies on setInfo having run first.
 */
using UnityEngine;

public class DailyGunShow : MonoBehaviour {
    public UISwitchInputControl m_switch;
    public GoodsList m_GoodsList;
    public DailyGun m_DailyGun;
    public UILabel m_damageValue;
    public UILabel m_accuracyValue;
    public UILabel m_zoomValue;
    public UILabel m_clipValue;
    public UILabel m_thermalValue;
    public UILabel m_gunName;
    public Camera m_cameraShowGun;
    public Camera m_main;
    public GameObject m_ShowGunObj;
    private int m_type = -1;
    private int m_id = -1;
    
    private bool m_mainState;
    private bool m_showGunState;
    public ShowGunControl m_control;

	public void setInfo(){
        // The stored type and id are one-based, and the lookups use zero-based values.
        m_type = PlayerData.Instance.getDailyGunType() - 1;
        m_id = PlayerData.Instance.getDailyGunId() - 1;
		GunStruct gun = GunDataManage.Instance.getGun(m_type, m_id);
        // If no gun is found, the labels keep their old text but the view still switches.
        if (gun != null)
        {
			// Damage and accuracy show one decimal, while zoom, clip and the thermal seconds show
			// whole numbers; for example, zoom 4 shows as "x 4".
			string dam = "{0:F1}";
			string acc = "{0:F1} %";
			string zoom = "x {0:#0}";
			string clip = "{0:#0}";
			string cd = "{0:#0} sec";
			m_damageValue.text = string.Format(dam , gun.getMaxDamage());
			m_accuracyValue.text = string.Format(acc , PlayerData.Instance.getDailyGunMaxAcc());
			m_zoomValue.text = string.Format(zoom , PlayerData.Instance.getDailyGunMaxZoom());
			m_clipValue.text = string.Format(clip , PlayerData.Instance.getDailyGunMaxClip());
			m_thermalValue.text = string.Format(cd , PlayerData.Instance.getDailyGunMaxTheram());
			m_gunName.text = gun.m_gunName;
        }
		
		m_mainState = m_main.gameObject.activeSelf;
		m_showGunState = m_ShowGunObj.activeSelf;
		
		m_main.gameObject.SetActive(false);
		m_ShowGunObj.SetActive(true);
        m_cameraShowGun.gameObject.SetActive(true);
		
		m_control.choseGun(m_type, m_id);
	}

	public void startGame(){
		m_switch.UICallBack();
        m_DailyGun.disGun();
        gameObject.SetActive(false);
		m_main.gameObject.SetActive(m_mainState);
		
		m_ShowGunObj.SetActive(m_showGunState);
		m_cameraShowGun.gameObject.SetActive(false);
		m_switch.UIS_StartGameItem();
	}
}
