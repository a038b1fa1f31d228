/*
 * Drives a message popup: a label plus up to four alternative button groups chosen by
 * switchButton. Each action navigates through the UISwitchInputControl singleton, or
 * UIInputControl in game, and closes with exitPanel. exitPanel notifies the switch control, runs
 * the optional m_endCallBack and hides m_parent.
 */
using UnityEngine;

public class ShowMessage : MonoBehaviour
{
	public UILabel m_label;
	public GameObject m_parent;
	private UISwitchInputControl m_switch;
	private ShowGunControl m_showGun;

	public GameObject m_button1;
	public GameObject m_button2;
	public GameObject m_button3;
	public GameObject m_button4;

	public delegate void endFunction ();

	public endFunction m_endCallBack;

	// Use this for initialization
	void Awake()
	{
		// The singleton may be absent; m_showGun is taken from the same object only when it
		// exists.
		m_switch = UISwitchInputControl.getInstance;
		if (m_switch != null)
			m_showGun = m_switch.GetComponent<ShowGunControl> ();
	}

	public void setString (string text)
	{
		if (m_label != null)
			m_label.text = text;
	}

	/// <summary>
	/// The switch control is notified first, then the caller's callback, and only then is the panel
	/// hidden.
	/// </summary>
	public void exitPanel ()
	{
		if (m_switch != null)
			m_switch.UICallBack ();
		
		if (m_endCallBack != null)
			m_endCallBack ();
		m_parent.SetActive (false);

		
	}
	
	/// <summary>
	/// The shop is opened before the panel closes, so UICallBack and m_endCallBack run after the
	/// switch.
	/// </summary>
	public void toBuyCoin ()
	{
		if (m_switch != null)
			m_switch.UIS_ShopItem ();
		exitPanel ();
	}

    /// <summary>
    /// Here the panel closes first, then the in-game item screen opens.
    /// </summary>
    public void toBuyCoinInGame()
    {
        exitPanel();

        UIInputControl.getInstance.quit_2_Item();
    }

	public void toUpdateGun ()
	{

		// judId records which equipped guns have GunType 1: 0 neither, 1 main only, 2 other only,
		// 3 both. With neither, gun (0, 0) is opened without the upgrade view. With both, the gun
		// with higher Damage is upgraded, and ties go to the main gun.
		int judId = 0;
		if (PlayerData.Instance.getMainGun ().GunType == 1) {
			judId = 1;
		}
		if (PlayerData.Instance.getOhterGun () != null && PlayerData.Instance.getOhterGun ().GunType == 1) {
			if(judId == 1)
			{
				judId = 3;
			}else{
				judId = 2;}
		}

		if (judId == 0) {
			m_switch.UIS_Init ();
			m_showGun.choseGun (0, 0);
		} else if (judId == 1) {
			m_switch.UIS_Init ();
			m_showGun.choseGun (PlayerData.Instance.getMainGun ().GunType - 1, PlayerData.Instance.getMainGun ().GunId - 1);
			m_switch.UIS_GunUpdateItem ();
			m_showGun.changeToUpdate ();
		} else if (judId == 2) {
			m_switch.UIS_Init ();
			m_showGun.choseGun (PlayerData.Instance.getOhterGun ().GunType - 1, PlayerData.Instance.getOhterGun ().GunId - 1);
			m_switch.UIS_GunUpdateItem ();
			m_showGun.changeToUpdate ();
		} else {

			if (PlayerData.Instance.getMainGun ().Damage >= PlayerData.Instance.getOhterGun ().Damage) {
				m_switch.UIS_Init ();
				m_showGun.choseGun (PlayerData.Instance.getMainGun ().GunType - 1, PlayerData.Instance.getMainGun ().GunId - 1);
				m_switch.UIS_GunUpdateItem ();
				m_showGun.changeToUpdate ();
			} else {
				m_switch.UIS_Init ();
				m_showGun.choseGun (PlayerData.Instance.getOhterGun ().GunType - 1, PlayerData.Instance.getOhterGun ().GunId - 1);
				m_switch.UIS_GunUpdateItem ();
				m_showGun.changeToUpdate ();
			}
		}

		exitPanel ();
	}

	public void toBuyDaily ()
	{
		// On a successful purchase the panel closes and the daily task screen opens; otherwise the
		// popup stays, switches to button group 2 and shows the money message.
		if (PlayerData.Instance.buyDailyEnterNum ()) {
			exitPanel ();
			UISwitchInputControl input = UISwitchInputControl.getInstance;
			if (input != null) {
				input.UIS_DailyTaskItem ();
			}
		} else {
			switchButton(2);
			setString(StringManage.str_alert_moneyNotEnoughToBuy);
		}
	}

	/// <summary>
	/// Shows only button btNum (1 to 4) and hides the rest; any other value hides all four. Buttons
	/// 2 to 4 are optional, and the switch control is told afterwards through isShow.
	/// </summary>
	public void  switchButton(int btNum)
	{
		switch(btNum)
		{
		case 1:
			m_button1.SetActive(true);
			if(m_button2!=null)
				m_button2.SetActive(false);
			if(m_button3!=null)
				m_button3.SetActive(false);
			if(m_button4!=null)
				m_button4.SetActive(false);
			break;
		case 2:
			m_button1.SetActive(false);
			if(m_button2!=null)
				m_button2.SetActive(true);
			if(m_button3!=null)
				m_button3.SetActive(false);
			if(m_button4!=null)
				m_button4.SetActive(false);
			break;
		case 3:
			m_button1.SetActive(false);
			if(m_button2!=null)
				m_button2.SetActive(false);
			if(m_button3!=null)
				m_button3.SetActive(true);
			if(m_button4!=null)
				m_button4.SetActive(false);
			break;
		case 4:
			m_button1.SetActive(false);
			if(m_button2!=null)
				m_button2.SetActive(false);
			if(m_button3!=null)
				m_button3.SetActive(false);
			if(m_button4!=null)
				m_button4.SetActive(true);
			break;
		default:
			m_button1.SetActive(false);
			if(m_button2!=null)
				m_button2.SetActive(false);
			if(m_button3!=null)
				m_button3.SetActive(false);
			if(m_button4!=null)
				m_button4.SetActive(false);
			break;
		}
		if(m_switch!=null)
			m_switch.isShow();
	}

}
