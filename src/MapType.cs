// 物品类型
public enum MapType  
{
	/// <summary>
	/// Numbered from 0 in declaration order; inserting a member shifts later values.
	/// </summary>
	MainMap,					// 大厅图类型
	MoneyMap,				// 金币获取图类型
	KillMap, 					// 击杀获取图类型
	SnipMap, 					// 狙击获取图类型
	DailyMap, 				// 每日赠送
	MasterMap = MainMap,		// 主线任务
}
