using UnityEngine;

/// <summary>
/// Enemy move states.
/// </summary>
// 敌人状态
public enum FightMoveStates
{
	LookAroundToSit,     // 四处看看蹲坐
	LookAroundToRun,     // 四处看看跑动
	Sit,                 // 坐
	Run                  // 跑动
}

/// <summary>
/// Update weapon enum.
/// </summary>
// 升级武器型号
public enum EnumUpdateAttribute
{
	Ammo,     // 子弹
	Barrel,   // 枪管
	Muzzle,   // 枪
	Stock,    // 消音器
	Sights,   // 瞄准镜
	Clip,     // 弹夹
	Thermal,  // 激光瞄准
	/// <summary>
	/// Number counts the attributes rather than naming one; keep it last.
	/// </summary>
	Number    // 武器个数  
}

// 游戏场景
public enum GameScene
{
	BuyGunScene , 
	UpdateGunScene,
	AchievementScene,
	ShopScene,
	ChoseMapScene,
	KillTaskScene ,
	SnipTaskScene ,
	DailyGunShowScene ,
	KillTaskAwardScene,
	GameShowPersonScene,
	/// <summary>
	/// PropAddEffectManage plays purchase effects only in GameShootScene and GameAimScene.
	/// </summary>
	GameShootScene,
	GameAimScene,
	GamePauseScene,
	GameIndex = BuyGunScene,
	ChoseGunScene = BuyGunScene,
}
