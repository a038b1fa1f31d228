/*
 * Runs a sniper enemy as a per-frame state machine, from patrol through running to a bunker,
 * aiming and a single shot. Start caches components, sets the EnemyShoot timing from m_shootTime
 * and calls init, which loads the patrol or fight path and leaves the mover paused. Update raises
 * m_isInShooting once the controller reports the player found, or once this sniper has waited long
 * enough and raises the alarm itself, then doStaus dispatches on m_states. Each step uses backTime
 * as a shared timer and resets it on every transition, while m_activityBackTime times the aim.
 * m_standInBunker picks the sub-mode used inside the bunker states.
 */
using UnityEngine;
using SWS;

public class SnipeEnemy : Enemy
{
	public bool m_isRunToBunker = true;
	public float m_shootMoveTime = 0.1f;
	public float m_activityBackTime;
	
	private bool m_isInShooting;
	/// <summary>
	/// Delay after entering the Shoot state before doShoot fires the shot effect.
	/// </summary>
	private float m_shootLightTime = 1.0f; 
	private bool m_isOpenAim;
	public bool m_isEndOfSecond;
	
	private bool _isStartShow;
	private bool m_hasShoot;
	/// <summary>
	/// Counts restarts that happen while the shooter is still shooting; only the first two delay
	/// the aim by half a second.
	/// </summary>
	private int m_aimDelaysLeft = 2;

	void Start()
	{
		m_animator = GetComponent<Animator>();
		if(EnemyController.getInstance.m_enemyFindPlayer)
		{
			m_animator.SetInteger("states", (int)PlayerState.BornStay); 
		}
		else
		{
			m_animator.SetInteger("states", (int)PlayerState.BornStay);
		}
		m_animator.SetBool("isdeath" ,false);
		m_agent = GetComponent<NavMeshAgent>();
		m_navMove = GetComponent<navMove>();
		m_mes = m_navMove.messages;
		m_states = 0;
		m_playerTransform = GameObject.FindGameObjectWithTag ("Player").transform;
		m_selfTransform = transform;
		
		backTime = Time.time;
		
		m_shoot = GetComponent<EnemyShoot>();
		m_shoot.m_isSnipe = true;
		m_activityBackTime = Time.time;
		
		// If m_shootTime is 3, the shooter's speed becomes 1/3 and its shoot time 2, which matches
		// doOpenAim raising m_isEndOfSecond one second before the shot.
		m_shoot.m_speed = 1 / m_shootTime;
		m_shoot.m_shootTime = m_shootTime - 1.0f;
		m_enemyHealth = GetComponent<EnemyHealth>();
		// init reads m_mes and the path names, so it must run after the components above are
		// cached.
		addToNavMove();
		init();
	}

	public void StartShow ()
	{
		if(m_patrolOrSit)
		{
			m_animator.SetInteger("states", 9);
			m_states = 9;
		}	
		_isStartShow = true;
	}

	/// <summary>
	/// Adds a "Pause" message to every waypoint of the chosen path, so the mover stops at each one;
	/// doPatrol and doRunToBunker detect that stop to change state.
	/// </summary>
	public override void init()
	{
		if(EnemyController.getInstance.m_enemyFindPlayer)
		{
			for(int i = 0; i < WaypointManager.Paths[m_fightWayName].waypoints.Length; i++)
			{
				MessageOptions option = m_mes.GetMessageOption(i);
				
				option.message.Add("Pause");
				m_mes.FillOptionWithValues(option);
			}
		}
		else
		{
			for(int i = 0; i < WaypointManager.Paths[m_patrolWayName].waypoints.Length; i++)
			{
				MessageOptions option = m_mes.GetMessageOption(i);
				
				option.message.Add("Pause");
				m_mes.FillOptionWithValues(option);
			}
		}
		if (EnemyController.getInstance.m_enemyFindPlayer)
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
		// Starting and then pausing sets the mover on its path but holds it in place until a state
		// handler calls Resume.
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
		
		// m_isInShooting is only ever set to true, so this check is skipped for good once fighting
		// begins.
		if (!m_isInShooting)
		{
			if(EnemyController.getInstance.m_enemyFindPlayer)
			{
				m_isInShooting = true;
			}
			else
			{
				// Left alone for m_notShootEnemyShootTime seconds since Start, the sniper alerts
				// every enemy itself by setting the controller's found flag and recording the
				// player's current position.
				if (Time.time - m_activityBackTime >= m_notShootEnemyShootTime)
				{
					EnemyController.getInstance.isPlay = true;
					EnemyController.getInstance.m_playPoint = m_playerTransform.position;
					m_isInShooting = true;
					
					EnemyController.getInstance.m_enemyFindPlayer = true;
				}
			}
		}

		doStaus();
	}
	
	private void doStaus()
	{
		// Dead or bleeding frames skip the whole state machine, which freezes every timer-driven
		// step until they clear.
		if(m_enemyHealth && m_enemyHealth.m_IsDeath)
		{
			return;
		}
		
		if(m_enemyHealth.m_isCastBlood)
		{
			return;
		}
		
		switch(m_states)
		{
			case (int)PlayerState.BornStay:
				doBornStay();
				break;
			case (int)PlayerState.YawnStay:
				doYawn();
				break;
			case (int)PlayerState.PatrolStay:
				doPatrol();
				break;
			case (int)PlayerState.TurnStay:
				doTurn();
				break;
			case (int)SnipetState.ShootingStay:
				doShootingStay();
				break;
			case (int)SnipetState.LookAround:
				doLookAround();
				break;
			case (int)SnipetState.StaySit:
				doStaySit();
				break;
			case (int)SnipetState.RunToBunker:
				doRunToBunker();
				break;
			case (int)SnipetState.StandOnBunker:
				doStandOnBunker();
				break;
			case (int)SnipetState.SitInBunker:
				doSitInBunker();
				break;
			case (int)SnipetState.OpenAim:
				doOpenAim();
				break;
			case (int)SnipetState.Shoot:
				doShoot();
				break;
			case (int)SnipetState.EndShootAnimation:
				break;
		}
	}

	void doBornStay()
	{
		// Fighting skips the idle show and waits in ShootingStay; resetting backTime starts the
		// m_pshootingStayTime wait.
		if (EnemyController.getInstance.m_enemyFindPlayer)
		{
			backTime = Time.time;
			m_animator.SetInteger("states", (int)PlayerState.ShootingStay);
			m_navMove.Pause();
			m_states = (int)PlayerState.ShootingStay;
		}
		else
		{
			AnimatorStateInfo animatorInfo = m_animator.GetCurrentAnimatorStateInfo(0);
			// Leaves the idle only after the idle clip has played through at least once without a
			// transition, m_bornStandTime has passed and StartShow has been called.
			if (animatorInfo.nameHash == Animator.StringToHash("Base Layer.idle") && 
			    !m_animator.IsInTransition(0) 
			    && animatorInfo.normalizedTime >= 1.0 && Time.time - backTime >= m_bornStandTime && _isStartShow)
			{
				m_animator.SetInteger("states", (int)(PlayerState.YawnStay));
				// The animator gets YawnStay (the walk) while m_states becomes StandMove, which is
				// the patrol state.
				m_states = (int)(PlayerState.StandMove);
				m_navMove.Resume();
				backTime = Time.time;
			}
		}
	}

	void doPatrol()
	{
		// Patrol, turn and yawn share this exit into ShootingStay as soon as the sniper is
		// fighting.
		if (EnemyController.getInstance.m_enemyFindPlayer || m_isInShooting)
		{
			backTime = Time.time;
			m_animator.SetInteger("states", (int)PlayerState.ShootingStay);
			m_navMove.Pause();
			m_states = (int)PlayerState.ShootingStay;
			return;
		}
		// backTime is reset whether or not the roll succeeds, so a new roll comes every
		// m_yawnStartTime seconds.
		if (Time.time - backTime >= m_yawnStartTime && m_isYawn)
		{
			backTime = Time.time;
			// Range(1, 100) on ints yields 1 to 99, so n < 30 hits 29 of 99 values, about a 29%
			// chance to yawn.
			int n = UnityEngine.Random.Range(1, 100);
			if (n < 30)
			{
				// The animator is given PatrolStay while m_states becomes YawnStay, which doYawn
				// handles by waiting for the Base Layer.yawn clip.
				m_animator.SetInteger("states", (int)PlayerState.PatrolStay);
				m_navMove.Pause();
				m_states = (int)PlayerState.YawnStay;
				return ;
			}
		}
		// A stopped agent with the mover not playing means a waypoint Pause has fired, so the
		// sniper turns before walking on.
		if (m_agent.velocity.magnitude <= 0.01 && !m_navMove.isPlaying)
		{
			m_animator.SetInteger("states", (int)PlayerState.TurnStay);
			m_states = (int)PlayerState.TurnStay;
		}	
	}
	
	void doTurn()
	{
		if (EnemyController.getInstance.m_enemyFindPlayer || m_isInShooting)
		{
			backTime = Time.time;
			m_animator.SetInteger("states", (int)PlayerState.ShootingStay);
			m_navMove.Pause();
			m_states = (int)PlayerState.ShootingStay;
			return;
		}
		AnimatorStateInfo animatorInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		// Walking resumes only after the turn clip has finished and m_turnTime has passed.
		if (animatorInfo.nameHash == Animator.StringToHash("Base Layer.turn") && 
		    !m_animator.IsInTransition(0)
		    && animatorInfo.normalizedTime >= 1.0 && Time.time - backTime >= m_turnTime)
		{
			m_states = (int)(PlayerState.StandMove);
			m_navMove.Resume();
			backTime = Time.time;
			m_animator.SetInteger("states", (int)(PlayerState.YawnStay));
		}
	}
	
	void doYawn()
	{
		if (EnemyController.getInstance.m_enemyFindPlayer || m_isInShooting)
		{
			backTime = Time.time;
			m_animator.SetInteger("states", (int)PlayerState.ShootingStay);
			m_navMove.Pause();
			m_states = (int)PlayerState.ShootingStay;
			return;
		}
		AnimatorStateInfo animatorInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		if (animatorInfo.nameHash == Animator.StringToHash("Base Layer.yawn") && 
		    !m_animator.IsInTransition(0)
		    && animatorInfo.normalizedTime >= 1.0 && Time.time - backTime >= m_yawnTime)
		{
			m_animator.SetInteger("states", (int)(PlayerState.YawnStay));
			backTime = Time.time;
			m_states = (int)(PlayerState.StandMove);
			m_navMove.Resume();
		}	
	}
	
	/// <summary>
	/// Any m_shootingStates value not matched below keeps ShootingStay, but backTime is still
	/// reset, so the check repeats after another m_pshootingStayTime.
	/// </summary>
	void doShootingStay()
	{
		if (Time.time - backTime >= m_pshootingStayTime)
		{
			backTime = Time.time;
			switch(m_shootingStates)
			{
				case FightMoveStates.LookAroundToSit:
					m_animator.SetInteger("states", (int)SnipetState.LookAround);
					m_states = (int)SnipetState.LookAround;
					break;
				case FightMoveStates.LookAroundToRun:
					m_animator.SetInteger("states", (int)SnipetState.LookAround);
					m_states = (int)SnipetState.LookAround;
					break;
				case FightMoveStates.Sit:
					m_animator.SetInteger("states", (int)SnipetState.StaySit);
					m_states = (int)SnipetState.StaySit;
					break;
				case FightMoveStates.Run:
					// patrolToFight sets the run speed first so that doChangeWalk can then replace
					// it with the wounded walk speed.
					patrolToFight();
					doChangeWalk();
					m_states = (int)SnipetState.RunToBunker;
					break;
			}
		}
	}
	
	//相当于站立射击
	void doLookAround()
	{
		AnimatorStateInfo animatorInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		if (animatorInfo.nameHash == Animator.StringToHash("runToPoint.lookaround") && 
		    !m_animator.IsInTransition(0)
		    && animatorInfo.normalizedTime >= 1.0 && Time.time - backTime >= m_pshootingLookTime)
		{
			backTime = Time.time;
			switch(m_shootingStates)
			{
				case FightMoveStates.LookAroundToRun:
					patrolToFight();
					doChangeWalk();
					m_states = (int)SnipetState.RunToBunker;
					break;
				case FightMoveStates.LookAroundToSit:
					m_animator.SetInteger("states", (int)SnipetState.StaySit);
					m_states = (int)SnipetState.StaySit;
					break;
			}
		}
	}
	//相当于蹲下射击
	void doStaySit()
	{
		AnimatorStateInfo animatorInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		if (animatorInfo.nameHash == Animator.StringToHash("runToPoint.staysitdown") && 
		    !m_animator.IsInTransition(0)
		    && animatorInfo.normalizedTime >= 1.0 && Time.time - backTime >= m_pshootingStaySit)
		{
			backTime = Time.time;
			patrolToFight();
			doChangeWalk();
			m_states = (int)SnipetState.RunToBunker;
		}
	}
	
	void doRunToBunker()
	{
		// The first time health falls below 80% during the run, the sniper drops to the wounded
		// walk; m_isCastMove keeps this from repeating each frame.
		if (!m_isCastMove && m_enemyHealth.Blood / m_enemyHealth.m_bloodMax < 0.8f)
		{
			m_navMove.ChangeSpeed(m_castBloodWalkSpeed);
			m_isCastMove = true;
			m_animator.SetInteger("states", (int)SnipetState.CastWalk);
		}
		
		// Arrival, at a paused waypoint or the end of the one-way fight path, starts the bunker in
		// sub-mode 0 and clears m_isRunToBunker, which blocks the re-run checks in the bunker
		// states.
		if (m_agent.velocity.magnitude <= 0.01 && !m_navMove.isPlaying)
		{
			backTime = Time.time;
			m_animator.SetInteger("states", (int)SnipetState.StandOnBunker);
			m_states = (int)(SnipetState.StandOnBunker);
			m_standInBunker = 0;
			m_isRunToBunker = false;
		}	
	}
	
	/// <summary>
	/// m_standInBunker selects the mode: 0 is the first arrival, 1 is patrol standing that
	/// alternates with doSitInBunker's patrol sitting, and 2 is standing before the aim opens.
	/// </summary>
	void doStandOnBunker()
	{
		if (m_standInBunker == 0)
		{
			// With m_isFirstEnd the sniper is removed on its first arrival instead of fighting.
			if (m_isFirstEnd)
			{
				doEnd();
				return;
			}
			if (Time.time - backTime >= m_firstToBunkerStandTime)
			{
				backTime = Time.time;
				if (!m_sitOrStandShoot)
				{
					m_animator.SetInteger("states", (int)SnipetState.SitInBunker);
					m_states = (int)(SnipetState.SitInBunker);
					m_standInBunker = 0;
				}
				else
				{
					m_standInBunker = 2;
				}
			}
			// While in sub-mode 0 the sniper turns to face the player every frame.
			m_selfTransform.LookAt(m_playerTransform);
		}
		else if (m_standInBunker == 1)
		{
			if (m_isRunToBunker && m_isInShooting)
			{
				backTime = Time.time;
				patrolToFight();
				doChangeWalk();
				m_states = (int)SnipetState.RunToBunker;
				return;
			}
			if (Time.time - backTime >= m_patrolstandTime)
			{
				backTime = Time.time;
				m_animator.SetInteger("states", (int)SnipetState.SitInBunker);
				m_states = (int)(SnipetState.SitInBunker);
				m_standInBunker = 1;
			}
		}
		else if (m_standInBunker == 2)
		{
			// Enters OpenAim without a new animator value, so the standing pose is kept while
			// aiming.
			if (Time.time - backTime >= m_bunkerSitTime)
			{
				backTime = Time.time;
				m_states = (int)(SnipetState.OpenAim);
			}
		}
	}
	
	void doSitInBunker()
	{
		AnimatorStateInfo animatorInfo = m_animator.GetCurrentAnimatorStateInfo(0);
		// The patrol branch cycles sit and stand only while not fighting; once fighting, the else
		// branch either runs on, stands to shoot or aims from the sitting pose.
		if (m_patrolOrSit && !m_isInShooting)
		{
			if (animatorInfo.nameHash == Animator.StringToHash("shooting.sit") && 
			    !m_animator.IsInTransition(0)
			    && animatorInfo.normalizedTime >= 1.0 && Time.time - backTime >= m_patrolsitTime)
			{
				backTime = Time.time;
				m_states = (int)(SnipetState.StandOnBunker);
				m_animator.SetInteger("states", (int)SnipetState.StandOnBunker);
				m_standInBunker = 1;
			}
		}
		else
		{
			if (m_isRunToBunker && m_isInShooting)
			{
				backTime = Time.time;
				patrolToFight();
				doChangeWalk();
				m_states = (int)SnipetState.RunToBunker;
				return;
			}
			// Standing-shot snipers are handed to doStandOnBunker's sub-mode 2, which then opens
			// the aim.
			if (m_sitOrStandShoot)
			{
				backTime = Time.time;
				m_states = (int)(SnipetState.StandOnBunker);
				m_animator.SetInteger("states", (int)SnipetState.StandOnBunker);
				m_standInBunker = 2;
				return;
			}
			if (animatorInfo.nameHash == Animator.StringToHash("shooting.sit") && 
			    !m_animator.IsInTransition(0)
			    && Time.time - backTime >= m_bunkerSitTime)
			{
				backTime = Time.time;
				m_states = (int)(SnipetState.OpenAim);
			}
		}
	}
	
	void doOpenAim()
	{
		// An interrupt or death tells the shooter to stop and drops the aim, so none of the aim
		// timers below advance.
		if (m_interrupt || m_enemyHealth.m_IsDeath)
		{
			m_shoot.m_snipInterrupt = true;
			m_isOpenAim = false;
		}
		
		if (m_reStart)
		{
			m_interrupt = false;
			m_reStart = false;
			// Restarting while the shooter is still shooting resumes the aim at once, and the
			// first two such restarts push both timers back by 0.5 seconds.
			if (m_shoot.m_isShooting)
			{
				if (m_aimDelaysLeft > 0)
				{
					backTime += 0.5f;
					m_activityBackTime += 0.5f;
				}
				m_aimDelaysLeft--;
				
				m_isOpenAim = true;
			}
			m_shoot.m_isShooting = true;
			m_selfTransform.LookAt(m_playerTransform);
		}
		
		// With m_openAimTime 1 and m_shootTime 3, the aim opens 1 second after entering,
		// m_isEndOfSecond is raised 2 seconds later and the Shoot state follows at 3 seconds.
		if (!m_isOpenAim && Time.time - backTime >= m_openAimTime)
		{
			m_shoot.m_isShooting = true;
			m_isOpenAim = true;
			backTime = Time.time;
			m_activityBackTime = Time.time;
		}
		if (m_isOpenAim && Time.time - m_activityBackTime >= m_shootTime - 1.0f)
		{
			m_isEndOfSecond = true;
		}
		
		if (m_isOpenAim && Time.time - m_activityBackTime >= m_shootTime)
		{
			// Because backTime is reset here, the half-second refresh below cannot turn shooting
			// back on in this frame.
			backTime = Time.time;
			m_activityBackTime = Time.time;
			m_shoot.m_isShooting = false;
			m_states = (int)SnipetState.Shoot;
		}	
		// While aiming, shooting is switched back on every half second, so an outside change to
		// m_isShooting lasts at most that long.
		if (m_isOpenAim && Time.time - backTime >= 0.5f)
		{
			backTime = Time.time;
			m_shoot.m_isShooting = true;	
		}
	}
	
	void doChangeWalk()
	{
		if (m_enemyHealth.Blood / m_enemyHealth.m_bloodMax < 0.8f)
		{
			m_navMove.ChangeSpeed(m_castBloodWalkSpeed);
			m_isCastMove = true;
			m_animator.SetInteger("states", (int)SnipetState.CastWalk);
		}
		else
		{
			m_navMove.ChangeSpeed(m_shootRunSpeed);
			m_isCastMove = false;
			m_animator.SetInteger("states", (int)SnipetState.RunToBunker);	
		}
	}
	
	void doShoot()
	{
		// GameDataControl's m_gameType is shared, so once one sniper sets it to 2, any other
		// instance reaching this step skips its shot; m_hasShoot limits this one to a single shot.
		if (Time.time - backTime >= m_shootLightTime && !m_hasShoot && GameDataControl.getInstance.m_gameType != 2)
		{
			m_shoot.m_isEndShoot = true;
			m_hasShoot = true;
			
			GameDataControl.getInstance.m_gameType = 2;
			Player.getInstance.EnemyShootEffect(m_selfTransform);
		}
	}
	
	/// <summary>
	/// Moves the sniper onto the one-way fight path, again adding a Pause at each waypoint so it
	/// stops at every cover point, then resumes the mover.
	/// </summary>
	private void patrolToFight()
	{
		m_navMove.loopType = navMove.LoopType.none;
		m_navMove.ChangeSpeed(m_shootRunSpeed);
		m_navMove.moveToPath = true;
		m_navMove.updateRotation = true;
		
		m_navMove.SetPath(WaypointManager.Paths[m_fightWayName]);
		
		for(int i = 0; i < WaypointManager.Paths[m_fightWayName].waypoints.Length; i++)
		{
			MessageOptions option = m_mes.GetMessageOption(i);
			
			option.message.Add("Pause");
			m_mes.FillOptionWithValues(option);
		}
		
		m_navMove.Resume();	
	}

	//狙击人进攻方式不同，死亡方式不同
	private void doEnd()
	{
		// Freezing the animation and stopping the mover before CastBlood holds the sniper still
		// while EnemyHealth removes it with DestoryDeath.
		m_animator.speed = 0f;
		m_navMove.Stop();
		
		m_enemyHealth.CastBlood(0,EnumDeath.DestoryDeath,0,false,false);
	}
}
