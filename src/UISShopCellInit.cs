/*
 * Fills one cell of a shop list from an in-app purchase entry and starts its purchase. Start turns
 * the GameObject name into an index, picks the entry from IapManage's money or coin list by
 * m_nType, and fills the labels. buy asks PlayerData for the purchase, reports the charge to
 * TDGAVirtualCurrency and registers callBack, which shows the granted amount through
 * UISwitchInputControl.
 */
using UnityEngine;
/// <summary>
/// Shop cell init
/// 商店的右侧列表
/// </summary>
public class UISShopCellInit : MonoBehaviour 
{
	public UILabel m_ShowLabel;//显示的金钱或者银龙数目
	public UILabel m_ShowAddLabel;//显示的+数目
	public UILabel m_BuyLabel;//购买的金额
	public UILabel m_LastBuyLabel;//优惠后购买的金额

	public int m_nType;

	private int _Id;//类型

	private int _rmb;//传递的人民币值

	public string m_format="{0}.00";

	void Start () 
	{
		// Drops the first two characters of the name and parses the rest, so a name such as "xx3"
		// gives 3 and then 5-3=2. A non-numeric rest makes int.Parse throw.
		_Id = int.Parse( gameObject.name.Remove( 0, 2 ) );
		_Id=5-_Id;
		// Caps the index at 5, which a parsed value below 0 would otherwise exceed.
		if(_Id>5)
		{
			_Id=5;
		}

		Iap m_iap=null;

		if(m_nType==1)
		{
			m_iap=TSingleton<IapManage>.Instance.m_iapMoney[_Id];
		}
		else if(m_nType==2)
		{
			m_iap=TSingleton<IapManage>.Instance.m_iapCoin[_Id];
		}
		else
		{
			Debug.Log("UISShopCellInit m_nType error!");
		}

		
		if(m_iap!=null)
		{
			m_ShowLabel.text=m_iap.gatValueData().ToString();
			m_ShowAddLabel.text=m_iap.getAddData().ToString();
			// With the default format, an RMB value of 6 shows as "6.00".
			m_BuyLabel.text=string.Format(m_format, m_iap.getRMB());
			m_LastBuyLabel.text=string.Format(m_format, m_iap.getLastRMB());
			_rmb=m_iap.getRMB();
		}
	}

	/// <summary>
	/// 购买
	/// </summary>
	public void buy()
	{
		PlayerData.Instance.m_orderId = PlayerData.Instance.getOrderId();
		if (m_nType == 1) {
			// Money entries use goods ids offset by 6 (index 2 becomes 8), while coin entries use
			// the index directly.
			PlayerData.Instance.RMBBuyGoods(6+_Id);
			
			// The amount granted and reported is the base value plus the bonus value.
			int m_numCount = TSingleton<IapManage>.Instance.m_iapMoney[_Id].gatValueData() 
				+TSingleton<IapManage>.Instance.m_iapMoney[_Id].getAddData();

			TDGAVirtualCurrency.OnChargeRequest(
				PlayerData.Instance.m_orderId, "银币"+m_numCount, 
				TSingleton<IapManage>.Instance.m_iapMoney[_Id].getRMB(),
				"CNY", m_numCount, "sdk");
		} else if (m_nType == 2) {
			PlayerData.Instance.RMBBuyGoods(_Id);
			
			int m_numCount = TSingleton<IapManage>.Instance.m_iapCoin[_Id].gatValueData() 
				+TSingleton<IapManage>.Instance.m_iapCoin[_Id].getAddData();
			TDGAVirtualCurrency.OnChargeRequest(
				PlayerData.Instance.m_orderId, "金币"+m_numCount, 
				TSingleton<IapManage>.Instance.m_iapCoin[_Id].getRMB(),
				"CNY", m_numCount, "sdk");
		} else {
			Debug.Log("UISShopCellInit m_nType error!");
		}
				
		// The callback is registered after the purchase request, and callBack relies on _Id and
		// m_nType still holding Start's values.
		PlayerData.Instance.m_rmbCallBack=callBack;
		
	}

	/// <summary>
	/// 回调
	/// </summary>
	public void callBack()
	{
		if(m_nType==1)
		{
			int m_addNum=TSingleton<IapManage>.Instance.m_iapMoney[_Id].gatValueData()+TSingleton<IapManage>.Instance.m_iapMoney[_Id].getAddData();
			// Item id 6 is shown for money purchases and 5 for coin purchases, each with the
			// summed amount.
			UISwitchInputControl.getInstance.showGetGoods(new int[]{6,},new int[]{m_addNum,});
		}
		else if(m_nType==2)
		{
			int m_addNum=TSingleton<IapManage>.Instance.m_iapCoin[_Id].gatValueData()+TSingleton<IapManage>.Instance.m_iapCoin[_Id].getAddData();
			UISwitchInputControl.getInstance.showGetGoods(new int[]{5,},new int[]{m_addNum,});
		}
	}
}
