/*
 * Holds one id and six payment-point names, one for each payment channel. Each name is kept only
 * as the result of DESC_.EncryptStaticData, and each get method returns DESC_.DecryptStaticData of
 * that stored field. A getter called before its setter passes null to the decrypt call.
 */
using System.Xml.Serialization;

public class BuyName
{
    public int m_id;
    /// <summary>
    /// 移动MM计费点名称
    /// </summary>
    string m_ydmm;
    /// <summary>
    /// 移动基地计费点名称
    /// </summary>
    string m_ydjd;
    /// <summary>
    /// 联通沃商店计费点名称
    /// </summary>
    string m_lt;
    /// <summary>
    /// 电信短信计费点名称
    /// </summary>
    string m_dx;
    /// <summary>
    /// 壹支付计费点名称
    /// </summary>
    string m_yzf;
    /// <summary>
    /// 掌易付点名称
    /// </summary>
    string m_zy;

    public void setYDMM(string info)
    {
        // Every setter re-encrypts on each call, so the stored field always reflects the most
        // recent call.
        m_ydmm = DESC_.EncryptStaticData(info);
    }
    public string getYDMM()
    {
        return DESC_.DecryptStaticData(m_ydmm);
    }
    public void setYDJD(string info)
    {
        m_ydjd = DESC_.EncryptStaticData(info);
    }
    public string getYDJD()
    {
        return DESC_.DecryptStaticData(m_ydjd);
    }
    public void setLT(string info)
    {
        m_lt = DESC_.EncryptStaticData(info);
    }
    public string getLT()
    {
        return DESC_.DecryptStaticData(m_lt);
    }
    public void setDX(string info)
    {
        m_dx = DESC_.EncryptStaticData(info);
    }
    public string getDX()
    {
        return DESC_.DecryptStaticData(m_dx);
    }
    public void setYZF(string info)
    {
        m_yzf = DESC_.EncryptStaticData(info);
    }
    public string getYZF()
    {
        return DESC_.DecryptStaticData(m_yzf);
    }
    public void setZY(string info)
    {
        m_zy = DESC_.EncryptStaticData(info);
    }
    public string getZY()
    {
        return DESC_.DecryptStaticData(m_zy);
    }
}
