/*
 * Loads up to 50 achievement definitions from an XML system file into a fixed array indexed by
 * achievement id. Each AchievementStruct keeps its target value and rewards only as strings
 * returned by DESC_.EncryptStaticData, and converts them back to ints through Tools helpers on
 * every get call. The array must be filled by loadData before any slot is read.
 */
using UnityEngine;
using System.Xml;

public class AchievementManage : TSingleton<AchievementManage>
{
	public const int AchievementNum = 50;
	/// <summary>
	/// 数组声明50个
	/// </summary>
	public AchievementStruct[] m_achievement = new AchievementStruct[AchievementNum];
	/// <summary>
	/// Each &lt;achievement&gt; element is handled in its own try block. A bad entry is logged and
	/// skipped, and the loop goes on to the next one.
	/// </summary>
	public void loadData(string fileName)
    {
        XmlDocument xmlDoc = FileManage.GetSystemFile(fileName);
        XmlElement xn = xmlDoc.DocumentElement;
        XmlNodeList xnl = xn.GetElementsByTagName("achievement");
        foreach (XmlNode xn1 in xnl)
        {
            try
            {
				#region 目标ID
				XmlElement xe = (XmlElement)xn1;//将子节点类型转换为XmlElement类型
				string idStr = xe.GetAttribute("achId");
                int id = int.Parse(idStr);
                // Only ids 1 through 50 are kept, because id-1 must be a valid index. Zero,
                // negative or larger ids are skipped without a log line.
                if (id <= 0 || id > AchievementNum)
                {
                    continue;
                }
				#endregion
                AchievementStruct achievement = new AchievementStruct();
				
				#region 目标属性
				string name = xe.GetAttribute("name");
				string desc = xe.GetAttribute("desc");
				// The attribute names are read exactly as written here ("ioc", "targrtFind"), so
				// the XML has to use these same spellings. A missing attribute yields an empty
				// string, int.Parse throws, and the whole entry is dropped.
				int ico = int.Parse(xe.GetAttribute("ioc"));
				int type = int.Parse(xe.GetAttribute("type"));
				string value = xe.GetAttribute("value");
				string energy = xe.GetAttribute("energy");
				string coin = xe.GetAttribute("coin");
				string targrtFind = xe.GetAttribute("targrtFind");
                string bomb = xe.GetAttribute("bomb");
                string time = xe.GetAttribute("time");
                string special = xe.GetAttribute("special");
                string money = xe.GetAttribute("money");

				achievement.name = name;
				achievement.desc = desc;
				achievement.ico = ico;
				achievement.type = type;
				achievement.setValue(value);
				achievement.setEnergy(energy);
				achievement.setCoin(coin);
				achievement.setTargetFind(targrtFind);
				achievement.setBombNun(bomb);
                achievement.setTimeNum(time);
                achievement.setSpecialNum(special);
                achievement.setMoneyNum(money);
				#endregion
                // The entry is stored only after every field has been set, so an exception earlier
                // in the loop leaves the slot untouched. A repeated achId overwrites the earlier
                // entry; for example, two entries with achId 7 both go to slot 6, and the last one
                // wins.
                m_achievement[id-1] = achievement;
            }
            catch (System.Exception e)
            {
                Debug.Log(e.ToString());
            }
        }
        
    }
}
/// <summary>
/// 成就类声明
/// </summary>
public class AchievementStruct
{
	public string name;
	/// <summary>
	/// 描述
	/// </summary>
	public string desc;
	/// <summary>
	/// 图标
	/// </summary>
	public int ico;
	/// <summary>
	/// 类型
	/// </summary>
	public int type;
	/// <summary>
	/// 加密字符串值
	/// </summary>
	string m_value;
	/// <summary>
	/// 能量奖励
	/// </summary>
	string energy;
	/// <summary>
	/// 金币奖励
	/// </summary>
	string coin;
	/// <summary>
	/// 查找奖励
	/// </summary>
	string targetFind;
    /// <summary>
    /// 核弹奖励
    /// </summary>
    string bomb;
    /// <summary>
    /// 时间冻结奖励
    /// </summary>
    string timeNum;
    /// <summary>
    /// 特殊热能奖励
    /// </summary>
    string specialNum;
    /// <summary>
    /// 抽奖次数
    /// </summary>
    string moneyNum;

    public void setValue(string val)
	{
		m_value = DESC_.EncryptStaticData(val);
	}

	/// <summary>
	/// The target value is decoded with the DefaultMax helper, while every reward getter below uses
	/// the DefaultMin helper.
	/// </summary>
	public int getValue()
	{
		return Tools.getDecryptNumIntDefaultMax(m_value);
	}
	
	public void setEnergy(string val)
	{
		energy = DESC_.EncryptStaticData(val);
	}
	
	public int getEnergy()
	{
		return Tools.getDecryptNumIntDefaultMin(energy);
	}
	
	public void setCoin(string val)
	{
		coin = DESC_.EncryptStaticData(val);
	}
	
	public int getCoin()
	{
		return Tools.getDecryptNumIntDefaultMin(coin);
	}
	
	public void setTargetFind(string val)
	{
		targetFind = DESC_.EncryptStaticData(val);
	}
	
	public int getTargetFind()
	{
		return Tools.getDecryptNumIntDefaultMin(targetFind);
	}

    public void setBombNun(string val)
    {
        bomb = DESC_.EncryptStaticData(val);
    }

    public int getBombNum()
    {
        return Tools.getDecryptNumIntDefaultMin(bomb);
    }

    public void setTimeNum(string val)
    {
        timeNum = DESC_.EncryptStaticData(val);
    }

    public int getTimeNum()
    {
        return Tools.getDecryptNumIntDefaultMin(timeNum);
    }

    public void setSpecialNum(string val)
    {
        specialNum = DESC_.EncryptStaticData(val);
    }

    public int getSpecialNum()
    {
        return Tools.getDecryptNumIntDefaultMin(specialNum);
    }

    public void setMoneyNum(string val)
    {
        moneyNum = DESC_.EncryptStaticData(val);
    }

    public int getMoneyNum()
    {
        return Tools.getDecryptNumIntDefaultMin(moneyNum);
    }
}
