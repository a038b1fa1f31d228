/// <summary>
/// 僵尸兵: the zombie soldier. It moves and fights as the common enemy does (NormalEnemy) and keeps
/// its prefab's look (EnemySet).
/// </summary>
public class ZombieEnemy : NormalEnemy {
}
