/*
 * Shows and hides a purchase panel; buying requests purchase 23 and registers buySuc as the
 * callback, which hides the panel and shows the granted goods.
 */
using UnityEngine;

public class LibaoXinShou : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void show(){
		this.gameObject.SetActive(true);
	}
	public void exit(){
		UISwitchInputControl.getInstance.UICallBack();
		this.gameObject.SetActive(false);
	}
	public void buyGoods(){
		PlayerData.Instance.RMBBuyGoods(23);
		PlayerData.Instance.m_rmbCallBack = buySuc;
	}
	public void buySuc(){
		this.gameObject.SetActive(false);
		// Item and count arrays pair by index.
		UISwitchInputControl.getInstance.showGetGoods (new int[]{6}, new int[]{1000});

	}
}
