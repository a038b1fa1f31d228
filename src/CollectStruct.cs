using System.Collections.Generic;

/// <summary>
/// 一局游戏的统计: shots, clips, explosions and every kill of the level, summed up and sent to the
/// analytics when the level ends.
/// </summary>
public class CollectStruct
{
	/// <summary>
	/// 射出子弹数
	/// </summary>
	private int m_bulletNum = 0;

	/// <summary>
	/// 换弹夹次数
	/// </summary>
	private int m_clipNum = 0;

	/// <summary>
	/// 打爆炸物的距离
	/// </summary>
	private List<float> m_bombDistance = new List<float>();

	/// <summary>
	/// 身体打死的人数
	/// </summary>
	private int m_killBodyNum = 0;

	/// <summary>
	/// 狙击手开枪前最后一秒被打死的次数
	/// </summary>
	private int m_endOfSecondNum = 0;

	/// <summary>
	/// 每个被打死的敌人
	/// </summary>
	private List<CollectEnemyStruct> m_enemyKills = new List<CollectEnemyStruct>();

	public void addBullet()
	{
		m_bulletNum++;
	}

	public void changeClip()
	{
		m_clipNum++;
	}

	public void setBomb(float distance)
	{
		m_bombDistance.Add(distance);
	}

	public void addKillBody(int num)
	{
		m_killBodyNum += num;
	}

	public void setEndofSecond()
	{
		m_endOfSecondNum++;
	}

	/// <summary>
	/// One kill: the bullet and clip it came from are the current counts.
	/// </summary>
	public void addEnemyKill(EnemyTypeEnum enemyType, enGunInfoType gunType, EnumDeath deathType, float distance, bool isOpenMaterial, bool isSpecialBullet, bool isUseSnoop)
	{
		CollectEnemyStruct kill = new CollectEnemyStruct();
		kill.enemyType = enemyType;
		kill.gunType = gunType;
		kill.deathType = deathType;
		kill.distance = distance;
		kill.bulletId = m_bulletNum;
		kill.clipId = m_clipNum;
		kill.isOpenMaterial = isOpenMaterial;
		kill.isSpecialBullet = isSpecialBullet;
		kill.isUseSnoop = isUseSnoop;
		EnemyController controller = EnemyController.getInstance;
		kill.isFindPlayer = controller != null && controller.m_enemyFindPlayer;
		m_enemyKills.Add(kill);
	}

	/// <summary>
	/// 统计总结: isWin 1 won, 0 lost.
	/// </summary>
	public void totalCal(int isWin)
	{
		int headNum = 0;
		float maxDistance = 0;
		foreach (CollectEnemyStruct kill in m_enemyKills)
		{
			if (kill.deathType == EnumDeath.KillHeadDeath)
			{
				headNum++;
			}
			if (kill.distance > maxDistance)
			{
				maxDistance = kill.distance;
			}
		}
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("win", isWin);
		dict.Add("bullet", m_bulletNum);
		dict.Add("clip", m_clipNum);
		dict.Add("kill", m_enemyKills.Count);
		dict.Add("killHead", headNum);
		dict.Add("killBody", m_killBodyNum);
		dict.Add("bomb", m_bombDistance.Count);
		dict.Add("endOfSecond", m_endOfSecondNum);
		dict.Add("maxDistance", maxDistance);
		TalkingDataGA.OnEvent("GameCollect", dict);
	}
}
