// The level scenes (Scene_KillMap, Scene_Daily, Scene_1..Scene_4) as their scene files would hold
// them, in their plainest form (all five alike): the player with the main camera and the guns, the
// game's controllers, the cameras of the opening show, the final shot and explosions, the HUD with
// its panels (start, pause, game over, kill-mission game over, messages), and the level prefabs
// for the mission that was started (read from PlayerPrefs _type/_unit/_level as the menu saved
// them). The player stands at the origin looking along +z, eyes at y 1.6; the first spawn point's
// enemy is born on that line 15 units (150 m) away, so aiming and shooting from the HUD hits it.
// Objects are named after the fields that hold them where that reads well; art is blank. The
// tutorial's parts of a level are LevelGuide's.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace GameHost
{
	// What the level's builders share: LevelKinds.Add gets it once the common level exists.
	public sealed class LevelParts
	{
		/// <summary>
		/// The name passed to Build. It picks the lightmap folder, and BuildPrefabs compares it
		/// with "Scene_KillMap" to choose the kill-mission prefabs.
		/// </summary>
		public string SceneName;
		public int Type;                    // PlayerPrefs _type: 1 main, 2 money, 3 daily, 4 kill, 5 boss
		public int Unit;                    // _unit: the map region
		public string Level;                // _level
		/// <summary>
		/// Null when TaskInit threw. BuildPrefabs then falls back to one normal enemy kind with a
		/// count of 1 and adds no civilian.
		/// </summary>
		public GameDataControl Goal;        // the mission's goal fields as TaskInit sets them (a probe, not in the scene)
		public LevelPrefabs.LevelPoints Points;   // the level prefabs (AddSpawn adds a spawn point with its ways)
		/// <summary>
		/// BuildPrefabs appends the line-of-sight spawn first and then, only if the goal names
		/// civilians as a fail condition, the civilian spawn.
		/// </summary>
		public List<BornEnemy> Spawns = new List<BornEnemy>();
		public GameObject Enemy;            // the common enemy prefab
		public Gun Gun;
		public Player Player;
		public BornBomb BornBomb;
		public BombCamera BombCamera;
		/// <summary>
		/// Set by BuildHud. BuildGame reads it for the bomb camera, which is why the HUD has to be
		/// built before the game controllers.
		/// </summary>
		public Transform UIRoot;
		/// <summary>
		/// Kept for LevelGuide and LevelKinds, which run after the HUD exists.
		/// </summary>
		public Transform GamePanel;         // the HUD shown while playing
	}

	public static class LevelScenes
	{
		/// <summary>
		/// Builds a level scene in a fixed order that later steps depend on. BuildWorld sets
		/// p.Player, p.Gun and p.BombCamera. BuildHud reads p.Gun and p.Player and finds the
		/// GameStartShow that BuildWorld made. BuildGame needs p.UIRoot from BuildHud. LevelGuide
		/// and LevelKinds get the parts last. PlayerPrefs gives 0 or an empty string for a key that
		/// was never saved, so a level started without the menu reads type 0, unit 0 and level "".
		/// </summary>
		public static void Build(string name)
		{
			LevelParts p = new LevelParts();
			p.SceneName = name;
			p.Type = PlayerPrefs.GetInt("_type");
			p.Unit = PlayerPrefs.GetInt("_unit");
			p.Level = PlayerPrefs.GetString("_level");
			// Picks the lightmap folder. An unset key reads as 0.
			int mapTime = PlayerPrefs.GetInt("_MapTime");

			// The baked lightmaps of the scene: one (LightmapFar-0) for day and night.
			string mapName = name == "Scene_Daily" ? "Scene_KillMap" : name;
			// For example, Scene_2 with _MapTime 1 registers "LightMap/Scene_2/1/LightmapFar-1",
			// and Scene_Daily with _MapTime 0 registers "LightMap/Scene_KillMap/0/LightmapFar-1".
			EngineLoop.RegisterResource("LightMap/" + mapName + "/" + mapTime + "/LightmapFar-1", null);

			BuildWorld(p);
			UIInputControl ui = BuildHud(p);
			BuildGame(p, ui);
			LevelGuide.Add(p, ui);
			BuildPrefabs(p);
			LevelKinds.Add(p);
		}

		// ---- the player, the cameras, the controllers ----

		private static void BuildWorld(LevelParts p)
		{
			// The player sits at the scene root with no parent, so its own position is the origin.
			GameObject playerObj = SceneKit.Obj("Player", null, typeof(Player), typeof(SnooperEffect));
			playerObj.tag = "Player";
			p.Player = playerObj.GetComponent<Player>();
			Transform startPos = SceneKit.Obj("PlayerPos", playerObj.transform).transform;
			// PlayerPos is at eye height. The camera copies this local position, and each gun gets
			// this transform as its start position.
			startPos.localPosition = new Vector3(0f, 1.6f, 0f);

			// The main camera is a child of the player, so it moves with the player. Its post
			// effects are all added here and their settings are left as created.
			GameObject cam = SceneKit.Obj("Main Camera", playerObj.transform, typeof(Camera), typeof(AudioListener),
				typeof(BloomAndLensFlares), typeof(ColorCorrectionCurves), typeof(PP_NightVisionV2), typeof(PP_Emboss));
			cam.tag = "MainCamera";
			cam.transform.localPosition = startPos.localPosition;
			Camera gunCamera = SceneKit.Child<Camera>("GunCamera", cam.transform);

			// The gun hangs under the camera, so it turns with the view. Its masks, bullets and
			// hit effects are all prefabs built here.
			GameObject gunObj = SceneKit.Obj("Gun", cam.transform, typeof(Gun));
			Gun gun = gunObj.GetComponent<Gun>();
			p.Gun = gun;
			gun.m_MainCameraObj = cam;
			gun.m_GunCamera = gunCamera;
			gun.m_maskLayer = Physics.DefaultRaycastLayers;
			gun.m_nameMaskLayer = Physics.DefaultRaycastLayers;
			gun.m_GunsTransform = SceneKit.Obj("Guns", gunObj.transform).transform;
			BuildGuns(gun.m_GunsTransform, startPos);

			// A holder at the scene root, not under the camera, so whatever is parented to it is
			// not carried along by the view.
			gun.m_BulletParent = SceneKit.Obj("BulletParent", null).transform;
			// Its child references point into the prefab's own hierarchy. Unity remaps such
			// references to the copy's children when the prefab is instantiated.
			gun.m_Bullet = BulletPrefab();
			gun.m_Bullet_wei = SceneKit.Prefab("Bullet_wei", typeof(MeshRenderer));
			gun.m_Bullet_End = SceneKit.Prefab("Bullet_End", typeof(Rigidbody));
			gun.m_Bullet_Hit = SceneKit.Prefab("Bullet_Hit");
			gun.m_Bullet_Tu_Hit = SceneKit.Prefab("Bullet_Tu_Hit");
			gun.m_Bullet_Di_Hit = SceneKit.Prefab("Bullet_Di_Hit");
			gun.m_Bullet_Jin_Hit = SceneKit.Prefab("Bullet_Jin_Hit");
			gun.m_Bullet_Mu_Hit = SceneKit.Prefab("Bullet_Mu_Hit");
			gun.m_Bullet_Shi_Hit = SceneKit.Prefab("Bullet_Shi_Hit");
			gun.m_Bullet_Blood_Hit = SceneKit.Prefab("Bullet_Blood_Hit");
			gun.m_BoxHit = SceneKit.Prefab("BoxHit", typeof(BreakBox));
			gun.m_KillShow = KillShowPrefab();

			// Its Camera starts disabled, so it draws nothing until something turns it on. The gun
			// gets the BulletCamera component, not the object.
			GameObject bulletCam = SceneKit.Obj("BulletCamera", null, typeof(Camera), typeof(BulletCamera));
			bulletCam.GetComponent<Camera>().enabled = false;
			gun.m_BulletCamera = bulletCam.GetComponent<BulletCamera>();

			// Placed at the player's eye position. BuildHud looks it up with FindObjectOfType, so
			// it has to exist before BuildHud runs.
			GameObject startShow = SceneKit.Obj("GameStartShow", null, typeof(Camera), typeof(AudioListener), typeof(GameStartShow));
			startShow.transform.position = new Vector3(0f, 1.6f, 0f);

			// Disabled like the bullet camera. Its UI root is filled in later by BuildGame.
			GameObject bombCam = SceneKit.Obj("BombCamera", null, typeof(Camera), typeof(BombCamera));
			bombCam.GetComponent<Camera>().enabled = false;
			p.BombCamera = bombCam.GetComponent<BombCamera>();

			// Tagged holders found by tag. Unity throws when a tag is assigned that is not defined
			// in the project's tag list.
			SceneKit.Obj("enemies", null).tag = "enemies";
			SceneKit.Obj("shootPointers", null).tag = "shootPointers";
			GameObject fshoot = SceneKit.Obj("FshootPoint", null, typeof(MeshRenderer));
			fshoot.tag = "FshootPoint";
			SceneKit.Obj("zhiliaoPoint", null).tag = "zhiliaoPoint";
			p.BornBomb = SceneKit.Obj("BornBomb", null, typeof(BornBomb)).GetComponent<BornBomb>();

			// These sign prefabs take their textures from Resources. A missing asset loads as null
			// and leaves the texture unset.
			Player player = p.Player;
			player.m_SpotterSign = SceneKit.Prefab("SpotterSign", typeof(UITexture), typeof(SpotterSign));
			player.m_SpotterSign.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("SpotterSign");
			GameObject bloodSign = SceneKit.Prefab("BloodSign", typeof(UISlider), typeof(UISprite));
			player.m_BloodSign = bloodSign;
			player.m_EnemyShootEffect = SceneKit.Prefab("EnemyShootEffect", typeof(UITexture), typeof(BulletEffect));
			player.m_EnemyShootEffect.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("EnemyShootEffect");
		}

		// The guns the player takes into the level: the main gun (and the second one, if any) of
		// the player's data, or the day's gun on the daily range, or the kill missions' lesson gun.
		private static void BuildGuns(Transform guns, Transform startPos)
		{
			// Chooses the gun types in this order: the daily range takes the day's gun, or type 1
			// when there is none. The kill map takes Gun_Type_3 while guide step 12 reads 0.
			// Anything else takes the main gun and the optional other gun. Only this last case can
			// yield a second gun.
			PlayerData data = PlayerData.Instance;
			int mainType;
			int otherType = 0;
			if (data.getStartGameType() == MapType.DailyMap)
			{
				mainType = data.getDailyGun() != null ? data.getDailyGun().m_gunType : 1;
			}
			else if (data.getStartGameType() == MapType.KillMap && data.getGuideByIndex(12) == 0)
			{
				mainType = (int)enGunInfoType.Gun_Type_3;
			}
			else
			{
				mainType = data.getMainGun().GunType;
				if (data.getOhterGun() != null)
					otherType = data.getOhterGun().GunType;
			}
			GunInfo(guns, "MainGun", mainType, startPos);
			// A type of 0 means no second gun, so only the main gun is built on the daily range
			// and in the kill lesson.
			if (otherType > 0)
				GunInfo(guns, "SecondGun", otherType, startPos);
		}

		/// <summary>
		/// Every gun gets the same screen offset and zoom limits. Its texture is loaded by type, so
		/// type 3 loads "Gun3".
		/// </summary>
		private static void GunInfo(Transform guns, string name, int type, Transform startPos)
		{
			GameObject go = SceneKit.Obj(name, guns, typeof(GunInfo));
			GunInfo info = go.GetComponent<GunInfo>();
			// The int is cast straight to the enum without a range check.
			info.m_GunInfo_Type = (enGunInfoType)type;
			info.m_GunInfo_Position = new Vector3(0.2f, -0.25f, 0.5f);
			info.m_GunInfo_StartPosition = startPos;
			// ShellPos is an empty child at the gun object's origin.
			info.m_GunInfo_EndPosition = SceneKit.Obj("ShellPos", go.transform).transform;
			info.m_GunInfo_MaxZoom = 4f;
			info.m_GunInfo_MaxZoomCamera = 20f;
			info.m_GunInfo_Texture = (Texture)Resources.Load("Gun" + type, typeof(Texture));
		}

		/// <summary>
		/// The two bullet kinds each carry their own zhuan child. The component's fields point at
		/// these children so that a spawned copy has all of them.
		/// </summary>
		private static GameObject BulletPrefab()
		{
			GameObject b = SceneKit.Prefab("Bullet", typeof(Bullet));
			Bullet bullet = b.GetComponent<Bullet>();
			bullet.m_Bullet_Nomal = EngineLoop.NewPrefabChild(b, "Nomal");
			bullet.m_Bullet_Piercing = EngineLoop.NewPrefabChild(b, "Piercing");
			bullet.m_Bullet_Nomal_zhuan = EngineLoop.NewPrefabChild(bullet.m_Bullet_Nomal, "zhuan").transform;
			bullet.m_Bullet_Piercing_zhuan = EngineLoop.NewPrefabChild(bullet.m_Bullet_Piercing, "zhuan").transform;
			bullet.m_Bullet_Camera_Pos = EngineLoop.NewPrefabChild(b, "CameraPos");
			bullet.m_Bullet_wei = EngineLoop.NewPrefabChild(b, "wei", typeof(MeshRenderer));
			return b;
		}

		private static GameObject KillShowPrefab()
		{
			// The UISprite and the two children are wired in first, and SceneKit.Fill runs on the
			// component after them.
			GameObject k = SceneKit.Prefab("KillShow", typeof(UISprite), typeof(KillShow));
			KillShow show = k.GetComponent<KillShow>();
			show.m_ui = k.GetComponent<UISprite>();
			show.m_efft = EngineLoop.NewPrefabChild(k, "efft");
			show.m_play = EngineLoop.NewPrefabChild(k, "play", typeof(UIPlaySound)).GetComponent<UIPlaySound>();
			SceneKit.Fill(show);
			return k;
		}

		/// <summary>
		/// One object carries GameControl together with its data, enemy, audio and helper
		/// components.
		/// </summary>
		private static void BuildGame(LevelParts p, UIInputControl ui)
		{
			GameObject ctl = SceneKit.Obj("GameControl", null, typeof(GameControl), typeof(GameDataControl),
				typeof(EnemyController), typeof(GameFunc), typeof(AudioSource), typeof(GameAudioControl));
			GameControl game = ctl.GetComponent<GameControl>();
			Gun gun = p.Gun;
			game.m_MainCameraObj = gun.m_MainCameraObj;
			game.m_CameraFireEffect = SceneKit.Obj("CameraFireEffect", gun.m_MainCameraObj.transform);
			// The day and night gun lights hang under the gun, so they follow the view.
			game.m_DayGunLightObj = SceneKit.Obj("DayGunLight", gun.transform, typeof(Light));
			game.m_NightGunLightObj = SceneKit.Obj("NightGunLight", gun.transform, typeof(Light));
			// Two day skies and one night sky, loaded by name. A missing material becomes a null
			// element.
			game.m_SkyDayMaterial = new Material[] { (Material)Resources.Load("SkyDay1", typeof(Material)), (Material)Resources.Load("SkyDay2", typeof(Material)) };
			game.m_SkyNightMaterial = new Material[] { (Material)Resources.Load("SkyNight1", typeof(Material)) };
			// The shot clip goes onto the HUD control, which is why BuildHud's result is passed
			// in.
			ui.m_ShootMusic = (AudioClip)Resources.Load("ShootMusic", typeof(AudioClip));
			// Reads p.UIRoot, so this step only works after BuildHud.
			p.BombCamera.m_UIRoot = p.UIRoot.gameObject;
		}

		// ---- the HUD ----

		private static UIInputControl BuildHud(LevelParts p)
		{
			GameObject root = SceneKit.Obj("UI Root", null, typeof(UIPanel));
			p.UIRoot = root.transform;
			// The NGUI camera under the UI root is also handed to the gun.
			Camera uiCamera = SceneKit.Obj("UICamera", root.transform, typeof(Camera), typeof(UICamera)).GetComponent<Camera>();
			p.Gun.m_nguiCamera = uiCamera;

			UIInputControl ui = SceneKit.Obj("UIInputControl", root.transform, typeof(UIInputControl)).GetComponent<UIInputControl>();
			ui.UICamera = uiCamera;
			// Returns null if no GameStartShow exists yet, which is why BuildWorld runs first.
			ui.m_GameStartShow = (GameStartShow)Object.FindObjectOfType(typeof(GameStartShow));
			ui.m_UISignsParent = SceneKit.Obj("Signs", root.transform).transform;

			// 游戏界面
			Transform hud = Panel("GamePanel", root.transform).transform;
			// The same panel is stored both in the parts and on the control.
			p.GamePanel = hud;
			ui.m_GamePanel = hud.gameObject;
			ui.m_CartridgeLabel = Label("Cartridge", hud);
			ui.m_DistanceLabel = Label("Distance", hud);
			ui.m_ShootNameLabel = Label("ShootName", hud);
			ui.m_SignSlider = SceneKit.Obj("SignSlider", hud, typeof(UISlider)).GetComponent<UISlider>();
			// The lens slider (aimControl, as the tutorial's copy of it names it) with the number on
			// its thumb, which only the tutorial's copy shows; its collider kept out of the world's rays;
			// a drag on it calls aimSlider_Item.
			ui.m_AimSlider = SceneKit.Obj("aimControl", hud, typeof(UISlider), typeof(BoxCollider)).GetComponent<UISlider>();
			ui.m_AimSlider.gameObject.layer = MenuGuide.IgnoreRaycast;
			SceneKit.Obj("Thumb", ui.m_AimSlider.transform, typeof(UILabel));
			// The value is set before the change handler is added, so this initial value cannot
			// trigger aimSlider_Item.
			ui.m_AimSlider.value = 0f;
			// The handler is bound by method name, so renaming aimSlider_Item on UIInputControl
			// breaks the link without a compile error.
			ui.m_AimSlider.onChange.Add(new EventDelegate(ui, "aimSlider_Item"));
			ui.m_AimPressLabel = Label("AimPress", hud);
			ui.m_AimBtnOnObj = SceneKit.Obj("AimOn", hud, typeof(UISprite));
			ui.m_AimBtnOffObj = SceneKit.Obj("AimOff", hud, typeof(UISprite));
			ui.m_AimObj = Panel("AimPanel", hud);
			SceneKit.Obj("Scope", ui.m_AimObj.transform, typeof(UITexture)).GetComponent<UITexture>().mainTexture = Tex("scope");
			SceneKit.Obj("KillNumber", hud, typeof(UILabel), typeof(KillNumber));
			ui.m_AlsoFireAnima = SceneKit.Obj("AlsoFire", hud, typeof(UISprite), typeof(AlsoFireAnima)).GetComponent<AlsoFireAnima>();
			ui.m_AlsoFireAnima.m_TargetFen = new Vector3(0f, -5f, 0f);
			// The blood and death overlays sit on the UI root, not on the HUD, so deactivating
			// GamePanel does not hide them.
			ui.m_EnemyShootBlood = SceneKit.Obj("EnemyShootBlood", root.transform, typeof(UITexture));
			ui.m_EnemyShootBlood.GetComponent<UITexture>().mainTexture = Tex("blood");
			ui.m_DeadTexture = SceneKit.Obj("DeadTexture", root.transform, typeof(UITexture)).GetComponent<UITexture>();
			ui.m_DeadTexture.mainTexture = Tex("dead");

			// 时间
			TimePanelSet time = SceneKit.Obj("TimePanel", hud, typeof(TimePanelSet)).GetComponent<TimePanelSet>();
			// Two timer displays, one label and one texture, each with its own GameTime. The timer
			// panel is the only holder of both.
			time.m_Time_1 = SceneKit.Hidden(SceneKit.Obj("Time_1", time.transform, typeof(UILabel), typeof(GameTime)));
			time.m_Time_2 = SceneKit.Hidden(SceneKit.Obj("Time_2", time.transform, typeof(UITexture), typeof(GameTime)));
			ui.m_TimePanelSet = time;

			// 击杀类型 (shown in the final shot's camera too, so not on the HUD)
			GameKillTypeShow killType = SceneKit.Obj("KillTypeShow", root.transform, typeof(UITexture), typeof(GameKillTypeShow)).GetComponent<GameKillTypeShow>();
			// The three kill-type images, in the order KillType1 to KillType3.
			killType.m_img = new Texture[] { Tex("KillType1"), Tex("KillType2"), Tex("KillType3") };
			ui.m_GameKillTypeShow = killType;

			// BuildProps writes onto p.Player, so it depends on BuildWorld having run.
			BuildProps(p, ui, hud);
			BuildButtons(ui, hud);

			// 开场
			GameObject start = Panel("StartPanel", root.transform);
			ui.m_StartPanel = start;
			ui.m_StartInfoLabel = Label("Goal", start.transform);
			// The handler method group is converted to EventDelegate.Callback. Start and pause use
			// handlers on the same control as the HUD buttons.
			Button("StartButton", start.transform, ui.startShow_Item);
			GameStartShowTalk talk = SceneKit.Obj("Talk", start.transform, typeof(GameStartShowTalk)).GetComponent<GameStartShowTalk>();
			talk.m_talk = SceneKit.Obj("TalkBubble", talk.transform, typeof(UITexture)).GetComponent<UITexture>();
			talk.m_talkLabel = Label("TalkLabel", talk.m_talk.transform);
			// The start panel is built active so its children can be created, and is then switched
			// off.
			start.SetActive(false);

			// 暂停
			GameObject pause = Panel("PausePanel", root.transform);
			ui.m_PausePanel = pause;
			Button("ResumeButton", pause.transform, ui.resume_Item);
			Button("RestartButton", pause.transform, ui.restart_Item);
			Button("BackButton", pause.transform, ui.back_Item);

			// 提示
			GameObject message = Panel("ShowMessage", root.transform);
			ShowMessage show = message.AddComponent<ShowMessage>();
			show.m_parent = message;
			show.m_label = Label("Message", message.transform);
			// OK and buy-gold are wired to the message component's own methods, not to the HUD
			// control.
			show.m_button1 = Button("OkButton", message.transform, show.exitPanel);
			show.m_button2 = Button("BuyGoldButton", message.transform, show.toBuyCoinInGame);
			ui.m_ShowMessage = message;

			// Both game-over panels come back already inactive, one for ordinary missions and one
			// for kill missions.
			ui.m_GameOverControl = BuildGameOver(ui, root.transform);
			ui.m_KillTaskGameOverControl = BuildKillTaskGameOver(ui, root.transform);
			// The experience label sits on the root, outside both game-over panels, and starts
			// inactive.
			ui.m_ExperienceLabel = Label("GameOverExperience", root.transform);
			ui.m_ExperienceLabel.gameObject.SetActive(false);
			return ui;
		}

		/// <summary>
		/// Six HUD buttons, each wired through Button to its handler on the control.
		/// </summary>
		private static void BuildButtons(UIInputControl ui, Transform hud)
		{
			Button("AimButton", hud, ui.aim_Item);
			Button("ShootButton", hud, ui.shoot_Item);
			Button("MagazinesButton", hud, ui.magazines_Item);
			Button("CartridgeButton", hud, ui.cartridge_Item);
			Button("ChangeButton", hud, ui.change_Item);
			Button("PauseButton", hud, ui.pause_Item);
		}

		// The five props: each a button with its count, and its timer bar for the timed ones.
		private static void BuildProps(LevelParts p, UIInputControl ui, Transform hud)
		{
			Player player = p.Player;
			Transform props = SceneKit.Obj("Props", hud).transform;
			player.m_Prop_Piercing_Obj = Prop("Piercing", props, ui.piercing_Item);
			player.m_Prop_Piercing_Label = Label("PiercingNum", player.m_Prop_Piercing_Obj.transform);
			player.m_Prop_Piercing_Slider = Slider("PiercingSlider", player.m_Prop_Piercing_Obj.transform);
			player.m_Prop_Slow_Obj = Prop("Slow", props, ui.slow_Item);
			player.m_Prop_Slow_Label = Label("SlowNum", player.m_Prop_Slow_Obj.transform);
			player.m_Prop_Slow_Slider = Slider("SlowSlider", player.m_Prop_Slow_Obj.transform);
			player.m_Prop_Spotter_Obj = Prop("Spotter", props, ui.spotter_Item);
			player.m_Prop_Spotter_Label = Label("SpotterNum", player.m_Prop_Spotter_Obj.transform);
			player.m_Prop_Spotter_Slider = Slider("SpotterSlider", player.m_Prop_Spotter_Obj.transform);
			player.m_Prop_FireInHome_Obj = Prop("FireInHome", props, ui.fireInHome_Item);
			player.m_Prop_FireInHome_Label = Label("FireInHomeNum", player.m_Prop_FireInHome_Obj.transform);
			player.m_Prop_Snooper_Obj = Prop("Snooper", props, ui.snooper_Item);
			player.m_Prop_Snooper_Slider = Slider("SnooperSlider", player.m_Prop_Snooper_Obj.transform);

			PropEffect effect = SceneKit.Obj("PropEffect", hud, typeof(PropEffect)).GetComponent<PropEffect>();
			effect.m_PropTiaoObj = SceneKit.Prefab("PropTiao", typeof(UITexture));
			// The prop background texture sits under the effect object and is passed through
			// SceneKit.Hidden before it is stored.
			effect.m_PropDiTexture = SceneKit.Hidden(SceneKit.Obj("PropDi", effect.transform, typeof(UITexture))).GetComponent<UITexture>();
			ui.m_PropEffect = effect;

			PropAddEffectManage add = SceneKit.Obj("PropAddEffect", hud, typeof(PropAddEffectManage)).GetComponent<PropAddEffectManage>();
			// The order matches PropAdd1 to PropAdd4: Piercing, Slow, Spotter, FireInHome. Snooper
			// has no count label, so it gets no add effect.
			UILabel[] counts = { player.m_Prop_Piercing_Label, player.m_Prop_Slow_Label, player.m_Prop_Spotter_Label, player.m_Prop_FireInHome_Label };
			add.m_propEffect = new PropAddEffect[4];
			// The loop bound of 4 must stay equal to the length of counts and of m_propEffect.
			for (int i = 0; i < 4; i++)
			{
				GameObject e = SceneKit.Obj("PropAdd" + (i + 1), add.transform, typeof(PropAddEffect));
				PropAddEffect pe = e.GetComponent<PropAddEffect>();
				pe.m_self = e;
				pe.m_tex = SceneKit.Obj("Tex", e.transform, typeof(UITexture)).GetComponent<UITexture>();
				pe.m_num = Label("Num", e.transform);
				pe.m_showNum = counts[i];
				add.m_propEffect[i] = pe;
			}
		}

		/// <summary>
		/// A prop is a regular button plus a PropOpen with two background textures as children.
		/// </summary>
		private static GameObject Prop(string name, Transform parent, EventDelegate.Callback onClick)
		{
			GameObject go = Button(name, parent, onClick);
			PropOpen open = go.AddComponent<PropOpen>();
			open.m_baidi1 = SceneKit.Obj("baidi1", go.transform, typeof(UITexture));
			open.m_baidi2 = SceneKit.Obj("baidi2", go.transform, typeof(UITexture));
			return go;
		}

		// ---- the game-over panels ----

		private static GameOverControl BuildGameOver(UIInputControl ui, Transform root)
		{
			GameObject panel = Panel("GameOverPanel", root);
			GameOverControl g = panel.AddComponent<GameOverControl>();
			Transform t = panel.transform;
			// The out overload gives back the object and its UITexture in one call.
			g.m_bg = Tex("Bg", t, out g.m_GameOverBg_Texture);
			g.m_di = Tex("Di", t);
			g.m_write_left = Tex("WriteLeft", t);
			g.m_double_jiangli = SceneKit.Obj("DoubleRow", t, typeof(UITexture));
			g.m_baotou_jiangli = SceneKit.Obj("HeadRow", t, typeof(UITexture));
			g.m_renwu_jiangli = SceneKit.Obj("KillRow", t, typeof(UITexture));
			// Each reward row holds a score number that starts at 0.
			g.m_renwuLabel = Score("KillMoney", g.m_renwu_jiangli.transform);
			g.m_baotouLabel = Score("HeadMoney", g.m_baotou_jiangli.transform);
			g.m_shuangshaLabel = Score("DoubleMoney", g.m_double_jiangli.transform);
			g.m_aidai = Tex("Aidai", t);
			g.m_aidaiObj = g.m_aidai;
			g.m_san_gang_suc_1 = Tex("SanGang1", t, out g.m_san_gang_1_Texture);
			g.m_san_gang_suc_2 = Tex("SanGang2", t, out g.m_san_gang_2_Texture);
			g.m_tittle = Tex("Tittle", t, out g.m_tittle_Texture);
			g.m_failLabelBg = Tex("FailBg", t);
			g.m_failLabel = g.m_failLabelBg;
			g.m_FailLabel = Label("Fail", g.m_failLabelBg.transform);
			g.m_starts = Tex("Stars", t);
			g.m_left_star = Tex("LeftStar", g.m_starts.transform);
			g.m_right_star = Tex("RightStar", g.m_starts.transform);
			g.m_hongStarObj1 = Tex("HongStar1", t);
			g.m_hongStarObj2 = Tex("HongStar2", t);
			g.m_money = Tex("MoneyIcon", t);
			g.m_numbers = SceneKit.Obj("Money", t, typeof(UILabel));
			g.m_moneyLabel = g.m_numbers.GetComponent<UILabel>();
			// The extra UITexture is added through Button's params list. Restart and continue
			// reuse the pause panel's restart and back handlers.
			g.m_restart_button = Button("RestartButton", t, ui.restart_Item, typeof(UITexture));
			g.m_RestratBtn = g.m_restart_button.GetComponent<UIButton>();
			g.m_resetZi = SceneKit.Obj("RestartWord", g.m_restart_button.transform, typeof(UITexture)).GetComponent<UITexture>();
			g.m_continue_button = Button("ContinueButton", t, ui.back_Item, typeof(UITexture));
			g.m_left_gun = SceneKit.Obj("LeftGun", t, typeof(UITexture), typeof(GameOverGun));
			g.m_right_gun = SceneKit.Obj("RightGun", t, typeof(UITexture), typeof(GameOverGun));
			// Fill runs only after every field is set, and the panel is then deactivated.
			SceneKit.Fill(g);
			panel.SetActive(false);
			return g;
		}

		/// <summary>
		/// Same frame as the ordinary game-over panel but without reward rows or money. It adds
		/// kill counts, gold and goods. Its side guns have no GameOverGun.
		/// </summary>
		private static KillTaskGameOverControl BuildKillTaskGameOver(UIInputControl ui, Transform root)
		{
			GameObject panel = Panel("KillTaskGameOverPanel", root);
			KillTaskGameOverControl g = panel.AddComponent<KillTaskGameOverControl>();
			Transform t = panel.transform;
			g.m_bg = Tex("Bg", t, out g.m_GameOverBg_Texture);
			g.m_di = Tex("Di", t);
			g.m_write_left = Tex("WriteLeft", t);
			g.m_aidai = Tex("Aidai", t);
			g.m_aidaiObj = g.m_aidai;
			g.m_san_gang_suc_1 = Tex("SanGang1", t, out g.m_san_gang_1_Texture);
			g.m_san_gang_suc_2 = Tex("SanGang2", t, out g.m_san_gang_2_Texture);
			g.m_tittle = Tex("Tittle", t, out g.m_tittle_Texture);
			g.m_failLabelBg = Tex("FailBg", t);
			g.m_FailLabel = Label("Fail", g.m_failLabelBg.transform);
			g.m_starts = Tex("Stars", t);
			g.m_StartsObj = g.m_starts;
			g.m_left_star = Tex("LeftStar", g.m_starts.transform);
			g.m_right_star = Tex("RightStar", g.m_starts.transform);
			g.m_hongStarObj1 = Tex("HongStar1", t);
			g.m_hongStarObj2 = Tex("HongStar2", t);
			g.m_restart_button = Button("RestartButton", t, ui.restart_Item, typeof(UITexture));
			g.m_RestratBtn = g.m_restart_button.GetComponent<UIButton>();
			g.m_resetZi = SceneKit.Obj("RestartWord", g.m_restart_button.transform, typeof(UITexture)).GetComponent<UITexture>();
			g.m_continue_button = Button("ContinueButton", t, ui.back_Item, typeof(UITexture));
			g.m_left_gun = SceneKit.Obj("LeftGun", t, typeof(UITexture));
			g.m_right_gun = SceneKit.Obj("RightGun", t, typeof(UITexture));
			Transform kills = SceneKit.Obj("Kills", t).transform;
			g.m_getNum = Label("GetNum", kills);
			g.m_effect = SceneKit.Obj("Effect", kills);
			g.m_GoldLabel = Label("Gold", t);
			g.m_GoldTex = Tex("GoldIcon", t);
			g.m_getNum_2 = Label("GetNum2", t);
			g.m_effect_2 = SceneKit.Obj("Effect2", t);
			g.m_hasNum = Label("HasNum", t);
			g.m_nextNum = Label("NextNum", t);
			// Seven goods slots, named Goods1 to Goods7.
			g.m_goodsTex = new UITexture[7];
			for (int i = 0; i < 7; i++)
				g.m_goodsTex[i] = SceneKit.Obj("Goods" + (i + 1), t, typeof(UITexture)).GetComponent<UITexture>();
			// Twelve goods images loaded as GoodsTex1 to GoodsTex12. A missing one loads as null.
			g.goodsTexture = new Texture[12];
			for (int i = 0; i < g.goodsTexture.Length; i++)
				g.goodsTexture[i] = Tex("GoodsTex" + (i + 1));
			SceneKit.Fill(g);
			panel.SetActive(false);
			return g;
		}

		// ---- the level prefabs ----

		private static void BuildPrefabs(LevelParts p)
		{
			string suffix;
			if (p.SceneName == "Scene_KillMap" && p.Type == (int)GameTypeEnum.KillMode)
				suffix = "Kill_" + p.Level;
			else if (p.Type == (int)GameTypeEnum.DailyMission)
				suffix = PlayerData.Instance.getDailyGun() != null && PlayerData.Instance.getDailyGun().m_gunType == 3 ? "Daily_1" : "Kill_1";
			else
				suffix = p.Unit + "_" + p.Type + "_" + p.Level;

			p.Enemy = LevelPrefabs.Enemy(LevelPrefabs.EnemyController(), LevelPrefabs.Bomb());
			p.Points = new LevelPrefabs.LevelPoints(suffix);
			// May be null, so everything below checks it before use.
			p.Goal = ProbeGoal();

			// The kind the goal asks for (a kind to kill, or to kill with headshots), enough of them.
			EnemyTypeEnum kind = EnemyTypeEnum.NormalEnemy;
			int count = 1;
			if (p.Goal != null)
			{
				if (p.Goal.m_sucKillType != EnemyTypeEnum.None)
					kind = p.Goal.m_sucKillType;
				else if (p.Goal.m_killHeadType != EnemyTypeEnum.None)
					kind = p.Goal.m_killHeadType;
				// The largest goal count, never below 1. For example, counts of 0, 3 and 2 give 3,
				// and AddSpawn then gets 3 + 2 = 5.
				count = Mathf.Max(count, Mathf.Max(p.Goal.m_sucNormKillNum, Mathf.Max(p.Goal.m_killTypeNum, p.Goal.m_KillHeadTypeNum)));
			}
			// On the line of sight: stands at (0,0,15) for a while, then walks to (3,0,15) and back.
			// Once the player is found it runs from (-3,0,15) (where it is born after the alarm) back
			// onto the line, stops there to shoot, and runs off to the right and away.
			BornEnemy first = p.Points.AddSpawn(kind, p.Enemy, count + 2,
				new Vector3[] { new Vector3(0f, 0f, 15f), new Vector3(3f, 0f, 15f) },
				new Vector3[] { new Vector3(-3f, 0f, 15f), new Vector3(0f, 0f, 15f), new Vector3(4f, 0f, 20f), new Vector3(9f, 0f, 26f) });
			// These settings go on the spawn that AddSpawn returned, after it was added to Points.
			first.m_bornStandTime = 8f;
			first.m_patrolstandTime = 4f;
			first.m_isCanFindPlayer = false;
			first.m_findStates = FightMoveStates.Run;
			p.Spawns.Add(first);

			// Civilians where a civilian's death loses the mission, out of the line of sight.
			if (p.Goal != null && p.Goal.m_failDeathType == EnemyTypeEnum.Person)
			{
				BornEnemy person = p.Points.AddSpawn(EnemyTypeEnum.Person, p.Enemy, 1,
					new Vector3[] { new Vector3(-6f, 0f, 12f), new Vector3(-8f, 0f, 12f) },
					new Vector3[] { new Vector3(-9f, 0f, 14f), new Vector3(-13f, 0f, 16f) });
				person.m_isCanFindPlayer = false;
				person.m_isShoot = false;
				person.m_findStates = FightMoveStates.Run;
				p.Spawns.Add(person);
			}
		}

		// The goal of the started mission as GameDataControl.TaskInit sets it, read from a copy of
		// the script that is not in the scene.
		private static GameDataControl ProbeGoal()
		{
			GameDataControl goal = SceneKit.Prefab("GoalProbe", typeof(GameDataControl)).GetComponent<GameDataControl>();
			try
			{
				// TaskInit is private, so it is called through reflection with no arguments. Any
				// exception it throws arrives wrapped in TargetInvocationException.
				typeof(GameDataControl).GetMethod("TaskInit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(goal, null);
			}
			catch (TargetInvocationException e)
			{
				// Logs the inner message and returns null, which BuildPrefabs treats as no goal.
				Debug.LogWarning("the mission's goal could not be read: " + e.InnerException.Message);
				return null;
			}
			return goal;
		}

		// ---- widgets ----

		private static GameObject Panel(string name, Transform parent)
		{
			return SceneKit.Obj(name, parent, typeof(UIPanel));
		}

		private static UILabel Label(string name, Transform parent)
		{
			return SceneKit.Obj(name, parent, typeof(UILabel)).GetComponent<UILabel>();
		}

		private static UISlider Slider(string name, Transform parent)
		{
			return SceneKit.Obj(name, parent, typeof(UISlider)).GetComponent<UISlider>();
		}

		private static ScoreNumber Score(string name, Transform parent)
		{
			ScoreNumber s = SceneKit.Obj(name, parent, typeof(UILabel), typeof(ScoreNumber)).GetComponent<ScoreNumber>();
			s.m_number = 0;
			return s;
		}

		/// <summary>
		/// Every button is a UIButton with a UISprite. Any extra component types are added before
		/// the click handler is wired, and the object SceneKit.OnClick returns is passed back.
		/// </summary>
		private static GameObject Button(string name, Transform parent, EventDelegate.Callback onClick, params System.Type[] more)
		{
			GameObject go = SceneKit.Obj(name, parent, typeof(UIButton), typeof(UISprite));
			foreach (System.Type t in more)
				go.AddComponent(t);
			return SceneKit.OnClick(go, onClick);
		}

		private static GameObject Tex(string name, Transform parent)
		{
			return SceneKit.Obj(name, parent, typeof(UITexture));
		}

		/// <summary>
		/// Returns the GameObject and hands back its UITexture through the out parameter, so
		/// callers can fill two fields from one object.
		/// </summary>
		private static GameObject Tex(string name, Transform parent, out UITexture texture)
		{
			GameObject go = Tex(name, parent);
			texture = go.GetComponent<UITexture>();
			return go;
		}

		/// <summary>
		/// Loads a texture from Resources by name. A missing asset gives null.
		/// </summary>
		private static Texture Tex(string name)
		{
			return (Texture)Resources.Load(name, typeof(Texture));
		}
	}
}
