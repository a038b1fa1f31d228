/*
 * Runs this enemy as a frame-by-frame state machine: Update hands off to doStaus, which uses
 * m_states to pick a handler. Each handler waits on backTime timers, on the animator finishing a
 * named clip, or on the agent stopping, then writes the animator "states" integer and the next
 * m_states. Start and init load a patrol or fight waypoint path from the shared EnemyController
 * flag, then start and pause the mover. After the alert, patrolToFight builds a path through
 * m_woundedTransform to the bunker. From there the enemy either kills living Person enemies one at
 * a time (state 11) or walks to the path end and removes itself (state 10).
 */
using UnityEngine;
using System.Collections.Generic;
using SWS;

public class HeavyEnemy : Enemy
{
	/// <summary>
	/// Set only in Start, so it marks one fixed moment; Update raises the global alert once
	/// Time.time minus this reaches m_notShootEnemyShootTime.
	/// </summary>
	public float m_activityBackTime;//敌人警惕时间，始终处于该时间范围内会触发开火
	/// <summary>
	/// Only ever set to true, in Update; every idle handler checks it to jump to state 4.
	/// </summary>
	private bool m_isInEsc;	//是否处于警惕状态 	
	/// <summary>
	/// Start sets it true; doShootingStay picks state 7 when true and state 10 when false, and
	/// patrolToFight adds m_woundedTransform to the route only when it is true.
	/// </summary>
	public bool m_hasWounded;//是否需要移动上驾驶室
	/// <summary>
	/// Set true by doStandOnBunker's sub-state 0; while true, the bunker handlers skip the return
	/// to state 4, and doSitInBunker starts killing after m_killPeopleTime.
	/// </summary>
	public bool m_shouldFix;//是否要修理

	/// <summary>
	/// Seconds doStandOnBunker waits in sub-state 4 before it resumes movement and switches to
	/// state 10.
	/// </summary>
	public float m_standToEscTime = 1f;
	/// <summary>
	/// Real-time seconds between the kills made by doGameOver.
	/// </summary>
	private float m_PersonDeadTime =1.5f;

	/// <summary>
	/// A per-enemy copy of the fight path, made by patrolToFight and parented to this enemy.
	/// </summary>
	public PathManager pa;
	public bool m_isRun;
	/// <summary>
	/// The next realtimeSinceStartup at which doGameOver may kill; it is set to the current time on
	/// entering state 11, so the first kill happens on the next tick.
	/// </summary>
	private float m_PersonDeadStartTime;

	// Use this for initialization
	void Start()
	{
		m_hasWounded = true;
		m_animator = this.GetComponent<Animator>();
		if(EnemyController.getInstance.m_enemyFindPlayer == true)
		{
			m_animator.SetInteger("states",0);
		}
		else
		{
			m_animator.SetInteger("states",0);
		}
		m_animator.SetBool("isdeath",false);
		
		m_agent = this.GetComponent<NavMeshAgent>();
		m_navMove = this.GetComponent<navMove>();
		m_mes = m_navMove.messages;
		
		// -1 hits the default case in doStaus, so the enemy does nothing until StartShow sets
		// state 0.
		m_states = -1;
		m_playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		m_selfTransform = transform;
		
		backTime = Time.time;
		m_shoot = this.GetComponent<EnemyShoot>();

		m_shoot.m_isSnipe = false;
		m_activityBackTime = Time.time;

		m_enemyHealth = GetComponent<EnemyHealth>();
		// init reads m_navMove and m_mes, so it must run after they are fetched above.
		addToNavMove();
		init(); 
	}
	//设置出来时开始运动
	public void StartShow()
	{
		if(m_patrolOrSit)
		{
			m_animator.SetInteger("states",14);
			m_states = 0;
		}
		else
		{
			m_states = 0;
		}
	}
	/// <summary>
	/// Loads the fight path (no loop, shoot speed) or the patrol path (ping-pong, patrol speed) and
	/// adds "Pause" to each waypoint's messages, so the mover halts at every waypoint.
	/// </summary>
	public override void init()
	{
		if(EnemyController.getInstance.m_enemyFindPlayer == true)
		{
			for(int i=0; i<WaypointManager.Paths[m_fightWayName].waypoints.Length; ++i)
			{
				MessageOptions messOp = m_mes.GetMessageOption(i);
				messOp.message.Add("Pause");
				m_mes.FillOptionWithValues(messOp);
			}
		}
		else
		{
			for(int i=0; i<WaypointManager.Paths[m_patrolWayName].waypoints.Length; ++i)
			{
				MessageOptions messOp = m_mes.GetMessageOption(i);
				messOp.message.Add("Pause");
				m_mes.FillOptionWithValues(messOp);
			}		
		}
		
		if(EnemyController.getInstance.m_enemyFindPlayer == true)
		{
			m_navMove.SetPath(WaypointManager.Paths[m_fightWayName]);
			m_navMove.loopType = navMove.LoopType.none;
			m_navMove.ChangeSpeed(m_shootRunSpeed);
		}
		else
		{
			m_navMove.SetPath(WaypointManager.Paths[m_patrolWayName]);
			m_navMove.loopType = navMove.LoopType.pingPong;
			m_navMove.ChangeSpeed(m_patrolRunSpeed);
		}
		
		
		m_navMove.StartMove();
		// Pausing right after StartMove keeps the enemy still until doBornStay or another handler
		// calls Resume.
		m_navMove.Pause();
	}	
	
	// Update is called once per frame
	void Update()
	{
		if(m_isStandInit)
		{
			// Cleared at once so StartShow runs a single time per trigger.
			m_isStandInit = false;
			StartShow();
		}
		
		// For example, if m_notShootEnemyShootTime is 10 and the player is still unseen, this
		// enemy raises the global flag 10 seconds after Start and stores the player's position.
		if(m_isInEsc == false)
		{
			if(EnemyController.getInstance.m_enemyFindPlayer == true)
			{
				m_isInEsc = true;
			}
			else if((Time.time - m_activityBackTime) >= m_notShootEnemyShootTime)
			{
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
		// A dead enemy, or one where m_isCastBlood is set, runs no state logic.
		if(m_enemyHealth && m_enemyHealth.m_IsDeath == true)
		{
			return;
		}
		if(m_enemyHealth.m_isCastBlood)
		{
			return ;
		}
		switch(m_states)
		{
		//停止动画
		case 0:
			doBornStay();
			break;
		//打哈欠
		case 1:
			doYawn();
			break;
		//巡逻
		case 2:
			doPatrol();
			break;
		//转身
		case 3:
			doTurn();
			break;
		//在驾驶室开火
		case 4:
			doShootingStay();
			break;
		//巡逻中开火
		case 5:
			doLookAround();
			break;
		case 6:
			doStaySit();
			break;
		case 7:
			doRunToBunker();
			break;
		case 8:
			doStandOnBunker();
			break;
		case 9:
			doSitInBunker();
			break;
		case 10:
			runToEnd();
			break;
		case 11:
			doGameOver();
			break;
		case 12:
			break;
		case -2:
			break;
		default:
			break;
		}
		
	}
	
	private void doBornStay()
	{
		// The alert branch here is repeated in the patrol, turn and yawn handlers: reset the
		// timer, play animator state 4, pause, go to state 4.
		if(EnemyController.getInstance.m_enemyFindPlayer == true || m_isInEsc == true)
		{
			backTime = Time.time;
			m_animator.SetInteger("states",4);
			m_navMove.Pause();
			m_states = 4;
		}
		else
		{
			AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
			// Waits until the idle clip has fully played with no transition, then for
			// m_bornStandTime since backTime, before walking the patrol.
			if(stateInfo.nameHash == Animator.StringToHash("Base Layer.idle") && 
				!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f)
			{
				if((Time.time - backTime) >= m_bornStandTime)
				{
					m_animator.SetInteger("states",1);			
					
					m_states = 2;
					m_navMove.Resume();
					backTime = Time.time;
				}
			}
		}
	}
	
	//巡逻
	private void doPatrol()
	{
		if(EnemyController.getInstance.m_enemyFindPlayer == true || m_isInEsc == true)
		{
			backTime = Time.time;		
			m_animator.SetInteger("states",4);
			m_navMove.Pause();
			m_states = 4;
		}
		else
		{
			if((Time.time - backTime) >= m_yawnStartTime && m_isYawn == true)
			{
				backTime = Time.time;
				// Random.Range on ints returns 1 to 99, so values 1 to 29 give a yawn: 29 of 99,
				// about 29% per check.
				int ran = Random.Range(1,100);
				if(ran < 30)
				{
					m_animator.SetInteger("states",2);
					m_navMove.Pause();
					m_states = 1;
					return;
				}
			}
			// A still agent with a mover that is not playing means a "Pause" waypoint was reached,
			// so the enemy turns there.
			if(m_agent.velocity.magnitude <= 0.01f && m_navMove.isPlaying == false)
			{
				m_animator.SetInteger("states",3);
				
				m_states = 3;
			}
		}
	}
	
	//转身
	private void doTurn()
	{

		if(EnemyController.getInstance.m_enemyFindPlayer == true || m_isInEsc == true)
		{
			backTime = Time.time;	
			
			m_animator.SetInteger("states",4);
			m_navMove.Pause();
			m_states = 4;
		}
		else
		{
			AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
			// Patrol resumes only after the turn clip ends and m_turnTime has passed.
			if(stateInfo.nameHash == Animator.StringToHash("Base Layer.turn") && 
				!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f)
			{
				if((Time.time - backTime) >= m_turnTime)
				{
					m_states = 2;
					m_navMove.Resume();
					backTime = Time.time;
					m_animator.SetInteger("states",1);
				}
			}
		}
	}
	
	//打哈欠
	private void doYawn()
	{
		if(EnemyController.getInstance.m_enemyFindPlayer == true || m_isInEsc == true)
		{
			backTime = Time.time;	
			m_animator.SetInteger("states",4);
			m_navMove.Pause();
			m_states = 4;
		}
		else
		{
			AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
			if(stateInfo.nameHash == Animator.StringToHash("Base Layer.yawn") && 
				!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f)
			{
				if((Time.time - backTime) >= m_yawnTime)
				{
					m_animator.SetInteger("states",1);
					backTime = Time.time;
					m_states = 2;
					m_navMove.Resume();
				}
			}
		}
	}
	//开火
	private void doShootingStay()
	{
		// Waits only on m_findPlayerStayTime, with no animation check.
		if((Time.time - backTime) >= m_findPlayerStayTime)
		{
			backTime = Time.time;
			
			// patrolToFight sets the shoot speed first, and doChangeWalk may then replace it with
			// the wounded walk speed.
			patrolToFight();	
			doChangeWalk();
			if(m_hasWounded == false)
			{
				m_states = 10;
			}
			else
			{
				m_states = 7;
			}
			
			
		}
	}
	//巡逻开火
	private void doLookAround()
	{
		AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.nameHash == Animator.StringToHash("runToPoint.lookaround") && 
			!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f)
		{
			if((Time.time - backTime) >= m_pshootingLookTime)
			{
				backTime = Time.time;
				// m_shootingStates picks between running to the bunker (state 7) and crouching
				// first (state 6).
				switch(m_shootingStates)
				{
				case FightMoveStates.LookAroundToRun:

					patrolToFight();				
					doChangeWalk();
					m_states = 7;
					//走向驾驶室

					break;
				case FightMoveStates.LookAroundToSit:
					//蹲下开火
					m_animator.SetInteger("states",6);
					m_states = 6;
					break;
				}
			}
		}
	}	
	//蹲下射击结束
	private void doStaySit()
	{
		AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.nameHash == Animator.StringToHash("runToPoint.staysitdown") && 
			!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f)
		{
			if((Time.time - backTime) >= m_pshootingStaySit)
			{			
				backTime = Time.time;
				patrolToFight();				
				doChangeWalk();
				m_states = 7;
				//走向驾驶室
			}
		}
	}
	//走向驾驶室
	private void doRunToBunker()
	{
		// Slows the enemy only once when health drops below 80 percent of m_bloodMax during the
		// run; m_isCastMove keeps this from running again.
		if(!m_isCastMove && m_enemyHealth.Blood/m_enemyHealth.m_bloodMax < 0.8f)
		{
			m_navMove.ChangeSpeed(m_castBloodWalkSpeed);
			m_isCastMove = true;
			m_animator.SetInteger("states",17);
			
		}
		// Arrival is seen as the stop at the next "Pause" waypoint that patrolToFight set;
		// sub-state 0 begins the bunker sequence.
		if(m_agent.velocity.magnitude <= 0.01f && m_navMove.isPlaying == false)
		{
			backTime = Time.time;
			m_animator.SetInteger("states",4);
			m_states = 8;
			m_standInBunker = 0;

		}
	}
	//站起驾驶室开火
	private void doStandOnBunker()
	{
		if(m_standInBunker == 0)//站起
		{
			// With m_isFirstEnd set, the enemy removes itself through doEnd as soon as it arrives.
			if(m_isFirstEnd)
			{
				doEnd();
				return;
			}
			if((Time.time - backTime) >= m_firstToBunkerStandTime)
			{
				backTime = Time.time;
				m_animator.SetInteger("states",13);
				
				m_states = 9;
				m_standInBunker = 1;//站立
				m_shouldFix = true;
				if(m_woundedTransform != null)
				{
					
					// Fires the EnemyHeavyGun on m_woundedTransform and snaps this enemy to its
					// position and rotation.
					m_woundedTransform.gameObject.GetComponent<EnemyHeavyGun>().shoot();
					m_selfTransform.rotation = m_woundedTransform.rotation;
					m_selfTransform.transform.position = m_woundedTransform.position;
				}
			}
		}
		else if(m_standInBunker == 1)//站立
		{
			if(m_isInEsc == true && m_shouldFix == false)
			{
				backTime = Time.time;		
				
				m_animator.SetInteger("states",4);
				m_navMove.Pause();
				m_states = 4;			
				return ;

			}
			else{
				// Sub-state stays 1 on both paths; only the animator and the timer change.
				if((Time.time - backTime) >= m_patrolstandTime)
				{
					backTime = Time.time;		
					m_animator.SetInteger("states",9);
					
					m_states = 9;
					m_standInBunker = 1;//蹲下
					
				}
			}
		}
		else if(m_standInBunker == 2)//跑向悬崖
		{
		}
		else if(m_standInBunker == 3)//坐
		{
		}
		else if(m_standInBunker == 4)
		{
			if((Time.time - backTime) >= m_standToEscTime)
			{
				m_navMove.Resume();
				doChangeWalk();
				m_states = 10;
			}
		}
	}
	//坐在驾驶室开火
	private void doSitInBunker()
	{
		AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		// A sitter that is not alerted loops back to state 8 after the sit clip and
		// m_patrolsitTime.
		if(m_patrolOrSit == true && m_isInEsc == false)
		{
			if(stateInfo.nameHash == Animator.StringToHash("shooting.sit") && 
				!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f)
			{
				if((Time.time - backTime) >= m_patrolsitTime)
				{		
					backTime = Time.time;	
					m_states = 8;
					m_animator.SetInteger("states",8);
					
					m_standInBunker = 1;//蹲下
				}
			}	
		}
		else 
		{
			if(m_isInEsc == true && m_shouldFix == false)
			{
				backTime = Time.time;
				m_animator.SetInteger("states",4);
				m_navMove.Pause();
				m_states = 4;			
				return ;
			}
			//修理搞死
			if(m_shouldFix == true && (Time.time - backTime) >= m_killPeopleTime)
			{
				backTime = Time.time;
				m_PersonDeadStartTime = Time.realtimeSinceStartup;
				m_states = 11;
				m_standInBunker = 4;
				return ;
			}
			// Otherwise it leaves for the path end after the sit clip and m_bunkerSitTime.
			if(stateInfo.nameHash == Animator.StringToHash("shooting.sit") && 
				!m_animator.IsInTransition(0) && stateInfo.normalizedTime >= 1.0f)
			{			
				if((Time.time - backTime) >= m_bunkerSitTime)
				{			
					backTime = Time.time;
					m_navMove.Resume();
					doChangeWalk();
					m_states = 10;

				}
			}
		}
	}
	//离开
	private void runToEnd()
	{
		{
			// The fight path does not loop, so a stop here is the end of the path: freeze the
			// animation, stop the mover and call CastBlood with DestoryDeath.
			if(m_agent.velocity.magnitude <= 0.01f && m_navMove.isPlaying == false)
			{
				backTime = Time.time;
				m_animator.SetInteger("states",4);
				m_animator.speed = 0;
				m_navMove.Stop();
				m_enemyHealth.CastBlood(0f,EnumDeath.DestoryDeath);
			}
		}
	}
	/// <summary>
	/// Picks walk speed and animation from the health ratio: below 80 percent gives the wounded
	/// walk (17), otherwise the shoot run (7).
	/// </summary>
	private void doChangeWalk()
	{
		if(m_enemyHealth.Blood/m_enemyHealth.m_bloodMax < 0.8f)
		{
			
			m_navMove.ChangeSpeed(m_castBloodWalkSpeed);
			m_isCastMove = true;
			m_animator.SetInteger("states",17);
		}
		else
		{
			m_navMove.ChangeSpeed(m_shootRunSpeed);
			m_isCastMove = false;
			m_animator.SetInteger("states",7);
		}
	}
	private void doGameOver()
	{
		// Uses real time, so Time.timeScale does not change the pacing; at most one kill per
		// m_PersonDeadTime.
		if(m_PersonDeadStartTime <= Time.realtimeSinceStartup)
		{
			m_PersonDeadStartTime = Time.realtimeSinceStartup + m_PersonDeadTime;
			foreach(KeyValuePair<string, Enemy> enemy in EnemyController.getInstance.Enemies)
			{
				Enemy eny = enemy.Value;
				if(eny.m_enemyType == EnemyTypeEnum.Person && eny.m_enemyHealth.Blood > 0)
				{
					eny.m_enemyHealth.CastBlood(eny.m_enemyHealth.Blood,EnumDeath.CastBlood,100f);
					UIInputControl.getInstance.SetStopPlayPos(eny.transform.position,true);
					// Stops after the first living Person, so each tick kills one and passes its
					// position to UIInputControl.
					break;
				}
			}
		}
	}
	/// <summary>
	/// The same teardown as runToEnd, but with no arrival check.
	/// </summary>
	private void doEnd()
	{
		{
			m_animator.speed = 0;
			m_navMove.Stop();
			m_enemyHealth.CastBlood(0f,EnumDeath.DestoryDeath);
		}
	}
	/// <summary>
	/// Builds the route as self, then m_woundedTransform if there is one, then the fight waypoints;
	/// with 3 fight waypoints that gives 5 entries, or 4 without it.
	/// </summary>
	private void patrolToFight()
	{
		m_navMove.loopType = navMove.LoopType.none;
		m_navMove.ChangeSpeed(m_shootRunSpeed);
		m_navMove.moveToPath = true;
		m_navMove.updateRotation = true;
		Transform[] ts = null;
		if(m_hasWounded == true && m_woundedTransform)
		{
			
			ts = new Transform[WaypointManager.Paths[m_fightWayName].waypoints.Length+2];
			ts[0] = m_selfTransform;
			m_woundedTransform.position = m_woundedTransform.position + new Vector3(0,0,0);
			ts[1] = m_woundedTransform;
			
			for(int i=0; i<WaypointManager.Paths[m_fightWayName].waypoints.Length; ++i)
			{
				ts[2+i] = WaypointManager.Paths[m_fightWayName].waypoints[i];
			}
		}
		else 
		{
			m_hasWounded = true;
			ts = new Transform[WaypointManager.Paths[m_fightWayName].waypoints.Length+1];
			ts[0] = m_selfTransform;
			
			for(int i=0; i<WaypointManager.Paths[m_fightWayName].waypoints.Length; ++i)
			{
				ts[1+i] = WaypointManager.Paths[m_fightWayName].waypoints[i];
			}
		}
		
		
		m_isRun = true;
		// Copies the fight PathManager at this enemy, swaps in the built waypoints and parents the
		// copy here.
		pa = Instantiate(WaypointManager.Paths[m_fightWayName],transform.position,transform.rotation) as PathManager;
		pa.waypoints = ts;
		pa.transform.parent = m_selfTransform;
		
		m_navMove.SetPath(pa);
		m_navMove.Resume();
		// The first waypoint is the enemy's own position, so it gets "Resume" to carry on, while
		// every later waypoint gets "Pause".
		MessageOptions messOp = m_mes.GetMessageOption(0);
		messOp.message.Add("Resume");
		m_mes.FillOptionWithValues(messOp);
		
		for(int i=1; i<pa.waypoints.Length; ++i)
		{
			messOp = m_mes.GetMessageOption(i);
			messOp.message.Add("Pause");
			m_mes.FillOptionWithValues(messOp);
		}
	}
}
