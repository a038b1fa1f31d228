/// <summary>
/// Holds one day's reward entry with up to three goods. Each goods id and count is stored as a
/// string passed through DESC_.EncryptStaticData. The getters read it back through
/// Tools.getDecryptNumIntDefaultMin, so an unreadable value comes back as 0.
/// </summary>
public class SevenDayItem{
    public int m_day; //哪一天
    public int m_count; //礼包数量
    /// <summary>
    /// Fixed three slots; slots at m_count and above stay null.
    /// </summary>
    public SevenDayGoodsItem[] m_goods = new SevenDayGoodsItem[3];
}


public class SevenDayGoodsItem{
    private string m_goodsId;
    private string m_goodsNum;

    /// <summary>
    /// Leaves both fields null until the setters are called.
    /// </summary>
    public SevenDayGoodsItem()
    {
    }

    public SevenDayGoodsItem(string goodsId, string goodsNum)
    {
        setGoodsId(goodsId);
        setGoodsNum(goodsNum);
    }

    public void setGoodsId(string id)
    {
        m_goodsId = DESC_.EncryptStaticData(id);
    }
    /// <summary>
    /// decrypt默认为min
    /// </summary>
    public int getGoodsId()
    {
        // Gives 0 when the decrypted text is not an integer.
        return Tools.getDecryptNumIntDefaultMin(m_goodsId);
    }

    public void setGoodsNum(string num)
    {
        m_goodsNum = DESC_.EncryptStaticData(num);
    }

    public int getGoodsNum()
    {
        // Gives 0 when the decrypted text is not an integer.
        return Tools.getDecryptNumIntDefaultMin(m_goodsNum);
    }
}
