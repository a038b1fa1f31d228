/*
 * Loads the seven-day reward table from an XML file into m_sevenDay, one SevenDayItem per day 1 to
 * 7. Each Goods element gives a day, a goodNum and numbered goodsNId / goodsNNum attributes. An
 * element that fails to parse is logged and skipped, so its slot keeps what it held before.
 */
using System;
using System.Xml;
using UnityEngine;

public class SevenDayManage : TSingleton<SevenDayManage> {
    /// <summary>
    /// Slot day - 1 holds that day's rewards; days with no valid element stay null.
    /// </summary>
    public SevenDayItem[] m_sevenDay = new SevenDayItem[7];

    public void loadData(String fileName)
    {
        XmlDocument doc = FileManage.GetSystemFile(fileName);

        XmlElement root_ele = doc.DocumentElement;
        XmlNodeList nodeList = root_ele.GetElementsByTagName("Goods");
        foreach (XmlNode node in nodeList)
        {
            try
            {
                XmlElement ele = (XmlElement)node;
                int day = int.Parse(ele.GetAttribute("day"));
                // Days outside 1 to 7 are skipped silently.
                if (day < 1 || day > 7)
                    continue;
                SevenDayItem cItem = new SevenDayItem();
                cItem.m_day = day;
                int goodNum = int.Parse(ele.GetAttribute("goodNum"));
                cItem.m_count = goodNum;
                // Example: day="3" goodNum="2" reads goods1Id, goods1Num, goods2Id and goods2Num
                // into slot 2. A goodNum above 3 overruns m_goods and ends in the catch below.
                for (int i = 1; i <= goodNum; i++)
                {
                    String goodsId = ele.GetAttribute("goods" + i + "Id");
                    String goodsNum = ele.GetAttribute("goods" + i + "Num");
                    cItem.m_goods[i - 1] = new SevenDayGoodsItem(goodsId, goodsNum);
                }
                // A later element for the same day replaces an earlier one.
                m_sevenDay[day - 1] = cItem;
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
        }
    }
}
