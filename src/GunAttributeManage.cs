/*
 * Holds one gun's stats and prices, each kept as a string from DESC_.EncryptStaticData and decoded
 * on each get. Damage, accuracy, zoom, clip and thermal come back as floats through the DefaultMin
 * float helper. The money, coin and cooldown values come back as ints through the DefaultMax int
 * helper. Only the upgrade type is a plain int field, read and written directly through
 * UpdateType.
 */
using System.Xml.Serialization;

public class GunAttributeManage
{
	/// <summary>
	/// 枪的伤害，加密字符串
	/// </summary>
	string m_damage;
	/// <summary>
	/// 枪的精准度，加密字符串
	/// </summary>
	string m_accuracy;
	/// <summary>
	/// 枪的变焦距系数，加密字符串
	/// </summary>
	string m_zoom;
	/// <summary>
	/// 枪的弹夹容量，加密字符串
	/// </summary>
	string m_clip;
	/// <summary>
	/// 枪的热量，加密字符串
	/// </summary>
	string m_thermal;
	/// <summary>
	/// 物品购买需要的金钱
	/// </summary>
	string m_needMoney;
	/// <summary>
	/// 物品购买需要的金币
	/// </summary>
	string m_needCoin;
	/// <summary>
	/// 枪的热量恢复冷却时间 3dmax内部时间
	/// </summary>
	string m_cdTime;
	/// <summary>
	/// 冷却时间需要的金币数量
	/// </summary>
	string m_cdCoin;
	/// <summary>
	/// 枪的升级属性适应类型，-1枪的升级属性没有分配
	/// </summary>
	int m_updateType;
	
	public float getDamage()
	{
		return Tools.getDecryptNumfloatDefaultMin(m_damage);
	}
	public void setDamage(string damage)
	{
		m_damage = DESC_.EncryptStaticData(damage);
	}
	public float getAccuracy()
	{
		return Tools.getDecryptNumfloatDefaultMin(m_accuracy);
	}
	public void setAccuracy(string accuracy)
	{
		m_accuracy = DESC_.EncryptStaticData(accuracy);
	}
	public float getZoom()
	{
		return Tools.getDecryptNumfloatDefaultMin(m_zoom);
	}
	public void setZoom(string zoom)
	{
		m_zoom = DESC_.EncryptStaticData(zoom);
	}
	/// <summary>
	/// The clip capacity is returned as a float, like the other combat stats, so callers that need
	/// a count have to convert it.
	/// </summary>
	public float getClip()
	{
		return Tools.getDecryptNumfloatDefaultMin(m_clip);
	}
	public void setClip(string clip)
	{
		m_clip = DESC_.EncryptStaticData(clip);
	}
	public float getThermal()
	{
		return Tools.getDecryptNumfloatDefaultMin(m_thermal);
	}
	public void setThermal(string thermal)
	{
		m_thermal = DESC_.EncryptStaticData(thermal);
	}
	
	public void setNeedMoney(string money)
	{
		m_needMoney = DESC_.EncryptStaticData(money);
	}
	
	/// <summary>
	/// Purchase and cooldown values use the int DefaultMax helper, unlike the float stats above.
	/// </summary>
	public int getNeedMoney()
	{
		return Tools.getDecryptNumIntDefaultMax(m_needMoney);
	}
	public void setNeedCoin(string coin)
	{
		m_needCoin = DESC_.EncryptStaticData(coin);
	}
	
	public int getNeedCoin()
	{
		return Tools.getDecryptNumIntDefaultMax(m_needCoin);
	}
	public void setCdTime(string cdTime)
	{
		m_cdTime = DESC_.EncryptStaticData(cdTime);
	}
	public int getCdTime()
	{
		return Tools.getDecryptNumIntDefaultMax(m_cdTime);
	}
	public void setCdCoin(string coin)
	{
		m_cdCoin = DESC_.EncryptStaticData(coin);
	}
	public int getCdCoin()
	{
		return Tools.getDecryptNumIntDefaultMax(m_cdCoin);
	}
	public int UpdateType {
		get {
			return m_updateType;
		} set {
			m_updateType = value ;
		}
	}
}
