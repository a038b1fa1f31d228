/// <summary>
/// Enemy type enum.
/// </summary>
// 怪物种类
public enum EnemyTypeEnum
{
	/// <summary>
	/// Values start at 1; None (12) marks no enemy.
	/// </summary>
	NormalEnemy = 1,          // 普通士兵
	TechnologyEnemy = 2,      // 高科技士兵
	MedicEnemy = 3,           // 医护兵
	SnipeEnemy = 4,           // 狙击军
	ZombieEnemy = 5,          // 僵尸兵
	JunGuan = 6,              // 军官
	BombEnemy = 7,            // 爆破怪
	BombWithEnemy = 8,        // 带炸弹怪
	HeavyEnemy = 9,           // 重甲怪 
	Person = 10,     	      // 小白
	DogrobberEnemy = 11,      // 猎狗兵
	None = 12,                // No Enemy 
}
