/*
 * Runs the menu screen outside levels. It switches between the start, achievement, shop, gun show,
 * gun upgrade, kill task and kill task award panels, and records the current one in _PanelNow so
 * UIS_BackItem can choose where "back" leads. Each frame, Update refreshes the top bar and
 * rebuilds the task card when m_MapSwitch.unit changes. After a 0.5 s delay it opens queued
 * pop-ups one at a time, using the shared m_isShow flag that UICallBack clears. Dialog prefabs are
 * instantiated under m_UIRoot on first use and then reused. Starting a level writes type, level,
 * map time and unit to PlayerPrefs and loads "LoadingScene"; the next Start reads "_typeIn" and
 * "_switchIn" back to restore the mode and entry panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UISwitchInputControl : MonoBehaviour {
	
	/// <summary>
	/// Panel ids held in _PanelNow and switched on by UIS_BackItem. PANEL_NULL is also the default
	/// value of the int field, and back navigation only logs an error for it.
	/// </summary>
	private const int PANEL_NULL = 0;
	private const int PANEL_START = 1;
	private const int PANEL_ACHIEVEMENT = 2;
	private const int PANEL_SHOP = 3;
	private const int PANEL_GUN_SHOW = 4;
	private const int PANEL_GUN_UPDATE = 5;
	private const int PANEL_KILL_TASK = 6;
	private const int PANEL_KILL_TASK_AWARD = 7;
	private const int PANEL_KILL_TASK_AWARD2 = 8;
	
	private GameFunc _GameFuc;
	public Transform m_UIRoot;
	
	public GameObject GunShowObj;
	public GameObject m_StartPanelObj;
	public GameObject m_SwitchPanelObj;
	public GameObject m_KillTaskObj;
	public GameObject m_AchievementPanelObj;
	/// <summary>
	/// Each private m_UI_ field holds the instance created from the public prefab field above it.
	/// It stays null until that dialog is first shown, and that instance is reused after that.
	/// </summary>
	private GameObject m_UI_AchievementPanelObj;
	public GameObject m_ShopPanelObj;
	private GameObject m_UI_ShopPanelObj;
	public GameObject m_GunBasicObj;
	public GameObject m_GunUpdatePanelObj;
	public GameObject m_GunChangePanelObj;
	public GameObject m_GunChangeBtnsObj;
	public GameObject m_KillTaskPanelObj;
	public GameObject m_TopPanelObj;
	
	public GameObject m_BossShowObj;
	private GameObject m_UI_BossShowObj;
	public GameObject m_KillTaskAwardObj;
	private GameObject m_UI_KillTaskAwardObj;
	public GameObject m_EnergyTishiObj;
	private GameObject m_UI_EnergyTishiObj;
	public GameObject m_HaiqingTishiObj;
	private GameObject m_UI_HaiqingTishiObj;
	
	public GameObject m_shengjisucObj;
	public GameObject m_attrNotEnough;
	private GameObject m_UI_attrNotEnough;
	/// <summary>
	/// Handed once to the AttrNotEnoughManage component as its m_enter, when the attribute dialog
	/// is first created in UIS_ShowAttrNotEnough.
	/// </summary>
	public EnterAttrItemManage[] m_attrNotEnoughManage;
	
	public GameObject m_gunName;
	public GameObject m_dailyMapGunObj;
	
	public GameObject m_LevelUpObj;
	private GameObject m_UI_LevelUpObj;
	public GameObject m_newTaskObj;
	private GameObject m_UI_newTaskObj;
	public GameObject m_taskUnlockObj;
	private GameObject m_UI_taskUnlockObj;
	
	public GameObject m_achievementShanObj;
	
	public GameObject m_TuiJianObj;
	public GameObject m_GetGoodsObj;
	private GameObject m_UI_GetGoodsObj;
	
	public GameObject m_HasGunObj;
	
	public KillShowAward m_killShowAward;
	public AchievementNum m_achievementNum;
	public EnterAttrUpdateManage m_GunUpdateAttr;
	public UIPlaySound m_sound;
	
	public GameObject m_mainJobStartObj;
	public GameObject m_killJobStartObj;
	public GameObject m_snipJobStartObj;
	public GameObject m_dailyJobStartObj;
	public GameObject m_moneyJobStartObj;
	public GameObject m_finishJobStartObj;
	public GameObject m_lockJobStartObj;
	
	public GameObject m_StartBtnObj;
	
	public GameObject m_ShowMessage;
	private GameObject m_UI_ShowMessage;
	
	public UILabel m_TopLevelLabel;
	public UILabel m_TopGoldLabel;
	public UILabel m_TopMoneyLabel;
	public Transform m_LevelTop;
	
	public GoodsList m_goodsList;
	public KillTaskManage m_killTaskManage;
	
	/// <summary>
	/// One object per energy slot in the top bar. Every entry is activated and coloured by
	/// TopPanelDataInit and UserDataUpdate according to the current and maximum energy.
	/// </summary>
	public List<GameObject> m_TopBloods = new List<GameObject>();
	
	private string _startGameScene;
	
	/// <summary>
	/// Energy count at the last full redraw. UserDataUpdate recolours the slots only while
	/// PlayerData.Instance.EnergyNum differs from it.
	/// </summary>
	private int m_oldEnergy;
	
	/// <summary>
	/// True while a dialog opened from here (or flagged via isShow) is up. While it is set,
	/// showAllAlert opens nothing and Escape does not open the exit dialog. Dialog end callbacks
	/// clear it through UICallBack.
	/// </summary>
	private bool m_isShow;
	
	public ShowGunControl m_showGun;
	
	public UISceneMapSwitch m_MapSwitch;
	
	public UILabel m_EggLabel;
	
	/// <summary>
	/// alertIsShow keeps the delayed ShowObject coroutine from being started more than once.
	/// showAlert turns true when that delay ends, and from then on UserDataUpdate calls
	/// showAllAlert every frame.
	/// </summary>
	private bool showAlert;
	private bool alertIsShow;
	
	public GameObject m_exitObj;
	private GameObject m_UI_exitObj;
	/// <summary>
	/// Mirrors the "bgMusic" preference; a value of 1 mutes m_source_horns.
	/// </summary>
	int m_bgMusic;
	public AudioSource m_source_horns;
	
	public GuideManage m_guideManage;
	
	public BackButton m_backButton;
	
	public GameObject m_SevenDay;
	private GameObject m_UI_SevenDay;
	public GameObject m_setting;
	private GameObject m_UI_setting;
	
	public MapType _type;
	public EnterAttrUpdateManage m_UpdateManage;
	
	public GameObject m_xinshou;
	public GameObject m_chuji;
	
	public GameObject m_LiBaoPanelObj;
	private GameObject m_UI_LiBaoPanelObj;
	
	private static UISwitchInputControl _instance;
	/// <summary>
	/// Lets Update hide m_GunChangePanelObj exactly once, on its first call.
	/// </summary>
	private bool m_disableGunPanel = false;
	/// <summary>
	/// Set at the end of Start so the entry panel is chosen in the first Update. By then, every
	/// component active at scene load has run its Start.
	/// </summary>
	private bool m_SwtichInReSet = false;
	
	/// <summary>
	/// Ensures m_MapSwitch.SwtichMove to the player's region is called only on the first
	/// UIS_StartItem.
	/// </summary>
	private bool _isSwitchMove = true;
	
	/// <summary>
	/// Time.time at which Update next rebuilds the top bar in full. It starts at 0, so the first
	/// Update rebuilds at once and then every 5 s.
	/// </summary>
	private float _TopPanelUpdateTime;
	
	/// <summary>
	/// Last map unit that triggered a task card rebuild in UserDataUpdate. It starts at 0, so the
	/// first selected unit other than 0 or -1 triggers a rebuild.
	/// </summary>
	private int old_nunit;
	private int _PanelNow;
	/// <summary>
	/// True once energy has been taken for the pending level (snip via UIS_ToBossItem, daily in
	/// UIS_StartGameItem). UIS_StartGameItem passes it to startGame and then resets it.
	/// </summary>
	private bool t_hasCastEnergy;
	/// <summary>
	/// Zero-based level indices. UIS_StartGameItem adds 1 to them when it writes "_level".
	/// </summary>
	private int _MoneyLevel;
	private int _KillLevel;
	private AttrNotEnoughManage _AttrNotEnoughManage;
	private SevenDayUI _SevenDayUI;
	private SettingManage _SettingManage;
	private KillTaskAwardGrid _KillTaskAwardGrid;
	private UISprite _startBtnSprite;
	private UIButton _startBtn;
	private ShowMessage _showMessage;
	private HasGunGetGoodsManage _GunGetGoods;
	private GetGoodsManage _GetGoodsManage;
	private LibaoManage _LibaoManage;
	
	/// <summary>
	/// Finds the first active instance on first access and caches it. If none exists, it logs a
	/// message and returns null, so callers must handle null.
	/// </summary>
	public static UISwitchInputControl getInstance {
		get {
			if (_instance==null) {
				_instance = (UISwitchInputControl) FindObjectOfType(typeof(UISwitchInputControl));
				if (_instance == null) {
					Debug.Log("There needs to be one active UISwitchInputControl script on a GameObject in your scene.");
				}
			}

			return _instance;
		}
	}
	

	private ExitGame _ExitGame;
	
	void Start () {
		
		// _GameFuc must be set here before Update or any panel method calls ObjSetActive through
		// it.
		_GameFuc = GameFunc.getInstance;
		
		BgAudioInit();
		
		TopPanelDataInit();
		
		_isSwitchMove = true;
		
		// "_typeIn" is written by UIS_StartGameItem as (int)_type before a level loads. Values 0
		// to 4 select a mode here, and anything else logs and falls back to MainMap.
		int type = PlayerPrefs.GetInt("_typeIn");
		switch (type) {
			case 0:
			_type = MapType.MainMap;
			break;
			
			case 1:
			_type = MapType.MoneyMap;
			break;
			
			case 2:
			_type = MapType.KillMap;
			break;
			
			case 3:
			_type = MapType.SnipMap;
			break;
			
			case 4:
			_type = MapType.DailyMap;
			break;
			
			default:
			Debug.Log("_type Start() error");
			_type = MapType.MainMap;
			break;
		}
		
		// The level bar is scaled by Experience / 100, so 45 gives a width of 0.45. Zero or
		// negative experience is raised to 0.01 so the bar keeps a visible sliver. Values above
		// 100 are not capped.
		float _Exp = (float)PlayerData.Instance.Experience / 100.0f;
		if (_Exp <= 0.0f) {
			_Exp = 0.01f;
		}
		m_LevelTop.localScale = new Vector3(_Exp, 1f, 1f);
		
		// The sprite and button are cached for setStartEnable, so they must be set before any task
		// card method runs.
		_startBtnSprite = m_StartBtnObj.GetComponent<UISprite>();
		_startBtn = m_StartBtnObj.GetComponent<UIButton>();
		
		m_SwtichInReSet = true;
	}
	
	void Update () { 
		if (m_SwtichInReSet)
		{
			m_SwtichInReSet = false;
			
			// "_switchIn" 1 opens the shop and 2 opens the kill task panel. It is reset to 0 so
			// the jump happens only once. Any other value sets PANEL_GUN_SHOW and calls
			// UIS_BackItem, which routes to UIS_StartItem and so to the start panel.
			int nStat = PlayerPrefs.GetInt("_switchIn");
			if (nStat == 1)
			{
				PlayerPrefs.SetInt("_switchIn", 0);
				UIS_ShopItem();
			}
			else if (nStat == 2)
			{
				PlayerPrefs.SetInt("_switchIn", 0);
				UIS_KillTaskItem();
			}
			else
			{
				_PanelNow = PANEL_GUN_SHOW;
				UIS_BackItem();
			}
		}
		
		if (!m_disableGunPanel)
		{
			m_GunChangePanelObj.SetActive(false);
			m_disableGunPanel = true;
		}
		
		UserDataUpdate();

		// Labels update every frame in UserDataUpdate, but the full rebuild, including the
		// achievement marker scan, runs at most once every 5 seconds.
		if (_TopPanelUpdateTime < Time.time) {
			_TopPanelUpdateTime = Time.time + 5.0f;
			TopPanelDataInit();
		}
			
	}
	
	/// <summary>
	/// Re-reads the preference on every call and sets mute both ways, so calling it again applies a
	/// changed setting.
	/// </summary>
	public void BgAudioInit () {
		
		m_bgMusic = PlayerPrefs.GetInt("bgMusic");
		if (m_bgMusic == 1)
		{
			m_source_horns.mute = true;
		}
		else
		{
			m_source_horns.mute = false;
		}
	}
	
	private void TopPanelDataInit() {
		
		m_TopLevelLabel.text = "LV"+PlayerData.Instance.Level.ToString();
		
		// Slot rule: an index below EnergyNum is full colour, an index below EnergyMaxNum is
		// tinted dark green, and the rest use the second texture. Example with EnergyNum 3,
		// EnergyMaxNum 5 and 7 slots: slots 0 to 2 are bright, 3 and 4 are tinted, and 5 and 6 use
		// m_energy[1].
		int _slot = 0;
		foreach(GameObject blood in m_TopBloods) {
			if (_slot < PlayerData.Instance.EnergyNum) {
				
				blood.GetComponent<UITexture>().mainTexture = m_goodsList.m_energy[0];
				blood.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f); 
				
				blood.SetActive(true);
			} else if (_slot < PlayerData.Instance.EnergyMaxNum) {
				
				blood.GetComponent<UITexture>().mainTexture = m_goodsList.m_energy[0];
				blood.GetComponent<UITexture>().color = new Color(0.27f, 0.486f, 0.31f); 
				
				blood.SetActive(true);
			} else {
				blood.GetComponent<UITexture>().mainTexture = m_goodsList.m_energy[1];
				blood.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f);
				
				blood.SetActive(true);
			}
			_slot ++;
		}
		// Syncs the snapshot so UserDataUpdate stops redrawing until energy changes again.
		m_oldEnergy = PlayerData.Instance.EnergyNum;
		
		// Scans achievement indices 0 to 49. The marker is shown if any index returns type 1, and
		// the scan stops at the first such index.
		m_achievementShanObj.SetActive(false);
		for (int i = 0; i < 50; i++) {
			if (PlayerData.Instance.getAchievementType(i) == 1) {
				if(!m_achievementShanObj.activeSelf) {
					m_achievementShanObj.SetActive(true);
				}
				break;
			}
		}
		
	}
	
	/// <summary>
	/// Can only hide the marker, when AchievementNumUpdate reports zero or fewer. Showing it again
	/// is left to the periodic TopPanelDataInit scan.
	/// </summary>
	public void AchievementUpdate() {
		
		int _claimable = m_achievementNum.AchievementNumUpdate();
		if (_claimable <= 0) {
			m_achievementShanObj.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Runs every frame from Update. It refreshes the coin, money and egg labels, recolours energy
	/// slots on change, rebuilds the task card when the unit changes, handles Escape and drives the
	/// pop-up queue.
	/// </summary>
	private void UserDataUpdate()
	{
		
		m_TopGoldLabel.text = (PlayerData.Instance.Coin).ToString();
		m_TopMoneyLabel.text = PlayerData.Instance.Money.ToString();
		
		// Uses the same slot colouring rules as TopPanelDataInit.
		if (m_oldEnergy != PlayerData.Instance.EnergyNum)
		{
			int _slot = 0;
			foreach(GameObject blood in m_TopBloods) {
				if (_slot < PlayerData.Instance.EnergyNum) {
					
					blood.GetComponent<UITexture>().mainTexture = m_goodsList.m_energy[0];
					blood.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f); 
					
					blood.SetActive(true);
				} else if (_slot < PlayerData.Instance.EnergyMaxNum) {
					
					blood.GetComponent<UITexture>().mainTexture = m_goodsList.m_energy[0];
					blood.GetComponent<UITexture>().color = new Color(0.27f, 0.486f, 0.31f); 
					blood.SetActive(true);
				} else {
					blood.GetComponent<UITexture>().mainTexture = m_goodsList.m_energy[1];
					blood.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f);
					blood.SetActive(true);
				}
				_slot ++;
			}
		}
		
		//Job Switch
		int _newUnit = m_MapSwitch.unit;
		// -1 from m_MapSwitch.unit means no unit is selected and is ignored. On a real change, the
		// card for the current _type is rebuilt; for KillMap this reopens the kill task panel.
		if (old_nunit != _newUnit && _newUnit != -1) {
			old_nunit = _newUnit;
			switch (_type) {
				case MapType.DailyMap:
				UIS_DailyTaskItem();
				break;
				
				case MapType.KillMap:
				UIS_KillTaskItem();
				break;
				
				case MapType.MainMap:
				UIS_MainTaskItem();
				break;
				
				case MapType.MoneyMap:
				UIS_MoneyTaskItem();
				break;
				
				case MapType.SnipMap:
				UIS_SnipTaskItem();
				break;
				
				default:
				UIS_MainTaskItem();
				break;
			}
		}
		
		m_EggLabel.text = "x"+PlayerData.Instance.getEnergyMedic().ToString();
		
		// Escape opens the exit dialog only when no other dialog is up. The ExitGame component is
		// cached after first lookup, and its end callback clears m_isShow.
		if (!m_isShow && Input.GetKeyDown(KeyCode.Escape))
		{
			m_isShow = true;
			if(m_UI_exitObj == null) {
				m_UI_exitObj = Instantiate(m_exitObj, Vector3.zero, Quaternion.identity) as GameObject;
			    m_UI_exitObj.transform.parent = m_UIRoot;
	            m_UI_exitObj.transform.localScale = Vector3.one;
	            m_UI_exitObj.transform.localPosition = Vector3.zero;
			}
			
			if(_ExitGame == null) {
				_ExitGame = m_UI_exitObj.GetComponent<ExitGame>();
			}
			_ExitGame.m_endCallBack = UICallBack;
			
			_ExitGame.show();
			
		}

		// On the first call this schedules ShowObject after 0.5 s. Once showAlert is true,
		// showAllAlert runs every frame.
		if (!showAlert && !alertIsShow) {
			alertIsShow = true;
			StartCoroutine(ShowObject(0.5f));
		} else if(showAlert) {
			
			showAllAlert();
			
		}
		
	}
	
	/// <summary>
	/// Waits, then enables per-frame alert checks and runs the first check immediately.
	/// </summary>
	IEnumerator ShowObject(float timeInSeconds) {
		yield return new WaitForSeconds(timeInSeconds);
		showAlert = true;
		
		showAllAlert();
    }
	
	/// <summary>
	/// Checks the PlayerData flags in a fixed priority: level up, daily buy, new task, gift, new
	/// map, gun upgrade. Each block runs only while m_isShow is false and sets it, so at most one
	/// dialog opens per call. The others wait until UICallBack clears the flag. Apart from
	/// m_updateGun, this method does not clear the PlayerData flags itself.
	/// </summary>
	public void showAllAlert( ) {
		
		if (PlayerData.Instance.m_isLevelUp && !m_isShow)
		{
			m_isShow = true;
			if(m_UI_LevelUpObj == null)
			{
				m_UI_LevelUpObj = Instantiate(m_LevelUpObj, Vector3.zero, Quaternion.identity) as GameObject;
			    m_UI_LevelUpObj.transform.parent = m_UIRoot;
	            m_UI_LevelUpObj.transform.localScale = Vector3.one;
	            m_UI_LevelUpObj.transform.localPosition = Vector3.zero;
				
			} 
			_GameFuc.ObjSetActive(m_UI_LevelUpObj, false);
			LevelUpManage liControl = m_UI_LevelUpObj.GetComponent<LevelUpManage>();
			liControl.showInfo();
			
			liControl.m_endCallBack = UICallBack;	
		}
		
		
		// m_TuiJianObj is a scene object, so it is activated directly instead of being
		// instantiated.
		if(PlayerData.Instance.m_showDailyBuy && !m_isShow) {
			m_isShow = true;
			
			m_TuiJianObj.SetActive(true);
			m_TuiJianObj.GetComponent<TuiJianGuan>().setInfo();
			m_TuiJianObj.GetComponent<TuiJianGuan>().m_endCallBack = UICallBack;
		}
		
		if(PlayerData.Instance.m_showNewTask && !m_isShow) {
			m_isShow = true;
			if(m_UI_newTaskObj == null)
			{
				m_UI_newTaskObj = Instantiate(m_newTaskObj, Vector3.zero, Quaternion.identity) as GameObject;
			    m_UI_newTaskObj.transform.parent = m_UIRoot;
	            m_UI_newTaskObj.transform.localScale = Vector3.one;
	            m_UI_newTaskObj.transform.localPosition = Vector3.zero;
				
			} 
			_GameFuc.ObjSetActive(m_UI_newTaskObj, true);
			
			newTaskManage newTaskManageControl = m_UI_newTaskObj.GetComponent<newTaskManage>();
			newTaskManageControl.showInfo(1, "赏银行动已开启。UMP-40已自动装备到副手。");
			
			newTaskManageControl.m_endCallBack = UICallBack;	
		}
		
		if(PlayerData.Instance.m_showLibao && !m_isShow) {
			m_isShow = true;
			// 显示礼包信息
			
			if(m_UI_LiBaoPanelObj == null)
			{
				m_UI_LiBaoPanelObj = Instantiate(m_LiBaoPanelObj, Vector3.zero, Quaternion.identity) as GameObject;
			    m_UI_LiBaoPanelObj.transform.parent = m_UIRoot;
	            m_UI_LiBaoPanelObj.transform.localScale = Vector3.one;
	            m_UI_LiBaoPanelObj.transform.localPosition = Vector3.zero;
			} 
			_GameFuc.ObjSetActive(m_UI_LiBaoPanelObj, true);
			
			if(_LibaoManage == null) {
				_LibaoManage = m_UI_LiBaoPanelObj.GetComponent<LibaoManage>();
			}
			_LibaoManage.AlertLiBao(PlayerData.Instance.m_liBaoId);
			
			
		}
		
		// ShowHaiqing_1 creates the instance if needed, so the GetComponentInChildren calls below
		// have an object to search.
		if(PlayerData.Instance.m_showNewMap && !m_isShow) {
			m_isShow = true;
			
			ShowHaiqing_1();
			
			m_UI_HaiqingTishiObj.GetComponentInChildren<HaiqingTishi>().setMap();
			m_UI_HaiqingTishiObj.GetComponentInChildren<HaiqingTishi>().m_endCallBack = UICallBack;
		}
		
		// If the gun view already shows the upgraded gun, only the flag is cleared. On the gun
		// show panel the gun is selected. On the upgrade panel the view returns to gun show via
		// UIS_Init and then selects it. In all three cases m_isShow is released at once. Elsewhere
		// the success dialog opens and keeps m_isShow set until its callback.
		if(PlayerData.Instance.m_updateGun && !m_isShow) {
			m_isShow = true;
			
			int type = PlayerData.Instance.m_updateGunType;
			int id = PlayerData.Instance.m_updateGunId;
			
			if(_PanelNow == PANEL_GUN_SHOW || _PanelNow == PANEL_GUN_UPDATE) {
				if(type == m_showGun.m_gunType && id == m_showGun.m_midNum) {
					PlayerData.Instance.m_updateGun = false;
					m_isShow = false;
					return;
				}
			}	
			if(_PanelNow == PANEL_GUN_SHOW) {
				m_showGun.choseGun(type, id);
				PlayerData.Instance.m_updateGun = false;
				m_isShow = false;
				return;
			} else if(_PanelNow == PANEL_GUN_UPDATE) {
				UIS_Init();
				m_showGun.choseGun(type, id);
				PlayerData.Instance.m_updateGun = false;
				m_isShow = false;
				return;
				
			} else {
				m_shengjisucObj.SetActive(true);
				m_shengjisucObj.GetComponentInChildren<UpdateSuccess>().setInfo("升级成功");
				m_shengjisucObj.GetComponentInChildren<UpdateSuccess>().m_endCallBack = UICallBack;
			}
			
		}
		
	}
	
	/// <summary>
	/// Assigned as m_endCallBack to every dialog opened here. It reopens the gate for the next
	/// queued pop-up and for Escape.
	/// </summary>
	public void UICallBack() {
		m_isShow = false;
	}
	
	/// <summary>
	/// Lets other components mark a dialog as open, so queued pop-ups and Escape wait.
	/// </summary>
	public void isShow() {
		m_isShow = true;
	}
	
	/// <summary>
	/// Maps the current panel to the previous screen. The kill task award goes back to the kill
	/// task. Gun upgrade clears m_UpdateManage.m_jud and returns to gun show. The start panel goes
	/// to gun show. The rest go to the start panel.
	/// </summary>
	public void UIS_BackItem() {
		
		// Leaving the shop opens the gift panel when getLockInfo of getNotBuyId returns 0. This
		// check runs before the switch below changes m_playerInScene.
		if (PlayerData.Instance.m_playerInScene == GameScene.ShopScene) {
			
			int id = PlayerData.Instance.getNotBuyId();
			if (PlayerData.Instance.getLockInfo(id) == 0) { 
				UIS_LiBaoItem();
			}
		}
		
		switch (_PanelNow) {
			case PANEL_NULL:
			Debug.Log("_PanelNow erroe");
			break;
			
			case PANEL_START:
			UIS_Init();
			break;
			
			case PANEL_ACHIEVEMENT:
			UIS_StartItem();
			break;
			
			case PANEL_SHOP:
			UIS_StartItem();
			break;
			
			case PANEL_GUN_SHOW:
			UIS_StartItem();
			break;
			
			case PANEL_GUN_UPDATE:
			m_UpdateManage.m_jud = false;
			UIS_Init();
			break;
			
			case PANEL_KILL_TASK:
			UIS_StartItem();
			break;
			
			case PANEL_KILL_TASK_AWARD:
			UIS_KillTaskItem();
			break;
			
			case PANEL_KILL_TASK_AWARD2:
			UIS_StartItem();
			break;
			
			default:
			UIS_StartItem();
			Debug.Log("_PanelNow erroe");
			break;
		}
	}
	
	/// <summary>
	/// Hides the start, shop, gun and award views, then creates or reuses the achievement panel,
	/// and sends an analytics event.
	/// </summary>
	public void UIS_AchievementItem() {
		
		m_backButton.setBack();
		
		GunShowObj.SetActive(false);
		
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("AchievementItem", "点开成就界面");
		TalkingDataGA.OnEvent("InSwitchSence", dict);
		
		m_StartPanelObj.SetActive(false);
		_GameFuc.ObjSetActive(m_UI_ShopPanelObj, false);
		
		m_GunBasicObj.SetActive(false);
		m_GunUpdatePanelObj.SetActive(false);
		m_GunChangePanelObj.SetActive(false);
		_GameFuc.ObjSetActive(m_UI_KillTaskAwardObj, false);
		m_gunName.SetActive(false);
		
		if(m_UI_AchievementPanelObj == null)
		{
			m_UI_AchievementPanelObj = Instantiate(m_AchievementPanelObj, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_AchievementPanelObj.transform.parent = m_UIRoot;
            m_UI_AchievementPanelObj.transform.localScale = Vector3.one;
            m_UI_AchievementPanelObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_AchievementPanelObj, true);
		
		PlayerData.Instance.m_playerInScene = GameScene.AchievementScene;
		// PANEL_KILL_TASK is kept so a kill task flow stays recorded. Either way, back leads to
		// the start panel.
		if (_PanelNow != PANEL_KILL_TASK) {
			_PanelNow = PANEL_ACHIEVEMENT;
		}
		
	}
	
	/// <summary>
	/// Same pattern as the achievement view. DialogInit also closes any open dialog first.
	/// </summary>
	public void UIS_ShopItem() {
		
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("ShopItem", "点开商店界面");
		TalkingDataGA.OnEvent("InSwitchSence", dict);
		
		m_backButton.setBack();
		
		GunShowObj.SetActive(false);
		
		DialogInit();
		
		m_StartPanelObj.SetActive(false);
		_GameFuc.ObjSetActive(m_UI_AchievementPanelObj, false);
		
		m_GunBasicObj.SetActive(false);
		m_GunUpdatePanelObj.SetActive(false);
		m_GunChangePanelObj.SetActive(false);
		m_gunName.SetActive(false);
		_GameFuc.ObjSetActive(m_UI_KillTaskAwardObj, false);
		
		if(m_UI_ShopPanelObj == null)
		{
			m_UI_ShopPanelObj = Instantiate(m_ShopPanelObj, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_ShopPanelObj.transform.parent = m_UIRoot;
            m_UI_ShopPanelObj.transform.localScale = Vector3.one;
            m_UI_ShopPanelObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_ShopPanelObj, true);
		
		PlayerData.Instance.m_playerInScene = GameScene.ShopScene;
		if (_PanelNow != PANEL_KILL_TASK) {
			_PanelNow = PANEL_SHOP;
		}
	}
	
	/// <summary>
	/// Shows the start panel with the map switcher and hides the other views, then refreshes the
	/// task card. _PanelNow is set last, after the card methods have run.
	/// </summary>
	public void UIS_StartItem() {
		
		m_backButton.setToGun();
		
		GunShowObj.SetActive(false);
		
		_GameFuc.ObjSetActive(m_UI_AchievementPanelObj, false);
		_GameFuc.ObjSetActive(m_UI_ShopPanelObj, false);
		
		m_GunBasicObj.SetActive(false);
		m_GunUpdatePanelObj.SetActive(false);
		m_GunChangePanelObj.SetActive(false);
		m_KillTaskPanelObj.SetActive(false);
		_GameFuc.ObjSetActive(m_UI_KillTaskAwardObj,false);

		m_StartPanelObj.SetActive(true);
		m_KillTaskObj.SetActive(false);
		
		m_gunName.SetActive(false);
		
		m_SwitchPanelObj.SetActive(true);
		m_MapSwitch.gameObject.SetActive(true);
		
		PlayerData.Instance.m_playerInScene = GameScene.ChoseMapScene;
		
		if(_isSwitchMove) {
			_isSwitchMove = false;
			m_MapSwitch.SwtichMove(PlayerData.Instance.MapRegion);
		}
		
		// KillMap shows the main task card here, because the kill task view is only opened through
		// UIS_KillTaskItem.
		switch (_type) {
				case MapType.DailyMap:
				UIS_DailyTaskItem();
				break;
				
				case MapType.KillMap:
				UIS_MainTaskItem();
				break;
				
				case MapType.MainMap:
				UIS_MainTaskItem();
				break;
				
				case MapType.MoneyMap:
				UIS_MoneyTaskItem();
				break;
				
				case MapType.SnipMap:
				UIS_SnipTaskItem();
				break;
				
				default:
				UIS_MainTaskItem();
				break;
			}
			
		_PanelNow = PANEL_START;
	
		
	}
	
	/// <summary>
	/// Opens the gun show view: the gun model, name, basic panel and change buttons. It hides the
	/// upgrade and start panels and closes dialogs through DialogInit.
	/// </summary>
	public void UIS_Init(){
		
		m_backButton.setBack();
		
		GunShowObj.SetActive(true);
		
		_GameFuc.ObjSetActive(m_UI_AchievementPanelObj, false);
		_GameFuc.ObjSetActive(m_UI_ShopPanelObj, false);
		
		m_GunUpdatePanelObj.SetActive(false);
		m_GunUpdateAttr.gameObject.SetActive(false);
		 
		m_StartPanelObj.SetActive(false);
		
		m_gunName.SetActive(true);
		m_GunBasicObj.SetActive(true);
		m_GunChangePanelObj.SetActive(true);
		m_GunChangeBtnsObj.SetActive(true);

		PlayerData.Instance.m_playerInScene = GameScene.BuyGunScene;
		
		DialogInit();
		
		_PanelNow = PANEL_GUN_SHOW;
	}
	
	/// <summary>
	/// Hides every dialog that may be open. m_UI_ instances that were never created are passed to
	/// ObjSetActive while still null.
	/// </summary>
	private void DialogInit(){
		
		_GameFuc.ObjSetActive(m_UI_BossShowObj, false);
		_GameFuc.ObjSetActive(m_UI_KillTaskAwardObj, false);
		_GameFuc.ObjSetActive(m_UI_EnergyTishiObj, false);
		_GameFuc.ObjSetActive(m_UI_HaiqingTishiObj, false);
		
		m_shengjisucObj.SetActive(false);
		_GameFuc.ObjSetActive(m_UI_attrNotEnough, false);
		
		m_dailyMapGunObj.SetActive(false);
		
		_GameFuc.ObjSetActive(m_UI_LevelUpObj, false);
		_GameFuc.ObjSetActive(m_UI_newTaskObj, false);
		_GameFuc.ObjSetActive(m_UI_taskUnlockObj, false);
		
		m_TuiJianObj.SetActive(false);
	}
	
	/// <summary>
	/// Switches state to gun upgrade by hiding the change buttons, resetting the upgrade animation,
	/// recording the scene and sending an analytics event.
	/// </summary>
	public void UIS_GunUpdateItem() {
		
		m_backButton.setBack();
		
		m_GunChangeBtnsObj.SetActive(false);
		PlayerData.Instance.m_playerInScene = GameScene.UpdateGunScene;
		
		m_GunUpdatePanelObj.GetComponent<UpdateControl>().clearAnima();
		
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("GunUpdateItem", "点开升级枪界面");
		TalkingDataGA.OnEvent("InSwitchSence", dict);
		
		_PanelNow = PANEL_GUN_UPDATE;
	}
	
	/// <summary>
	/// Leaves for a level. It needs a selected unit, writes "_type" and "_level", looks up the map
	/// time and asks PlayerData.startGame to change state. On success it stores "_MapTime", "_unit"
	/// and "_typeIn", picks the scene name, reports the mission and loads "LoadingScene". On
	/// failure it shows the energy prompt.
	/// </summary>
	public void UIS_StartGameItem () {
		
		int _tempMap = m_MapSwitch.unit;
		if (_tempMap == -1) {
			return;
		}
		
		int _tempMapTime = -1;
		bool isKillTask = false;
		
		TSingleton<CollectData>.Instance.playGame();
		
		// unit and most level numbers are 1-based, hence the -1 on array indices. Example: unit 2
		// with MapPrimary 3 reads m_map[1].m_mainJob[2] and stores "_level" "3". Money and kill
		// levels are already zero-based, so 1 is added for "_level".
		switch (_type) {
			case MapType.MainMap:
			PlayerPrefs.SetInt("_type", 1);
			int _tempStageNum = PlayerData.Instance.MapPrimary;
			PlayerPrefs.SetString("_level", _tempStageNum.ToString());
			
			_tempMapTime = TSingleton<MapManage>.Instance.m_map[_tempMap-1].m_mainJob[_tempStageNum-1].getMapTime();		// Get Map Time
			
			if (PlayerData.Instance.MapRegion == 1 && _tempStageNum == 1 && PlayerData.Instance.getGuideByIndex(4) == 0 ) {
				PlayerData.Instance.setSmallGuide("0");
			}
			
			break;
			
			case MapType.MoneyMap:
			PlayerPrefs.SetInt("_type", 2);
			PlayerPrefs.SetString("_level", (_MoneyLevel+1).ToString());
			
			_tempMapTime = TSingleton<MapManage>.Instance.m_map[_tempMap-1].m_moneyJob[_MoneyLevel].getMapTime();
			
			break;
			
			case MapType.KillMap:
			isKillTask = true;
			
			PlayerPrefs.SetInt("_type", 4);
			PlayerPrefs.SetString("_level", (_KillLevel+1).ToString());
			
			_tempMapTime = TSingleton<MapManage>.Instance.m_killJob[_KillLevel].getMapTime();
			
			break;
			
			case MapType.SnipMap:
			PlayerPrefs.SetInt("_type", 5);
			PlayerPrefs.SetString("_level", PlayerData.Instance.MapBlackOps.ToString());
			
			_tempMapTime = TSingleton<MapManage>.Instance.m_map[_tempMap-1].m_snipJob[PlayerData.Instance.MapBlackOps-1].getMapTime();
			
			break;
			
			case MapType.DailyMap:
			PlayerPrefs.SetInt("_type", 3);
			PlayerPrefs.SetString("_level", PlayerData.Instance.MapDailyChallenge.ToString());
			
			_tempMapTime = TSingleton<MapManage>.Instance.m_map[_tempMap-1].m_dailyJob[PlayerData.Instance.MapDailyChallenge-1].getMapTime();
			
			// Marks daily entry as energy already handled before startGame is called.
			t_hasCastEnergy = true; 
			
			break;
			
		}
		
		// "_level" is read back from PlayerPrefs. If _type matched none of the cases, the value
		// stored by an earlier start is parsed.
		int _level = int.Parse(PlayerPrefs.GetString("_level")); 
		
		bool isChangeStateSucc = PlayerData.Instance.startGame(_type, _tempMap, _level, t_hasCastEnergy);
		
		// Reset straight after use so a later start does not inherit it.
		t_hasCastEnergy = false;
		
		if(isChangeStateSucc) {
			// A map time of -1, meaning no mode case ran, is stored as 1.
			if (_tempMapTime == -1) {
				_tempMapTime = 1;
			}
			
			PlayerPrefs.SetInt("_MapTime", _tempMapTime);
			PlayerPrefs.SetInt("_unit", _tempMap);
				
			// Kill tasks, and main tasks on unit 1 below level 6, use "Scene_KillMap". Daily uses
			// "Scene_Daily" only for a shotgun daily gun. Other cases use "Scene_" plus the unit,
			// so unit 3 gives "Scene_3".
			if (isKillTask) {
				g_LoadName._LoadName = "Scene_KillMap";
				
			} else if (_type == MapType.MainMap && _tempMap == 1 && _level < 6) {
				g_LoadName._LoadName = "Scene_KillMap";
			} else if (_type == MapType.DailyMap) {
				if (PlayerData.Instance.getDailyGun().m_gunType == (int)gunType.Gun_Shotgun) {
					g_LoadName._LoadName = "Scene_Daily";
				} else {
					g_LoadName._LoadName = "Scene_KillMap";
				}
			} else {
				g_LoadName._LoadName = "Scene_"+_tempMap.ToString();
			}
			
			
			PlayerPrefs.SetInt("_typeIn", (int)_type);
			
			string nMissionID = string.Empty;
			string nMissionName = string.Empty;
			// Mission ids take the form region-type-level. Daily uses region-4, and kill tasks use
			// 1 in place of the region.
			switch (_type) {
				case MapType.MainMap:
				nMissionID = PlayerData.Instance.getStartGameReg()+"-"+(int)PlayerData.Instance.getStartGameType()+"-"+PlayerData.Instance.getStartGameLevel();
				nMissionName = "0首要任务 "+PlayerData.Instance.getStartGameReg()+"-"+PlayerData.Instance.getStartGameLevel();
				break;
				
				case MapType.DailyMap:
				nMissionID = PlayerData.Instance.getStartGameReg()+"-"+4;
				nMissionName = "1每日试枪 "+PlayerData.Instance.getStartGameReg();
				break;
				
				case MapType.MoneyMap:
				nMissionID = PlayerData.Instance.getStartGameReg()+"-"+(int)PlayerData.Instance.getStartGameType()+"-"+PlayerData.Instance.getStartGameLevel();
				nMissionName = "2赏金任务 "+PlayerData.Instance.getStartGameReg()+"-"+PlayerData.Instance.getStartGameLevel();
				break;
				
				case MapType.KillMap:
				nMissionID = 1+"-"+(int)PlayerData.Instance.getStartGameType()+"-"+PlayerData.Instance.getStartGameLevel();
				nMissionName = "3杀戮任务 "+PlayerData.Instance.getStartGameLevel();
				break;				
				
				case MapType.SnipMap:
				nMissionID = PlayerData.Instance.getStartGameReg()+"-"+(int)PlayerData.Instance.getStartGameType()+"-"+PlayerData.Instance.getStartGameLevel();
				nMissionName = "4狙击任务 "+PlayerData.Instance.getStartGameReg()+"-"+PlayerData.Instance.getStartGameLevel();
				break;
			}
			
			TDGAMission.OnBegin(nMissionID);
			
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add(nMissionID, nMissionName);
			TalkingDataGA.OnEvent("GameLevel", dict);
			
			// The start and top panels are hidden before the level change begins.
			m_StartPanelObj.SetActive(false);
			m_TopPanelObj.SetActive(false);
			Application.LoadLevel ("LoadingScene");
			
		} else {
			UIS_EnergyTishi();
		}
		
	}
	
	/// <summary>
	/// _type is set before the unit check, so the mode switches even with no unit selected. With
	/// region 2, MapPrimary 5 and 10 main jobs: unit 1 shows the finished card and hides Start,
	/// unit 2 shows the main card, and unit 3 shows the lock card. Region 4 gets no main card, and
	/// unit 4 there shows the lock card.
	/// </summary>
	public void UIS_MainTaskItem() {
		
		_type = MapType.MainMap;
		
		
		
		int _tempMap = m_MapSwitch.unit;
		if (_tempMap == -1) {
			return;
		}
		
		if(m_mainJobStartObj != null && _tempMap == PlayerData.Instance.MapRegion 
						&& PlayerData.Instance.MapPrimary <= TSingleton<MapManage>.Instance.m_map[_tempMap-1].m_mainJob.Length 
						&& PlayerData.Instance.MapRegion != 4) 
		{
			m_mainJobStartObj.SetActive(true);
			m_mainJobStartObj.GetComponent<MainJobItem>().setInfo(PlayerData.Instance.MapRegion -1);
		} else {
			m_mainJobStartObj.SetActive(false);
		}
		
		if(m_finishJobStartObj != null && (_tempMap < PlayerData.Instance.MapRegion || 
				(_tempMap == PlayerData.Instance.MapRegion && PlayerData.Instance.MapPrimary > TSingleton<MapManage>.Instance.m_map[_tempMap-1].m_mainJob.Length))) {	
			m_finishJobStartObj.SetActive(true);
			m_StartBtnObj.SetActive(false);
			m_finishJobStartObj.GetComponent<FinishJobItem>().showInfo(0, "首要任务已完成");
		} else {
			m_StartBtnObj.SetActive(true);
			m_finishJobStartObj.SetActive(false);
		}
		
		
		if(m_lockJobStartObj != null && (_tempMap > PlayerData.Instance.MapRegion || 
				(_tempMap == 4 && PlayerData.Instance.MapRegion == 4))) {
			m_lockJobStartObj.SetActive(true);
			m_lockJobStartObj.GetComponent<LockJobItem>().setInfo(_tempMap);
		} else {
			m_lockJobStartObj.SetActive(false);
		}
		
		if(m_killJobStartObj != null) {
			m_killJobStartObj.SetActive(false);
		}
		
		if(m_snipJobStartObj != null) {
			m_snipJobStartObj.SetActive(false);
		}
		
		if(m_dailyJobStartObj != null) {
			m_dailyJobStartObj.SetActive(false);
		}
		
		if(m_moneyJobStartObj != null) {
			m_moneyJobStartObj.SetActive(false);
		}
		
		// The main task card always leaves the Start button enabled.
		setStartEnable(true);
	}
	
	public void UIS_MoneyTaskItem() {
		
		// Blocked while in region 1 with MapPrimary below 10; for example, 9 shows the message and
		// 10 passes. Returning here leaves _type unchanged.
		if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 10) {
			ShowMessage(1, "完成首要任务1-10解锁");
			return;
		}
		
		_type = MapType.MoneyMap;
		
		int _tempMap = m_MapSwitch.unit;
		if (_tempMap == -1) {
			return;
		}
		
		// getMoneyMap's value is stored zero-based for the job array and MoneyJobItem.
		_MoneyLevel = PlayerData.Instance.getMoneyMap(_tempMap)-1;
		
		if(m_lockJobStartObj != null && (_tempMap > PlayerData.Instance.MapRegion || 
				(_tempMap == 4 && PlayerData.Instance.MapRegion == 4))) {
			m_lockJobStartObj.SetActive(true);
			m_lockJobStartObj.GetComponent<LockJobItem>().setInfo(_tempMap);
		} else {
			m_lockJobStartObj.SetActive(false);
		}
		
		if(m_mainJobStartObj != null) {
			m_mainJobStartObj.SetActive(false);
		}
		
		if(m_killJobStartObj != null) {
			m_killJobStartObj.SetActive(false);
		}
		
		if(m_snipJobStartObj != null) {
			m_snipJobStartObj.SetActive(false);
		}
		
		if(m_dailyJobStartObj != null) {
			m_dailyJobStartObj.SetActive(false);
		}
		
		// The money card shows for any reached unit (unit not above MapRegion), except unit 4 once
		// the region is 4.
		if( m_moneyJobStartObj != null && _tempMap <= PlayerData.Instance.MapRegion 
			&& (PlayerData.Instance.MapRegion != 4 || 
			(PlayerData.Instance.MapRegion == 4 && _tempMap != 4)))
		{
			m_moneyJobStartObj.SetActive(true);
			m_moneyJobStartObj.GetComponent<MoneyJobItem>().setInfo(_tempMap-1, _MoneyLevel);
		} else {
			m_moneyJobStartObj.SetActive(false);
		}
		
		if(m_finishJobStartObj != null && m_finishJobStartObj.activeSelf) {
			m_finishJobStartObj.SetActive(false);
		}
	
		setStartEnable(true);
		
	}
	
	
	
	/// <summary>
	/// Opens the task unlock dialog and holds m_isShow until it calls UICallBack.
	/// </summary>
	public void showBuyUnlock() {
		isShow();
		if(m_UI_taskUnlockObj == null)
		{
			m_UI_taskUnlockObj = Instantiate(m_taskUnlockObj, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_taskUnlockObj.transform.parent = m_UIRoot;
            m_UI_taskUnlockObj.transform.localScale = Vector3.one;
            m_UI_taskUnlockObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_taskUnlockObj, true);
		
		m_UI_taskUnlockObj.GetComponent<UnlockTask>().m_endCallBack = UICallBack;
	}
	
	public void UIS_KillTaskItem() {
		
		// Needs MapPrimary above 11 in region 1, so 11 is blocked and 12 passes. Returning leaves
		// _type and the panel unchanged.
		if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary <= 11) {
			ShowMessage(1, "重机枪专属杀戮关卡，完成首要任务1-11解锁");
			return;
		}
		
		_type = MapType.KillMap;
		
		// Selects the current challenge as a zero-based index, then opens the kill task panel in
		// place of the map switcher.
		UIS_KillTaskSet(PlayerData.Instance.MapZhongjiChallenge-1);
		m_killTaskManage.moveToChallange();
		
		PlayerData.Instance.m_playerInScene = GameScene.KillTaskScene;
			
		m_SwitchPanelObj.SetActive(false);
		m_KillTaskPanelObj.SetActive(true);
		_GameFuc.ObjSetActive(m_UI_KillTaskAwardObj, false);
		
		m_StartPanelObj.SetActive(true);
		
		m_MapSwitch.gameObject.SetActive(false);
		
		m_killShowAward.init();
		
		m_StartBtnObj.SetActive(true);
		
		_PanelNow = PANEL_KILL_TASK;
	}
	
	/// <summary>
	/// Shows the kill card for the given zero-based level. Start is enabled only for levels below
	/// MapZhongjiChallenge; with a challenge of 3, indices 0 to 2 are playable and 3 is not.
	/// </summary>
	public void UIS_KillTaskSet(int level) {
		
		m_backButton.setBack();
		_KillLevel = level;
		
		if(m_mainJobStartObj != null) {
			m_mainJobStartObj.SetActive(false);
		}
		
		if(m_killJobStartObj != null) {
			m_killJobStartObj.SetActive(true);
			m_killJobStartObj.GetComponent<KillJobItem>().setInfo(level);
		}
	
		if(m_snipJobStartObj != null) {
			m_snipJobStartObj.SetActive(false);
		}
		
		if(m_dailyJobStartObj != null) {
			m_dailyJobStartObj.SetActive(false);
		}
		
		if(m_moneyJobStartObj != null) {
			m_moneyJobStartObj.SetActive(false);
		}
		
		if(m_finishJobStartObj != null && m_finishJobStartObj.activeSelf) {
			m_finishJobStartObj.SetActive(false);
		}
		
		if(_KillLevel < PlayerData.Instance.MapZhongjiChallenge) {
			setStartEnable(true);
		} else {
			setStartEnable(false);
		}
			
	}
	
	public void UIS_SnipTaskItem() {
		
		// While guide 18 reads 0, entry needs the main or other gun to be a sniper with Damage of
		// at least 134. Otherwise a message is shown and _type stays unchanged.
		if (PlayerData.Instance.getGuideByIndex(18) == 0) { 
			if (!((PlayerData.Instance.getMainGun().Damage >= 134.0f && PlayerData.Instance.getMainGun().GunType == (int)gunType.Gun_Sniper) || 
					(PlayerData.Instance.getOhterGun() != null && PlayerData.Instance.getOhterGun().Damage >= 134.0f && PlayerData.Instance.getOhterGun().GunType == (int)gunType.Gun_Sniper))) 
			{
				ShowMessage(3, "狙杀战犯BOSS，狙击枪火力达到134进行解锁");
				return;
			}
		}
		
		GunShowObj.SetActive(false);
		
		_type = MapType.SnipMap;
		
		if(m_mainJobStartObj != null) {
			m_mainJobStartObj.SetActive(false);
		}
		
		int _tempMap = m_MapSwitch.unit;
		if (_tempMap == -1) {
			return;
		}
		
		// Same finished and lock rules as the main card, but checked against MapBlackOps and the
		// unit's snipJob length.
		if(m_finishJobStartObj != null && (_tempMap < PlayerData.Instance.MapRegion || 
				(_tempMap == PlayerData.Instance.MapRegion && PlayerData.Instance.MapBlackOps > TSingleton<MapManage>.Instance.m_map[_tempMap-1].m_snipJob.Length))) {	
			m_finishJobStartObj.SetActive(true);
			m_StartBtnObj.SetActive(false);
			m_finishJobStartObj.GetComponent<FinishJobItem>().showInfo(3, "秘密行动已完成");
		} else {
			m_StartBtnObj.SetActive(true);
			m_finishJobStartObj.SetActive(false);
		}
		
		
		if(m_lockJobStartObj != null && (_tempMap > PlayerData.Instance.MapRegion || 
				(_tempMap == 4 && PlayerData.Instance.MapRegion == 4))) {
			m_lockJobStartObj.SetActive(true);
			m_lockJobStartObj.GetComponent<LockJobItem>().setInfo(_tempMap);
		} else {
			m_lockJobStartObj.SetActive(false);
		}
		
		if(m_killJobStartObj != null) {
			m_killJobStartObj.SetActive(false);
		}
		
		if(m_snipJobStartObj != null && _tempMap == PlayerData.Instance.MapRegion 
						&& PlayerData.Instance.MapBlackOps <= TSingleton<MapManage>.Instance.m_map[_tempMap-1].m_snipJob.Length 
						&& PlayerData.Instance.MapRegion != 4)  
		{
			m_snipJobStartObj.SetActive(true);
			m_snipJobStartObj.GetComponent<BossJobItem>().setInfo(PlayerData.Instance.MapRegion -1);
		} else {
			m_snipJobStartObj.SetActive(false);
		}
		
		if(m_dailyJobStartObj != null) {
			m_dailyJobStartObj.SetActive(false);
		}
		
		if(m_moneyJobStartObj != null) {
			m_moneyJobStartObj.SetActive(false);
		}
		
		// The Start button follows BossJobItem.getNotEnough, even when the snip card was just
		// hidden.
		bool _isLockStart = m_snipJobStartObj.GetComponent<BossJobItem>().getNotEnough();
		if (_isLockStart) {
			setStartEnable(false);
		} else {
			setStartEnable(true);
		}
	}
	
	/// <summary>
	/// Same lock rules as the money card. The daily card needs no level index, and Start is always
	/// enabled.
	/// </summary>
	public void UIS_DailyTaskItem() {
		
		_type = MapType.DailyMap;
		
		int _tempMap = m_MapSwitch.unit;
		if (_tempMap == -1) {
			return;
		}
		
		if(m_mainJobStartObj != null) {
			m_mainJobStartObj.SetActive(false);
		}
		
		if(m_lockJobStartObj != null && (_tempMap > PlayerData.Instance.MapRegion || 
				(_tempMap == 4 && PlayerData.Instance.MapRegion == 4))) {
			m_lockJobStartObj.SetActive(true);
			m_lockJobStartObj.GetComponent<LockJobItem>().setInfo(_tempMap);
		} else {
			m_lockJobStartObj.SetActive(false);
		}
		
		if(m_killJobStartObj != null) {
			m_killJobStartObj.SetActive(false);
		}
		
		if(m_snipJobStartObj != null) {
			m_snipJobStartObj.SetActive(false);
		}
		
		if(m_dailyJobStartObj != null && _tempMap <= PlayerData.Instance.MapRegion 
			&& (PlayerData.Instance.MapRegion != 4 || 
			(PlayerData.Instance.MapRegion == 4 && _tempMap != 4))) 
		{
			m_dailyJobStartObj.SetActive(true);
			m_dailyJobStartObj.GetComponent<DailyJobItem>().setInfo();
		} else {
			m_dailyJobStartObj.SetActive(false);
		}
		
		if(m_moneyJobStartObj != null) {
			m_moneyJobStartObj.SetActive(false);
		}
		
		if(m_finishJobStartObj != null && m_finishJobStartObj.activeSelf) {
			m_finishJobStartObj.SetActive(false);
		}
	
		setStartEnable(true);
		
	}
	
	/// <summary>
	/// Final check before leaving for a level. Daily needs castEnterDailyNum to pass; it then shows
	/// the daily gun view and disables Start, and otherwise shows a message. Main and snip ask
	/// their card's getNotEnough. Kill and money are never blocked. When blocked, the attribute
	/// dialog opens with (int)_type. Otherwise snip goes to the boss view and the rest start the
	/// game directly.
	/// </summary>
	public void UIS_ShowAttrNotEnough() {
		
		if (_type == MapType.DailyMap) {
			if(PlayerData.Instance.castEnterDailyNum()) { 
				m_dailyMapGunObj.SetActive(true);
				PlayerData.Instance.m_playerInScene = GameScene.DailyGunShowScene;
				m_dailyMapGunObj.GetComponent<DailyGunShow>().setInfo();
				setStartEnable(false);
				return;
			} else {
				ShowMessage(4, StringManage.str_alert_lowDailyEnter);
				return;
			}
		}
		
		bool _isLockStart = false;

 		switch (_type) {
			case MapType.MainMap:
			_isLockStart = m_mainJobStartObj.GetComponent<MainJobItem>().getNotEnough();
			break;
			
			case MapType.KillMap:
			_isLockStart = false;
			break;
			
			case MapType.MoneyMap:
			break;
			
			case MapType.SnipMap:
			_isLockStart = m_snipJobStartObj.GetComponent<BossJobItem>().getNotEnough();
			break;
			
		}
		
		if (_isLockStart) {
			if(m_UI_attrNotEnough == null)
			{
				m_UI_attrNotEnough = Instantiate(m_attrNotEnough, Vector3.zero, Quaternion.identity) as GameObject;
			    m_UI_attrNotEnough.transform.parent = m_UIRoot;
	            m_UI_attrNotEnough.transform.localScale = Vector3.one;
	            m_UI_attrNotEnough.transform.localPosition = Vector3.zero;
			} 
			_GameFuc.ObjSetActive(m_UI_attrNotEnough, true);
			
			if(_AttrNotEnoughManage == null) {
				_AttrNotEnoughManage = m_UI_attrNotEnough.GetComponent<AttrNotEnoughManage>();
				_AttrNotEnoughManage.m_enter = m_attrNotEnoughManage;
			} 
			_AttrNotEnoughManage.showMessage((int)_type);
				
			
		} else {
			if (_type == MapType.SnipMap) {
				UIS_ToBossItem();
			} else {
				UIS_StartGameItem();
			}
		}
		
		
	}
	
	/// <summary>
	/// Opens the daily reward view, caches its component, and holds m_isShow until its callback.
	/// </summary>
	public void UIS_SevenDay() {
		
		if(m_UI_SevenDay == null)
		{
			m_UI_SevenDay = Instantiate(m_SevenDay, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_SevenDay.transform.parent = m_UIRoot;
            m_UI_SevenDay.transform.localScale = Vector3.one;
            m_UI_SevenDay.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_SevenDay, true);
		
		if(_SevenDayUI == null) {
			_SevenDayUI = m_UI_SevenDay.GetComponent<SevenDayUI>();
		}
		m_isShow = true;
		_SevenDayUI.showDay();
		_SevenDayUI.m_endCallBack = UICallBack;
	}
	
	/// <summary>
	/// Holds m_isShow before creating the settings dialog, so no queued pop-up can open in the same
	/// frame.
	/// </summary>
	public void UIS_Setting() {
		m_isShow = true;
		if(m_UI_setting == null)
		{
			m_UI_setting = Instantiate(m_setting, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_setting.transform.parent = m_UIRoot;
            m_UI_setting.transform.localScale = Vector3.one;
            m_UI_setting.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_setting, true);
		
		if(_SettingManage == null) {
			_SettingManage = m_UI_setting.GetComponent<SettingManage>();
		}
		_SettingManage.m_endCallBack = UICallBack;
		
	}
	
	/// <summary>
	/// Takes snip energy first; on failure it shows the energy prompt and stops. On success,
	/// t_hasCastEnergy stays true for the next UIS_StartGameItem, and every menu view and the top
	/// bar are hidden under the boss view.
	/// </summary>
	private void UIS_ToBossItem() {
		
		if (!PlayerData.Instance.castSnipEnergy()) {
			UIS_EnergyTishi();
			t_hasCastEnergy = false;
			return;
		}
		t_hasCastEnergy = true;
		
		PlayerData.Instance.m_playerInScene = GameScene.SnipTaskScene;
		GunShowObj.SetActive(false);
		

		m_StartPanelObj.SetActive(false);
		_GameFuc.ObjSetActive(m_UI_AchievementPanelObj, false);
		m_GunBasicObj.SetActive(false);
		m_GunUpdatePanelObj.SetActive(false);
		m_GunChangePanelObj.SetActive(false);
		_GameFuc.ObjSetActive(m_UI_ShopPanelObj, false);
		m_TopPanelObj.SetActive(false);
		if(m_UI_BossShowObj == null)
		{
			m_UI_BossShowObj = Instantiate(m_BossShowObj, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_BossShowObj.transform.parent = m_UIRoot;
            m_UI_BossShowObj.transform.localScale = Vector3.one;
            m_UI_BossShowObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_BossShowObj, true);
		
		return;
	}

	/// <summary>
	/// Shows the award grid over the hidden start and shop panels. _PanelNow becomes
	/// PANEL_KILL_TASK_AWARD, so back returns to the kill task.
	/// </summary>
	public void UIS_KillTaskAwardItem() {
		
		m_StartPanelObj.SetActive(false);
		_GameFuc.ObjSetActive(m_UI_ShopPanelObj, false);
		
		if(m_UI_KillTaskAwardObj == null)
		{
			m_UI_KillTaskAwardObj = Instantiate(m_KillTaskAwardObj, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_KillTaskAwardObj.transform.parent = m_UIRoot;
            m_UI_KillTaskAwardObj.transform.localScale = Vector3.one;
            m_UI_KillTaskAwardObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_KillTaskAwardObj, true);
		
		if(_KillTaskAwardGrid == null) {
			_KillTaskAwardGrid = m_UI_KillTaskAwardObj.GetComponentInChildren<KillTaskAwardGrid>();
		}
		_KillTaskAwardGrid.showInfo();
		
		PlayerData.Instance.m_playerInScene = GameScene.KillTaskAwardScene;
		_PanelNow = PANEL_KILL_TASK_AWARD;
	}
	
	/// <summary>
	/// Same award view, reached alongside the achievement panel, which it hides. Back from it leads
	/// to the start panel.
	/// </summary>
	public void UIS_KillTaskAwardIten2() {
		UIS_KillTaskAwardItem();
		
		_GameFuc.ObjSetActive(m_UI_AchievementPanelObj, false);
		_PanelNow = PANEL_KILL_TASK_AWARD2;
		
	}
	
	/// <summary>
	/// Shown when energy runs short, from a failed startGame or snip cost. It holds m_isShow until
	/// its callback.
	/// </summary>
	public void UIS_EnergyTishi() {
		m_isShow = true;
		if(m_UI_EnergyTishiObj == null)
		{
			m_UI_EnergyTishiObj = Instantiate(m_EnergyTishiObj, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_EnergyTishiObj.transform.parent = m_UIRoot;
            m_UI_EnergyTishiObj.transform.localScale = Vector3.one;
            m_UI_EnergyTishiObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_EnergyTishiObj, true);
		
		m_UI_EnergyTishiObj.GetComponentInChildren<EnergyTishiManage>().m_endCallBack = UICallBack;
		
		return;
	}
	
	/// <summary>
	/// Any TweenColor on the Start button is destroyed first; otherwise a running tween would keep
	/// overwriting the colour. Disabled means a black sprite with the button off, and enabled means
	/// a white sprite with it on.
	/// </summary>
	private void setStartEnable(bool isEnable) {
		
		TweenColor twColor = m_StartBtnObj.GetComponent<TweenColor>();
		if (twColor != null) {
			Destroy(twColor);	
		} 
		
		if (!isEnable) {
			_startBtnSprite.color = new Color(0.0f, 0.0f, 0.0f, 1f);
			_startBtn.enabled = false;
		}else {
		   _startBtnSprite.color = new Color(1f, 1f, 1f, 1f);
		   _startBtn.enabled = true;
		}
	}
	
	/// <summary>
	/// nSwitch is passed to switchButton unchanged; callers here use 1, 3 and 4. Unlike the other
	/// dialogs, this one does not touch m_isShow.
	/// </summary>
	public void ShowMessage(int nSwitch, string str) {
		
		if(m_UI_ShowMessage == null)
		{
			m_UI_ShowMessage = Instantiate(m_ShowMessage, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_ShowMessage.transform.parent = m_UIRoot;
            m_UI_ShowMessage.transform.localScale = Vector3.one;
            m_UI_ShowMessage.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_ShowMessage, true);
		
		if(_showMessage == null) {
			_showMessage = m_UI_ShowMessage.GetComponent<ShowMessage>();
		}
		_showMessage.switchButton(nSwitch);
		_showMessage.setString(str);
		
	}
	
	private void ShowHaiqing_1() {
		if(m_UI_HaiqingTishiObj == null)
		{
			m_UI_HaiqingTishiObj = Instantiate(m_HaiqingTishiObj, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_HaiqingTishiObj.transform.parent = m_UIRoot;
            m_UI_HaiqingTishiObj.transform.localScale = Vector3.one;
            m_UI_HaiqingTishiObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_HaiqingTishiObj, true);
		
		
	}
	
	/// <summary>
	/// Ids outside 1 to 5 are ignored. m_HasGunObj is a scene object, and its callback is wired
	/// only on first use.
	/// </summary>
	public void hasGunShowGetGoods(int id) {
		
		if (id < 1 || id > 5) {
			return;
		}
		
		_GameFuc.ObjSetActive(m_HasGunObj, true);
		
		if(_GunGetGoods == null) {
			_GunGetGoods = m_HasGunObj.GetComponent<HasGunGetGoodsManage>();
			_GunGetGoods.m_endCallBack = UICallBack;
		}
		
		_GunGetGoods.showGetGoods(id);
	}
	
	/// <summary>
	/// Passes the goods and count arrays to GetGoodsManage unchanged, reusing a single instance.
	/// </summary>
	public void showGetGoods(int[] goods, int[] nums) {
		
		
		if(m_UI_GetGoodsObj == null)
		{
			m_UI_GetGoodsObj = Instantiate(m_GetGoodsObj, Vector3.zero, Quaternion.identity) as GameObject;
		    m_UI_GetGoodsObj.transform.parent = m_UIRoot;
            m_UI_GetGoodsObj.transform.localScale = Vector3.one;
            m_UI_GetGoodsObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_GetGoodsObj, true);
		
		if(_GetGoodsManage == null) {
			_GetGoodsManage = m_UI_GetGoodsObj.GetComponentInChildren<GetGoodsManage>();
		}
		
		_GetGoodsManage.setGoods(goods, nums);
	}
	
	public void UIS_LiBaoItem() {
		
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("LiBaoItem", "点开礼包界面");
		TalkingDataGA.OnEvent("InSwitchSence", dict);
		
		if(m_UI_LiBaoPanelObj == null)
		{
			m_UI_LiBaoPanelObj = Instantiate(m_LiBaoPanelObj, Vector3.zero, Quaternion.identity) as GameObject;
			m_UI_LiBaoPanelObj.transform.parent = m_UIRoot;
			m_UI_LiBaoPanelObj.transform.localScale = Vector3.one;
			m_UI_LiBaoPanelObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_LiBaoPanelObj, true);
		
		if(_LibaoManage == null) {
			_LibaoManage = m_UI_LiBaoPanelObj.GetComponent<LibaoManage>();
		}
		
		// 在商店界面点击，则将button全部隐藏 购买等按钮
		if (PlayerData.Instance.m_playerInScene == GameScene.ShopScene) {
			_LibaoManage.hideButton();
		}
		_LibaoManage.clickInit();
		
		
		
	}
	
	///新手礼包
	public GameObject m_XinShouPanelObj;
	/// <summary>
	/// Instance and cached component for the starter gift panel, created on first
	/// UIS_LiBaoXinShouItem.
	/// </summary>
	private GameObject m_UI_LiBaoXinShouObj;
	private LibaoXinShou m_libaoXinshou;
	public void UIS_LiBaoXinShouItem() {
		if(m_UI_LiBaoXinShouObj == null)
		{
			m_UI_LiBaoXinShouObj = Instantiate(m_XinShouPanelObj, Vector3.zero, Quaternion.identity) as GameObject;
			m_UI_LiBaoXinShouObj.transform.parent = m_UIRoot;
			m_UI_LiBaoXinShouObj.transform.localScale = Vector3.one;
			m_UI_LiBaoXinShouObj.transform.localPosition = Vector3.zero;
		} 
		_GameFuc.ObjSetActive(m_UI_LiBaoXinShouObj, true);
		
		if(m_libaoXinshou == null) {
			m_libaoXinshou = m_UI_LiBaoXinShouObj.GetComponent<LibaoXinShou>();
		}
		
		m_libaoXinshou.show();
	}
	
	/// <summary>
	/// Id 1 hides m_xinshou and id 2 hides m_chuji; any other id has no effect.
	/// </summary>
	public void setLiBaoStatus(int nId) {
		if (nId == 1) {
			m_xinshou.SetActive(false);
		} else if (nId == 2){
			m_chuji.SetActive(false);
		}
	
	}
	
	
}
