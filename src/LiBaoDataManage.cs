/*
 * Reads the gift packs from an XML system file into m_liBaoData, one pack per "libao" element,
 * filed at its id minus one. Each attribute string goes to the matching LiBaoData setter.
 */
using System;
using System.Xml;

// ** 礼包数据管理
public class LiBaoDataManage : TSingleton<LiBaoDataManage>{
		// *** 礼包数据, 按礼包位置 1-5 (newUser, shalu, jusha, shaluda, jushada) 存在 id-1
		public LiBaoData[] m_liBaoData = new LiBaoData[5];

		public LiBaoDataManage(){
		}

		// *** 礼包加载
		public void loadData(string fileName){
			XmlDocument doc = FileManage.GetSystemFile(fileName);
			XmlElement rootElement = doc.DocumentElement;

			XmlNodeList liBaoList = rootElement.GetElementsByTagName("libao");
			foreach(XmlNode xn in liBaoList){
			// A bad pack is logged and its slot stays null; the other packs still load.
			try{
				XmlElement statm = (XmlElement)xn;
				// A missing or non-numeric id throws here and is logged below.
				int id = int.Parse(statm.GetAttribute("id"));
				// Ids outside 1 to 5 would index past the array, so they are skipped without a
				// log.
				if(id < 1 || id > m_liBaoData.Length){
					continue;
				}

				LiBaoData liBao = new LiBaoData();
				liBao.m_id = id;
				liBao.setRMB(statm.GetAttribute("RMB"));
				liBao.setMoney(statm.GetAttribute("money"));
				liBao.setCoin(statm.GetAttribute("coin"));
				liBao.setBomb(statm.GetAttribute("bomb"));
				liBao.setBullt(statm.GetAttribute("bullt"));
				liBao.setTime(statm.GetAttribute("time"));
				liBao.setTarget(statm.GetAttribute("target"));
				liBao.setGiveGun(statm.GetAttribute("giveGun"));
				liBao.setGunType(statm.GetAttribute("gunType"));
				liBao.setGunId(statm.GetAttribute("gunId"));
				// A later element with the same id replaces this one.
				m_liBaoData[id-1] = liBao;
			}catch(Exception ex){
				UnityEngine.Debug.Log("LiBaoDataManage m_liBaoData  " + ex.ToString());
			}
			}
		}
}
