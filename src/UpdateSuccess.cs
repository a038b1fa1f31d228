/*
 * Shows the result screen after a gun upgrade. setInfo picks the gun from PlayerData, plays its
 * upgrade effect, fills one or two SucUpdateInfo rows with the bonus of the level just reached,
 * and then brings up the gun view and its camera. back restores the camera and gun-view states
 * that setInfo saved, runs m_endCallBack, hides the screen and clears PlayerData.m_updateGun.
 */
using UnityEngine;


public class UpdateSuccess : MonoBehaviour {
	
	public delegate void endFunction();

	public UIPanel m_attr1;
	public UIPanel m_attr2;

	public Camera m_falseCamera;

	public Camera m_trueCamera;

	public ShowGunControl m_control;

	public GoodsList m_list;

	public GameObject m_parent;

	private bool m_oldCameraState;

	public GameObject m_gunShow;
	private bool m_oldGunShowState;

	public endFunction m_endCallBack;

	void Start() {
		m_falseCamera.gameObject.SetActive(false);
		m_trueCamera.gameObject.SetActive(true);
		m_trueCamera.depth = 10;
	}

	public void setInfo( string info) {
		int gunType = PlayerData.Instance.m_updateGunType;
		int gunId = PlayerData.Instance.m_updateGunId;
		// These are saved before any early return, so back can restore them whichever path setInfo
		// takes; the early returns also skip the camera and gun-view activation at the end.
		m_oldCameraState = m_falseCamera.gameObject.activeSelf;
		m_oldGunShowState = m_gunShow.activeSelf;
		m_control.choseGun(gunType, gunId);	
		m_control.showGunUpdateSucEffect();
		PlayerGunStruct gun = PlayerData.Instance.getPlayerGunStruct(gunType, gunId);
		if (gun == null) {
			return;
		}
		// When m_timeAttr holds Number rather than a real attribute, no row is filled.
		if (gun.m_timeAttr == EnumUpdateAttribute.Number) {
			return ;
		}
		EnumUpdateAttribute t_att = gun.m_timeAttr;
		

		var guns = TSingleton<GunDataManage>.Instance.m_guns[gunType];
		if (guns == null) {
			return;
		}
		GunStruct gunStruct = guns[gunId];
		if( gun == null)
			return ;
		int attrID = (int)t_att;
		
		// Attribute level 3 reads row 2 of m_gunAttribute; level 0 gives -1 and stops here.
		int level = gun.getAttrButeLevel( t_att) - 1 ;
		if (level < 0)
			return;
		float tValue = 0;
		// Ammo fills one row with damage (list index 0); Barrel and Muzzle fill damage and
		// accuracy (index 1). Clip uses index 3, Sights 2, Stock 1 and Thermal 4, each with one
		// row. Values are added as plain float text, so 2.5 shows +2.5.
		switch (t_att) {
		case EnumUpdateAttribute.Ammo:
			m_attr2.enabled = false;

			tValue = gunStruct.m_gunAttribute[attrID, level].getDamage();
			m_attr1.enabled = true;
			m_attr1.GetComponent<SucUpdateInfo>().setInfo(m_list.m_attrList[0], tValue+"", m_list.m_attrNameList[0]);

			break;
		case EnumUpdateAttribute.Barrel:
			tValue = gunStruct.m_gunAttribute[attrID, level].getDamage();
			m_attr1.enabled = true;
			m_attr1.GetComponent<SucUpdateInfo>().setInfo(m_list.m_attrList[0], tValue+"", m_list.m_attrNameList[0]);
			
			m_attr2.enabled = true;
			tValue = gunStruct.m_gunAttribute[attrID, level].getAccuracy();
			m_attr2.GetComponent<SucUpdateInfo>().setInfo( m_list.m_attrList[1], tValue+"", m_list.m_attrNameList[1]);

			break;
		case EnumUpdateAttribute.Clip:
			tValue = gunStruct.m_gunAttribute[attrID, level].getClip();
			m_attr1.enabled = true;
			m_attr1.GetComponent<SucUpdateInfo>().setInfo(m_list.m_attrList[3], tValue+"", m_list.m_attrNameList[3]);
			m_attr2.enabled = false;
			break;
		case EnumUpdateAttribute.Muzzle:
			tValue = gunStruct.m_gunAttribute[attrID, level].getDamage();
			m_attr1.enabled = true;
			m_attr1.GetComponent<SucUpdateInfo>().setInfo(m_list.m_attrList[0], tValue+"", m_list.m_attrNameList[0]);
			
			m_attr2.enabled = true;
			tValue = gunStruct.m_gunAttribute[attrID, level].getAccuracy();
			m_attr2.GetComponent<SucUpdateInfo>().setInfo( m_list.m_attrList[1], tValue+"", m_list.m_attrNameList[1]);

			break;
		case EnumUpdateAttribute.Sights:
			tValue = gunStruct.m_gunAttribute[attrID, level].getZoom();
			m_attr1.enabled = true;
			m_attr1.GetComponent<SucUpdateInfo>().setInfo(m_list.m_attrList[2], tValue+"", m_list.m_attrNameList[2]);
			m_attr2.enabled = false;
			break;
		case EnumUpdateAttribute.Stock:
			tValue = gunStruct.m_gunAttribute[attrID, level].getAccuracy();
			m_attr1.enabled = true;
			m_attr1.GetComponent<SucUpdateInfo>().setInfo(m_list.m_attrList[1],tValue+"", m_list.m_attrNameList[1]);
			m_attr2.enabled = false;
			break;
		case EnumUpdateAttribute.Thermal:
			tValue = gunStruct.m_gunAttribute[attrID, level].getThermal();
			m_attr1.enabled = true;
			m_attr1.GetComponent<SucUpdateInfo>().setInfo(m_list.m_attrList[4], tValue+"", m_list.m_attrNameList[4]);
			m_attr2.enabled = false;
			break;
		}
		m_gunShow.SetActive(true);
		m_falseCamera.gameObject.SetActive(false);
		m_trueCamera.gameObject.SetActive(true);
		m_trueCamera.depth = 10;
	}

	/// <summary>
	/// The scene camera is turned back on only if it was active when setInfo ran; the callback runs
	/// before the gun view and the screen are hidden.
	/// </summary>
	public void back() {
		if (m_oldCameraState) {
			m_falseCamera.gameObject.SetActive(true);
		}
		if (m_endCallBack != null) {
			m_endCallBack();
		}
		m_gunShow.SetActive(m_oldGunShowState);
		m_trueCamera.gameObject.SetActive(false);
		m_parent.SetActive(false);
		PlayerData.Instance.m_updateGun = false;
	}
}
