/*
 * Loads the kill-reward table from an XML file fetched by FileManage into the singleton's
 * m_killAward array. The array length comes from the num attribute of the first awards element;
 * award elements are then read in document order until that many are stored, each becoming a
 * KillTaskAwardStruct with goodsNum KeyValueStruct rewards.
 */
using System.Xml;

// *** 击杀奖励管理
public class KillTaskAwardManage : TSingleton<KillTaskAwardManage>{
		// *** 击杀奖励结构
		public KillTaskAwardStruct[] m_killAward;
		
		public KillTaskAwardManage(){
		}
		
		// 初始化击杀奖励
		public void loadData(string fileName) {
			 XmlDocument doc = FileManage.GetSystemFile(fileName);
			 XmlElement rootElement = doc.DocumentElement;

			 XmlNodeList elementAwardsList = rootElement.GetElementsByTagName("awards"); 
			 int awardsNum = 0;
			 // Without an awards element awardsNum stays 0 and m_killAward keeps its previous
			 // array, because the loop below breaks on its first pass.
			 if(elementAwardsList != null && elementAwardsList.Count > 0 ){
				awardsNum = int.Parse(((XmlElement)elementAwardsList[0]).GetAttribute("num"));
				m_killAward = new KillTaskAwardStruct[awardsNum];
			 }
			
			 XmlNodeList elementAwardList = rootElement.GetElementsByTagName("award");
		 	 int loop = 0;
			 foreach(XmlNode xn in elementAwardList){
				if(loop >= awardsNum){
				 	break;
				}
				XmlElement awardEle = (XmlElement)xn;
				string strId=awardEle.GetAttribute("id");
				string strLimitNum = awardEle.GetAttribute("num");
				int leftType = int.Parse(awardEle.GetAttribute("leftType"));
				string goodsNumStr = awardEle.GetAttribute("goodsNum");
				
				KillTaskAwardStruct killTaskAward = new KillTaskAwardStruct();
				killTaskAward.m_id = int.Parse(strId);
				killTaskAward.m_leftType = leftType;
			    killTaskAward.setLimitNum(strLimitNum);
				killTaskAward.setGoodsNum(goodsNumStr);
				
				// goodsNum must not exceed the four slots of m_award; with goodsNum 2, goodsType1
				// and goodsTypeNum1 land in m_award[0], and goodsType2 and goodsTypeNum2 in
				// m_award[1].
				for(int i = 0;i< int.Parse(goodsNumStr);i++){	 
					string goodsType = awardEle.GetAttribute("goodsType" + (i+1));
					string goodsTypeNum = awardEle.GetAttribute("goodsTypeNum" + (i+1));
					
					
					KeyValueStruct keyValue = new KeyValueStruct();
					keyValue.setMapType(goodsType);
					keyValue.setMapValue(goodsTypeNum);
					killTaskAward.m_award[i] = keyValue;
				}
				m_killAward[loop++] = killTaskAward;
			 }
		}
}
