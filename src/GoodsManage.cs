/*
 * Loads up to four gift packs from the "goods" elements of an XML system file into slots indexed
 * by pack id. For each pack it stores the name and description as plain strings. The item count
 * and the two prices are stored as encrypted strings. The four contained items come from numbered
 * attributes and are kept as KeyValueStruct entries.
 */
using UnityEngine;
using System.Xml;

public class GoodsManage : TSingleton<GoodsManage>
{
	/// <summary>
	/// Pack id n is stored at index n-1. Slots with no valid entry stay null.
	/// </summary>
	public GoodsStruct[] m_goods = new GoodsStruct[4];
	public void loadData(string fileName)
    {
        XmlDocument xmlDoc = FileManage.GetSystemFile(fileName);
        XmlElement xn = xmlDoc.DocumentElement;
        XmlNodeList xnl = xn.GetElementsByTagName("goods");
        foreach (XmlNode xn1 in xnl)
        {
            try
            {
				#region 礼包ID
				XmlElement xe = (XmlElement)xn1;//将子节点类型转换为XmlElement类型
                int id = int.Parse(xe.GetAttribute("id"));
                // Only ids 1 through 4 fit the four-slot array. Any other id is skipped silently,
                // while a parse failure is caught and logged below.
                if (id < 1 || id > 4)
                {
                    continue;
                }
				#endregion
                GoodsStruct goods = new GoodsStruct();
				
				#region 礼包属性
				// 礼包id标志
                goods.m_id = id;
				// 礼包名称
                goods.m_name = xe.GetAttribute("name");
				// 详细描述
                goods.m_des = xe.GetAttribute("des");
				// 每性能道具数量
                goods.setItem1Num(xe.GetAttribute("buy1Num"));
				// 性能道具此刻价格
                goods.setItem1Money(xe.GetAttribute("pay1Num"));
				// 性能道具价值价格
                goods.setItem2Money(xe.GetAttribute("pay2Num"));
                // j runs from 1 to 4 to match the attributes goodsId1..goodsId4 and
                // goodsNum1..goodsNum4. For example, goodsId3 and goodsNum3 fill m_goodsList[2].
                for (int j = 1; j < 5; j++)
                {
					// 礼包中的道具
                    KeyValueStruct item = new KeyValueStruct();
                    item.setMapType(xe.GetAttribute("goodsId" + j));
                    item.setMapValue(xe.GetAttribute("goodsNum" + j));
                    goods.m_goodsList[j - 1] = item;
                }
                // The pack is stored only after all fields and items are set, so an exception
                // partway through leaves the slot unchanged. A later entry with the same id
                // replaces an earlier one.
                m_goods[id - 1] = goods;
				#endregion
            }
            catch (System.Exception e)
            {
                Debug.Log(e.ToString());
            }
        }
        
    }
}
/// <summary>
/// 礼包类声明
/// </summary>
public class GoodsStruct
{
	/// <summary>
	/// 礼包id标志
	/// </summary>
	public int m_id;
	/// <summary>
	/// 礼包名称
	/// </summary>
	public string m_name;
	/// <summary>
	/// 详细描述
	/// </summary>
	public string m_des;
	/// <summary>
	/// 每性能道具数量
	/// </summary>
	string m_item1Num;
	/// <summary>
	/// 性能道具此刻价格
	/// </summary>
	string m_item1Money;
	/// <summary>
	/// 性能道具价值价格
	/// </summary>
	string m_item2Money;
	/// <summary>
	/// 礼包中的道具
	/// </summary>
	public KeyValueStruct[] m_goodsList = new KeyValueStruct[4];

	public void setItem1Num(string num)
	{
		m_item1Num = DESC_.EncryptStaticData(num);
	}
	public int getItem1Num()
	{
		return Tools.getDecryptNumIntDefaultMin(m_item1Num);
	}

	public void setItem1Money(string num)
	{
		m_item1Money = DESC_.EncryptStaticData(num);
	}
	public int getItem1Money()
	{
		// Both prices are decoded with the DefaultMax helper, while the item count above uses the
		// DefaultMin helper.
		return Tools.getDecryptNumIntDefaultMax(m_item1Money);
	}

	public void setItem2Money(string num)
	{
		m_item2Money = DESC_.EncryptStaticData(num);
	}
	public int getItem2Money()
	{
		return Tools.getDecryptNumIntDefaultMax(m_item2Money);
	}

}
