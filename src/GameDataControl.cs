/*
 * Holds a level's mission goals and the running counts of kills, headshots, bomb kills and
 * escapes, and decides whether the level is won, lost or still open. Start allocates the per-type
 * counters, then TaskInit reads the saved mode, unit and level from PlayerPrefs and calls one
 * setTaskInfo_TypeN preset that fills the goal fields. addData records finished deaths.
 * testAddData collects the pending hits of one shot, which TestKill scores and clears. Each
 * unpaused frame, Update runs the countdown, unlocks spawners and calls SetType and CheckStates;
 * SetType runs JudKill, and both write m_gameType (0 open, 1 won, 2 lost) and can switch
 * GameControl to gameover.
 */
using UnityEngine;

/// <summary>
/// 游戏进程控制
/// </summary>
public class GameDataControl : MonoBehaviour
{
	private static GameDataControl instance;
	//获取GameDataControl实例
	public static GameDataControl getInstance {
		get {
			// The first access scans the scene and caches the result. While no instance exists it
			// stays null, and every access repeats the scene search.
			if (instance == null)
				instance = (GameDataControl) GameObject.FindObjectOfType (typeof(GameDataControl));		
			return instance;
		}
	}

	//任务目标
	public float SucTime {
		get { return m_sucTime; }
		// Setting the goal also sends it to UIInputControl and restarts the countdown in
		// m_leftTime, so assigning it mid-level resets the remaining time. A value of zero or less
		// turns off both timeout checks in SetType.
		set {
			m_sucTime = value;
			UIInputControl.getInstance.setTimeType (m_sucTime);
			m_leftTime = m_sucTime;
		}
	}
	/// <summary>
	/// -1 means no time limit; SetType only applies the timer when this is above zero.
	/// </summary>
	private float m_sucTime = -1;				//结束时间
	/// <summary>
	/// The goal fields use -1 or None for "not set". The checks below only apply a count when it is
	/// above zero, except JudEsc, which rejects only negative per-type limits.
	/// </summary>
	public int m_sucNormKillNum = -1;			//击杀人数
	public int m_sucKillHeadNum = -1;			//击杀爆头人数
	public EnemyTypeEnum m_sucKillType = EnemyTypeEnum.None;		//击杀敌人类型
	public int m_killTypeNum = -1;				//击杀指定类型敌人的数量
	public int m_sucUseGunType = -1;			//使用枪
	public int m_failEscNum = -1;				//失败时逃跑的敌人数量
	/// <summary>
	/// JudEsc reads m_EscType and m_EscTypeNum in place of the total escape limit when
	/// m_hasOtherEsc is true.
	/// </summary>
	public EnemyTypeEnum m_EscType = EnemyTypeEnum.None;			//怪到达喊话区域也视为逃跑
	public int m_EscTypeNum = -1;
	public int m_sucBombNum = -1;				//炸死的人
	public EnemyTypeEnum m_bombType = EnemyTypeEnum.None;			//爆炸人的类型
	public int m_bombNum = -1;					//炸死几个
	public EnemyTypeEnum m_killHeadType = EnemyTypeEnum.None;		//特定类型爆头
	public int m_KillHeadTypeNum = -1;			//击杀的数量
	public EnemyTypeEnum m_failDeathType = EnemyTypeEnum.None;		//失败的死亡敌人类型
	public int m_failDeathNum = -1;				//如果杀死类型数量达到次数就失败
	/// <summary>
	/// When true, SetType judges only once the countdown reaches zero. When false, JudKill runs
	/// every frame and a goal can end the level early.
	/// </summary>
	public bool m_runEndOfTime;				//先到时间还是到击杀数量
	/// <summary>
	/// CheckStates only hands a win to PersonOrBombGameOver while this is false.
	/// </summary>
	public bool m_isShoot;
	public int m_gameType = 0;				//0未决 1胜利 2失败
	//下一关有无其他任务判定
	public bool m_hasOther;
	/// <summary>
	/// Makes JudEsc count escapes of m_EscType instead of the total escape count m_escNum.
	/// </summary>
	public bool m_hasOtherEsc;
	
	//实时信息
	private float m_backTime;
	/// <summary>
	/// Set when the countdown expires. It lets JudKill grant a win on m_stopSuc tasks, which
	/// otherwise wait.
	/// </summary>
	private bool m_isEndTime;
	
	//击杀信息
	private int m_hasKillNum = 0;							//击杀敌人数量
	/// <summary>
	/// Pending kills from the current shot. They are only added to the real totals inside the Test*
	/// checks and are reset by initTest.
	/// </summary>
	private int m_testHasKillNum = 0;						//实时击杀可能的数量 组合击杀
	/// <summary>
	/// Indexed [0, type - 1], so every EnemyTypeEnum value passed in must be between 1 and 11.
	/// Counts every non-escape death of the type, including headshots, bomb deaths and Person.
	/// </summary>
	private int[,] m_everyType = null;						//每种类型击杀数量

	/// <summary>
	/// Start allocates the test arrays as [1, 11] and initTest as [2, 11]; only row 0 is ever read
	/// or written.
	/// </summary>
	private int[,] m_testEveryType = null;					//每种类型实时击杀数量

	private int m_killHeadNum = 0;							//击杀爆头人数
	private int m_testKillHeadNum = 0;						//测试爆头
	private int[,] m_everyTypeKillHead = null;				//每种类型击杀爆头数量
	
	private int[,] m_testEveryTypeKillHead = null;			//实时测试爆头

	/// <summary>
	/// Counts DestoryDeath events per type, Person included, while m_escNum excludes Person.
	/// </summary>
	private int[] m_everyTpeEsc;							//每种类型逃跑数量
	
	private int[] m_everyBomb = null;						//每种类型爆炸数量
	private int[] m_testEveryBomb = null;							//每种类型实时爆炸数量
	private int m_hasBomb = 0;								//爆炸总数量
	private int m_testHasBomb = 0;							//实时测试
	private int m_escNum = 0;								//任意敌人类型的数量
	/// <summary>
	/// Running sum of pending kill counts from shots that hit two or more enemies at once.
	/// </summary>
	private int m_doubleKill = 0;							//组合击杀
	/// <summary>
	/// Set by TestKill when the pending hits are predicted to complete every goal.
	/// </summary>
	public bool m_isFinalGun;								//是否是最后的枪
	private float m_leftTime = 0;								//剩余时间

	//共用
	//击杀数量显示
	private int m_killNumberType = 1;
	/// <summary>
	/// Renders "(current/target)". m_killNumberType picks the pair killNumberStr fills: 1 total
	/// kills, 2 escapes, 3 nothing, 4 headshots of m_killHeadType, 5 kills of m_sucKillType.
	/// </summary>
	private string m_format = "({0}/{1})";
	/// <summary>
	/// Marks tasks won by surviving the timer. JudKill holds back success until m_isEndTime,
	/// timeout gives a win instead of a loss, and TestKill never sets m_isFinalGun for these tasks.
	/// </summary>
	public bool m_stopSuc = false; 								//击杀的人达到要求
	/// <summary>
	/// When true, the death-of-type failure is checked only after the success checks, and it ends
	/// the game directly instead of through PersonOrBombGameOver.
	/// </summary>
	private bool m_judLast;									//击杀数量判定最后一幅枪
	/// <summary>
	/// Guards PersonOrBombGameOver so that CheckStates and JudKill together call it at most once.
	/// </summary>
	private bool _isPersonOrBombGameOvered;
	

	public int KillNumber {
		get { return m_hasKillNum; }
	}
	/// <summary>
	/// The array properties return the live arrays, not copies, so writes through them change the
	/// counts the checks read.
	/// </summary>
	public int[,] KillEveryNumber {
		get { return m_everyType; }
	}
	public int KillHeadNumber {
		get { return m_killHeadNum; }
	}
	public int[,] KillEveryHeadNumber {
		get { return m_everyTypeKillHead; }
	}
	public int[] EveryTypeEsc {
		get { return m_everyTpeEsc; }
	}
	public int[] EveryTypeBomb {
		get { return m_everyBomb; }
	}
	public int HasBomb {
		get { return m_hasBomb; }
	}
	public int EscNumber {
		get { return m_escNum; }
	}
	public int DoubleKill {
		get { return m_doubleKill; }
	}


	void Start ()
	{
		// Each type's count sits at index type - 1 in these 11 slots. They must exist before
		// addData, testAddData or any check runs.
		m_everyType = new int[1, 11];
		m_everyTypeKillHead = new int[1, 11];
		m_everyTpeEsc = new int[11];
		m_everyBomb = new int[11];

		m_testEveryType = new int[1, 11];
		m_testEveryTypeKillHead = new int[1, 11];
		m_testEveryBomb = new int[11];

		// Baseline for the first frame's elapsed time in Update.
		m_backTime = Time.time;
		TaskInit ();
	}

	void TaskInit ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, which reaches the default case. The
		// goals then keep their -1/None defaults.
		int type = PlayerPrefs.GetInt ("_type");
		int unit = PlayerPrefs.GetInt ("_unit");
		// Mode 1 picks a campaign table by unit; modes 2 to 5 are money, daily, kill and boss
		// tasks.
		switch (type) {
		case 1:
			switch (unit) {
			case 1:
				U_1_T_1 ();
				break;
			case 2:
				U_2_T_1 ();
				break;
			case 3:
				U_3_T_1 ();
				break;
			case 4:
				U_4_T_1 ();
				break;
			}
			break;
		case 2:
			moneyTask ();
			break;
		case 3:
			dayTask ();
			break;
		case 4:
			killTask ();
			break;
		case 5:
			bossTask ();
			break;
		default:
			Debug.Log ("TaskInit Error!");
			break;
		}
	}

	/// <summary>
	/// Maps the saved level number of unit 1 to a preset. Level numbers with no case set no goals.
	/// </summary>
	void U_1_T_1 ()
	{
		string level = PlayerPrefs.GetString ("_level");
		if (level != null) {
			int id = int.Parse (level);
			switch (id) {
			case 1:
				// Example: Type1(600, 1, 1) gives 600 s, loses as soon as one enemy escapes, and
				// wins on the first non-Person kill.
				setTaskInfo_Type1 (600, 1, 1);
				break;
			
			case 2:
				setTaskInfo_Type1 (600, 1, 1);
				break;
			
			case 3:
				setTaskInfo_Type1 (600, 1, 2);
				break;
			
			
			case 4:
				// Type2 here needs one JunGuan kill. A single JunGuan escape loses, because Type2
				// forces m_EscTypeNum to 1 and JudEsc then ignores m_failEscNum.
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 1, 1);
				break;
			case 5:
				// Type3: wins on one HeavyEnemy kill and loses as soon as any Person is killed.
				setTaskInfo_Type3 (600, EnemyTypeEnum.HeavyEnemy, 1);
				break;
			
			case 6:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 7:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 1, 1);
				break;
			
			
			case 8:
				setTaskInfo_Type1 (600, 1, 1);
				break;
			
			case 9:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 10:
				setTaskInfo_Type1 (600, 1, 4);
				break;
			
			case 11:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 12:
				setTaskInfo_Type1 (600, 1, 2);
				break;
			
			
			case 13:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 1, 1);
				break;
			
			case 14:
				setTaskInfo_Type1 (600, 1, 6);
				break;
			
			case 15:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 2, 2);
				break;
			case 16:
			case 17:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.SnipeEnemy, 1, 1);
				break;
			
			
			case 18:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 19:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			
			case 20:
				setTaskInfo_Type1 (600, 1, 2);
				break;
			
			
			case 21:
				setTaskInfo_Type3 (600, EnemyTypeEnum.HeavyEnemy, 1);
				break;
			
			case 22:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.TechnologyEnemy, 1, 1);
				break;
			
			case 23:
				setTaskInfo_Type1 (600, 1, 2);
				break;
			
			
			case 24:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.BombWithEnemy, 2, 2);
				break;
			
			case 25:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 1);
				break;
			
			case 26:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.DogrobberEnemy, 3, 3);
				break;
			
			
			case 27:
				setTaskInfo_Type1 (600, 1, 2);
				break;
			
			
			case 28:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.NormalEnemy, 2, 2);
				break;
			
			case 29:
				// Type4(600, 2): any two non-Person kills win, and killing a Person loses.
				setTaskInfo_Type4 (600, 2);
				break;
			
			case 30:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.SnipeEnemy, 1, 1);
				break;
			
			case 31:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.SnipeEnemy, 7, 7);
				break;
			}
		}
	}


	void U_2_T_1 ()
	{
		string level = PlayerPrefs.GetString ("_level");
		if (level != null) {
			int id = int.Parse (level);
			switch (id) {
			case 1:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 2:
				// With an escape limit of 4, three escapes are tolerated and the fourth ends the
				// level.
				setTaskInfo_Type1 (600, 4, 3);
				break;
			
			
			case 3:
				// Type5 with a fail count of 1: a Medic headshot counts for both the headshot goal
				// and m_everyType, so the success check wins first. A body-shot Medic kill only
				// trips failKill, and the level is lost.
				setTaskInfo_Type5 (600, EnemyTypeEnum.MedicEnemy, 1, EnemyTypeEnum.MedicEnemy, 1,
				               EnemyTypeEnum.MedicEnemy, 1);
				break;
			
			
			case 4:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.NormalEnemy, 3, 3);
				break;
			
			case 5:
				setTaskInfo_Type5 (600, EnemyTypeEnum.JunGuan, 1, EnemyTypeEnum.JunGuan, 1,
				               EnemyTypeEnum.JunGuan, 1);
				break;
			
			case 6:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 2, 2);
				break;
			
			case 7:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombWithEnemy, 1);
				break;
			
			case 8:
				setTaskInfo_Type1 (600, 3, 4);
				break;
			
			case 9:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 1);
				break;
			
			case 10:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 2, 2);
				break;
			
			
			case 11:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 12:
				setTaskInfo_Type1 (600, 4, 3);
				break;
			
			case 13:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.SnipeEnemy, 2, 2);
				break;
			
			case 14:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 2);
				break;
			
			case 15:
				setTaskInfo_Type1 (600, 1, 2);
				break;
			
			case 16:
				setTaskInfo_Type1 (600, 2, 2);
				break;
			
			case 17:
				setTaskInfo_Type1 (600, 1, 2);
				break;
			
			case 18:
			case 19:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 1);
				break;
			
			case 20:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 2, 2);
				break;
			
			case 21:
				setTaskInfo_Type1 (600, 1, 2);
				break;
			
			
			case 22:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.DogrobberEnemy, 2, 2);
				break;
			
			case 23:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 2);
				break;
			
			case 24:
				setTaskInfo_Type1 (600, 3, 4);
				break;
			
			case 25:
				setTaskInfo_Type3 (600, EnemyTypeEnum.HeavyEnemy, 3);
				break;
			
			case 26:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 27:
				setTaskInfo_Type1 (600, 1, 2);
				break;
			
			case 28:
			case 29:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 30:
				// Only 30 seconds, against 600 in most other presets.
				setTaskInfo_Type3 (30, EnemyTypeEnum.DogrobberEnemy, 1);
				break;
			
			case 31:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 2, 2);
				break;
			
			case 32:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 2);
				break;
			
			case 33:
			case 34:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			
			case 35:
				setTaskInfo_Type4 (600, 4);
				break;
			}
		}
	}

	void U_3_T_1 ()
	{
		string level = PlayerPrefs.GetString ("_level");
		if (level != null) {
			int id = int.Parse (level);
			switch (id) {
			
			case 1:
			case 2:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 1);
				break;
			
			case 3:
				setTaskInfo_Type5 (600, EnemyTypeEnum.JunGuan, 1, EnemyTypeEnum.JunGuan, 1,
				               EnemyTypeEnum.JunGuan, 1);
				break;
			
			case 4:
				// Type6(45): survive 45 seconds without a Person being killed.
				setTaskInfo_Type6 (45);
				break;
			
			case 5:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 2);
				break;
			
			case 6:
				setTaskInfo_Type1 (600, 3, 4);
				break;
			
			case 7:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 2, 2);
				break;
			
			case 8:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.TechnologyEnemy, 2, 2);
				break;
			
			case 9:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 2, 2);
				break;
			
			case 10:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 11:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.DogrobberEnemy, 1, 1);
				break;
			
			case 12:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 13:
				setTaskInfo_Type6 (50);
				break;
			
			case 14:
				setTaskInfo_Type3 (600, EnemyTypeEnum.HeavyEnemy, 2);
				break;
			
			case 15:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 16:
				setTaskInfo_Type1 (600, 1, 4);
				break;
			
			case 17:
			case 18:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 19:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.DogrobberEnemy, 2, 2);
				break;
			
			case 20:
				setTaskInfo_Type3 (600, EnemyTypeEnum.HeavyEnemy, 3);
				break;
			
			
			case 21:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 1, 1);
				break;
			
			case 22:
				setTaskInfo_Type4 (600, 4);
				break;
			
			case 23:
				setTaskInfo_Type6 (60);
				break;
			
			
			case 24:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 3, 3);
				break;
			
			case 25:
				setTaskInfo_Type4 (600, 3);
				break;
			
			case 26:
				setTaskInfo_Type1 (600, 1, 6);
				break;
			
			case 27:
				setTaskInfo_Type1 (600, 1, 4);
				break;
			
			case 28:
				// Two TechnologyEnemy headshots win. If one headshot and one body kill come first,
				// the type count reaches 2 while headshots stay at 1, so JudKill reports a loss.
				setTaskInfo_Type5 (600, EnemyTypeEnum.TechnologyEnemy, 2, EnemyTypeEnum.TechnologyEnemy, 1,
				               EnemyTypeEnum.TechnologyEnemy, 2);
				break;
			
			case 29:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 2, 2);
				break;
			
			case 30:
				setTaskInfo_Type4 (600, 3);
				break;
			
			case 31:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 1, 1);
				break;
			
			case 32:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 2, 2);
				break;
			
			case 33:
				setTaskInfo_Type6 (60);
				break;
			
			case 34:
				setTaskInfo_Type1 (600, 1, 8);
				break;
			
			case 35:
				setTaskInfo_Type5 (600, EnemyTypeEnum.DogrobberEnemy, 2, EnemyTypeEnum.DogrobberEnemy, 1,
				               EnemyTypeEnum.DogrobberEnemy, 2);
				break;
			
			case 36:
				setTaskInfo_Type4 (600, 3);
				break;
			
			
			case 37:
				setTaskInfo_Type1 (50, 1, 2);
				break;
			
			case 38:
				setTaskInfo_Type5 (600, EnemyTypeEnum.TechnologyEnemy, 2, EnemyTypeEnum.TechnologyEnemy, 1,
				               EnemyTypeEnum.TechnologyEnemy, 2);
				break;
			
			case 39:
				setTaskInfo_Type1 (600, 1, 4);
				break;
			
			case 40:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			}
		}
	}

	/// <summary>
	/// Largely the same table as U_3_T_1, with differences such as level 1 and the fail count at
	/// level 28.
	/// </summary>
	void U_4_T_1 ()
	{
		string level = PlayerPrefs.GetString ("_level");
		if (level != null) {
			int id = int.Parse (level);
			switch (id) {
			
			case 1:
				setTaskInfo_Type1 (600, 1, 1);
				break;
			case 2:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 1);
				break;
			
			case 3:
				setTaskInfo_Type5 (600, EnemyTypeEnum.JunGuan, 1, EnemyTypeEnum.JunGuan, 1,
				               EnemyTypeEnum.JunGuan, 1);
				break;
			
			case 4:
				setTaskInfo_Type6 (45);
				break;
			
			case 5:
				setTaskInfo_Type3 (600, EnemyTypeEnum.BombEnemy, 2);
				break;
			
			case 6:
				setTaskInfo_Type1 (600, 3, 4);
				break;
			
			case 7:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 2, 2);
				break;
			
			case 8:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.TechnologyEnemy, 2, 2);
				break;
			
			case 9:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 2, 2);
				break;
			
			case 10:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 11:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.DogrobberEnemy, 1, 1);
				break;
			
			case 12:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 13:
				setTaskInfo_Type6 (50);
				break;
			
			case 14:
				setTaskInfo_Type3 (600, EnemyTypeEnum.HeavyEnemy, 2);
				break;
			
			case 15:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 16:
				setTaskInfo_Type1 (600, 1, 4);
				break;
			
			case 17:
			case 18:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			
			case 19:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.DogrobberEnemy, 2, 2);
				break;
			
			case 20:
				setTaskInfo_Type3 (600, EnemyTypeEnum.HeavyEnemy, 3);
				break;
			
			
			case 21:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 1, 1);
				break;
			
			case 22:
				setTaskInfo_Type4 (600, 4);
				break;
			
			case 23:
				setTaskInfo_Type6 (60);
				break;
			
			
			case 24:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 3, 3);
				break;
			
			case 25:
				setTaskInfo_Type4 (600, 3);
				break;
			
			case 26:
				setTaskInfo_Type1 (600, 1, 6);
				break;
			
			case 27:
				setTaskInfo_Type1 (600, 1, 4);
				break;
			
			case 28:
				setTaskInfo_Type5 (600, EnemyTypeEnum.TechnologyEnemy, 2, EnemyTypeEnum.TechnologyEnemy, 1,
				               EnemyTypeEnum.TechnologyEnemy, 1);
				break;
			
			case 29:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 2, 2);
				break;
			
			case 30:
				setTaskInfo_Type4 (600, 3);
				break;
			
			case 31:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.MedicEnemy, 1, 1);
				break;
			
			case 32:
				setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 2, 2);
				break;
			
			case 33:
				setTaskInfo_Type6 (60);
				break;
			
			case 34:
				setTaskInfo_Type1 (600, 1, 8);
				break;
			
			case 35:
				setTaskInfo_Type5 (600, EnemyTypeEnum.DogrobberEnemy, 2, EnemyTypeEnum.DogrobberEnemy, 1,
				               EnemyTypeEnum.DogrobberEnemy, 2);
				break;
			
			case 36:
				setTaskInfo_Type4 (600, 3);
				break;
			
			
			case 37:
				setTaskInfo_Type1 (50, 1, 2);
				break;
			
			case 38:
				setTaskInfo_Type5 (600, EnemyTypeEnum.TechnologyEnemy, 2, EnemyTypeEnum.TechnologyEnemy, 1,
				               EnemyTypeEnum.TechnologyEnemy, 2);
				break;
			
			case 39:
				setTaskInfo_Type1 (600, 1, 4);
				break;
			
			case 40:
				setTaskInfo_Type1 (600, 1, 3);
				break;
			}
		}
	}
	//金币任务
	void moneyTask ()
	{
		// No escape limit (-1) and short timers. Example: level 1 needs 4 kills within 85 s, and
		// reaching 4 kills before then wins at once.
		string level = PlayerPrefs.GetString ("_level");
		if (level != null) {
			int id = int.Parse (level);
			switch (id) {
			case 1:
				setTaskInfo_Type1 (85, -1, 4);
				break;
			
			
			case 2:
				setTaskInfo_Type1 (60, -1, 5);
				break;
			
			
			case 3:
				setTaskInfo_Type1 (60, -1, 6);
				break;
			
			case 4:
				setTaskInfo_Type1 (60, -1, 7);
				break;
			
			case 5:
				setTaskInfo_Type1 (60, -1, 7);
				break;
			
			case 6:
				setTaskInfo_Type1 (60, -1, 8);
				break;
			}
		}
	}
	//每日任务
	void dayTask ()
	{
		// The daily task's goal depends on the daily gun returned by PlayerData.
		if (PlayerData.Instance.getDailyGun ().m_gunType == 3) {
			setTaskInfo_Type2 (600, 1, EnemyTypeEnum.JunGuan, 1, 1);
			return;
		}
		setTaskInfo_Type1 (90, -1, 5);
	}

	/// <summary>
	/// Levels cycle through kill-count, escape-limit (Type7) and survival (Type6) presets.
	/// </summary>
	void killTask ()
	{
		string level = PlayerPrefs.GetString ("_level");
		if (level != null) {
			int id = int.Parse (level);
			switch (id) {
			case 1:
				setTaskInfo_Type1 (120, -1, 6);
				break;
			
			case 2:
				setTaskInfo_Type7 (80, 10);
				break;
			
			case 3:
				setTaskInfo_Type6 (45);
				break;
			
			case 4:
				setTaskInfo_Type1 (60, -1, 7);
				break;
			
			case 5:
				setTaskInfo_Type7 (85, 8);
				break;
			
			case 6:
				setTaskInfo_Type6 (50);
				break;
			
			case 7:
				setTaskInfo_Type1 (60, -1, 12);
				break;
			
			case 8:
				setTaskInfo_Type7 (100, 6);
				break;
			
			case 9:
				setTaskInfo_Type6 (60);
				break;
			
			case 10:
				setTaskInfo_Type1 (60, -1, 16);
				break;
			
			case 11:
				setTaskInfo_Type7 (100, 8);
				break;
			
			case 12:
				setTaskInfo_Type6 (70);
				break;
			
			case 13:
				setTaskInfo_Type1 (50, -1, 13);
				break;
			
			case 14:
				setTaskInfo_Type7 (100, 7);
				break;
			
			case 15:
				setTaskInfo_Type6 (80);
				break;
			
			case 16:
				setTaskInfo_Type1 (45, -1, 15);
				break;
			
			case 17:
				setTaskInfo_Type7 (130, 2);
				break;
			
			case 18:
				setTaskInfo_Type6 (120);
				break;
			
			case 19:
				setTaskInfo_Type7 (150, 1);
				break;
			
			case 20:
				setTaskInfo_Type6 (150);
				break;
			}
		}
	}
	//boss任务
	void bossTask ()
	{
		int unit = PlayerPrefs.GetInt ("_unit");
		string level = PlayerPrefs.GetString ("_level");
		// The level string is parsed without the null check used by the other tables. Units other
		// than 1 to 3 set no goals.
		int id = int.Parse (level);
		switch (unit) {
		case 1:
			if (id == 3) {
				setTaskInfo_Type5 (600, EnemyTypeEnum.SnipeEnemy, 1, EnemyTypeEnum.SnipeEnemy, 1,
				               EnemyTypeEnum.SnipeEnemy, 1);
			} else {
				setTaskInfo_Type1 (600, 1, 1);
			}
			break;
		case 2:
			if (id == 1) {
				setTaskInfo_Type5 (600, EnemyTypeEnum.MedicEnemy, 1, EnemyTypeEnum.MedicEnemy, 1,
				               EnemyTypeEnum.MedicEnemy, 1);
			} else if (id == 2) {
				setTaskInfo_Type5 (600, EnemyTypeEnum.DogrobberEnemy, 1, EnemyTypeEnum.DogrobberEnemy, 1,
				               EnemyTypeEnum.DogrobberEnemy, 1);
			} else if (id == 3) {
				setTaskInfo_Type5 (600, EnemyTypeEnum.HeavyEnemy, 1, EnemyTypeEnum.HeavyEnemy, 1,
				               EnemyTypeEnum.HeavyEnemy, 1);
			} else if (id == 4) {
				setTaskInfo_Type5 (600, EnemyTypeEnum.JunGuan, 1, EnemyTypeEnum.JunGuan, 1,
				               EnemyTypeEnum.JunGuan, 1);
			} else {
				setTaskInfo_Type1 (600, 1, 1); 
			}
			break;
		case 3:
			if (id == 1) {
				setTaskInfo_Type5 (600, EnemyTypeEnum.SnipeEnemy, 1, EnemyTypeEnum.SnipeEnemy, 1,
				               EnemyTypeEnum.SnipeEnemy, 1);
			} else if (id == 2) {
				setTaskInfo_Type5 (600, EnemyTypeEnum.BombEnemy, 1, EnemyTypeEnum.BombEnemy, 1,
				               EnemyTypeEnum.BombEnemy, 1);
			} else if (id == 3) {
				setTaskInfo_Type5 (600, EnemyTypeEnum.SnipeEnemy, 1, EnemyTypeEnum.SnipeEnemy, 1,
				               EnemyTypeEnum.SnipeEnemy, 1);
			} else {
				setTaskInfo_Type1 (600, 1, 1); 
			}
			break;
		}

       
	}

	/// <summary>
	/// Only the time, the escape limit and the total kill goal change; because m_hasOther stays
	/// false, JudKillNum judges by m_hasKillNum.
	/// </summary>
	void setTaskInfo_Type1 (float taskInfo_SucTime, int taskInfo_failEscNum, int taskInfo_sucNormKillNum, bool taskInfo_runEndOfTime = false)
	{
		SucTime = taskInfo_SucTime;
		m_failEscNum = taskInfo_failEscNum;
		m_sucNormKillNum = taskInfo_sucNormKillNum;
		m_runEndOfTime = taskInfo_runEndOfTime;
	}

	/// <summary>
	/// The same enemy type is both the kill target and the escape target, with the escape limit
	/// fixed at 1. m_hasOtherEsc makes taskInfo_failEscNum irrelevant to JudEsc.
	/// </summary>
	void setTaskInfo_Type2 (float taskInfo_SucTime, int taskInfo_failEscNum, EnemyTypeEnum taskInfo_Type, 
	                        int taskInfo_killTypeNum, int taskInfo_sucNormKillNum, bool taskInfo_runEndOfTime = false)
	{
		SucTime = taskInfo_SucTime;
		m_failEscNum = taskInfo_failEscNum;
		m_sucKillType = taskInfo_Type;
		m_killTypeNum = taskInfo_killTypeNum;
		m_EscType = taskInfo_Type;
		m_EscTypeNum = 1;
		m_hasOther = true;
		
		m_sucNormKillNum = taskInfo_sucNormKillNum;
		m_runEndOfTime = taskInfo_runEndOfTime;
		m_hasOtherEsc = true;
		m_hasOther = true;
		m_judLast = true;
		m_killNumberType = 5;
	}

	/// <summary>
	/// A per-type kill goal with a Person death as the failure. m_judLast stays false, so a Person
	/// kill ends the level through PersonOrBombGameOver before success is checked.
	/// </summary>
	void setTaskInfo_Type3 (float taskInfo_SucTime, EnemyTypeEnum taskInfo_Type, int taskInfo_killTypeNum, bool taskInfo_runEndOfTime = false)
	{
		SucTime = taskInfo_SucTime;
		m_failDeathType = EnemyTypeEnum.Person;
		m_failDeathNum = 1;
		m_hasOther = true;
		m_runEndOfTime = taskInfo_runEndOfTime;
		m_sucKillType = taskInfo_Type;
		m_killTypeNum = taskInfo_killTypeNum;
		m_killNumberType = 5;
	}

	/// <summary>
	/// Total-kill goal with Person-death failure. m_hasOther stays false, so JudKillNum uses
	/// m_sucNormKillNum.
	/// </summary>
	void setTaskInfo_Type4 (float taskInfo_SucTime, int taskInfo_sucNormKillNum, bool taskInfo_runEndOfTime = false)
	{
		SucTime = taskInfo_SucTime;
		m_failDeathType = EnemyTypeEnum.Person;
		m_failDeathNum = 1;
		
		m_runEndOfTime = taskInfo_runEndOfTime;
		m_sucNormKillNum = taskInfo_sucNormKillNum;
	}

	/// <summary>
	/// Headshot goal of one type, per-type escape failure and per-type death failure judged after
	/// success (m_judLast). The copy into m_sucNormKillNum has no effect on JudKillNum while
	/// m_hasOther is true.
	/// </summary>
	void setTaskInfo_Type5 (float taskInfo_SucTime, EnemyTypeEnum taskInfo_KillType, int taskInfo_killHeadNum, 
	                        EnemyTypeEnum taskInfo_EscType, int taskInfo_EscNum, EnemyTypeEnum taskInfo_FailType, 
	                        int taskInfo_FailNum, bool taskInfo_runEndOfTime = false)
	{
		SucTime = taskInfo_SucTime;
		m_killHeadType = taskInfo_KillType;
		m_KillHeadTypeNum = taskInfo_killHeadNum;
		m_EscType = taskInfo_EscType;
		m_EscTypeNum = taskInfo_EscNum;
		m_sucNormKillNum = taskInfo_killHeadNum;
		m_failDeathType = taskInfo_FailType;
		m_failDeathNum = taskInfo_FailNum;
		m_runEndOfTime = false;
		m_hasOtherEsc = true;
		m_hasOther = true;
		m_judLast = true;
		m_killNumberType = 4;
	}

	/// <summary>
	/// Survival: the success checks hold from the start, but m_stopSuc holds the win back until the
	/// countdown ends. A Person kill before then loses.
	/// </summary>
	void setTaskInfo_Type6 (float taskInfo_SucTime)
	{
		SucTime = taskInfo_SucTime;
		m_failDeathType = EnemyTypeEnum.Person;
		m_runEndOfTime = false;
		m_failDeathNum = 1;
		m_sucNormKillNum = -1;
		m_stopSuc = true;
		m_killNumberType = 3;
	}

	/// <summary>
	/// Wins when the timer runs out, and loses earlier once m_escNum reaches taskInfo_EscNum.
	/// </summary>
	void setTaskInfo_Type7 (float taskInfo_SucTime, int taskInfo_EscNum)
	{
		SucTime = taskInfo_SucTime;
		
		m_failEscNum = taskInfo_EscNum;
		m_sucNormKillNum = -1;
		m_stopSuc = true;
		m_runEndOfTime = false;
		m_killNumberType = 2;
	}
	
	/// <summary>
	/// Example: with type 5, m_sucKillType JunGuan, one JunGuan killed and a goal of 2, it returns
	/// "(1/2)". Type 3 returns an empty string.
	/// </summary>
	public string killNumberStr ()
	{
		string formStr = string.Empty;
		switch (m_killNumberType) {
		case 1:
			formStr = string.Format (m_format, KillNumber, m_sucNormKillNum);
			break;
		case 2:
			formStr = string.Format (m_format, EscNumber, m_failEscNum);
			break;
		case 3:
			break;
		case 4:
			formStr = string.Format (m_format, KillEveryHeadNumber [0, (int)m_killHeadType - 1], m_KillHeadTypeNum);
			break;
		case 5:
			formStr = string.Format (m_format, m_everyType [0, (int)m_sucKillType - 1], m_killTypeNum);
			break;
		}
		return formStr;
	}

	void Update ()
	{
		// While paused only m_backTime moves, so paused time is never taken off m_leftTime.
		if (GameControl.getInstance.GameStatus != GameControl.enGameStatus.pause) {
			float elapsed = Time.time - m_backTime;
			m_backTime = Time.time;

			m_leftTime -= elapsed;
			if (EnemyController.getInstance.Borns != null) {
				foreach (BornEnemy est in EnemyController.getInstance.Borns.Values) {
					// A spawner with a positive limit stays off until the total non-Person kill
					// count reaches it. Example: m_limitNum 5 switches on with the fifth kill. The
					// est test also skips destroyed Unity objects.
					if (est && !est.m_canBorn && est.m_limitNum > 0 && est.m_limitNum <= m_hasKillNum) {
						est.m_isBornAuto = true;
						est.m_canBorn = true;
					}
				}
			}

			// SetType runs first, so a win it records is passed on by CheckStates in the same
			// frame.
			SetType ();
			CheckStates ();

		} else {
			m_backTime = Time.time;
		}
	}

	void CheckStates ()
	{
		// Nothing is done when the game ended while the result is still open.
		if(m_gameType == 0 && GameControl.getInstance.GameStatus == GameControl.enGameStatus.gameover) {
			return;
		}
		if(GameControl.getInstance.GameStatus != GameControl.enGameStatus.gameover) {
			// A win from JudKill does not set gameover itself. This call ends the level, once,
			// unless m_isShoot is set.
			if(m_gameType == 1 && !m_isShoot && !_isPersonOrBombGameOvered){
				_isPersonOrBombGameOvered = true;
				GameControl.getInstance.PersonOrBombGameOver();
			}
		}
	}
	//统计信息

	public void addData (EnemyTypeEnum type, int killType)
	{
		// A DestoryDeath counts as an escape and returns before any kill counter changes.
		// Otherwise a headshot or bomb death also counts as a kill, so one NormalEnemy headshot
		// raises m_killHeadNum, its head slot, m_hasKillNum and m_everyType. Person deaths go only
		// into the per-type arrays.
		if (killType == (int)EnumDeath.DestoryDeath) {
			m_everyTpeEsc [(int)type - 1] ++;
			if (type != EnemyTypeEnum.Person) {
				m_escNum++;
			}
			return;
		}
		int index = 0;
		if (killType == (int)EnumDeath.KillHeadDeath) {
			if (type != EnemyTypeEnum.Person) {
				m_killHeadNum++;
			}
			m_everyTypeKillHead [index, (int)type - 1] ++;
		}
		if (killType == (int)EnumDeath.BombDeath) {
			m_everyBomb [(int)type - 1] ++;
			if (type != EnemyTypeEnum.Person) {
				m_hasBomb++;
			}
		}
	
		if (type != EnemyTypeEnum.Person) {
			m_hasKillNum++;
		}
		m_everyType [index, (int)type - 1] ++;
	}

	public void testAddData (EnemyTypeEnum type, int killType)
	{
		// Mirrors addData into the pending counters, ignoring escapes. Values build up until
		// TestKill calls initTest.
		if(killType == (int)EnumDeath.DestoryDeath) {
			return;
		}
		int index = 0;
		if (killType == (int)EnumDeath.KillHeadDeath) {
			if (type != EnemyTypeEnum.Person) {
				m_testKillHeadNum++;
			}
			m_testEveryTypeKillHead [index, (int)type - 1] ++;
		}
		if (killType == (int)EnumDeath.BombDeath) {
			m_testEveryBomb [(int)type - 1] ++;
			if (type != EnemyTypeEnum.Person) {
				m_testHasBomb++;
			}
		}
		
		if (type != EnemyTypeEnum.Person) {
			m_testHasKillNum++;
		}
		m_testEveryType [index, (int)type - 1] ++;
	}


	public void AddDouble (int num)
	{
		// Negative counts are ignored.
		if (num >= 0) {
			m_doubleKill += num;
		}
	}

	//判定
	//设置时间没到就失败,-1不设置时间
	void SetType ()
	{
		// Example: with m_runEndOfTime false and 600 s, reaching the kill goal at 120 s wins at
		// once. With it true, nothing is judged until m_leftTime reaches zero.
		if (m_runEndOfTime) {
			if (m_sucTime > 0) {
				if (m_leftTime <= 0) {
					JudKill ();
					// JudKill gets the first say at timeout; only a result it leaves open is
					// settled by the timer.
					if (m_gameType == 0) {
						m_isEndTime = true;
						// At timeout, survival tasks win and all others lose.
						if (m_stopSuc) {
							m_gameType = 1;
							GameControl.getInstance.GameStatus = GameControl.enGameStatus.gameover;
						} else {
							m_gameType = 2;
							GameControl.getInstance.GameStatus = GameControl.enGameStatus.gameover;
						}
					}
				}
			}
		} else {
			JudKill ();
			// The timer applies only while the result is open and a time limit is set.
			if (m_gameType == 0 && m_sucTime > 0) {
				if (m_leftTime <= 0) {
					m_isEndTime = true;
					if(m_stopSuc) {
						m_gameType = 1;
						GameControl.getInstance.GameStatus = GameControl.enGameStatus.gameover;
					}else {
						m_gameType = 2;
						GameControl.getInstance.GameStatus = GameControl.enGameStatus.gameover;
					}
				}
			}
		}
	}

	bool JudEsc ()
	{
		// The per-type limit uses >=, so a limit of 1 fails on the first escape of that type.
		if (m_hasOtherEsc) {
			if (m_EscTypeNum < 0) {
				return false;
			}
			if (m_everyTpeEsc [(int)m_EscType - 1] >= m_EscTypeNum) {
				return true;
			}
			return false;
		} 
		// Without a per-type limit, only a positive total limit can fail the level.
		if (m_failEscNum > 0) {
			if (m_escNum >= m_failEscNum) {
				return true;
			}
			return false;
		}
		return false;
	}

	bool JudKillHead ()
	{
		// A missing goal returns true so it does not block the combined success check in JudKill.
		if (m_hasOther) {
			if (m_sucKillHeadNum > 0) {
				if (KillHeadNumber >= m_sucKillHeadNum) {
					return true;
				}
				return false;
			}
			if (m_KillHeadTypeNum > 0) {
				if (KillEveryHeadNumber [0, (int)m_killHeadType - 1] >= m_KillHeadTypeNum) {
					return true;
				}
				return false;
			}
			return true;
		}
		return true;
	}

	bool TestJudKillHead ()
	{
		if (m_hasOther) {
			if (m_sucKillHeadNum > 0) {
				// Same as JudKillHead with the pending counts added, to predict whether the
				// current shot completes the goal.
				if (KillHeadNumber + m_testKillHeadNum >= m_sucKillHeadNum) {
					return true;
				}
				return false;
			}
			if (m_KillHeadTypeNum > 0) {
				if (KillEveryHeadNumber [0, (int)m_killHeadType - 1] + 
					m_testEveryTypeKillHead [0, (int)m_killHeadType - 1] >= m_KillHeadTypeNum) {
					return true;
				}
				return false;
			}
			return true;
		}
		return true;
	}

	bool JudKillBomb ()
	{
		// The total bomb goal takes precedence over the per-type one. With neither set, or
		// m_hasOther false, it passes.
		if (m_hasOther) {
			if (m_sucBombNum > 0) {
				if (m_hasBomb >= m_sucBombNum) {
					return true;
				}
				return false;
			}
			if (m_bombNum > 0) {
				if (m_everyBomb [(int)m_bombType - 1] >= m_bombNum) {
					return true;
				}
				return false;
			}
			return true;
		}
		return true;
	}

	bool TestJudKillBomb ()
	{
		if (m_hasOther) {
			if (m_sucBombNum > 0) {
				if (m_hasBomb + m_testHasBomb  >= m_sucBombNum) {
					return true;
				}
				return false;
			}
			if (m_bombNum > 0) {
				if (m_everyBomb [(int)m_bombType - 1] + m_testEveryBomb [(int)m_bombType - 1] >= m_bombNum) {
					return true;
				}
				return false;
			}
			return true;
		}
		return true;
	}

	bool JudKillNum ()
	{
		// A per-type goal takes precedence. The total goal applies only when no type goal is set
		// and m_hasOther is false.
		if (m_killTypeNum > 0) {
			if (m_everyType [0, (int)m_sucKillType - 1] >= m_killTypeNum) {
				return true;
			}
			return false;
		}
		if (m_sucNormKillNum > 0 && !m_hasOther) {
			if (m_hasKillNum >= m_sucNormKillNum) {
				return true;
			}
			return false;
		}
		return true;
	}

	bool failKill ()
	{
		if (m_failDeathNum > 0) {
			// m_everyType counts every non-escape death, so headshots and bomb deaths of the fail
			// type also count toward this limit.
			if (m_everyType [0, (int)m_failDeathType - 1] >= m_failDeathNum) {
				return true;
			}
			return false;
		}
		return false;
	}

	bool TestJudKillNum ()
	{
		if (m_killTypeNum > 0) {
			if (m_everyType [0, (int)m_sucKillType - 1] + m_testEveryType [0, (int)m_sucKillType - 1] >= m_killTypeNum) {
				return true;
			}
			return false;
		}
		if (m_sucNormKillNum > 0 && !m_hasOther) {
			if (m_hasKillNum + m_testHasKillNum >= m_sucNormKillNum) {
				return true;
			}
			return false;
		}
		return true;
	}

	public void TestKill ()
	{
		// Example: a shot with 3 pending kills adds 3 to m_doubleKill; a single kill adds nothing.
		if (m_testHasKillNum >= 2) {
			AddDouble (m_testHasKillNum);
		}
		// Once m_isFinalGun is set it stays set. Later shots still add combos, and their pending
		// counts are cleared too.
		if (m_isFinalGun) {
			initTest ();
			return;
		}
		// Predicts completion from the real plus pending counts. Failure conditions are not
		// considered, and survival tasks are excluded.
		if (TestJudKillHead () && TestJudKillBomb () && TestJudKillNum () && !m_stopSuc) {
			m_isFinalGun = true;
			//任务完成 判定不刷新
			initTest ();
			return;
		}
		initTest ();
	}

	void JudKill ()
	{
		// An escape failure ends the game at once and wins over any success in the same frame.
		if (JudEsc ()) {
			m_gameType = 2;
			GameControl.getInstance.GameStatus = GameControl.enGameStatus.gameover;
			return;
		}
		// Without m_judLast, a fail-type death loses before success is checked. GameStatus is left
		// to PersonOrBombGameOver.
		if (failKill () && !m_judLast) {
			m_gameType = 2;
			if (!_isPersonOrBombGameOvered) {
				_isPersonOrBombGameOvered = true;
				GameControl.getInstance.PersonOrBombGameOver ();
			}
			return;
		}
		if (JudKillHead () && JudKillBomb () && JudKillNum ()) {
			// Survival tasks keep waiting here until the countdown sets m_isEndTime.
			if(m_stopSuc && !m_isEndTime) {
				return;
			}
			// Only records the win; CheckStates or the timeout branch in SetType ends the game.
			m_gameType = 1;
			return;
		}
		
		// With m_judLast, a death of the fail type loses only when the success checks did not pass
		// in the same pass.
		if (failKill () && m_judLast) {
			m_gameType = 2;
			GameControl.getInstance.GameStatus = GameControl.enGameStatus.gameover;
			return;
		}
	}


	void initTest ()
	{
		m_testHasKillNum = 0;
		m_testKillHeadNum = 0;
		m_testHasBomb = 0;
		m_testEveryType = null;
		m_testEveryTypeKillHead = null;
		m_testEveryBomb = null;
		// Fresh arrays replace the pending per-type counts. Only row 0 of the two-row arrays is
		// used.
		m_testEveryType = new int[2, 11];
		m_testEveryTypeKillHead = new int[2, 11];
		m_testEveryBomb = new int[11];
	}
}
