/*
 * Holds one level's settings, each kept as the string returned by DESC_.EncryptStaticData rather
 * than the raw input. Every getter converts the stored form back on each call. Text fields go
 * through DESC_.DecryptStaticData, and numeric ones go through the Tools.getDecryptNum helpers,
 * which return an int or a float. Nothing is parsed when a value is set, so a malformed number
 * shows up only when its getter runs.
 */
using UnityEngine;
using System;

public class SmallMapStruct
{
	/// <summary>
	/// Each field holds only what a setter produced, so a value assigned here without
	/// EncryptStaticData would not match what the getters expect.
	/// </summary>
	private String m_info;
	private String m_baseMoney;
	private String m_dam;
	private String m_acc;
	private String m_zoom;
	private String m_clip;
	private String m_therm;
	private String m_gunType;
	private String m_experces;

	private String m_failMoney;
	private String m_failExperces;

	private string m_protectNum;
	private string m_killTaskShowNum;
	private String m_snipName;
	private String m_snipDes;
	private String m_taskType;
	private String m_mapTime;
	private String m_alertType;
	private String m_enemyBlood;
	private String m_timeType;
	private String m_getCoin;
	public SmallMapStruct ()
	{

	}
	/// <summary>
	/// getInfo reverses this through DESC_.DecryptStaticData, so a setter and its getter have to
	/// stay on matching DESC_ calls.
	/// </summary>
	public void setInfo(String info)
	{
		m_info = DESC_.EncryptStaticData(info);
		
	}
	public String getInfo()
	{
		return  DESC_.DecryptStaticData(m_info);
	}

	/// <summary>
	/// The gun type arrives as text and is not checked here; it is only converted when getGunType
	/// is called.
	/// </summary>
	public void setGunType(String gunType)
	{
		m_gunType = DESC_.EncryptStaticData(gunType);
	}

	public int getGunType()
	{
		int temp = Tools.getDecryptNumIntDefaultMin(m_gunType);
		// Any result of zero or below becomes 1, so this getter never returns less than 1; no
		// other getter clamps its result.
		if(temp <= 0)
		{
			temp = 1;
		}
		return temp;
	}

	public void setBaseMoney(String baseMoney)
	{
		m_baseMoney = DESC_.EncryptStaticData(baseMoney);
	}
	public int getBaseMoney()
	{
		return  Tools.getDecryptNumIntDefaultMin(m_baseMoney);
		
	}
	public void setExperces(String ex)
	{
		m_experces = DESC_.EncryptStaticData(ex);
	}
	public int getExperces()
	{
		return  Tools.getDecryptNumIntDefaultMin(m_experces);
	}

	public void setFailMoney(String money)
	{
		m_failMoney = DESC_.EncryptStaticData(money);
	}
	public int getFailMoney()
	{
		return  Tools.getDecryptNumIntDefaultMin(m_failMoney);
	}
	public void setFailExperces(String ex)
	{
		m_failExperces = DESC_.EncryptStaticData(ex);
	}
	public int getFailExperces()
	{
		return  Tools.getDecryptNumIntDefaultMin(m_failExperces);
	}

	//保护目标地数量
	public void setProtectNum(String num)
	{
		m_protectNum = DESC_.EncryptStaticData(num);
	}
	public int getProtectNum()
	{
		return  Tools.getDecryptNumIntDefaultMin(m_protectNum);
	}

	//xx杀数 显示数
	public void setKillTaskShowNum(String num)
	{
		m_killTaskShowNum = DESC_.EncryptStaticData(num);
	}
	/// <summary>
	/// This getter and getTimeType use the DefaultMax int helper, while every other int getter uses
	/// DefaultMin. A new field should copy the variant its counterpart uses.
	/// </summary>
	public int getKillTaskShowNum()
	{
		return  Tools.getDecryptNumIntDefaultMax(m_killTaskShowNum);
	}

	public void setSnipName(String info)
	{
		m_snipName = DESC_.EncryptStaticData(info);
		
	}
	public String getSnipName()
	{
		return  DESC_.DecryptStaticData(m_snipName);
	}

	public void setSnipDes(String info)
	{
		m_snipDes = DESC_.EncryptStaticData(info);
		
	}
	public String getSnipDes()
	{
		return  DESC_.DecryptStaticData(m_snipDes);
	}
	public void setTaskType(String info)
	{
		m_taskType = DESC_.EncryptStaticData(info);
		
	}
	public int getTaskType()
	{
		return  Tools.getDecryptNumIntDefaultMin(m_taskType);
	}

	public void setMapTime(String info)
	{
		m_mapTime = DESC_.EncryptStaticData(info);
		
	}
	public int getMapTime()
	{
		return  Tools.getDecryptNumIntDefaultMin(m_mapTime);
	}

	public void setAlertType(String info)
	{
		m_alertType = DESC_.EncryptStaticData(info);
		
	}
	public int getAlertType()
	{
		return  Tools.getDecryptNumIntDefaultMin(m_alertType);
	}

	public void setDam(String dam)
	{
		m_dam = DESC_.EncryptStaticData(dam);
	}
	/// <summary>
	/// Every float getter, getClip included, goes through getDecryptNumfloatDefaultMax.
	/// </summary>
	public float getDam()
	{
		return  Tools.getDecryptNumfloatDefaultMax(m_dam);
	}
	public void setAcc(String acc)
	{
		m_acc = DESC_.EncryptStaticData(acc);
	}
	public float getAcc()
	{
		return  Tools.getDecryptNumfloatDefaultMax(m_acc);
	}
	public void setZoom(String zoom)
	{
		m_zoom = DESC_.EncryptStaticData(zoom);
	}
	public float getZoom()
	{
		return  Tools.getDecryptNumfloatDefaultMax(m_zoom);
	}

	public void setClip(String clip)
	{
		m_clip = DESC_.EncryptStaticData(clip);
	}
	public float getClip()
	{
		return  Tools.getDecryptNumfloatDefaultMax(m_clip);
	}

	public void setTherm(String therm)
	{
		m_therm = DESC_.EncryptStaticData(therm);
	}
	public float getTherm()
	{
		return  Tools.getDecryptNumfloatDefaultMax(m_therm);
	}

	public void setEnemyBlood(String enemyBlood)
	{
		m_enemyBlood = DESC_.EncryptStaticData(enemyBlood);
	}
	public float getEnemyBlood()
	{
		return  Tools.getDecryptNumfloatDefaultMax(m_enemyBlood);
	}

	public void setTimeType(String timeType)
	{
		m_timeType = DESC_.EncryptStaticData(timeType);
	}
	public int getTimeType()
	{
		return  Tools.getDecryptNumIntDefaultMax(m_timeType);
	}

	public void setCoin(String coin)
	{
		m_getCoin = DESC_.EncryptStaticData(coin);
	}
	/// <summary>
	/// The value is stored in m_getCoin and read back with the DefaultMin int helper, like
	/// getBaseMoney and the fail rewards.
	/// </summary>
	public int getCoin()
	{
		return Tools.getDecryptNumIntDefaultMin(m_getCoin);
	}
}
