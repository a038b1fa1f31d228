using System;
using System.Xml;

// ** 充值数据管理
public class IapManage : TSingleton<IapManage>{
		// *** 银元充值包
		public Iap[] m_iapMoney = new Iap[6];
		// *** 金条充值包
		public Iap[] m_iapCoin = new Iap[6];

		public IapManage(){
		}

		// *** 充值加载: 充值包价格, 充值包的银元/金条数量
		public void loadData(string iapFileName, string valueFileName){
			// Both files name a pack by type (1 Money, 2 Coin, as UISShopCellInit.m_nType) and its
			// 1-based id. The first gives the prices, the second the amounts of the packs the first
			// has read.
			XmlDocument doc = FileManage.GetSystemFile(iapFileName);
			XmlElement rootElement = doc.DocumentElement;

			XmlNodeList iapList = rootElement.GetElementsByTagName("iap");
			foreach(XmlNode xn in iapList){
			try{
				XmlElement statm = (XmlElement)xn;
				Iap[] iaps = getIaps(int.Parse(statm.GetAttribute("type")));
				int id = int.Parse(statm.GetAttribute("id"));
				if(iaps == null || id < 1 || id > iaps.Length){
					continue;
				}

				Iap iap = new Iap();
				iap.id = id;
				iap.setRMB(statm.GetAttribute("RMB"));
				iap.setLastRMB(statm.GetAttribute("lastRMB"));
				iaps[id-1] = iap;
			}catch(Exception ex){
				UnityEngine.Debug.Log("IapManage iap  " + ex.ToString());
			}
			}

			// ***** 充值包数量
			doc = FileManage.GetSystemFile(valueFileName);
			rootElement = doc.DocumentElement;

			XmlNodeList valueList = rootElement.GetElementsByTagName("value");
			foreach(XmlNode xn in valueList){
			try{
				XmlElement statm = (XmlElement)xn;
				Iap[] iaps = getIaps(int.Parse(statm.GetAttribute("type")));
				int id = int.Parse(statm.GetAttribute("id"));
				if(iaps == null || id < 1 || id > iaps.Length || iaps[id-1] == null){
					continue;
				}

				iaps[id-1].setValueData(statm.GetAttribute("valueData"));
				iaps[id-1].setAddData(statm.GetAttribute("addData"));
			}catch(Exception ex){
				UnityEngine.Debug.Log("IapManage value  " + ex.ToString());
			}
			}
		}

		private Iap[] getIaps(int type){
			switch(type){
			case 1:
				return m_iapMoney;
			case 2:
				return m_iapCoin;
			}
			return null;
		}
}
