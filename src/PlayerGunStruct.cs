/*
 * Stores one owned gun's stats and upgrade timers. Each stat and attribute level is kept as its
 * real value plus a random offset, and the offset is subtracted on read. Each stat has its own
 * lock, and the levels share one. Upgrade timers are plain millisecond timestamps. CheckTime
 * compares them with the clock and calls UpdateGun for each attribute whose cooldown has ended.
 * UpdateGun adds that level's stat deltas, clears the timer and saves. shouldInUpdate re-rolls
 * every offset and then runs CheckTime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerGunStruct
{
    private int m_gunType;
    private int m_gunId;

    private float m_damage; //伤害
    private float m_damageOffset;
    /// <summary>
    /// The *Fake fields hold the raw value last set; the getters never read them.
    /// </summary>
    private float m_damageFake;

    /// <summary>
    /// 精准度 值越大，枪支在开镜后精准度越小
    /// </summary>
    private float m_accuracy;
    private float m_accuracyOffset;
    private float m_accuracyFake;

    private float m_zoom;//开镜倍数
    private float m_zoomOffset;
    private float m_zoomFake;

    private float m_clip;//弹匣容量 值越大弹匣容量越小
    private float m_clipOffset;
    private float m_clipFake;

    private float m_thermal;//热度 值越大枪式热度累计越快
    private float m_thermalOffset;
    private float m_thermalFake;

    /// <summary>
    /// One generator supplies every offset; Next(-1000, 1000) gives -1000 to 999.
    /// </summary>
    private System.Random m_rand = new System.Random();

    /// <summary>
    /// Indexed by (int)EnumUpdateAttribute, so each array has one slot per attribute.
    /// </summary>
    private int[] m_attrbuteLevel = new int[(int)EnumUpdateAttribute.Number];
    private int[] m_attrbuteOffset = new int[(int)EnumUpdateAttribute.Number];
    private int[] m_attrbuteFake = new int[(int)EnumUpdateAttribute.Number];
    private object m_attrLevelObj = new object();

    /// <summary>
    /// Start times in milliseconds from Tools.currentTimeMillis; 0 means no pending upgrade,
    /// because CheckTime skips 0 and UpdateGun writes 0.
    /// </summary>
    private long[] m_attrbuteTime = new long[(int)EnumUpdateAttribute.Number];

    private object m_damageObj = new object();
    private object m_accuracyObj = new object();
    private object m_zoomObj = new object();
    private object m_clipObj = new object();
    private object m_thermalObj = new object();

    /// <summary>
    /// The attribute whose timer finished most recently in CheckTime; Number means none yet.
    /// </summary>
    public EnumUpdateAttribute m_timeAttr = EnumUpdateAttribute.Number;

    public int GunType
    {
        get { return m_gunType; }
        set
        {
            m_gunType = value;
        }
    }

    public int GunId
    {
        get { return m_gunId; }
        set
        {
            m_gunId = value;
        }
    }

    public void setAttrButeLevel(EnumUpdateAttribute attr, int level)
    {
        // Only the upper bound GunDataManage.GunMaxLevel is checked; an out-of-range level leaves
        // the old value.
        if ((int)attr < (int)EnumUpdateAttribute.Number && level <= GunDataManage.GunMaxLevel)
        {
            int index = (int)attr;
            m_attrbuteFake[index] = level;
            lock (m_attrLevelObj)
            {
                // Example: level 3 with offset -420 stores -417, and getAttrButeLevel returns -417
                // - (-420) = 3.
                m_attrbuteOffset[index] = m_rand.Next(-1000, 1000);
                m_attrbuteLevel[index] = m_attrbuteFake[index] + m_attrbuteOffset[index];
            }
        }
    }


    public int getAttrButeLevel(EnumUpdateAttribute attr)
    {
        if ((int)attr < (int)EnumUpdateAttribute.Number)
        {
            int index = (int)attr;
            lock (m_attrLevelObj)
            {
                // Returns 0 for an attribute at or above Number.
                return m_attrbuteLevel[index] - m_attrbuteOffset[index];
            }
        }
        return 0;
    }

    public void setAttrButeTime(EnumUpdateAttribute attr, long time)
    {
        if ((int)attr < (int)EnumUpdateAttribute.Number)
        {
            int index = (int)attr;
            m_attrbuteTime[index] = time;
        }
    }

    public long getAttrButeTime(EnumUpdateAttribute attr)
    {
        if ((int)attr < (int)EnumUpdateAttribute.Number)
        {
            int index = (int)attr;
            return m_attrbuteTime[index];
        }
        return 0;
    }

    public float Damage
    {
        get
        {
            lock (m_damageObj)
            {
                return m_damage - m_damageOffset;
            }
        }
        set
        {
            // Zero or negative values are ignored, so the previous stat stays.
            if (value > 0)
            {
                m_damageFake = value;
                lock (m_damageObj)
                {
                    // Example: 50 with offset 300 stores 350, and the getter returns 350 - 300 =
                    // 50.
                    m_damageOffset = m_rand.Next(-1000, 1000);
                    m_damage = m_damageFake + m_damageOffset;
                }
            }
        }
    }

    public float Accuracy
    {
        get
        {
            lock (m_accuracyObj)
            {
                return m_accuracy - m_accuracyOffset;
            }
        }
        set
        {
            if (value > 0)
            {
                m_accuracyFake = value;
                lock (m_accuracyObj)
                {
                    m_accuracyOffset = m_rand.Next(-1000, 1000);
                    m_accuracy = m_accuracyFake + m_accuracyOffset;
                }
            }
        }
    }

    public float Zoom
    {
        get
        {
            lock (m_zoomObj)
            {
                return m_zoom - m_zoomOffset;
            }
        }
        set
        {
            if (value > 0)
            {
                m_zoomFake = value;
                lock (m_zoomObj)
                {
                    m_zoomOffset = m_rand.Next(-1000, 1000);
                    m_zoom = m_zoomFake + m_zoomOffset;
                }
            }
        }
    }

    public float Clip
    {
        get
        {
            lock (m_clipObj)
            {
                return m_clip - m_clipOffset;
            }
        }
        set
        {
            if (value > 0)
            {
                m_clipFake = value;
                lock (m_clipObj)
                {
                    m_clipOffset = m_rand.Next(-1000, 1000);
                    m_clip = m_clipFake + m_clipOffset;
                }
            }
        }
    }

    public float Thermal
    {
        get
        {
            lock (m_thermalObj)
            {
                return m_thermal - m_thermalOffset;
            }
        }
        set
        {
            if (value > 0)
            {
                m_thermalFake = value;
                lock (m_thermalObj)
                {
                    m_thermalOffset = m_rand.Next(-1000, 1000);
                    m_thermal = m_thermalFake + m_thermalOffset;
                }
            }
        }
    }

    public void CheckTime()
    {
        // GunType and GunId are 1-based; the gun table is 0-based.
        Dictionary<int, GunStruct> dic = GunDataManage.Instance.m_guns[GunType - 1];
        if (dic == null)
            return;
        GunStruct gunData = dic[GunId - 1];
        if (gunData == null)
            return;
        long nowTime = Tools.currentTimeMillis();
        for (int i = 0; i < (int)EnumUpdateAttribute.Number; i++)
        {
            EnumUpdateAttribute attr = (EnumUpdateAttribute)i;
            int level = getAttrButeLevel(attr);
            long time = getAttrButeTime(attr);
            // Attributes at level 0 or with no timer are skipped.
            if (level > 0 && time > 0)
            {
                // A start time in the future is treated as not yet elapsed.
                if (time > nowTime)
                    continue;
                // The row is level - 1, and the cooldown is scaled by 1000 to match the
                // millisecond clock. Example: start 1,000,000 with cooldown 60 gives 60,000, so
                // the upgrade fires once the clock reaches 1,060,000.
                int cdTime = gunData.m_gunAttribute[i, level - 1].getCdTime() * 1000;
                if (nowTime - time >= cdTime)
                {
                    m_timeAttr = attr;

                    // Records in PlayerData which gun changed, using 0-based indices.
                    PlayerData.Instance.m_updateGun = true;
                    PlayerData.Instance.m_updateGunType = GunType - 1;
                    PlayerData.Instance.m_updateGunId = GunId - 1;
                    UpdateGun(attr);
                }
            }
        }
    }

    public void UpdateGun(EnumUpdateAttribute gunAttribute)
    {
        Dictionary<int, GunStruct> dic = GunDataManage.Instance.m_guns[GunType - 1];
        if (dic == null)
            return;
        GunStruct gunData = dic[GunId - 1];
        if (gunData == null)
            return;

        int index = (int)gunAttribute;
        // Each stat adds the delta from the attribute's current-level row; a sum of zero or less
        // is dropped by the setter.
        Damage += gunData.m_gunAttribute[index, getAttrButeLevel(gunAttribute) - 1].getDamage();
        Accuracy += gunData.m_gunAttribute[index, getAttrButeLevel(gunAttribute) - 1].getAccuracy();
        Zoom += gunData.m_gunAttribute[index, getAttrButeLevel(gunAttribute) - 1].getZoom();
        Clip += gunData.m_gunAttribute[index, getAttrButeLevel(gunAttribute) - 1].getClip();
        Thermal += gunData.m_gunAttribute[index, getAttrButeLevel(gunAttribute) - 1].getThermal();

        // Clearing the timer stops CheckTime from applying this upgrade again.
        setAttrButeTime(gunAttribute, 0);
        PlayerData.Instance.SaveDataThread();
    }

    public void shouldInUpdate()
    {
        // Assigning each stat to itself keeps its value but draws a new offset.
        Damage =Damage;
        Accuracy =Accuracy;
        Zoom =Zoom;
        Clip =Clip;
        Thermal =Thermal;

        CheckTime();
    }
}
