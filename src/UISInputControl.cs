/*
 * Runs a level-select menu. Start hides the start panel, and each frame Update tilts the person,
 * lightning, smoke and background objects sideways with the device's accelerometer. SwitchLevel_1
 * and SwitchLevel_2 store the chosen mode, and the select_n methods write "_level" and "_type" to
 * PlayerPrefs. StartItem then loads the loading scene. A select_n called before any SwitchLevel
 * reads _SwitchNum as -1, takes the else label and stores -1 as "_type".
 */
using UnityEngine;

public class UISInputControl : MonoBehaviour {
	
	public  UIPanel m_SwitchPanel;//选择界面
	public  UIPanel m_StartPanel;//开始界面
	
	public  UITexture m_DetailTexture;//右侧的详细贴图
	public  Texture m_Texture_1;
	public  Texture m_Texture_2;
	
	public  UILabel m_Label_1;	
	public  UILabel m_Label_3;
	
	public UISprite m_tempFive;

	//
	//单键处理：
	//
	public GameObject m_person; //人走动画
	public GameObject m_person_lei; //人闪电动画
	public GameObject m_yan;//烟雾处理
	public GameObject m_bg;//背景图片
	//
	private float m_x_py = 0.1f;
	private float m_bg_py = 0.05f;

	private float m_x;//目标坐标x
	private float m_lei_x;
	private float m_yan_x;
	private float m_bg_x;

	private Vector3 m_oldPosition	= new Vector3(0f,0f,0f);//目标坐标
	private Vector3 m_oldLei	= new Vector3(0f,0f,0f);
	private Vector3 m_oldyan	= new Vector3(0f,0f,0f);
	private Vector3 m_oldbg	= new Vector3(0f,0f,0f);
	/// <summary>
	/// Set once the four objects' starting positions have been captured, so later tilt offsets are
	/// measured from that fixed base.
	/// </summary>
	private bool m_isFirst = false;
	
	/// <summary>
	/// Holds 0 until SwitchLevel_1 or SwitchLevel_2 runs; _SwitchNum reports 0 as -1.
	/// </summary>
	private int m_switch_level = 0;//选关

	private static UISInputControl _instance;

	/// <summary>
	/// Finds the component in the scene on first use and caches it; with none present it logs an
	/// error and returns null.
	/// </summary>
	public static UISInputControl getInstance {
		get {
			if( _instance == null ) {
				_instance = (UISInputControl)FindObjectOfType(typeof(UISInputControl));
				if( _instance == null ) {
					Debug.LogError("There needs to be one active UISInputControl script on a GameObject in your scene.");
				}
			}
			
			return _instance;
		}
	}

	void Start ()
	{
		GameStart();
	}

	void Update ()
	{
		phyMove();
	}

	/// <summary>
	/// 游戏开始
	/// 隐藏开始界面
	/// </summary>
	private void GameStart ()
	{
		//关闭开始的图片
		m_StartPanel.alpha=0;
	}
	
	/// <summary>
	/// 关卡选择
	/// </summary>
	public void SwitchLevel_1()
	{		
		//选择
		_SwitchNum=1;
		// Unity's object bool check skips this when the sprite is unassigned or destroyed. The
		// sprite is shown in mode 1, where select_5 acts, and hidden in mode 2, where it does
		// nothing.
		if(m_tempFive)
		{
			m_tempFive.enabled = true;
		}

		//1-------------------
		m_DetailTexture.mainTexture=m_Texture_1;		
		m_Label_1.text="60秒杀死10个敌人士兵";		
		m_Label_3.text="180";

		if(_SwitchNum==1)
		{
			m_Label_1.text="60秒杀死1个敌人士兵";
		}
		else
		{
			m_Label_1.text="60秒杀死5个敌人士兵";
		}

		// "_type" is saved as the mode number, 1 here, next to the level string.
		PlayerPrefs.SetString("_level","1");
		PlayerPrefs.SetInt("_type",_SwitchNum);
	}
	/// <summary>
	/// 关卡选择
	/// </summary>
	public void SwitchLevel_2()
	{	
		//选择
		_SwitchNum=2;
		if(m_tempFive)
		{
			m_tempFive.enabled = false;
		}

		//1-------------------
		m_DetailTexture.mainTexture=m_Texture_2;		
		m_Label_1.text="杀死2个敌人士兵";		
		m_Label_3.text="200";
		
		if(_SwitchNum==1)
		{
			m_Label_1.text="60秒杀死1个敌人士兵";
		}
		else
		{
			m_Label_1.text="60秒杀死5个敌人士兵";
		}
		
		PlayerPrefs.SetString("_level","1");
		PlayerPrefs.SetInt("_type",_SwitchNum);
	}	
	
	
	/// <summary>
	/// 开始游戏
	/// </summary>
	public void StartItem()
	{
		// The target scene name is stored in g_LoadName._LoadName before the shared loading scene
		// is loaded.
		g_LoadName._LoadName="ErPaoShou";
		Application.LoadLevel("LoadingScene");
		
		
	}

	/// <summary>
	/// 首页摄像头摆动
	/// </summary>
	private void phyMove(){
		// Runs on the first frame on which all four objects are assigned, then never again because
		// m_isFirst stays true.
		if (m_person!=null &&!m_isFirst&& m_person_lei!=null&& m_yan!=null&& m_bg!=null) {
			m_oldPosition	= new Vector3(m_person.transform.position.x, m_person.transform.position.y, m_person.transform.position.z);
			m_oldLei	= new Vector3(m_person_lei.transform.position.x, m_person_lei.transform.position.y, m_person_lei.transform.position.z);
			m_oldyan	= new Vector3(m_yan.transform.position.x, m_yan.transform.position.y, m_yan.transform.position.z);
			m_oldbg	= new Vector3(m_bg.transform.position.x, m_bg.transform.position.y, m_bg.transform.position.z);
			m_isFirst = true;
		}
		if (m_person!=null && m_person_lei!=null&& m_yan!=null && m_bg!=null) {
			//求人物x
			float add		= 0f;
			// The person and lightning shift with the tilt at 0.1 per unit, while smoke and
			// background shift the opposite way at 0.05. For example, acceleration.x of 0.5 moves
			// the person +0.05 and the background -0.025.
			add				= Input.acceleration.x*m_x_py;
			// Each offset is added to the captured base, not to the current position, so it does
			// not build up and the objects return to the base when the device is level.
			m_x	= add+m_oldPosition.x;
			m_lei_x	= add+m_oldLei.x;
			//求背景x
			float bg_add		= 0f;
			bg_add				= -Input.acceleration.x*m_bg_py;
			m_yan_x	= bg_add+m_oldyan.x;
			m_bg_x	= bg_add+m_oldbg.x;

			
			// Only x changes; y and z keep their current values.
			m_person.transform.position = new Vector3(m_x, m_person.transform.position.y, m_person.transform.position.z);
			m_person_lei.transform.position = new Vector3(m_lei_x, m_person_lei.transform.position.y, m_person_lei.transform.position.z);
			m_yan.transform.position = new Vector3(m_yan_x, m_yan.transform.position.y, m_yan.transform.position.z);
			m_bg.transform.position = new Vector3(m_bg_x, m_bg.transform.position.y, m_bg.transform.position.z);
		}
	}

	private int _SwitchNum
	{
		get
		{
			// Any value of zero or below reads as -1, so an unset mode is never reported as 0.
			if(m_switch_level>0)
			{
				return m_switch_level;
			}
			return -1;
		}
		
		set
		{
			m_switch_level=value;
		}
	}
	
	/// <summary>
	/// 选择tem1
	/// </summary>
	public void select_1()
	{
		// The label depends on the mode chosen earlier; the level string is fixed for each
		// select_n.
		if(_SwitchNum==1)
		{
			m_Label_1.text="60秒杀死1个敌人士兵";
		}
		else
		{
			m_Label_1.text="60秒杀死5个敌人士兵";
		}
		
		PlayerPrefs.SetString("_level","1");
		PlayerPrefs.SetInt("_type",_SwitchNum);
		
	}
	/// <summary>
	/// 选择tem2
	/// </summary>
	public void select_2()
	{
		if(_SwitchNum==1)
		{
			m_Label_1.text="60秒爆头杀死一名军官";
		}
		else
		{
			m_Label_1.text="60秒杀死10个敌人士兵";
		}
		
		PlayerPrefs.SetString("_level","2");
		PlayerPrefs.SetInt("_type",_SwitchNum);
		
	}

	/// <summary>
	/// 选择tem3
	/// </summary>
	public void select_3()
	{
		if(_SwitchNum==1)
		{
			m_Label_1.text="60秒油桶杀死2个敌人士兵";
		}
		else
		{
			m_Label_1.text="90秒敌人士兵逃跑小于7名";
		}
		
		PlayerPrefs.SetString("_level","3");
		PlayerPrefs.SetInt("_type",_SwitchNum);
		
	}

	/// <summary>
	/// 选择tem4
	/// </summary>
	public void select_4()
	{
		if(_SwitchNum==1)
		{
			m_Label_1.text="60秒杀死2个敌人士兵,并保证群众安全";
		}
		else
		{
			m_Label_1.text="90秒保证群众安全";
		}
		
		PlayerPrefs.SetString("_level","4");
		PlayerPrefs.SetInt("_type",_SwitchNum);
		
	}

	/// <summary>
	/// 选择tem5
	/// </summary>
	public void select_5()
	{
		// In mode 2 nothing is shown or saved, so the PlayerPrefs keep whatever the last selection
		// wrote.
		if(_SwitchNum==1)
		{
			m_Label_1.text="60秒杀死2个敌人狙击手";
			PlayerPrefs.SetString("_level","5");
			PlayerPrefs.SetInt("_type",_SwitchNum);
		}
	}
	
	
}
