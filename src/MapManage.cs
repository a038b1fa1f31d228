/*
 * Loads map and job configuration from an XML file fetched by FileManage into this singleton. One
 * killJob section gives a shared cost and the size of m_killJob, whose kJob entries fill slots by
 * 1-based id. Each map element, keyed by its bigMap attribute, yields a MapStruct whose mainJob,
 * moneyJob, snipJob and dailyJob sections are read the same way into four SmallMapStruct arrays.
 * Attributes go as raw strings to setters that encrypt them, so only ids and array sizes are
 * parsed here. A bad single job entry is logged and skipped, while a malformed section header or
 * map id stops the load.
 */
using System;
using System.Xml;
using System.Security.Cryptography;

// ** 地图管理
public class MapManage : TSingleton<MapManage>{
		// *** 军情任务消耗
		private string m_killCast;
		// *** 地图数据存储
		public MapStruct []m_map = new MapStruct[5];
		// *** 军情任务管理
		public SmallMapStruct []m_killJob = new SmallMapStruct[3];

		public MapManage(){
		}

		public void setKillCast(string data) {
			this.m_killCast = DESC_.EncryptStaticData(data);
		}
		
		/// <summary>
		/// Read back with the DefaultMax helper, as the per-map cast getters in MapStruct are.
		/// </summary>
		public int getKillCast() {
			return Tools.getDecryptNumIntDefaultMax(m_killCast);
		}
		
		// *** 地图加载
		public void loadData(string fileName){
			// Only the first killJob element is used for both its cast and max attributes; if none
			// exists the indexer yields null and the cast lookup throws before any map is read.
			XmlDocument doc = FileManage.GetSystemFile(fileName);
			XmlElement rootElement = doc.DocumentElement;
			// ***** 军情任务 events
			setKillCast(((XmlElement)rootElement.GetElementsByTagName("killJob")[0]).GetAttribute("cast"));
			// Replaces the three-slot default array with one sized by max, so after loading the
			// length follows the file; with max 4, ids 1 to 4 are accepted.
			m_killJob = new SmallMapStruct[int.Parse(((XmlElement)rootElement.GetElementsByTagName("killJob")[0]).GetAttribute("max"))];
			
			// m_killJob 军情任务 event
			XmlNodeList killList = rootElement.GetElementsByTagName("kJob");
			// kJob is looked up across the whole document, so kJob elements nested anywhere,
			// including inside map elements, are read here too.
			foreach(XmlNode xn in killList){
			// Each kJob is parsed inside its own try, so a non-numeric id or a failing setter only
			// leaves that slot null and the loop goes on.
			try{
				XmlElement jobEle = (XmlElement)xn;
				int id = int.Parse(jobEle.GetAttribute("id"));
				// ids are 1-based: with a length of 3, id 3 goes to slot 2, while id 0 or 4 is
				// dropped without any log line.
				if(id < 1 || id > m_killJob.Length){
					continue;
				}
				
				// XmlElement.GetAttribute returns an empty string rather than null for a missing
				// attribute, so absent fields reach the setters instead of throwing here.
				string info = jobEle.GetAttribute("info");
			    string baseMoney = jobEle.GetAttribute("baseMoney");
				string dam = jobEle.GetAttribute("dam");
				string acc = jobEle.GetAttribute("acc");
				string zoom = jobEle.GetAttribute("zoom");
				string therm = jobEle.GetAttribute("therm");
			
				string gunType = jobEle.GetAttribute("gunType");
				string clip = jobEle.GetAttribute("clip");
				
				string experces = jobEle.GetAttribute("experces");
				string faileMoney = jobEle.GetAttribute("failMoney");
				string faileExper = jobEle.GetAttribute("failExper");
				string protectNum = jobEle.GetAttribute("protectNum");
				// passNum, taskType and getCoin are read only for kill jobs; the per-map job kinds
				// below never set them.
				string passNum = jobEle.GetAttribute("passNum");
				string taskType = jobEle.GetAttribute("taskType");
				string mapTime = jobEle.GetAttribute("mapTime");
				
				string alertType = jobEle.GetAttribute("alertType");
				string enemyBlood = jobEle.GetAttribute("enemyBlood");
				string timeType = jobEle.GetAttribute("timeType");
				string getCoin = jobEle.GetAttribute("getCoin");
				string dec = jobEle.GetAttribute("des");
				// *****
				SmallMapStruct smallMapStruct = new SmallMapStruct();
				smallMapStruct.setExperces(experces);
				smallMapStruct.setFailMoney(faileMoney);
				smallMapStruct.setFailExperces(faileExper);
				smallMapStruct.setProtectNum(protectNum);
				// The passNum attribute is stored through setKillTaskShowNum, not through a setter
				// of the same name.
				smallMapStruct.setKillTaskShowNum(passNum);
				smallMapStruct.setMapTime(mapTime);
				
				smallMapStruct.setGunType(gunType);
				smallMapStruct.setInfo(info);
				smallMapStruct.setBaseMoney(baseMoney);
				smallMapStruct.setDam(dam);
				smallMapStruct.setAcc(acc);
				smallMapStruct.setZoom(zoom);
				smallMapStruct.setClip(clip);
				smallMapStruct.setTherm(therm);
				smallMapStruct.setTaskType(taskType);
				smallMapStruct.setAlertType(alertType);
				smallMapStruct.setEnemyBlood(enemyBlood);
				smallMapStruct.setTimeType(timeType);
				
				smallMapStruct.setCoin(getCoin);
				// The des attribute goes into the same field the sniper jobs use for their
				// description.
				smallMapStruct.setSnipDes(dec);
				// A later kJob with the same id overwrites the earlier one.
				m_killJob[id-1] = smallMapStruct;
			}catch(Exception ex){
				 // The log carries the full exception text, so the failing entry can be traced
				 // from the console.
				 UnityEngine.Debug.Log("mapManage m_moneyJob  " + ex.ToString());
			 }
			}
		 
		 
			// The map loop has no try, so a bad bigMap value or a missing job section throws out
			// of loadData, keeping maps already stored and leaving the rest untouched.
			XmlNodeList mapList = rootElement.GetElementsByTagName("map");
			 foreach(XmlNode xn in mapList){
				XmlElement mapEle = (XmlElement)xn;
				// bigMap is 1-based into the five-slot m_map: bigMap 1 to 5 map to slots 0 to 4,
				// and any other value throws at the store at the end of this loop.
				int id = int.Parse(mapEle.GetAttribute("bigMap"));
				
				MapStruct mapStruct = new MapStruct();
				
				 // ********* 挂机任务 event
				 XmlElement mainElement = (XmlElement)mapEle.GetElementsByTagName("mainJob")[0];
				 mapStruct.setMainCast(mainElement.GetAttribute("cast"));
				 // Sized from this map's own max, so each map can offer a different number of jobs
				 // of each kind.
				 mapStruct.m_mainJob = new SmallMapStruct[int.Parse(mainElement.GetAttribute("max"))];
				 
				 XmlNodeList jobList = mapEle.GetElementsByTagName("mainJ");
				 foreach(XmlNode xn1 in jobList){	
				 try{
				 	XmlElement jobEle = (XmlElement)xn1;
					// Same 1-based id rule as the kill jobs: with max 5, ids 1 to 5 fill slots 0
					// to 4 and any other id is skipped.
					int id1 = int.Parse(jobEle.GetAttribute("id"));
					if(id1 < 1 || id1 > mapStruct.m_mainJob.Length){
						continue;
					}
					
					string info = jobEle.GetAttribute("info");
					string baseMoney = jobEle.GetAttribute("baseMoney");
					string dam = jobEle.GetAttribute("dam");
					string acc = jobEle.GetAttribute("acc");
					string zoom = jobEle.GetAttribute("zoom");
					string clip = jobEle.GetAttribute("clip");
					
					string therm = jobEle.GetAttribute("therm");
					string gunType = jobEle.GetAttribute("gunType");
					string experces = jobEle.GetAttribute("experces");
					string faileMoney = jobEle.GetAttribute("failMoney");
					
					string faileExper = jobEle.GetAttribute("failExper");
					string protectNum = jobEle.GetAttribute("protectNum");
					string mapTime = jobEle.GetAttribute("mapTime");

					string alertType = jobEle.GetAttribute("alertType");
					string enemyBlood = jobEle.GetAttribute("enemyBlood");
					string timeType = jobEle.GetAttribute("timeType");
					
					// Main jobs carry no name, description, task type or coin value, unlike the
					// kill and sniper entries.
					SmallMapStruct smallMapStruct = new SmallMapStruct();
					smallMapStruct.setExperces(experces);
					smallMapStruct.setFailMoney(faileMoney);
					smallMapStruct.setFailExperces(faileExper);
					smallMapStruct.setProtectNum(protectNum);
					
					smallMapStruct.setGunType(gunType);
					smallMapStruct.setInfo(info);
					smallMapStruct.setBaseMoney(baseMoney);
					smallMapStruct.setDam(dam);
					smallMapStruct.setAcc(acc);
					smallMapStruct.setZoom(zoom);
					smallMapStruct.setClip(clip);
					smallMapStruct.setTherm(therm);
					smallMapStruct.setMapTime(mapTime);
					
					smallMapStruct.setAlertType(alertType);
					smallMapStruct.setEnemyBlood(enemyBlood);
					smallMapStruct.setTimeType(timeType);
					mapStruct.m_mainJob[id1-1] = smallMapStruct;
				 }catch(Exception ex){
					 UnityEngine.Debug.Log("mapManage  m_mainJob  " + ex.ToString());
				 }
				 }
				 
				 // ***** 金币任务 
				 XmlElement moneyElement = (XmlElement)mapEle.GetElementsByTagName("moneyJob")[0];
				 // As with mainJob, a map without a moneyJob element throws here, so that map is
				 // never stored.
				 mapStruct.setMoneyCast(moneyElement.GetAttribute("cast"));
				 mapStruct.m_moneyJob = new SmallMapStruct[int.Parse(moneyElement.GetAttribute("max"))];

				 // jobList is reused for each job kind, and every block follows the same shape
				 // as the mainJ one.
				 jobList = mapEle.GetElementsByTagName("mJob");
				 foreach(XmlNode xn1 in jobList){	
				 try{
				 	XmlElement jobEle = (XmlElement)xn1;
					int id1 = int.Parse(jobEle.GetAttribute("id"));
					if(id1 < 1 || id1 > mapStruct.m_moneyJob.Length){
						continue;
					}
					
					string info = jobEle.GetAttribute("info");
					string baseMoney = jobEle.GetAttribute("baseMoney");
					string dam = jobEle.GetAttribute("dam");
					string acc = jobEle.GetAttribute("acc");
					string zoom = jobEle.GetAttribute("zoom");
					string clip = jobEle.GetAttribute("clip");
					string therm = jobEle.GetAttribute("therm");
					string gunType = jobEle.GetAttribute("gunType");
					string protectNum = jobEle.GetAttribute("protectNum");
					
					
					string experces = jobEle.GetAttribute("experces");
					string faileMoney = jobEle.GetAttribute("failMoney");
					string faileExper = jobEle.GetAttribute("failExper");
					string mapTime = jobEle.GetAttribute("mapTime");
					
					string alertType = jobEle.GetAttribute("alertType");
					string enemyBlood = jobEle.GetAttribute("enemyBlood");
					string timeType = jobEle.GetAttribute("timeType");
					
					SmallMapStruct smallMapStruct = new SmallMapStruct();
					smallMapStruct.setExperces(experces);
					smallMapStruct.setFailMoney(faileMoney);
					smallMapStruct.setFailExperces(faileExper);
					smallMapStruct.setProtectNum(protectNum);
					
					smallMapStruct.setGunType(gunType);
					smallMapStruct.setInfo(info);
					smallMapStruct.setBaseMoney(baseMoney);
					smallMapStruct.setDam(dam);
					smallMapStruct.setAcc(acc);
					smallMapStruct.setZoom(zoom);
					smallMapStruct.setClip(clip);
					smallMapStruct.setTherm(therm);
					smallMapStruct.setMapTime(mapTime);
					
					smallMapStruct.setAlertType(alertType);
					smallMapStruct.setEnemyBlood(enemyBlood);
					smallMapStruct.setTimeType(timeType);
					mapStruct.m_moneyJob[id1-1] = smallMapStruct;
				 }catch(Exception ex){
					 UnityEngine.Debug.Log("mapManage m_moneyJob  " + ex.ToString());
				 }
				 }
				 
				 // *** 狙击任务
				XmlElement snipElement = (XmlElement)mapEle.GetElementsByTagName("snipJob")[0];
				mapStruct.setSnipCast(snipElement.GetAttribute("cast"));
				mapStruct.m_snipJob = new SmallMapStruct[int.Parse(snipElement.GetAttribute("max"))];

				 // Sniper entries are the only per-map jobs that read name and des attributes,
				 // stored through setSnipName and setSnipDes below.
				 jobList = mapEle.GetElementsByTagName("sJob");
				 foreach(XmlNode xn1 in jobList){	
				 try{
				 	XmlElement jobEle = (XmlElement)xn1;
					int id1 = int.Parse(jobEle.GetAttribute("id"));
					if(id1 < 1 || id1 > mapStruct.m_snipJob.Length){
						continue;
					}
					
					string info = jobEle.GetAttribute("info");
					string baseMoney = jobEle.GetAttribute("baseMoney");
					string dam = jobEle.GetAttribute("dam");
					string acc = jobEle.GetAttribute("acc");
					string zoom = jobEle.GetAttribute("zoom");
					string clip = jobEle.GetAttribute("clip");
					string therm = jobEle.GetAttribute("therm");
					
					string gunType = jobEle.GetAttribute("gunType");
					string protectNum = jobEle.GetAttribute("protectNum");
					
					string experces = jobEle.GetAttribute("experces");
					string faileMoney = jobEle.GetAttribute("failMoney");
					string faileExper = jobEle.GetAttribute("failExper");
					string name = jobEle.GetAttribute("name");
					string des = jobEle.GetAttribute("des");
					
					string mapTime = jobEle.GetAttribute("mapTime");
					string alertType = jobEle.GetAttribute("alertType");
					string enemyBlood = jobEle.GetAttribute("enemyBlood");
					string timeType = jobEle.GetAttribute("timeType");
					
					SmallMapStruct smallMapStruct = new SmallMapStruct();
					smallMapStruct.setExperces(experces);
					smallMapStruct.setFailMoney(faileMoney);
					smallMapStruct.setFailExperces(faileExper);
					smallMapStruct.setProtectNum(protectNum);
					
					smallMapStruct.setGunType(gunType);
					smallMapStruct.setInfo(info);
					smallMapStruct.setBaseMoney(baseMoney);
					smallMapStruct.setDam(dam);
					smallMapStruct.setAcc(acc);
					smallMapStruct.setZoom(zoom);
					smallMapStruct.setClip(clip);
					smallMapStruct.setTherm(therm);
					smallMapStruct.setSnipName(name);
					smallMapStruct.setSnipDes(des);
					smallMapStruct.setMapTime(mapTime);
					
					smallMapStruct.setAlertType(alertType);
					smallMapStruct.setEnemyBlood(enemyBlood);
					smallMapStruct.setTimeType(timeType);
					// As in the other loops, the entry lands at id1-1 of the array built from this
					// section's max.
					mapStruct.m_snipJob[id1-1] = smallMapStruct;
				 }catch(Exception ex){
					 UnityEngine.Debug.Log("mapManage m_snipJob  " + ex.ToString());
				 }
				 }
				 // *** dailyJob 天天过关
				  XmlElement dailyElement = (XmlElement)mapEle.GetElementsByTagName("dailyJob")[0];
				  // dailyJob is the last section read, so it must be present as well for the map
				  // to be stored.
				  mapStruct.setDailyCast(dailyElement.GetAttribute("cast"));
				  mapStruct.m_dailyJob = new SmallMapStruct[int.Parse(dailyElement.GetAttribute("max"))];
				  
				 jobList = mapEle.GetElementsByTagName("dJob");
				 foreach(XmlNode xn1 in jobList){	
				 try{
				 	XmlElement jobEle = (XmlElement)xn1;
					int id1 = int.Parse(jobEle.GetAttribute("id"));
					if(id1 < 1 || id1 > mapStruct.m_dailyJob.Length){
						continue;
					}
					
					string info = jobEle.GetAttribute("info");
					string baseMoney = jobEle.GetAttribute("baseMoney");
					string dam = jobEle.GetAttribute("dam");
					string acc = jobEle.GetAttribute("acc");
					string zoom = jobEle.GetAttribute("zoom");
					string clip = jobEle.GetAttribute("clip");
					string therm = jobEle.GetAttribute("therm");
					
					string gunType = jobEle.GetAttribute("gunType");
					string protectNum = jobEle.GetAttribute("protectNum");
				
					string experces = jobEle.GetAttribute("experces");
					string faileMoney = jobEle.GetAttribute("failMoney");
					string faileExper = jobEle.GetAttribute("failExper");
					
					string mapTime = jobEle.GetAttribute("mapTime");
					
					string alertType = jobEle.GetAttribute("alertType");
					string enemyBlood = jobEle.GetAttribute("enemyBlood");
					string timeType = jobEle.GetAttribute("timeType");
					
					SmallMapStruct smallMapStruct = new SmallMapStruct();
					smallMapStruct.setExperces(experces);
					smallMapStruct.setFailMoney(faileMoney);
					smallMapStruct.setFailExperces(faileExper);
					smallMapStruct.setProtectNum(protectNum);
					
					smallMapStruct.setGunType(gunType);
					smallMapStruct.setInfo(info);
					smallMapStruct.setBaseMoney(baseMoney);
					smallMapStruct.setDam(dam);
					smallMapStruct.setAcc(acc);
					smallMapStruct.setZoom(zoom);
					smallMapStruct.setClip(clip);
					smallMapStruct.setTherm(therm);
					smallMapStruct.setMapTime(mapTime);
					
					smallMapStruct.setAlertType(alertType);
					smallMapStruct.setEnemyBlood(enemyBlood);
					smallMapStruct.setTimeType(timeType);
					mapStruct.m_dailyJob[id1-1] = smallMapStruct;
				 }catch(Exception ex){
					 UnityEngine.Debug.Log("mapManage m_moneyJob  " + ex.ToString());
				 }
				 }
				 
				 // The map is stored only after all four sections load; failing entries inside a
				 // section do not prevent this, since each is caught within its own loop.
				 m_map[id-1] = mapStruct;
			 }
		}
}
