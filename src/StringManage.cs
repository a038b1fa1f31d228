/// <summary>
/// Holds static strings: names of the data files and Chinese alert and label texts for the UI. The
/// fields are not readonly, so code can reassign them at runtime.
/// </summary>
public class StringManage {
    /// <summary>
    /// All members are static, so no instance is needed to use them.
    /// </summary>
    public StringManage() { }

    /// <summary>
    /// 文件名
    /// </summary>
    public static string str_file_gunInfo = "GunInfo.bytes";
    //用户初始化数据
    public static string str_file_userInfo = "User.bytes";
    public static string str_file_AchievementInfo = "Achievement.bytes";
    //地图信息
    public static string str_file_MapInfo = "Map.bytes";
    public static string str_file_IapInfo = "Iap.bytes";
    public static string str_file_KillTaskAward = "KillTaskAward.bytes";
    public static string str_file_BuyGoods = "BuyGoods.bytes";
    public static string str_file_IapValue = "IapValue.bytes";
    /// <summary>
    /// The seven-day reward file, in the Goods element format that SevenDayManage.loadData reads.
    /// </summary>
    public static string str_file_SevenDay = "SevenDay.bytes";
    public static string str_file_LiBao = "LiBao.bytes";
    public static string str_file_MapTalk = "MapTalk.bytes";



    /// <summary>
    /// 体力不足
    /// </summary>
    public static string str_alert_lowEnergy = "体力不足";

    /// <summary>
    /// 试枪次数不足时提示
    /// </summary>
    public static string str_alert_lowDailyEnter = "三哥，明日有新枪可继续试用。今日试枪次数已经用完。继续试用3次，需要5个金条。";
    /// <summary>
    /// "任务  / "
    /// </summary>
    public static string str_alert_taskLevel = "任务 {0} / {1}";

    /// <summary>
    /// 数据错误,请重新开始游戏
    /// </summary>
    public static string str_alert_errData = "数据错误,请重新开始游戏";

    /// <summary>
    /// 体力已满
    /// </summary>
    public static string str_alert_fullEnergy = "体力已满";

    /// <summary>
    /// 茶叶蛋已用完，无法恢复体力
    /// </summary>
    public static string str_alert_medicNotEnough = "茶叶蛋已用完，无法恢复体力";

    /// <summary>
    /// 正在为你配枪，请稍后
    /// </summary>
    public static string str_alert_hasBuyGun = "正在为您配置此枪支,请稍后...";

    /// <summary>
    /// Gold-bar shortage when buying; the next string covers upgrading.
    /// </summary>
    public static string str_alert_moneyNotEnoughToBuy = "金条不足，请到商店获取金条后购买";

    public static string str_alert_moneyNotEnoughToGoldUpdate = "金条不足，请到商店获取金条后升级";

    /// <summary>
    /// 三哥，点击自动换枪，可以切换到副手枪支。
    /// </summary>
    public static string str_alert_firstChangeItem = "三哥，点击自动换枪，可以切换到副手枪支。";

    public static string str_alert_gunNotBuy = "请先购买此枪支";

    public static string str_alert_maxAttrGun = "恭喜您,此属性已达最大值";

    public static string str_alert_gunInCD = "工匠正在为您连夜打造,请等候....";

    /// <summary>
    /// Silver-coin shortage when upgrading, unlike the gold-bar texts above.
    /// </summary>
    public static string str_alert_moneyNotEnoughToUpdate = "银元不足,请到商店获取银元后升级";
    /// <summary>
    /// "子弹无限"
    /// </summary>
    public static string str_show_bulletMax = "子弹无限";
}
