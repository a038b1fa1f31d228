/*
 * Drives one requirement icon in a level's requirement row. The manager sets its public fields
 * first (m_id, m_fullState, m_shouldValue, m_shouldGunType, m_gunStateId, m_mapState, m_flash).
 * doClicked then picks a tooltip text from GoodsList and a status code, and hands both to the
 * AttrTishiManage on m_attrShow together with callBack. callBack opens the gun upgrade screen for
 * an unmet requirement. toMain and toOther equip the required gun, then call m_flash so the
 * manager rebuilds the whole row.
 */
using UnityEngine;

public class AttrItem : MonoBehaviour
{
	public UITexture m_ico;
	public UITexture m_state;
	public int m_id;
	public int m_gunStateId;

	/// <summary>
	/// Zero-based gun type index: the manager stores map.getGunType() - 1, and toMain/toOther add 1
	/// back before casting to enGunInfoType.
	/// </summary>
	public int m_shouldGunType;
	
	/// <summary>
	/// True when the requirement is met; doClicked then starts judEnum at 0 and callBack does
	/// nothing.
	/// </summary>
	public bool m_fullState;

	public ShowGunControl m_showGun;

	public float m_shouldValue;

	public UISwitchInputControl m_switch;

    public GoodsList m_goodsList;

	public GameObject m_attrShow;

	public delegate void flash();

	string m_shoutex;

	/// <summary>
	/// Written by doClicked for the gun item and read by toMain/toOther, so doClicked must run
	/// before either button fires.
	/// </summary>
	int gunId;

	public flash m_flash;

	/// <summary>
	/// 0 selects the boss text list in doClicked; any other value selects the normal list.
	/// </summary>
	public int m_mapState;

	public void setInfo (Texture ico, Texture state)
	{
		m_ico.mainTexture = ico;
		m_state.mainTexture = state;
	}

	public void doClicked ()
	{
		m_attrShow.SetActive (true);
		m_attrShow.transform.parent = gameObject.transform;
		m_attrShow.transform.localPosition = new Vector3 (0f, 56f, 0);

		int judEnum = -1;//-1不处理，0，已达到，1，差，2，可以装备
		if (m_fullState) {
			judEnum = 0;
		}

		int typeEnum = 0;

		switch (m_id) {
		case 0:
			//枪支
			if (judEnum == -1) {
				// An unmet gun requirement becomes 1 when the player owns no gun of that type
				// (negative id), or 2 when one is owned, which wires the equip buttons below.
				gunId = PlayerData.Instance.getPlayerGunIdByType (m_shouldGunType);
				if (gunId < 0) {
					judEnum = 1;
				} else {
					judEnum = 2;
				}
			}
			m_shoutex = m_goodsList.m_gunInfo [m_shouldGunType];
			typeEnum = 0;
			break;
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			//属性
			if (judEnum == -1) {
				// An unmet attribute is always status 1; equip buttons are only offered for guns.
				judEnum = 1;
				if(m_mapState == 0)
					m_shoutex = string.Format (m_goodsList.m_attrBossInfoList [m_id - 1], formatStr (m_shouldValue));
				else
					m_shoutex = string.Format (m_goodsList.m_attrInfoList [m_id - 1], formatStr (m_shouldValue));
			} else {
				m_shoutex = string.Format (m_goodsList.m_enoughAttrList [m_id - 1], formatStr (m_shouldValue));
			}
			typeEnum = 1;
			break;
		}

		if (judEnum == 2) {
			m_attrShow.GetComponent<AttrTishiManage>().m_btn_tomain = toMain;
			m_attrShow.GetComponent<AttrTishiManage>().m_btn_toOther = toOther;
		}

		m_attrShow.GetComponent<AttrTishiManage>().clickId = m_id;
		m_attrShow.GetComponent<AttrTishiManage>().setInfo (typeEnum, m_shoutex, callBack, judEnum);
	}

	public void callBack ()
	{
		if (m_fullState) {
			
		} else {

			switch (m_id) {
			case 0:
				//枪支
				m_switch.UIS_Init ();
				m_showGun.choseGun(m_shouldGunType,0);
				break;
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
				//属性
				if (m_gunStateId == 2) {
					m_switch.UIS_Init ();
					m_showGun.choseGun (PlayerData.Instance.getOhterGun ().GunType - 1, PlayerData.Instance.getOhterGun ().GunId - 1);
					m_switch.UIS_GunUpdateItem ();
					m_showGun.changeToUpdate ();
				} else {
					m_switch.UIS_Init ();
					m_showGun.choseGun (PlayerData.Instance.getMainGun ().GunType - 1, PlayerData.Instance.getMainGun ().GunId - 1);
					m_switch.UIS_GunUpdateItem ();
					m_showGun.changeToUpdate ();
				}
				break;
			}
		}
	}

	public void toMain()
	{
		// Type and id are shifted back to one-based; the last argument is 1 here and 2 in toOther.
		// m_flash must be assigned, or the call throws.
		PlayerData.Instance.equipGun (((enGunInfoType)m_shouldGunType + 1), gunId + 1, 1);
		m_flash ();
	}
	
	public void toOther()
	{
		PlayerData.Instance.equipGun (((enGunInfoType)m_shouldGunType + 1), gunId + 1, 2);
		m_flash ();
	}

	/// <summary>
	/// Returns the value formatted for m_id, with a leading space: m_id 2 with 12.5 gives " 12.5
	/// %", m_id 3 with 4 gives " x 4", m_id 5 with 30 gives " 30 sec", and m_id 0 or an unknown id
	/// gives just " ".
	/// </summary>
	string formatStr (float fValue)
	{
		string re = string.Empty;

		const string str1 = "{0:F1}";
		const string str2 = "{0:F1} %";
		const string str3 = "x {0:#0}";
		const string str4 = "{0:#0}";
        const string str5 = "{0:#0} sec";

		switch (m_id) {
		case 0:
			break;
		case 1:
			re = string.Format (str1, fValue);
			break;
		case 2:
			re = string.Format (str2, fValue);
			break;
		case 3:
			re = string.Format (str3, fValue);
			break;
		case 4:
			re = string.Format (str4, fValue);
			break;
		case 5:
			re = string.Format (str5, fValue);
			break;
		}

		return " " + re;
	}
}
