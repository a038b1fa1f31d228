/*
 * Base component for spawned enemies; it holds the values BornEnemy copies in, plus two timed
 * states. Sign progress fills over 2.5 seconds while m_isSignOn is true and holds when it turns
 * off. Turning it back on subtracts the time spent off, and once full it marks the enemy signed
 * and reports it to the Player. The blood flag stays true for three seconds after being shown,
 * then only while health is at or below ten percent.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	public bool m_hasTestDeath=false;
	
	public Material m_enemyMaterial;
	
	public EnemyTypeEnum m_enemyType;
	
	public bool m_enemyArmoredHead;
	
	public bool m_enemyArmoredFace;
	
	public bool m_enemyArmoredBody;
	
	public int m_KillMapEnemyArmored;
	
	public bool m_isAutoBorn = false;
	
	public Animator m_animator;
	
	public Transform m_selfTransform;
	
	public Transform m_playerTransform;
	
	protected SWS.navMove m_navMove;
	
	protected NavMeshAgent m_agent;
	
	public EnemyShoot m_shoot;
	
	public string m_patrolWayName;
	
	public string m_fightWayName;
	
	protected float backTime;

	protected int m_states;
	
	public FightMoveStates m_shootingStates;
	
	protected int m_standInBunker = 0;
	protected int m_standKnife = 0;
	
	public int m_count;
	
	public bool m_sitOrStandShoot;
	
	protected SWS.Messages m_mes;
	
	public bool m_isContainBomb;
	
	public bool m_autoBomb;
	
	protected bool m_isYawn = false;
	
	public EnemyHealth m_enemyHealth;
	
	public bool m_interrupt;
	
	public bool m_reStart = false;
	
	protected bool m_isCastMove = false;
	
	public Transform m_woundedTransform;
	
	public int m_bombNum;

	public bool m_isStandInit = false;
	
	public float m_shootRunSpeed = 2f;
	
	protected float m_patrolRunSpeed = 0.5f;
	
	protected float m_castBloodWalkSpeed = 1.8f;

	public int m_shootNum = 1;

	public float m_bornStandTime = 1f;

	protected float m_yawnStartTime = 15;
	
	protected float m_yawnTime = 2;

	protected float m_turnTime = 2;

	public float m_pshootingStayTime=0.5f;

	protected float m_pshootingLookTime=1f;

	public float m_pshootingStaySit=2f;

	public float m_firstToBunkerStandTime=1f;

	public float m_bunkerSitTime=2f;

	public float m_bunkerStandTime=1f;

	protected float m_shootTing=1f;

	protected float m_bunkerAfterShootStandTime=2f;

	protected float m_beforKnifeStandTime=2f;

	protected float m_KnifeTime=2f;

	protected float m_afterKnifeStandTime = 2f;

	public float m_notShootEnemyShootTime = 30;

	public bool m_isShoot = true;

	public bool m_patrolOrSit = true;

	public float m_patrolsitTime=2f;

	public float m_patrolstandTime = 3f;

	public float m_findPlayerStayTime = 5f;

	public float m_shootTime = 10;

	public bool m_isCanFindPlayer = true;
	
	public float m_openAimTime = 2f;
	
	public int m_enemyLevel = 1;
	
	public bool m_isBossLevel_Liu;
	
	public bool m_isFirstEnd;
	
	public float m_killPeopleTime = 2;
	
	public int m_DeadAnimation = -1;
	
	private float m_signMaxTime = 2.5f;
	
	public int m_signLevel;
	
	public int m_enemyArmoredHat = 1;

	/// <summary>
	/// Lets the navigation component call init, which subclasses override; does nothing without
	/// m_navMove.
	/// </summary>
	public void addToNavMove()
	{
		if(m_navMove)
		{
		   m_navMove.initEnemyHandler = init;
		}
	}
	
	public virtual void init()
	{
	}
	
	/// <summary>
	/// Reading this has a side effect: the first read at or past m_signMaxTime sets m_isSigned and
	/// calls Player.addSignX, and it then returns 1 while m_isSigned stays true. While off it
	/// returns end minus start, e.g. on at 10 and off at 11.5 gives 1.5/2.5 = 0.6.
	/// </summary>
	public float m_signPercent {
		
		get{
			
			if(m_isSigned)
			{
				return 1;
			}
			
			float lg_signPercent=0;
			
			if(m_isSignOn)
			{
				lg_signPercent = Time.time-m_signStartTime;
				
				if(lg_signPercent < m_signMaxTime)
				{
					return lg_signPercent/m_signMaxTime;
				}
				else
				{
					m_isSigned = true;
					Player.getInstance.addSignX(this);
					return 1;
				}
			}
			else
			{
				lg_signPercent = (Time.time-m_signStartTime)-(Time.time-m_signEndTime);
				if(lg_signPercent > 0f)
				{
					return lg_signPercent/m_signMaxTime;
				}
				else
				{
					return 0;
				}
			}
		}
		
	}
	
	public bool m_isSignOn {
		get{
			return _isSignOn;
		}
		set{
			if(m_isSigned)
			{
				return;
			}
			
			// Turning on after an earlier off moves the start back by held time minus time off.
			// Example: held 1.5s and off from 11.5 to 12, so start becomes 12-(1.5-0.5)=11 and
			// progress resumes at 0.4. If time off is at least the held time, progress restarts
			// from 0.
			if(value)
			{
				if(!_isSignOn)
				{
					_isSignOn = value;
					m_signStartTime = Time.time;
					
					if(m_signEndTime != 0)
					{
						if((m_signEndTime-m_signLastTime) > (m_signStartTime-m_signEndTime))
						{
							m_signStartTime = m_signStartTime-((m_signEndTime-m_signLastTime)-(m_signStartTime-m_signEndTime));
						}
					}
				}
			}
			else
			{
				if(_isSignOn)
				{
					_isSignOn = value;
					m_signLastTime = m_signStartTime;
					m_signEndTime = Time.time;
				}
			}
		}
	}
	
	public bool m_isBloodShow {
		get{
			return _isBloodShow;
		}
		set{
			if(value)
			{
				m_BloodStartTime = Time.time +3f;
			}
			_isBloodShow = value;
		}
	}
	
	
	/// <summary>
	/// Example: shown at t=5, it returns true until t=8. After that it returns false above 10%
	/// health; at or below, it returns true and clears _isBloodShow.
	/// </summary>
	public bool m_isBloodTime {
		get{
			if(m_BloodStartTime < Time.time)
			{
				if((m_enemyHealth.Blood/m_enemyHealth.m_bloodMax) > 0.1f)
				{
					return false;
				}
				else
				{
					_isBloodShow = false;
					return true;
				}
			}
			else
			{
				return true;
			}
		}
	}
	
	private float m_signStartTime;
	private float m_signLastTime;
	private float m_signEndTime ;
	public bool m_isSigned;
	private bool _isSignOn;
	
	private float m_BloodStartTime;
	private bool _isBloodShow;
	
	public bool m_isFDEnemy = false;
}
