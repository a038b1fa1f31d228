/*
 * Shows the daily gun in a popup and hands control back afterwards. showInfo reads the daily gun's
 * type, id and name from PlayerData and has ShowGunControl select it. It then swaps the false
 * camera for the true one, saving the earlier gun-display and camera states. back restores those
 * saved states, runs the end callback, hides the popup and reinitializes the input control, so
 * showInfo must run first.
 */
using UnityEngine;

public class GetGunManage : MonoBehaviour {
	
	public Camera m_falseCamera;
	
	public Camera m_trueCamera;
	
	public ShowGunControl m_control;
	
	public UISwitchInputControl m_inputControl;
	
	public GameObject m_gunShow;
	
	public UILabel m_gunName;
	
	private bool m_oldGunShowState;
	
	private bool m_oldCameraState;
	
	private int m_guntype;
	
	private int m_gunid;
	
	public delegate void endFunction();
	
	public endFunction m_endCallBack;

	// Use this for initialization
	void Start () {
	
	}
	
	public void showInfo() {
		m_guntype=PlayerData.Instance.getDailyGunType()-1;
		
		m_gunid = PlayerData.Instance.getDailyGunId()-1;
		
		gameObject.SetActive(true);
		
		m_gunName.text = PlayerData.Instance.getDailyGun().m_gunName;
		
		m_control.choseGun(m_guntype,m_gunid);
		
		//显示真枪
		m_oldGunShowState= m_gunShow.activeSelf;
		
		m_gunShow.SetActive(true);
		
		m_oldCameraState = m_falseCamera.gameObject.activeSelf;
		
		m_falseCamera.gameObject.SetActive(false);
		m_trueCamera.gameObject.SetActive(true);
		
		// In Unity a camera with higher depth renders after those with lower depth, so depth 10
		// draws the true camera over the rest.
		m_trueCamera.depth = 10;
		
		m_control.showGunUpdateSucEffect();
	}
	
	public void back() {
		
		if(m_oldCameraState)
		{
			m_falseCamera.gameObject.SetActive(true);
		}
		
		if(m_endCallBack != null)
		{
			m_endCallBack();
		}
			
		
		m_gunShow.SetActive(m_oldGunShowState);
		
		m_trueCamera.gameObject.SetActive(false);
		
		gameObject.SetActive(false);
		
		m_inputControl.UIS_Init();
	}
}
