using UnityEngine;

/// <summary>
/// 游戏中界面控制: the HUD of a level. Its buttons are the player's input to Player (aim, zoom,
/// shoot, reload, change gun, props), touch drags turn the main camera, it shows the readouts,
/// the opening show, pause, the end of play (StopPlay, the final shot's camera) and the game-over
/// panel, and it leaves the level for the menu, a restart or the shop.
/// </summary>
public class UIInputControl : MonoBehaviour {

	public Transform m_UISignsParent;
	public Camera UICamera;
	/// <summary>
	/// The gun sways while aiming; the tutorial switches it off while it teaches aiming.
	/// </summary>
	public bool m_techShouldMove = true;

	// 界面
	public GameObject m_GamePanel;
	public GameObject m_StartPanel;
	public UILabel m_StartInfoLabel;
	public GameObject m_PausePanel;
	public GameObject m_ShowMessage;
	public GameObject m_AimObj;
	public GameObject m_AimBtnOnObj;
	public GameObject m_AimBtnOffObj;
	public UISlider m_AimSlider;
	public UILabel m_AimPressLabel;
	public UILabel m_CartridgeLabel;
	public UILabel m_DistanceLabel;
	public UILabel m_ShootNameLabel;
	public UISlider m_SignSlider;
	public UITexture m_DeadTexture;
	public GameObject m_EnemyShootBlood;
	public UILabel m_ExperienceLabel;

	public TimePanelSet m_TimePanelSet;
	public GameKillTypeShow m_GameKillTypeShow;
	public AlsoFireAnima m_AlsoFireAnima;
	public PropEffect m_PropEffect;
	public GameStartShow m_GameStartShow;
	public GameOverControl m_GameOverControl;
	public KillTaskGameOverControl m_KillTaskGameOverControl;

	public AudioClip m_ShootMusic;

	/// <summary>
	/// Real seconds of the opening show (a tap on the start panel ends it sooner).
	/// </summary>
	public float m_StartShowTime = 3f;
	/// <summary>
	/// Real seconds the camera stays on the end of play before the game-over panel.
	/// </summary>
	public float m_StopPlayTime = 2f;
	/// <summary>
	/// Degrees the camera turns for a drag of one pixel, at the widest view.
	/// </summary>
	public float m_TouchSpeed = 0.1f;
	public float m_MaxPitch = 60f;
	/// <summary>
	/// How far (degrees) the view must be turned for the tutorial's move lesson.
	/// </summary>
	public float m_TeachMoveAngle = 10f;
	public float m_EnemyShootBloodTime = 1f;
	/// <summary>
	/// The tutorial of the level: told when play starts (m_inGame) and given the lens readout.
	/// </summary>
	public GuideManage m_guideManage;

	private static UIInputControl _instance;
	public static UIInputControl getInstance {
		get {
			if (_instance == null) {
				_instance = (UIInputControl) FindObjectOfType(typeof(UIInputControl));
			}
			return _instance;
		}
	}

	private Transform m_mainCameraTransform;
	private Camera m_mainCamera;
	private float m_cameraDefault;

	private bool m_isStartShowOver = false;
	private bool m_hasShowEnemy = false;
	private float m_startShowOverTime = -1;

	private bool _isBulletCameraRun = false;
	private bool m_isStopPlay = false;
	private float m_stopPlayOverTime = -1;
	private bool m_hasStopPlayPos = false;
	private Vector3 m_stopPlayPos;
	private bool m_isGameOver = false;
	private bool m_isLeave = false;

	private float m_oldTimeScale = 1f;
	private bool m_isAimSliderLock = false;
	private float m_teachMoveAngle = 0;
	private float m_enemyShootBloodEnd = -1;
	private int m_gunType = 1;

	void Start () {
		Gun gun = Gun.getInstance;
		if (gun != null && gun.m_MainCameraObj != null) {
			m_mainCameraTransform = gun.m_MainCameraObj.transform;
			m_mainCamera = gun.m_MainCameraObj.camera;
			m_cameraDefault = m_mainCamera.fieldOfView;
		}
		m_PausePanel.SetActive(false);
		m_AimObj.SetActive(false);
		m_DeadTexture.gameObject.SetActive(false);
		m_EnemyShootBlood.SetActive(false);
		m_ShowMessage.SetActive(false);
		setAimBtnState(false);
	}

	void Update () {
		if (m_isLeave) {
			return;
		}
		// 开场结束
		if (!m_isStartShowOver && m_startShowOverTime > 0 && m_startShowOverTime < Time.realtimeSinceStartup) {
			StopStartShow();
		}
		// 结束镜头 -> 游戏结束
		if (m_stopPlayOverTime > 0 && m_stopPlayOverTime < Time.realtimeSinceStartup) {
			m_stopPlayOverTime = -1;
			GameControl.getInstance.GameStatus = GameControl.enGameStatus.gameover;
		}
		if (m_enemyShootBloodEnd > 0 && m_enemyShootBloodEnd < Time.realtimeSinceStartup) {
			m_enemyShootBloodEnd = -1;
			m_EnemyShootBlood.SetActive(false);
		}
		// The back key pauses and resumes.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (GameControl.getInstance.GameStatus == GameControl.enGameStatus.pause) {
				resume_Item();
			} else {
				pause_Item();
			}
		}
		if (!isCanTouch) {
			return;
		}
		TouchMove();
		AimInfoUpdate();
	}

	/// <summary>
	/// Input reaches the player only while playing: after the opening show, not paused, not in
	/// the final shot's camera, not after the end of play.
	/// </summary>
	private bool isCanTouch {
		get {
			return m_isStartShowOver && !m_isStopPlay && !_isBulletCameraRun && !m_isGameOver
				&& GameControl.getInstance.GameStatus == GameControl.enGameStatus.play;
		}
	}

	// A drag turns the main camera: left and right about the vertical axis, up and down within
	// m_MaxPitch; the narrower the view, the slower it turns.
	private void TouchMove() {
		if (m_mainCameraTransform == null || Input.touchCount <= 0) {
			return;
		}
		Touch touch = Input.GetTouch(0);
		if (touch.phase != TouchPhase.Moved) {
			return;
		}
		float scale = m_TouchSpeed * m_mainCamera.fieldOfView / m_cameraDefault;
		Vector3 angles = m_mainCameraTransform.localEulerAngles;
		float pitch = angles.x > 180 ? angles.x - 360 : angles.x;
		float yaw = touch.deltaPosition.x * scale;
		float newPitch = Mathf.Clamp(pitch - touch.deltaPosition.y * scale, -m_MaxPitch, m_MaxPitch);
		m_teachMoveAngle += Mathf.Abs(yaw) + Mathf.Abs(newPitch - pitch);
		angles.x = newPitch;
		angles.y += yaw;
		m_mainCameraTransform.localEulerAngles = angles;
	}

	// 瞄准信息: distance, the name of what is in the sights and the progress of marking it.
	private void AimInfoUpdate() {
		Player player = Player.getInstance;
		if (player.GunAim) {
			m_DistanceLabel.text = player.getAimDistanceStr();
			string shootName = player.getShootNameStr();
			m_ShootNameLabel.text = shootName;
			m_ShootNameLabel.color = player.getShootNameColor();
			float percent = player.getShootNamePercent();
			m_SignSlider.gameObject.SetActive(percent >= 0);
			if (percent >= 0) {
				m_SignSlider.value = percent;
			}
		} else {
			m_DistanceLabel.text = string.Empty;
			m_ShootNameLabel.text = player.getShootNameStr();
			m_SignSlider.gameObject.SetActive(false);
		}
	}

	#region 按钮
	/// <summary>
	/// 瞄准按钮: opens or closes the sights.
	/// </summary>
	public void aim_Item() {
		if (!isCanTouch) {
			return;
		}
		Player.getInstance.GunAim = !Player.getInstance.GunAim;
	}

	/// <summary>
	/// 变焦滑条: 0 the weakest lens, 1 the strongest (sniper rifles only).
	/// </summary>
	public void aimSlider_Item(float value) {
		if (!isCanTouch || m_isAimSliderLock || m_gunType != (int)enGunInfoType.Gun_Type_1) {
			return;
		}
		value = Mathf.Clamp01(value);
		m_AimSlider.value = value;
		Player.getInstance.SetGunAimSlider(value);
	}

	/// <summary>
	/// 开火按钮按下
	/// </summary>
	public void shoot_Item() {
		if (!isCanTouch) {
			return;
		}
		Player.getInstance.GunShoot();
	}

	/// <summary>
	/// 开火按钮松开 (ends an automatic gun's burst).
	/// </summary>
	public void shootOver_Item() {
		if (!isCanTouch) {
			return;
		}
		Player.getInstance.GunShootOver();
	}

	/// <summary>
	/// 换弹夹
	/// </summary>
	public void magazines_Item() {
		if (!isCanTouch) {
			return;
		}
		Player.getInstance.GunMagazines();
	}

	/// <summary>
	/// 上膛
	/// </summary>
	public void cartridge_Item() {
		if (!isCanTouch) {
			return;
		}
		Player.getInstance.GunCartridge();
	}

	/// <summary>
	/// 换枪
	/// </summary>
	public void change_Item() {
		if (!isCanTouch) {
			return;
		}
		Player.getInstance.GunChange();
	}

	// 道具: a prop with none left sends the player to the shop's gold.
	public void piercing_Item() {
		if (!isCanTouch) {
			return;
		}
		if (!Player.getInstance.openPiercing()) {
			ShowMessage(StringManage.str_alert_moneyNotEnoughToBuy, 2);
		}
	}

	public void slow_Item() {
		if (!isCanTouch || Player.getInstance.isSlow) {
			return;
		}
		if (!Player.getInstance.useSlow()) {
			ShowMessage(StringManage.str_alert_moneyNotEnoughToBuy, 2);
		}
	}

	public void spotter_Item() {
		if (!isCanTouch) {
			return;
		}
		if (PlayerData.Instance.getTargetFind() <= 0) {
			ShowMessage(StringManage.str_alert_moneyNotEnoughToBuy, 2);
			return;
		}
		Player.getInstance.useSpotter();
	}

	public void fireInHome_Item() {
		if (!isCanTouch || Player.getInstance.isFireInHome) {
			return;
		}
		if (!Player.getInstance.useFireInHome()) {
			ShowMessage(StringManage.str_alert_moneyNotEnoughToBuy, 2);
		}
	}

	public void snooper_Item() {
		if (!isCanTouch) {
			return;
		}
		Player.getInstance.useSnooper();
	}

	/// <summary>
	/// 开场面板: a tap ends the opening show.
	/// </summary>
	public void startShow_Item() {
		if (!m_isStartShowOver) {
			StopStartShow();
		}
	}

	public void pause_Item() {
		if (m_isGameOver || m_isStopPlay || _isBulletCameraRun) {
			return;
		}
		GameControl.getInstance.GameStatus = GameControl.enGameStatus.pause;
	}

	public void resume_Item() {
		if (GameControl.getInstance.GameStatus != GameControl.enGameStatus.pause) {
			return;
		}
		GameControl.getInstance.GameStatus = GameControl.enGameStatus.play;
	}

	/// <summary>
	/// 返回主界面 (pause panel, game-over panel). A level left before its end is not counted.
	/// </summary>
	public void back_Item() {
		if (m_isLeave) {
			return;
		}
		if (!m_isGameOver) {
			TSingleton<CollectData>.Instance.deleteCollet();
		}
		// A kill mission goes back to the kill missions.
		if (PlayerData.Instance.getStartGameType() == MapType.KillMap) {
			PlayerPrefs.SetInt("_switchIn", 2);
		}
		LeaveLevel("SwitchUIScene");
	}

	/// <summary>
	/// 重新开始: the same mission again, paying its energy (a daily mission: a daily try) again. The
	/// button is off after a win.
	/// </summary>
	public void restart_Item() {
		if (m_isLeave) {
			return;
		}
		UIButton restartBtn = null;
		if (m_isGameOver) {
			restartBtn = isKillTask ? m_KillTaskGameOverControl.m_RestratBtn : m_GameOverControl.m_RestratBtn;
		}
		if (restartBtn != null && !restartBtn.enabled) {
			return;
		}
		MapType type = PlayerData.Instance.getStartGameType();
		if (type == MapType.DailyMap && !PlayerData.Instance.castEnterDailyNum()) {
			ShowMessage(StringManage.str_alert_lowDailyEnter, 1);
			return;
		}
		if (!PlayerData.Instance.startGame(type, PlayerData.Instance.getStartGameReg(), PlayerData.Instance.getStartGameLevel(), type == MapType.DailyMap)) {
			ShowMessage(StringManage.str_alert_lowEnergy, 1);
			return;
		}
		if (!m_isGameOver) {
			TSingleton<CollectData>.Instance.deleteCollet();
		}
		TSingleton<CollectData>.Instance.playGame();
		LeaveLevel(Application.loadedLevelName);
	}

	/// <summary>
	/// 去商店买金条: leaves the level for the menu's shop.
	/// </summary>
	public void quit_2_Item() {
		if (m_isLeave) {
			return;
		}
		if (!m_isGameOver) {
			TSingleton<CollectData>.Instance.deleteCollet();
		}
		PlayerPrefs.SetInt("_switchIn", 1);
		LeaveLevel("SwitchUIScene");
	}
	#endregion

	private bool isKillTask {
		get {
			return PlayerData.Instance.getStartGameType() == MapType.KillMap;
		}
	}

	// The scene's singletons let go, normal time again, then LoadingScene loads the next scene. The
	// lesson's prompts, which ask the gun let go here, stop for the scene's last frame.
	private void LeaveLevel(string sceneName) {
		m_isLeave = true;
		m_guideManage.enabled = false;
		if (m_guideManage.m_layer != null) {
			m_guideManage.m_layer.enabled = false;
		}
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		GameControl.getInstance.clean();
		Gun.getInstance.clean();
		Player.getInstance.clean();
		g_LoadName._LoadName = sceneName;
		Application.LoadLevel("LoadingScene");
	}

	#region 开场
	/// <summary>
	/// 游戏开始: the opening show, with the mission's goal, before the HUD.
	/// </summary>
	public void StartShow() {
		m_startShowOverTime = Time.realtimeSinceStartup + m_StartShowTime;
		m_GamePanel.SetActive(false);
		m_StartPanel.SetActive(true);
		m_StartInfoLabel.text = PlayerData.Instance.getMapInfo();
		PlayerData.Instance.m_playerInScene = GameScene.GameShowPersonScene;
	}

	/// <summary>
	/// The first enemy of the first spawn point is shown by the opening camera.
	/// </summary>
	public void StartShowByEnemy(Transform t) {
		if (m_isStartShowOver || m_hasShowEnemy || m_GameStartShow == null) {
			return;
		}
		m_hasShowEnemy = true;
		m_GameStartShow.Show(t);
	}

	private void StopStartShow() {
		m_isStartShowOver = true;
		m_startShowOverTime = -1;
		if (m_hasShowEnemy) {
			m_GameStartShow.StopShow();
		} else {
			if (m_GameStartShow != null) {
				m_GameStartShow.GetComponent<Camera>().enabled = false;
			}
			EnemyController controller = EnemyController.getInstance;
			if (controller != null && controller.Enemies != null) {
				foreach (Enemy enemy in controller.Enemies.Values) {
					enemy.m_isStandInit = true;
				}
			}
		}
		m_StartPanel.SetActive(false);
		if (!m_isGameOver) {
			m_GamePanel.SetActive(true);
		}
		if (GameControl.getInstance.GameStatus == GameControl.enGameStatus.pause) {
			PlayerData.Instance.m_playerInScene = GameScene.GamePauseScene;
		} else {
			PlayerData.Instance.m_playerInScene = GameScene.GameShootScene;
		}
		m_guideManage.m_inGame = true;
	}

	/// <summary>
	/// The mission's time: a countdown (time type 1) or the bar of the enemies' alarm (2).
	/// </summary>
	public void setTimeType(float time) {
		m_TimePanelSet.setTimeType(PlayerData.Instance.getMapTimeType(), time);
	}
	#endregion

	#region 枪
	/// <summary>
	/// The gun in hand: only a sniper rifle has the lens slider.
	/// </summary>
	public void setGunInfoType(GunInfo info) {
		m_gunType = (int)info.m_GunInfo_Type;
		bool isSnipe = info.m_GunInfo_Type == enGunInfoType.Gun_Type_1;
		m_AimSlider.gameObject.SetActive(isSnipe);
		m_AimPressLabel.gameObject.SetActive(isSnipe);
	}

	public string CartridgeLabel {
		set {
			m_CartridgeLabel.text = value;
		}
	}

	/// <summary>
	/// 瞄准镜 (sniper rifles)
	/// </summary>
	public void setAimActive(bool active) {
		m_AimObj.SetActive(active);
	}

	/// <summary>
	/// The aim button shows whether the gun aims.
	/// </summary>
	public void setAimBtnObj(bool active) {
		setAimBtnState(active);
		if (GameControl.getInstance.GameStatus != GameControl.enGameStatus.pause && m_isStartShowOver) {
			PlayerData.Instance.m_playerInScene = active ? GameScene.GameAimScene : GameScene.GameShootScene;
		}
	}

	private void setAimBtnState(bool active) {
		m_AimBtnOnObj.SetActive(active);
		m_AimBtnOffObj.SetActive(!active);
	}

	public void setAimPress(string zoom) {
		m_AimPressLabel.text = zoom;
		m_guideManage.setInfo(zoom);
	}

	/// <summary>
	/// false locks the lens slider (while the gun shoots from the sights).
	/// </summary>
	public bool setAimSlider {
		set {
			m_isAimSliderLock = !value;
		}
	}

	/// <summary>
	/// The sights again after a shot from them.
	/// </summary>
	public void openAim_Item() {
		if (!isCanTouch) {
			return;
		}
		Player.getInstance.GunAim = true;
	}

	/// <summary>
	/// 开火反馈: the HUD kicks, and a shot ends the alarm bar.
	/// </summary>
	public void alsoFire() {
		m_AlsoFireAnima.fireAnima();
		GameTime.playerShoot = true;
	}

	public void KillTypeShow(int id, bool isSlow) {
		m_GameKillTypeShow.createNew(id, isSlow);
	}

	/// <summary>
	/// 1 piercing rounds, 2 slow motion.
	/// </summary>
	public void setPropEffect(bool open, int type) {
		if (open) {
			m_PropEffect.openEffect(type);
		} else {
			m_PropEffect.closeEffect(type);
		}
	}
	#endregion

	#region 敌人
	/// <summary>
	/// 警报: the enemies found the player.
	/// </summary>
	public void shootMusic() {
		if (GameAudioControl.getInstance != null) {
			GameAudioControl.getInstance.PlayOneShot(m_ShootMusic, 1f);
		}
	}

	/// <summary>
	/// An enemy's shot: blood on the screen for a moment.
	/// </summary>
	public void EnemyShootBlood(Transform t) {
		if (m_isGameOver) {
			return;
		}
		m_EnemyShootBlood.SetActive(true);
		UITexture blood = m_EnemyShootBlood.GetComponent<UITexture>();
		if (blood != null) {
			blood.alpha = 1f;
			TweenAlpha.Begin(m_EnemyShootBlood, m_EnemyShootBloodTime, 0f);
		}
		m_enemyShootBloodEnd = Time.realtimeSinceStartup + m_EnemyShootBloodTime;
	}

	/// <summary>
	/// Where a civilian dies (shot by the player, or, isHeavy, by the heavy gunner): the camera
	/// turns there if that loses the mission.
	/// </summary>
	public void SetStopPlayPos(Vector3 pos, bool isHeavy) {
		m_stopPlayPos = pos;
		m_hasStopPlayPos = true;
	}
	#endregion

	#region 结束
	/// <summary>
	/// 停止游戏: 1 the mission is decided (won, or a civilian died): the camera turns to where it
	/// happened and the game is over m_StopPlayTime later; 0 the player was shot: the death
	/// sequence (GameControl) ends the game.
	/// </summary>
	public void StopPlay(int type) {
		if (m_isStopPlay) {
			return;
		}
		m_isStopPlay = true;
		stopInput();
		if (type == 1) {
			if (m_hasStopPlayPos && m_mainCameraTransform != null && GameDataControl.getInstance.m_gameType == 2) {
				m_mainCameraTransform.LookAt(m_stopPlayPos);
			}
			m_stopPlayOverTime = Time.realtimeSinceStartup + m_StopPlayTime;
		}
	}

	/// <summary>
	/// The final shot's camera takes over: no input until BulletCameraOver.
	/// </summary>
	public void StopTouch() {
		_isBulletCameraRun = true;
		m_GamePanel.SetActive(false);
		setAimActive(false);
	}

	public bool isBulletCameraRun {
		get {
			return _isBulletCameraRun;
		}
	}

	/// <summary>
	/// The final shot's (or an explosion's) camera is over: the game is over if the mission is
	/// decided, else play goes on.
	/// </summary>
	public void BulletCameraOver() {
		_isBulletCameraRun = false;
		if (GameDataControl.getInstance.m_gameType != 0) {
			GameControl.getInstance.GameStatus = GameControl.enGameStatus.gameover;
		} else if (!m_isGameOver) {
			m_GamePanel.SetActive(true);
		}
	}

	/// <summary>
	/// The player is shot: the gun goes down and the screen darkens (setDeadTexture).
	/// </summary>
	public void Dead() {
		stopInput();
		Player.getInstance.Dead();
		m_DeadTexture.gameObject.SetActive(true);
		m_DeadTexture.alpha = 0;
	}

	public void setDeadTexture(float alpha) {
		m_DeadTexture.alpha = alpha;
	}

	private void stopInput() {
		Player player = Player.getInstance;
		if (player.GunAim) {
			player.GunAim = false;
		}
		player.GunShootOver();
	}

	/// <summary>
	/// 游戏结束: the game-over panel of the mission (the kill missions have their own) shows the
	/// result and pays it (GameOverAnimationRun saves the rewards).
	/// </summary>
	public void GameOver() {
		if (m_isGameOver) {
			return;
		}
		m_isGameOver = true;
		m_stopPlayOverTime = -1;
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		Player.getInstance.GameOver();
		m_GamePanel.SetActive(false);
		m_PausePanel.SetActive(false);
		setAimActive(false);

		int result = GameDataControl.getInstance.m_gameType;
		if (result == 1) {
			TSingleton<CollectData>.Instance.sucGame();
		} else {
			TSingleton<CollectData>.Instance.faildGame();
		}
		m_ExperienceLabel.gameObject.SetActive(true);
		m_ExperienceLabel.text = (result == 1 ? PlayerData.Instance.MapSucExperces() : PlayerData.Instance.MapFailExperces()).ToString();
		if (isKillTask) {
			m_KillTaskGameOverControl.gameObject.SetActive(true);
			m_KillTaskGameOverControl.GameOverAnimationRun(result);
		} else {
			m_GameOverControl.gameObject.SetActive(true);
			m_GameOverControl.GameOverAnimationRun(result);
		}
	}
	#endregion

	#region 暂停
	public void PauseGame() {
		m_oldTimeScale = Time.timeScale;
		Time.timeScale = 0;
		m_PausePanel.SetActive(true);
		PlayerData.Instance.m_playerInScene = GameScene.GamePauseScene;
	}

	public void ResumeGame() {
		Time.timeScale = m_oldTimeScale;
		m_PausePanel.SetActive(false);
		if (m_isStartShowOver) {
			PlayerData.Instance.m_playerInScene = Player.getInstance.GunAim ? GameScene.GameAimScene : GameScene.GameShootScene;
		} else {
			PlayerData.Instance.m_playerInScene = GameScene.GameShowPersonScene;
		}
	}
	#endregion

	/// <summary>
	/// 提示: type picks the button, 1 OK, 2 to the shop for gold.
	/// </summary>
	public void ShowMessage(string message, int type) {
		m_ShowMessage.SetActive(true);
		ShowMessage showMessage = m_ShowMessage.GetComponent<ShowMessage>();
		showMessage.switchButton(type);
		showMessage.setString(message);
	}

	/// <summary>
	/// 教学: the player has turned the view far enough.
	/// </summary>
	public bool teachMove() {
		if (m_teachMoveAngle >= m_TeachMoveAngle) {
			m_teachMoveAngle = 0;
			return true;
		}
		return false;
	}
}
