using System;

/// <summary>
/// Type of accounts.
/// Maybe you have more than one classification criterias normally，accounts
/// These classification criteria are typically googleplus account or facebook account
/// And so on.
/// </summary>

// 账号类型
public enum AccountType
{
    /// <summary>
    ///匿名（登陆前和切换账户前)
    /// </summary>
    ANONYMOUS = 0,
    /// <summary>
    /// 游戏自带账号系统
    /// </summary>
    REGISTERED = 1,
    /// <summary>
    /// 新浪微薄
    /// </summary>
	SINA_WEIBO = 2,
    /// <summary>
    /// QQ 
    /// </summary>
	QQ = 3,
    /// <summary>
    /// 旧版上支持的腾讯微薄账户
    /// </summary>
	QQ_WEIBO = 4,
    /// <summary>
    /// 91账户
    /// </summary>
	ND91 = 5,
    /// <summary>
    ///  自定义账号类型1（特殊情况使用）
    /// </summary>
	TYPE1 = 11,
    /// <summary>
    ///  自定义账号类型2（特殊情况使用）
    /// </summary>
	TYPE2 = 12,
    /// <summary>
    /// 自定义账号类型3（特殊情况使用）
    /// </summary>
	TYPE3 = 13,
    /// <summary>
    ///  自定义账号类型4（特殊情况使用）
    /// </summary>
	TYPE4 = 14,
    /// <summary>
    ///  自定义账号类型5（特殊情况使用）
    /// </summary>
	TYPE5 = 15,
    /// <summary>
    /// 自定义账号类型6
    /// </summary>
	TYPE6 = 16,
    /// <summary>
    ///  自定义账号类型7
    /// </summary>
	TYPE7 = 17,
    /// <summary>
    /// 自定义账号类型8
    /// </summary>	
	TYPE8 = 18,
    /// <summary>
    /// 自定义账号类型9
    /// </summary>
	TYPE9 = 19,
    /// <summary>
    /// 自定义账号类型10
    /// </summary>
	TYPE10 = 20
}
