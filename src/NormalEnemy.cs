using UnityEngine;
using SWS;

/// <summary>
/// 普通敌人 (also the suicide bomber, the grenade carrier, the civilian and the radio man): it
/// stands, then walks its patrol way to and fro, stopping and turning at each point. Once the
/// player is found (the shared alarm, its own m_notShootEnemyShootTime when m_isCanFindPlayer, or
/// a wound) it looks around or crouches as m_shootingStates says, then runs its fight way,
/// stopping at each point to shoot m_shootNum times at the player (m_isShoot; never a civilian).
/// At the end of the fight way (the first point with m_isFirstEnd) it gets away: an escape.
/// </summary>
public class NormalEnemy : Enemy
{
	protected const int STATE_WAIT = -1;	// 等待开场结束
	protected const int STATE_BORN = 0;		// 站立
	protected const int STATE_WALK = 1;		// 巡逻走
	private const int STATE_TURN = 3;		// 转身
	private const int STATE_FIND = 4;		// 发现玩家
	private const int STATE_LOOK = 5;		// 四处看
	private const int STATE_SIT = 6;		// 蹲下
	private const int STATE_RUN = 7;		// 跑向下一个点
	private const int STATE_SHOOT = 8;		// 站着射击
	private const int STATE_END = 10;		// 逃走
	private const int STATE_CASTWALK = 17;	// 受伤走

	public float m_activityBackTime;
	protected bool m_isInEsc;
	private int m_fightPoint;
	private int m_hasShootNum;

	void Start()
	{
		m_animator = GetComponent<Animator>();
		m_animator.SetInteger("states", STATE_BORN);
		m_animator.SetBool("isdeath", false);

		m_agent = GetComponent<NavMeshAgent>();
		m_navMove = GetComponent<navMove>();
		m_mes = m_navMove.messages;

		m_states = STATE_WAIT;
		m_playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		m_selfTransform = transform;

		backTime = Time.time;
		m_activityBackTime = Time.time;
		m_shoot = GetComponent<EnemyShoot>();
		if (m_shoot != null)
		{
			m_shoot.m_isSnipe = false;
		}
		m_enemyHealth = GetComponent<EnemyHealth>();
		addToNavMove();
		init();

		// Enemies born after the opening show start at once.
		GameScene scene = PlayerData.Instance.m_playerInScene;
		if (scene == GameScene.GameShootScene || scene == GameScene.GameAimScene || scene == GameScene.GamePauseScene)
		{
			StartShow();
		}
	}

	public virtual void StartShow()
	{
		if (m_states == STATE_WAIT)
		{
			backTime = Time.time;
			m_states = STATE_BORN;
		}
	}

	public override void init()
	{
		string wayName = EnemyController.getInstance.m_enemyFindPlayer ? m_fightWayName : m_patrolWayName;
		// Every point gets a Pause message: the walker stops there and the states decide when to
		// go on.
		for (int i = 0; i < WaypointManager.Paths[wayName].waypoints.Length; ++i)
		{
			MessageOptions messOp = m_mes.GetMessageOption(i);
			messOp.message.Add("Pause");
			m_mes.FillOptionWithValues(messOp);
		}
		m_navMove.SetPath(WaypointManager.Paths[wayName]);
		if (EnemyController.getInstance.m_enemyFindPlayer)
		{
			m_navMove.loopType = navMove.LoopType.none;
			m_navMove.ChangeSpeed(m_shootRunSpeed);
		}
		else
		{
			m_navMove.loopType = navMove.LoopType.pingPong;
			m_navMove.ChangeSpeed(m_patrolRunSpeed);
		}
		m_navMove.StartMove();
		m_navMove.Pause();
	}

	void Update()
	{
		if (m_isStandInit)
		{
			m_isStandInit = false;
			StartShow();
		}

		if (!m_isInEsc && m_enemyHealth && !m_enemyHealth.m_IsDeath)
		{
			if (EnemyController.getInstance.m_enemyFindPlayer)
			{
				m_isInEsc = true;
			}
			else if (m_enemyHealth.m_isCastBlood
				|| (m_isCanFindPlayer && m_states != STATE_WAIT && (Time.time - m_activityBackTime) >= m_notShootEnemyShootTime))
			{
				// A wounded enemy, or one whose time is up, gives the alarm to all.
				EnemyController.getInstance.isPlay = true;
				EnemyController.getInstance.m_playPoint = m_playerTransform.position;
				m_isInEsc = true;
				EnemyController.getInstance.m_enemyFindPlayer = true;
			}
		}
		doStaus();
	}

	private void doStaus()
	{
		if (m_enemyHealth && m_enemyHealth.m_IsDeath)
		{
			return;
		}
		if (m_enemyHealth.m_isCastBlood)
		{
			return;
		}
		if (GameControl.getInstance.GameStatus == GameControl.enGameStatus.gameover)
		{
			return;
		}
		switch (m_states)
		{
		case STATE_BORN:
			doBornStay();
			break;
		case STATE_WALK:
			doPatrol();
			break;
		case STATE_TURN:
			doTurn(m_patrolstandTime);
			break;
		case STATE_FIND:
			doShootingStay();
			break;
		case STATE_LOOK:
			doLookAround();
			break;
		case STATE_SIT:
			doStaySit();
			break;
		case STATE_RUN:
			doRunToPoint();
			break;
		case STATE_SHOOT:
			doShootOnPoint();
			break;
		}
	}

	// Any calm state hands over to "found" once the alarm is up.
	protected virtual bool doFind()
	{
		if (m_isInEsc)
		{
			backTime = Time.time;
			m_animator.SetInteger("states", STATE_FIND);
			m_navMove.Pause();
			m_states = STATE_FIND;
			return true;
		}
		return false;
	}

	protected void doBornStay()
	{
		if (doFind())
		{
			return;
		}
		AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.nameHash == Animator.StringToHash("Base Layer.idle") &&
			!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f &&
			(Time.time - backTime) >= m_bornStandTime)
		{
			m_animator.SetInteger("states", STATE_WALK);
			m_states = STATE_WALK;
			m_navMove.Resume();
			backTime = Time.time;
		}
	}

	protected void doPatrol()
	{
		if (doFind())
		{
			return;
		}
		// Stopped and not playing: the walker paused at a point.
		if (m_agent.velocity.magnitude <= 0.01f && !m_navMove.isPlaying)
		{
			backTime = Time.time;
			m_animator.SetInteger("states", STATE_TURN);
			m_states = STATE_TURN;
		}
	}

	protected void doTurn(float standTime)
	{
		if (doFind())
		{
			return;
		}
		AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.nameHash == Animator.StringToHash("Base Layer.turn") &&
			!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f &&
			(Time.time - backTime) >= standTime)
		{
			m_animator.SetInteger("states", STATE_WALK);
			m_states = STATE_WALK;
			m_navMove.Resume();
			backTime = Time.time;
		}
	}

	private void doShootingStay()
	{
		if ((Time.time - backTime) >= m_pshootingStayTime)
		{
			backTime = Time.time;
			switch (m_shootingStates)
			{
			case FightMoveStates.LookAroundToSit:
			case FightMoveStates.LookAroundToRun:
				m_animator.SetInteger("states", STATE_LOOK);
				m_states = STATE_LOOK;
				break;
			case FightMoveStates.Sit:
				m_animator.SetInteger("states", STATE_SIT);
				m_states = STATE_SIT;
				break;
			case FightMoveStates.Run:
				patrolToFight();
				break;
			}
		}
	}

	private void doLookAround()
	{
		AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.nameHash == Animator.StringToHash("runToPoint.lookaround") &&
			!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f &&
			(Time.time - backTime) >= m_pshootingLookTime)
		{
			backTime = Time.time;
			if (m_shootingStates == FightMoveStates.LookAroundToSit)
			{
				m_animator.SetInteger("states", STATE_SIT);
				m_states = STATE_SIT;
			}
			else
			{
				patrolToFight();
			}
		}
	}

	private void doStaySit()
	{
		AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		if (stateInfo.nameHash == Animator.StringToHash("runToPoint.staysitdown") &&
			!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f &&
			(Time.time - backTime) >= m_pshootingStaySit)
		{
			backTime = Time.time;
			patrolToFight();
		}
	}

	private void doRunToPoint()
	{
		doCastWalk();
		if (m_agent.velocity.magnitude <= 0.01f && !m_navMove.isPlaying)
		{
			m_fightPoint++;
			backTime = Time.time;
			if (m_isFirstEnd || m_fightPoint >= WaypointManager.Paths[m_fightWayName].waypoints.Length)
			{
				doEnd();
				return;
			}
			m_hasShootNum = 0;
			m_selfTransform.LookAt(new Vector3(m_playerTransform.position.x, m_selfTransform.position.y, m_playerTransform.position.z));
			m_animator.SetInteger("states", STATE_SHOOT);
			m_states = STATE_SHOOT;
		}
	}

	// At a point of the fight way: shoot at the player, then run on.
	private void doShootOnPoint()
	{
		bool isShooter = m_isShoot && m_shoot != null && m_enemyType != EnemyTypeEnum.Person;
		if (isShooter && m_hasShootNum < m_shootNum)
		{
			if ((Time.time - backTime) >= m_shootTing)
			{
				backTime = Time.time;
				m_hasShootNum++;
				m_shoot.m_isShooting = true;
				m_shoot.shootEffect();
			}
			return;
		}
		if ((Time.time - backTime) >= m_bunkerStandTime)
		{
			backTime = Time.time;
			doChangeWalk();
			m_states = STATE_RUN;
			m_navMove.Resume();
		}
	}

	// Below 80% health it limps, once.
	protected void doCastWalk()
	{
		if (!m_isCastMove && m_enemyHealth.Blood / m_enemyHealth.m_bloodMax < 0.8f)
		{
			m_navMove.ChangeSpeed(m_castBloodWalkSpeed);
			m_isCastMove = true;
			m_animator.SetInteger("states", STATE_CASTWALK);
		}
	}

	protected void doChangeWalk()
	{
		if (m_enemyHealth.Blood / m_enemyHealth.m_bloodMax < 0.8f)
		{
			m_navMove.ChangeSpeed(m_castBloodWalkSpeed);
			m_isCastMove = true;
			m_animator.SetInteger("states", STATE_CASTWALK);
		}
		else
		{
			m_navMove.ChangeSpeed(m_shootRunSpeed);
			m_isCastMove = false;
			m_animator.SetInteger("states", STATE_RUN);
		}
	}

	/// <summary>
	/// From the patrol to the fight way, run one way at run speed, stopping at each point.
	/// </summary>
	private void patrolToFight()
	{
		m_navMove.loopType = navMove.LoopType.none;
		m_navMove.moveToPath = true;
		m_navMove.updateRotation = true;
		m_navMove.SetPath(WaypointManager.Paths[m_fightWayName]);
		for (int i = 0; i < WaypointManager.Paths[m_fightWayName].waypoints.Length; ++i)
		{
			MessageOptions messOp = m_mes.GetMessageOption(i);
			if (!messOp.message.Contains("Pause"))
			{
				messOp.message.Add("Pause");
			}
			m_mes.FillOptionWithValues(messOp);
		}
		m_fightPoint = 0;
		doChangeWalk();
		m_states = STATE_RUN;
		m_navMove.Resume();
	}

	// 逃走: gone from the level, counted as an escape.
	private void doEnd()
	{
		m_states = STATE_END;
		m_animator.speed = 0;
		m_navMove.Stop();
		m_enemyHealth.CastBlood(0f, EnumDeath.DestoryDeath);
	}
}
