/// <summary>
/// Fighting states of the sniper, shared by its m_states and its animator "states" parameter.
/// They follow PlayerState in one switch, so they start after it; the numbers are those HeavyEnemy
/// writes as literals for the same steps (4 alerted ... 9 sit in the bunker, 17 wounded walk).
/// </summary>
// 狙击手战斗状态
public enum SnipetState
{
	ShootingStay = 4,		// 发现玩家
	LookAround = 5,			// 四处看看
	StaySit = 6,			// 蹲下
	RunToBunker = 7,		// 跑向掩体
	StandOnBunker = 8,		// 站在掩体
	SitInBunker = 9,		// 蹲在掩体
	OpenAim = 10,			// 开镜瞄准
	Shoot = 11,				// 射击
	EndShootAnimation = 12,	// 射击结束
	CastWalk = 17,			// 受伤行走
}
