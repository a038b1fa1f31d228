public class CollectData : TSingleton<CollectData>
{
	/// <summary>
	/// 游戏中统计
	/// </summary>
	public CollectStruct m_collect;
	
	/// <summary>
	/// 记录是游戏还是教学场景
	/// </summary>
	int gameType;
	
	/// <summary>
	/// 当前游戏开始
	/// </summary>
	public void playGame()
	{
		// Each round starts a fresh CollectStruct, which discards the statistics of any unfinished
		// round.
		m_collect = new CollectStruct();
	}
	
	/// <summary>
	/// 当前游戏胜利
	/// </summary>
	public void sucGame()
	{		
		// A win without playGame, or after deleteCollet, is not counted, but the data is still
		// cleared.
		if (m_collect != null)
		{
			m_collect.totalCal(1);
		}
		deleteCollet();
	}
	
	/// <summary>
	/// 游戏玩家失败
	/// </summary>
	public void faildGame()
	{
		if (m_collect != null)
		{
			m_collect.totalCal(0);
		}
		deleteCollet();
	}
	
	//退出游戏信息
	public void deleteCollet()
	{
		m_collect = null;
	}
}
