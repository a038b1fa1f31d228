/// <summary>
/// Calm states of the sniper, shared by its m_states and its animator "states" parameter; the
/// numbers are those HeavyEnemy writes as literals for the same steps (0 idle, 1 yawn, 2 patrol,
/// 3 turn, 4 alerted).
/// </summary>
// 敌人巡逻状态
public enum PlayerState
{
	BornStay = 0,		// 出生站立
	YawnStay = 1,		// 打哈欠
	PatrolStay = 2,		// 巡逻
	TurnStay = 3,		// 转身
	ShootingStay = 4,	// 发现玩家
	/// <summary>
	/// Walking on the patrol path; it is the patrol state, as HeavyEnemy sets m_states 2 when it
	/// starts walking.
	/// </summary>
	StandMove = 2,		// 开始走动
}
