/// <summary>
/// 统计单个敌人对玩家的伤害表
/// </summary>
public class CollectEnemyStruct 
{
	/// <summary>
	/// 敌人类型
	/// </summary>
	public EnemyTypeEnum enemyType;
	
	/// <summary>
	/// 枪神类型
	/// </summary>
	public enGunInfoType gunType;
	
	/// <summary>
	/// 伤害类型
	/// </summary>
	public EnumDeath deathType;

	/// <summary>
	/// 伤害距离
	/// </summary>
	public float distance;
	
	/// <summary>
	/// 子弹id
	/// </summary>
	public int bulletId;
	
	/// <summary>
	/// 是否开启材质
	/// </summary>
	public bool isOpenMaterial;
	
	/// <summary>
	/// 弹夹类型id
	/// </summary>
	public int clipId;
	
	/// <summary>
	/// 是否是特殊子弹
	/// </summary>
	public bool isSpecialBullet;
	
	/// <summary>
	/// 是否发现atctive类
	/// </summary>
	public bool isFindPlayer;
	
	/// <summary>
	/// 是否使用了透视镜
	/// </summary>
	public bool isUseSnoop;
}
