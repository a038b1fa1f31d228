using UnityEngine;
using SWS;

/// <summary>
/// The medic and the engineer. Calm, they stand, then patrol their patrol path and turn at its
/// ends. A target (m_woundedTransform with m_hasWounded) is given to a free one (not running, no
/// target yet): a medic gets the body of an enemy that died (EnemyHealth), an engineer the radio
/// box the player shot (EnemyTechBox.doCallToEnemy). It then runs to the target, works there for
/// m_killPeopleTime seconds (treats, mends the radio) and runs off along its fight path; at the
/// path's end it has escaped. Alerted with no target, it stands m_findPlayerStayTime seconds and
/// runs off the same way. m_isRun is set from the moment it runs.
/// It stands, patrols and turns as NormalEnemy does (its turn lasts m_turnTime), but a wound
/// gives no alarm and the opening show's end does not restart its stand time. The states: 0
/// stand, 1 patrol, 3 turn, 4 alerted, 7 run to the target, 8 work at the target, 10 run off.
/// </summary>
public class TechnologyEnemy : NormalEnemy
{
	public bool m_isRun;		//是否在跑(去目标或离开)
	public bool m_hasWounded;	//是否有要去的目标(伤员或电台)

	public PathManager pa;

	void Awake()
	{
		// Set before Start, because EnemyHealth reads it when another enemy dies.
		m_enemyHealth = GetComponent<EnemyHealth>();
	}

	public override void StartShow()
	{
		if(m_states == STATE_WAIT)
		{
			m_states = STATE_BORN;
		}
	}

	void Update()
	{
		if(m_isStandInit)
		{
			m_isStandInit = false;
			StartShow();
		}
		if(m_isInEsc == false && EnemyController.getInstance.m_enemyFindPlayer == true)
		{
			m_isInEsc = true;
		}
		doStaus();
	}

	private void doStaus()
	{
		if(m_enemyHealth && m_enemyHealth.m_IsDeath == true)
		{
			return;
		}
		if(m_enemyHealth.m_isCastBlood)
		{
			return;
		}
		switch(m_states)
		{
		//站立
		case 0:
			doBornStay();
			break;
		//巡逻
		case 1:
			doPatrol();
			break;
		//转身
		case 3:
			doTurn(m_turnTime);
			break;
		//发现玩家
		case 4:
			doShootingStay();
			break;
		//跑向目标
		case 7:
			doRunToWounded();
			break;
		//在目标处工作
		case 8:
			doWork();
			break;
		//离开
		case 10:
			runToEnd();
			break;
		default:
			break;
		}
	}

	// A calm state is left for a target first, then for the alarm.
	protected override bool doFind()
	{
		if(m_hasWounded && m_woundedTransform != null)
		{
			runToWounded();
			return true;
		}
		return base.doFind();
	}

	//发现玩家
	private void doShootingStay()
	{
		if(m_hasWounded && m_woundedTransform != null)
		{
			runToWounded();
			return;
		}
		if((Time.time - backTime) >= m_findPlayerStayTime)
		{
			backTime = Time.time;
			runToFight();
		}
	}

	//跑向目标
	private void doRunToWounded()
	{
		doCastWalk();
		if(m_agent.velocity.magnitude <= 0.01f && m_navMove.isPlaying == false)
		{
			backTime = Time.time;
			m_animator.SetInteger("states",13);
			m_states = 8;
		}
	}

	//治疗或修理
	private void doWork()
	{
		if((Time.time - backTime) >= m_killPeopleTime)
		{
			backTime = Time.time;
			m_hasWounded = false;
			runToFight();
		}
	}

	//离开
	private void runToEnd()
	{
		doCastWalk();
		// At the end of the fight path the enemy has got away.
		if(m_agent.velocity.magnitude <= 0.01f && m_navMove.isPlaying == false)
		{
			m_animator.SetInteger("states",4);
			m_animator.speed = 0;
			m_navMove.Stop();
			m_enemyHealth.CastBlood(0f,EnumDeath.DestoryDeath);
		}
	}

	private void runToWounded()
	{
		Transform[] ts = new Transform[2];
		ts[0] = m_selfTransform;
		ts[1] = m_woundedTransform;
		runPath(ts);
		m_states = 7;
	}

	private void runToFight()
	{
		Transform[] fightWay = WaypointManager.Paths[m_fightWayName].waypoints;
		Transform[] ts = new Transform[fightWay.Length+1];
		ts[0] = m_selfTransform;
		for(int i=0; i<fightWay.Length; ++i)
		{
			ts[1+i] = fightWay[i];
		}
		runPath(ts);
		m_states = 10;
	}

	/// <summary>
	/// Runs once along the points with no stop before the last one. The route is a copy of the
	/// fight path parented to the enemy, so it is destroyed with the enemy.
	/// </summary>
	private void runPath(Transform[] ts)
	{
		m_isRun = true;
		m_navMove.loopType = navMove.LoopType.none;
		m_navMove.moveToPath = true;
		m_navMove.updateRotation = true;
		if(pa != null)
		{
			Destroy(pa.gameObject);
		}
		pa = Instantiate(WaypointManager.Paths[m_fightWayName],transform.position,transform.rotation) as PathManager;
		pa.waypoints = ts;
		pa.transform.parent = m_selfTransform;
		// The Pause messages of the patrol are cleared.
		for(int i=0; i<m_mes.list.Count; ++i)
		{
			MessageOptions messOp = m_mes.GetMessageOption(i);
			messOp.message.Clear();
			m_mes.FillOptionWithValues(messOp);
		}
		m_navMove.SetPath(pa);
		doChangeWalk();
	}
}
