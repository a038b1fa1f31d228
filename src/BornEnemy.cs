/*
 * Spawns enemies of one configured type, up to m_enemyNum, and copies this component's tuning
 * values onto each new enemy. Start spawns the first at once. In auto mode Update waits out
 * m_autoTime while EnemyController reports the player found; otherwise it calls SpawnEnemy, which
 * does nothing while m_canBorn is false. SpawnEnemy picks a waypoint by the found-player flag and
 * adds the Enemy subclass for m_enemyType. It then gives the enemy a global id, parents it under
 * the object tagged "enemies" and registers it in m_enemyController.Enemies.
 */
using UnityEngine;

public class BornEnemy : MonoBehaviour {
	
	public int m_enemyNum;
	
	/// <summary>
	/// Count of spawns so far; it rises only after a spawn completes, so a failed type lookup uses
	/// no slot.
	/// </summary>
	private int m_hasBornEnemyNum;
	
	/// <summary>
	/// SpawnEnemy casts the clone to GameObject and reads its EnemyHealth, so the prefab is
	/// expected to carry one.
	/// </summary>
	public UnityEngine.Object m_enemy;

	public bool m_isFDEnemy = false;
	
	/// <summary>
	/// Element 0 of each array is the spawn point: the patrol point before the player is found, the
	/// move point after.
	/// </summary>
	public Transform[] patrolWayPoints;
	public Transform[] moveWayPoints;
	
	public int m_bornId;
	
	public EnemyController m_enemyController;
	
	private GameObject _enemies;
	
	public string m_patrolWayName;
	
	public string m_fightWayName;
	
	public EnemyTypeEnum m_enemyType;
	
	public FightMoveStates m_findStates;
	
	public bool m_hasBomb =false;
	public bool m_autoBomb =false;
	
	/// <summary>
	/// When true, Update respawns every m_autoTime seconds while the player is found; when false,
	/// only the Start spawn happens unless m_canBorn is set true from outside.
	/// </summary>
	public bool m_isBornAuto = false;
	
	public bool m_sitOrStandShoot;
	
	private float m_backTime;
	
	public float m_autoTime = 10;
	
	public bool m_canBorn = true;
	
	public int m_limitNum = 0;
	
	public float m_notShootEnemyShootTime = 30;
	
	public int m_shootNum = 1;
	
	public float m_patrolstandTime = 2f;
	
	public float m_patrolsitTime = 2f;
	
	public bool m_isShoot = true;

	public bool m_sitOrPatrol;
	
	public float m_firstToBunkerStandTime = 1f;
	
	public float m_bornStandTime = 1f;
	
	public float m_findPlayerStayTime = 5f;
	
	public float m_bunkerSitTime = 2f;
	
	public float m_pshootingStaySit = 2f;
	
	public float m_pshootingStayTime = 0.5f;
	
	public float m_bunkerStandTime = 2f;
	
	public float m_shootTime = 10f;
	
	public float m_time = 10f;
	
	public float m_shootRunSpeed = 2.5f;
	
	/// <summary>
	/// Position for the item spawned with TechnologyEnemy and HeavyEnemy types; m_rotate is applied
	/// only to the HeavyEnemy item.
	/// </summary>
	public Vector3 m_boxPosition;
	
	public Vector3 m_rotate;
	
	public GameObject m_item;
	
	public bool m_enemyArmoredHead;
	
	public bool m_enemyArmoredFace;
	
	public int m_bombNum;
	
	public bool m_isCanFindPlayer = true;
	
	public float m_openAimTime = 2;
	
	public int m_enemyLevel = 1;
	
	public bool m_isBossLevel_Liu;
	
	public bool m_isFirstEnd;
	
	public float m_killPeopleTime = 2;
	
	public int m_DeadAnimation = -1;
	
	public int m_signLevel;
	
	public int m_enemyArmoredHat = 1;
	
	public int m_KillMapEnemyArmored;
	
	void Start () {
		// Resetting the count and timer here makes the first auto interval start at this moment.
		m_hasBornEnemyNum = 0;
		m_backTime = Time.time;
		
		if(_enemies == null)
		{
			_enemies = GameObject.FindGameObjectWithTag("enemies");
		}
		
		SpawnEnemy();
	}
	
	// Update is called once per frame
	void Update () {
		if(m_isBornAuto)
		{
			// Example: with m_autoTime 10 and the last attempt at t=3, nothing happens before
			// t=13. From then on, the first frame the player is found spawns, because m_backTime
			// moves only inside SpawnEnemy.
			if((Time.time-m_backTime) >= m_autoTime )
			{
				if(EnemyController.getInstance.m_enemyFindPlayer)
				{
					m_canBorn = true;
					
					SpawnEnemy();
				}
			}
		}
		else
		{
			// Runs every frame, but after the first spawn m_canBorn is false, so this does nothing
			// unless other code sets it.
			SpawnEnemy();
		}
	}
	
	public bool  IsBornAuto {
		get{
			return m_isBornAuto;
		}
	}
	
	public void SpawnEnemy()
	{
		if(!m_canBorn)
		{
			return;
		}
		
		if(GameControl.getInstance.GameStatus == GameControl.enGameStatus.gameover)
		{
			return;
		}
		
		// Timer and gate are reset before the count check, so an exhausted spawner still restarts
		// its interval on each attempt.
		m_backTime = Time.time;
		
		m_canBorn = false;
		
		if(m_hasBornEnemyNum >= m_enemyNum)
		{
			return;
		}
		
		GameObject newEnemy = null;
		
		if(!EnemyController.getInstance.m_enemyFindPlayer)
		{
			newEnemy = Instantiate(m_enemy, patrolWayPoints[0].position, transform.rotation) as GameObject;
		}
		else
		{
			newEnemy = Instantiate(m_enemy, moveWayPoints[0].position, transform.rotation) as GameObject;
		}
		
		Enemy t_enemyControl = null;
		// Several types share a component: MedicEnemy uses TechnologyEnemy, and BombEnemy, Person,
		// BombWithEnemy and DogrobberEnemy use NormalEnemy.
		switch(m_enemyType)
		{
			case EnemyTypeEnum.NormalEnemy:
			t_enemyControl = newEnemy.AddComponent<NormalEnemy>();
			break;
			case EnemyTypeEnum.SnipeEnemy:
			t_enemyControl = newEnemy.AddComponent<SnipeEnemy>();
			break;
			case EnemyTypeEnum.MedicEnemy:
			case EnemyTypeEnum.TechnologyEnemy:
			t_enemyControl = newEnemy.AddComponent<TechnologyEnemy>();
			break;
		    case EnemyTypeEnum.ZombieEnemy:
			t_enemyControl = newEnemy.AddComponent<ZombieEnemy>();
			break;
		    case EnemyTypeEnum.JunGuan:
			t_enemyControl =  newEnemy.AddComponent<NormalGuan>();
			break;
			case EnemyTypeEnum.BombEnemy:
			t_enemyControl = newEnemy.AddComponent<NormalEnemy>();
			break;
			case EnemyTypeEnum.Person:
			t_enemyControl = newEnemy.AddComponent<NormalEnemy>();
			break;
			case EnemyTypeEnum.BombWithEnemy:
			t_enemyControl = newEnemy.AddComponent<NormalEnemy>();
			break;
			case EnemyTypeEnum.HeavyEnemy:
			t_enemyControl = newEnemy.AddComponent<HeavyEnemy>();
			break;
			case EnemyTypeEnum.DogrobberEnemy:
			t_enemyControl = newEnemy.AddComponent<NormalEnemy>();
			break;
		}
		

		// Reached when m_enemyType has no case above; the clone stays in the scene but is not set
		// up, registered or counted.
		if(!t_enemyControl)
		{
			Debug.LogError("生成敌人失败");
			return;
		}
		
		// Post-increment hands out a shared id: with m_EnemyId at 5 this enemy gets 5, the counter
		// moves to 6, and "5" becomes the registry key.
		t_enemyControl.m_count = (EnemyController.getInstance.m_EnemyId++);
		
		if(_enemies == null)
		{
			_enemies = GameObject.FindGameObjectWithTag("enemies");
		}
		
		t_enemyControl.transform.parent = _enemies.transform;
		
		// Each spawner can configure its enemies differently, since every value comes from this
		// component.
		t_enemyControl.m_notShootEnemyShootTime = m_notShootEnemyShootTime;
		
		t_enemyControl.m_patrolstandTime = m_patrolstandTime;
		
		t_enemyControl.m_firstToBunkerStandTime = m_firstToBunkerStandTime;
		
		t_enemyControl.m_pshootingStaySit = m_pshootingStaySit;
		
		t_enemyControl.m_bunkerSitTime = m_bunkerSitTime;
		
		t_enemyControl.m_patrolsitTime = m_patrolsitTime;
		
		t_enemyControl.m_bornStandTime = m_bornStandTime;
		
		t_enemyControl.m_pshootingStayTime = m_pshootingStayTime;
		
		t_enemyControl.m_bunkerStandTime = m_bunkerStandTime;
		
		t_enemyControl.m_shootTime = m_shootTime;
		
		t_enemyControl.m_shootNum = m_shootNum;
		
		t_enemyControl.m_findPlayerStayTime = m_findPlayerStayTime;
		
		t_enemyControl.m_isShoot = m_isShoot;
		
		t_enemyControl.m_sitOrStandShoot = m_sitOrStandShoot;
		
		t_enemyControl.GetComponent<EnemyHealth>().m_born = this;
		
		t_enemyControl.m_patrolWayName = m_patrolWayName;
		t_enemyControl.m_fightWayName = m_fightWayName;
		
		t_enemyControl.m_enemyType = m_enemyType;
		
		t_enemyControl.m_shootingStates = m_findStates;
		
		t_enemyControl.m_isContainBomb = m_hasBomb;
		
		t_enemyControl.m_autoBomb=m_autoBomb;
		
		t_enemyControl.m_isAutoBorn = m_isBornAuto;
		
		t_enemyControl.m_patrolOrSit = m_sitOrPatrol;
		
		t_enemyControl.m_enemyArmoredHead = m_enemyArmoredHead;
		t_enemyControl.m_enemyArmoredFace = m_enemyArmoredFace;
		
		t_enemyControl.m_shootRunSpeed = m_shootRunSpeed;
		
		t_enemyControl.m_bombNum = m_bombNum;
		
		t_enemyControl.m_openAimTime = m_openAimTime;
		
		t_enemyControl.m_isCanFindPlayer = m_isCanFindPlayer;
		
		t_enemyControl.m_isFirstEnd = m_isFirstEnd;
		
		t_enemyControl.m_enemyLevel = m_enemyLevel;
		
		t_enemyControl.m_signLevel = m_signLevel;
		
		t_enemyControl.m_killPeopleTime = m_killPeopleTime;
		
		t_enemyControl.m_isBossLevel_Liu = m_isBossLevel_Liu;
		
		t_enemyControl.m_isFDEnemy = m_isFDEnemy;
		
		t_enemyControl.m_DeadAnimation = m_DeadAnimation;
		
		t_enemyControl.m_enemyArmoredHat = m_enemyArmoredHat;
		
		t_enemyControl.m_KillMapEnemyArmored = m_KillMapEnemyArmored;
		
		t_enemyControl.GetComponent<EnemyHealth>().m_time = m_time;
		
		// Only TechnologyEnemy gets an item, so MedicEnemy shares the component but spawns none;
		// the item becomes m_woundedTransform.
		if(m_enemyType == EnemyTypeEnum.TechnologyEnemy)
		{
			if(m_item != null)
			{
			   GameObject t_item=  Instantiate(m_item, m_boxPosition, transform.rotation) as GameObject;
				
				t_enemyControl.m_woundedTransform = t_item.transform;
				
				t_item.transform.parent = _enemies.transform;
			}
		}
		else if(m_enemyType == EnemyTypeEnum.HeavyEnemy)
		{
			if(m_item != null)
			{
			   GameObject t_item=  Instantiate(m_item, m_boxPosition, transform.rotation) as GameObject;
				
				t_item.transform.Rotate(m_rotate);
				
				t_item.transform.parent = _enemies.transform;
				
				t_enemyControl.m_woundedTransform = t_item.transform;
			}
		}

		
		m_enemyController.Enemies.Add(t_enemyControl.m_count+"",t_enemyControl);
		// 设置敌人装备
		EnemySet t_enemySet = newEnemy.GetComponent<EnemySet>();
		if(t_enemySet != null)
		{
			t_enemySet.setEquip();	
		}
		
		
		m_hasBornEnemyNum++;
		
		if(m_bornId == 0)
		{
			UIInputControl.getInstance.StartShowByEnemy(t_enemyControl.transform);
		}
	}
}
