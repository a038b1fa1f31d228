/*
 * Unlock offer popup. buy registers buyCallBack with PlayerData and requests purchase 19. The
 * callback calls buyOrUpdate(1,0) on the ChangeGunInfo that Start takes from the gun change panel,
 * then closes and runs the end callback.
 */
using UnityEngine;

public class UnlockTask : MonoBehaviour {
	
	public delegate void endFunction();
	
	public endFunction m_endCallBack;

	private ChangeGunInfo m_changInfo ;
	// Use this for initialization
	void Start () {
		m_changInfo = UISwitchInputControl.getInstance.m_GunChangePanelObj.GetComponent<ChangeGunInfo>();
	}
	
	public void close()
	{
		gameObject.SetActive(false);
		if(m_endCallBack != null)
		{
			m_endCallBack();
		}
	}
	
	public void buy()
	{
		PlayerData.Instance.m_rmbCallBack = buyCallBack;
		PlayerData.Instance.RMBBuyGoods(19);
	}
	
	public void buyCallBack()
	{
		m_changInfo.buyOrUpdate(1,0);
		close();
	}
}
