/*
 * Loads gun data from an XML system file and serves it by gun type and id. loadData builds one
 * dictionary per gun type, each mapping a gun's id to a GunStruct with its prices, base stats and
 * a part-by-level grid of upgrade attributes. getGun reads that table and returns null for an
 * unknown type or id, so it gives nothing useful before loadData has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;

// ** 枪械数据管理
public class GunDataManage : TSingleton<GunDataManage>{
		// *** 配件升级的最高等级
		public const int GunMaxLevel = 5;
		// *** 枪械数据: m_guns[类型-1][编号-1]
		public List<Dictionary<int, GunStruct>> m_guns = new List<Dictionary<int, GunStruct>>();

		public GunDataManage(){
		}

		/// <summary>
		/// Type and id are 0-based here. A gun the data does not hold gives null.
		/// </summary>
		public GunStruct getGun(int type, int id){
			if(type < 0 || type >= m_guns.Count){
				return null;
			}
			GunStruct gun = null;
			// TryGetValue leaves gun null when the id is absent, so a missing gun yields null
			// rather than an exception.
			m_guns[type].TryGetValue(id, out gun);
			return gun;
		}

		// *** 枪械加载
		public void loadData(string fileName){
			// One gun element per gun (type 1-3 and id, both 1-based), holding one attr element
			// per part (1-7, in EnumUpdateAttribute order) and level (1-GunMaxLevel).
			XmlDocument doc = FileManage.GetSystemFile(fileName);
			XmlElement rootElement = doc.DocumentElement;

			// A fresh list, so a second load drops every gun of the previous one.
			m_guns = new List<Dictionary<int, GunStruct>>();
			// The number of dictionaries made here is the upper bound for type checked below.
			for(int i = (int)enGunInfoType.Gun_Type_1; i < (int)enGunInfoType.Gun_num; i++){
				m_guns.Add(new Dictionary<int, GunStruct>());
			}

			XmlNodeList gunList = rootElement.GetElementsByTagName("gun");
			foreach(XmlNode xn in gunList){
			// A bad gun is logged and left out; the other guns still load.
			try{
				XmlElement gunEle = (XmlElement)xn;
				int type = int.Parse(gunEle.GetAttribute("type"));
				int id = int.Parse(gunEle.GetAttribute("id"));
				// An out-of-range type or an id below 1 is skipped silently, without the log
				// below.
				if(type < 1 || type > m_guns.Count || id < 1){
					continue;
				}

				GunStruct gunStruct = new GunStruct();
				gunStruct.m_gunType = type;
				gunStruct.m_gunId = id;
				gunStruct.m_gunName = gunEle.GetAttribute("name");
				gunStruct.setNeedMoney(gunEle.GetAttribute("needMoney"));
				gunStruct.setNeedCoin(gunEle.GetAttribute("needCoin"));
				gunStruct.setOldCoin(gunEle.GetAttribute("oldCoin"));
				gunStruct.setCoinSale(gunEle.GetAttribute("coinSale"));
				gunStruct.setDamage(gunEle.GetAttribute("damage"));
				gunStruct.setMaxDamage(gunEle.GetAttribute("maxDamage"));
				gunStruct.setAccuracy(gunEle.GetAttribute("accuracy"));
				gunStruct.setZoom(gunEle.GetAttribute("zoom"));
				gunStruct.setClip(gunEle.GetAttribute("clip"));
				gunStruct.setThermal(gunEle.GetAttribute("thermal"));
				gunStruct.setReload(gunEle.GetAttribute("reload"));
				gunStruct.setFireRate(gunEle.GetAttribute("fireRate"));
				gunStruct.setFireRadius(gunEle.GetAttribute("fireRadius"));

				// ***** 配件升级
				XmlNodeList attrList = gunEle.GetElementsByTagName("attr");
				foreach(XmlNode xn1 in attrList){
					XmlElement attrEle = (XmlElement)xn1;
					int part = int.Parse(attrEle.GetAttribute("part"));
					int level = int.Parse(attrEle.GetAttribute("level"));
					// A valid entry lands at [part-1, level-1]; for example, part 2 level 5 fills
					// [1, 4].
					if(part < 1 || part > (int)EnumUpdateAttribute.Number || level < 1 || level > GunMaxLevel){
						continue;
					}

					GunAttributeManage attr = new GunAttributeManage();
					attr.setDamage(attrEle.GetAttribute("damage"));
					attr.setAccuracy(attrEle.GetAttribute("accuracy"));
					attr.setZoom(attrEle.GetAttribute("zoom"));
					attr.setClip(attrEle.GetAttribute("clip"));
					attr.setThermal(attrEle.GetAttribute("thermal"));
					attr.setNeedMoney(attrEle.GetAttribute("needMoney"));
					attr.setCdTime(attrEle.GetAttribute("cdTime"));
					attr.setCdCoin(attrEle.GetAttribute("cdCoin"));
					// A missing or non-numeric updateType throws, and the catch then drops the
					// whole gun, not just this attr.
					attr.UpdateType = int.Parse(attrEle.GetAttribute("updateType"));
					gunStruct.m_gunAttribute[part-1, level-1] = attr;
				}
				// Indexer assignment: a later gun with the same type and id replaces the earlier
				// one.
				m_guns[type-1][id-1] = gunStruct;
			}catch(Exception ex){
				UnityEngine.Debug.Log("GunDataManage m_guns  " + ex.ToString());
			}
			}
		}
}
