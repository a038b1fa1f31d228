// SwitchUIScene, the menu (root UISwitchInputControl), as its scene file would hold it. This file
// builds the root, the cameras, the top bar, the start panel with the map strip, the mission tabs,
// the job cards and the start and back buttons, and calls the other areas' builders (MenuGuns,
// MenuTasks, MenuDialogs, MenuShop, MenuGuide). Objects are named after the fields that hold them,
// so `show` prints those names; art is blank.
using UnityEngine;

namespace GameHost
{
	// What the menu's areas share while they are built.
	internal sealed class MenuParts
	{
		public Transform Root;                 // UI Root: m_UIRoot, where the dialogs are instantiated
		public UISwitchInputControl Control;
		public ShowGunControl ShowGun;         // on the controller's object (ShowMessage gets it there)
		public GoodsList Goods;
		public Camera MainCamera;              // the camera the gun pop-ups swap out
		public Camera GunCamera;               // the camera that shows a gun in those pop-ups
		public GameObject GunShow;             // the 3D showroom (GunShowObj)
		public Transform TopPanel;
		public Transform StartPanel;
		public GameObject StartButton;
		public GameObject BackButton;
		public GameObject MainJobDes;          // the mission text the tutorial points at
		public GameObject UpdateGunButton;     // gun screen: to the upgrade screen
		public GameObject UpdateAttrButton;    // upgrade screen: upgrade the centred part
		public GameObject MoneyTab, KillTab, SnipTab, DailyTab;
		public EnterAttrUpdateManage UpdateHint;
		public AttrTishiManage AttrTip;
		public TuiJianGuan TuiJian;
	}

	public static class MenuScene
	{
		public const string Name = "SwitchUIScene";

		public static void Build()
		{
			MenuParts m = new MenuParts();
			m.MainCamera = SceneKit.Obj("Camera", null, typeof(Camera)).GetComponent<Camera>();
			m.GunCamera = SceneKit.Hidden(SceneKit.Obj("GunCamera", null, typeof(Camera))).GetComponent<Camera>();

			GameObject root = SceneKit.Obj("UI Root", null, typeof(UIPanel));
			m.Root = root.transform;
			SceneKit.Obj("UICamera", m.Root, typeof(Camera), typeof(UICamera));

			GameObject ctl = SceneKit.Obj("UISwitchInputControl", m.Root, typeof(UISwitchInputControl), typeof(ShowGunControl), typeof(GameFunc));
			m.Control = ctl.GetComponent<UISwitchInputControl>();
			m.ShowGun = ctl.GetComponent<ShowGunControl>();
			m.Goods = BuildGoodsList();

			UISwitchInputControl c = m.Control;
			c.m_UIRoot = m.Root;
			c.m_showGun = m.ShowGun;
			c.m_goodsList = m.Goods;
			c.m_source_horns = SceneKit.Child<AudioSource>("m_source_horns", ctl.transform);
			c.m_sound = SceneKit.Child<UIPlaySound>("m_sound", ctl.transform);

			MenuGuns.Build(m);
			BuildTopBar(m);
			BuildStartPanel(m);
			MenuTasks.Build(m);
			MenuDialogs.Build(m);
			MenuShop.Build(m);
			MenuGuide.Build(m);
		}

		// The catalogue of art and texts the screens index (its own root object: the first one
		// started is kept across scene loads). Sizes are the indexes the scripts use. Goods are by
		// index (goods id - 1): artillery, piercing bullets, slow time, enemy marker, tea egg (energy),
		// gold, silver; attributes: damage, accuracy, zoom, clip, thermal; gun kinds: sniper rifle,
		// submachine gun, heavy machine gun. The requirement texts get the value asked as {0}.
		private static GoodsList BuildGoodsList()
		{
			GoodsList g = SceneKit.Obj("m_goodsList", null, typeof(GoodsList)).GetComponent<GoodsList>();
			g.m_goodList = SceneKit.Blank<Texture>("goods", 7);
			g.m_nameList = new string[] { "火炮支援", "穿甲子弹", "时间凝聚", "敌人标记", "茶叶蛋", "金条", "银元" };
			g.m_goodInfoList = g.m_nameList;
			g.m_goodMessageList = new string[] { "上级特批的火炮支援，可以把鬼子炸上天。", "穿甲子弹可以轻易打穿敌人的护甲。",
				"时间凝聚可以让时间变慢。", "可以标记敌人的位置。", "茶叶蛋可以恢复体力。", "金条可以购买枪支，也可以加速升级。", "银元可以购买枪支和升级配件。" };
			g.m_mapsList = SceneKit.Blank<Texture>("map", 4);
			g.m_attrWriteList = SceneKit.Blank<Texture>("attrWrite", 5);
			g.m_attrList = SceneKit.Blank<Texture>("attr", 5);
			g.m_attrNameList = new string[] { "伤害", "精准度", "倍镜", "弹夹", "热成像" };
			g.m_attrInfoList = new string[5];
			g.m_attrBossInfoList = new string[5];
			g.m_enoughAttrList = new string[5];
			for (int i = 0; i < 5; i++)
			{
				g.m_attrInfoList[i] = g.m_attrNameList[i] + "需要达到{0}，请升级武器";
				g.m_attrBossInfoList[i] = "秘密行动需要" + g.m_attrNameList[i] + "达到{0}，请升级武器";
				g.m_enoughAttrList[i] = g.m_attrNameList[i] + "已达到{0}";
			}
			g.m_gunType = SceneKit.Blank<Texture>("gunType", 3);
			g.m_gunInfo = new string[] { "此任务需要装备狙击步枪", "此任务需要装备冲锋枪", "此任务需要装备重机枪" };
			g.m_state = SceneKit.Blank<Texture>("state", 3);
			g.m_energy = SceneKit.Blank<Texture>("energy", 2);
			g.m_AllAttrList = SceneKit.Blank<Texture>("allAttr", 8);
			g.m_AllAttrName = new string[] { "伤害", "精准度", "倍镜", "弹夹", "热成像", "伤害", "换弹时间", "射速" };
			g.m_SnipGuns = new GameObject[0];
			g.m_ChongfengGuns = new GameObject[0];
			g.m_ZhongjiGuns = new GameObject[0];
			g.m_killTaskName = SceneKit.Blank<Texture>("killTaskName", 20);
			g.m_gunSnipImage = SceneKit.Blank<Texture>("gunSnip", 6);
			g.m_gunChongFengImage = SceneKit.Blank<Texture>("gunChongFeng", 6);
			g.m_gunZhongjiImage = SceneKit.Blank<Texture>("gunZhongji", 5);
			g.m_region1BossImage = SceneKit.Blank<Texture>("region1Boss", 5);
			g.m_region1BossImageHui = SceneKit.Blank<Texture>("region1BossHui", 5);
			g.m_region2BossImage = SceneKit.Blank<Texture>("region2Boss", 5);
			g.m_region2BossImageHui = SceneKit.Blank<Texture>("region2BossHui", 5);
			g.m_region3BossImage = SceneKit.Blank<Texture>("region3Boss", 5);
			g.m_region3BossImageHui = SceneKit.Blank<Texture>("region3BossHui", 5);
			g.m_region4BossImage = SceneKit.Blank<Texture>("region4Boss", 5);
			g.m_region4BossImageHui = SceneKit.Blank<Texture>("region4BossHui", 5);
			return g;
		}

		// Level, gold, silver, energy icons, experience bar, eggs, achievement marker, the back button
		// and the menu's icon buttons (the tasks and shop areas add theirs).
		private static void BuildTopBar(MenuParts m)
		{
			UISwitchInputControl c = m.Control;
			GameObject top = SceneKit.Obj("m_TopPanelObj", m.Root, typeof(UIPanel));
			m.TopPanel = top.transform;
			c.m_TopPanelObj = top;
			c.m_TopLevelLabel = SceneKit.Child<UILabel>("m_TopLevelLabel", m.TopPanel);
			c.m_TopGoldLabel = SceneKit.Child<UILabel>("m_TopGoldLabel", m.TopPanel);
			c.m_TopMoneyLabel = SceneKit.Child<UILabel>("m_TopMoneyLabel", m.TopPanel);
			c.m_EggLabel = SceneKit.Child<UILabel>("m_EggLabel", m.TopPanel);
			c.m_LevelTop = SceneKit.Obj("m_LevelTop", m.TopPanel, typeof(UITexture)).transform;
			foreach (UITexture blood in SceneKit.Children<UITexture>("m_TopBloods", m.TopPanel, 5))
				c.m_TopBloods.Add(blood.gameObject);
			c.m_achievementShanObj = SceneKit.Hidden(SceneKit.Obj("m_achievementShanObj", m.TopPanel, typeof(UITexture)));

			// Back: swaps between the gun look (to the gun screen) and the back look.
			GameObject back = SceneKit.Obj("m_backButton", m.TopPanel, typeof(UISprite), typeof(UIButton), typeof(BackButton));
			BackButton backButton = back.GetComponent<BackButton>();
			backButton.m_uitex = SceneKit.Child<UITexture>("m_uitex", back.transform);
			backButton.m_selfSprite = back.GetComponent<UISprite>();
			backButton.m_tex = SceneKit.Blank<Texture>("back", 2);
			backButton.m_Atlas = SceneKit.Blank<UIAtlas>("backAtlas", 2);
			c.m_backButton = backButton;
			m.BackButton = SceneKit.OnClick(back, c.UIS_BackItem);

			Button("ShopItem", m.TopPanel);
			Button("AchievementItem", m.TopPanel);
			Button("SettingItem", m.TopPanel, c.UIS_Setting).AddComponent<SettingSet>();
		}

		// The start panel: map strip and mission tabs (switch panel), job cards, start button.
		private static void BuildStartPanel(MenuParts m)
		{
			UISwitchInputControl c = m.Control;
			GameObject start = SceneKit.Hidden(SceneKit.Obj("m_StartPanelObj", m.Root, typeof(UIPanel)));
			m.StartPanel = start.transform;
			c.m_StartPanelObj = start;
			GameObject sw = SceneKit.Obj("m_SwitchPanelObj", m.StartPanel, typeof(UIPanel));
			c.m_SwitchPanelObj = sw;
			c.m_MapSwitch = BuildMapSwitch(sw.transform);
			BuildTabs(m, sw.transform);
			c.m_KillTaskObj = SceneKit.Hidden(SceneKit.Obj("m_KillTaskObj", m.StartPanel, typeof(UITexture)));

			m.StartButton = SceneKit.OnClick(SceneKit.Obj("m_StartBtnObj", m.StartPanel, typeof(UISprite), typeof(UIButton)), c.UIS_ShowAttrNotEnough);
			c.m_StartBtnObj = m.StartButton;
			BuildAttrTip(m);
			BuildJobCards(m);
		}

		// One card a region; the strip centres one (UISceneMapSwitch.unit) and each card shows its
		// lock, its main and secret progress and, for the last, "coming soon".
		private static UISceneMapSwitch BuildMapSwitch(Transform parent)
		{
			GameObject strip = SceneKit.Obj("m_MapSwitch", parent, typeof(UIPanel), typeof(UIScrollView), typeof(UISceneMapSwitch));
			UISceneMapSwitch ms = strip.GetComponent<UISceneMapSwitch>();
			GameObject grid = SceneKit.Obj("Grid", strip.transform, typeof(UIGrid), typeof(UICenterOnChild));
			grid.GetComponent<UIGrid>().cellWidth = 800f;
			int[] secrets = { 3, 4, 3, 0 };
			ms.m_maps = new GameObject[secrets.Length];
			ms.m_center = grid.GetComponent<UICenterOnChild>();
			for (int i = 0; i < secrets.Length; i++)
			{
				int unit = i + 1;
				GameObject map = SceneKit.Obj("Map" + unit, grid.transform, typeof(UITexture), typeof(MapSuo));
				map.transform.localPosition = new Vector3(i * 800f, 0f, 0f);
				MapSuo suo = map.GetComponent<MapSuo>();
				suo.m_mapid = unit;
				suo.m_suo = SceneKit.Obj("m_suo", map.transform, typeof(UITexture));
				Slider_Main_Control main = SceneKit.Obj("Slider_Main", map.transform, typeof(UISlider), typeof(Slider_Main_Control)).GetComponent<Slider_Main_Control>();
				main.unit = unit;
				main.m_Label = SceneKit.Child<UILabel>("m_Label", main.transform);
				Slider_Secret_Control secret = SceneKit.Child<Slider_Secret_Control>("Slider_Secret", map.transform);
				secret.unit = unit;
				for (int s = 0; s < secrets[i]; s++)
					SceneKit.Obj("Secret_" + s, secret.transform, typeof(UITexture));
				if (unit == secrets.Length)
					SceneKit.Obj("WillOpen", map.transform, typeof(UITexture), typeof(MapWillOpen));
				ms.m_maps[i] = map;
			}
			Button("doLeft", parent);
			Button("doRight", parent);
			return ms;
		}

		// The mission-type tabs: a strip whose centred tab grows while its type is chosen; the
		// locked ones swap to the lock atlas.
		private static void BuildTabs(MenuParts m, Transform parent)
		{
			GameObject strip = SceneKit.Obj("Tabs", parent, typeof(UIPanel), typeof(UIScrollView));
			GameObject grid = SceneKit.Obj("Grid", strip.transform, typeof(UIGrid), typeof(UICenterOnChild));
			UICenterOnChild center = grid.GetComponent<UICenterOnChild>();
			UISwitchInputControl c = m.Control;
			Tab(m, "MainTaskItem", MapType.MainMap, grid.transform, center, c.UIS_MainTaskItem);
			m.MoneyTab = Tab(m, "MoneyTaskItem", MapType.MoneyMap, grid.transform, center, c.UIS_MoneyTaskItem);
			m.KillTab = Tab(m, "KillTaskItem", MapType.KillMap, grid.transform, center, c.UIS_KillTaskItem);
			m.SnipTab = Tab(m, "SnipTaskItem", MapType.SnipMap, grid.transform, center, c.UIS_SnipTaskItem);
			m.DailyTab = Tab(m, "DailyTaskItem", MapType.DailyMap, grid.transform, center, c.UIS_DailyTaskItem);
			m.MoneyTab.AddComponent<GuideMoneyTaskActive>().m_atlas = Resources.Load<UIAtlas>("lockAtlas");
			m.KillTab.AddComponent<GuideKillTaskActive>().m_atlas = Resources.Load<UIAtlas>("lockAtlas");
			GuideSecretTaskActive secret = m.SnipTab.AddComponent<GuideSecretTaskActive>();
			secret.m_atlas = Resources.Load<UIAtlas>("lockAtlas");
			secret.m_atlasNor = Resources.Load<UIAtlas>("tabAtlas");
			m.DailyTab.AddComponent<GuideDailyTaskActive>().m_atlas = Resources.Load<UIAtlas>("lockAtlas");
		}

		private static GameObject Tab(MenuParts m, string name, MapType type, Transform parent, UICenterOnChild center, EventDelegate.Callback onClick)
		{
			GameObject tab = SceneKit.OnClick(SceneKit.Obj(name, parent, typeof(UISprite), typeof(UIButton), typeof(TaskItemShow)), onClick);
			TaskItemShow show = tab.GetComponent<TaskItemShow>();
			show.m_type = type;
			show.m_switch = m.Control;
			show.m_center = center;
			show.m_parent = tab;
			show.m_baidi1 = SceneKit.Obj("m_baidi1", tab.transform, typeof(UITexture));
			show.m_baidi2 = SceneKit.Obj("m_baidi2", tab.transform, typeof(UITexture));
			return tab;
		}

		// The tip that a requirement icon opens (shared by the cards' icons).
		private static void BuildAttrTip(MenuParts m)
		{
			GameObject tipObj = SceneKit.Hidden(SceneKit.Obj("m_attrShow", m.StartPanel, typeof(UITexture), typeof(AttrTishiManage)));
			AttrTishiManage tip = tipObj.GetComponent<AttrTishiManage>();
			tip.m_attrMan = m.UpdateHint;
			tip.m_tex = SceneKit.Blank<Texture>("tishiButton", 2);
			tip.m_obj = SceneKit.Obj("m_obj", tipObj.transform);
			tip.m_info_1 = SceneKit.Child<UILabel>("m_info_1", tip.m_obj.transform);
			tip.m_obj1 = SceneKit.Obj("m_obj1", tipObj.transform);
			tip.m_info = SceneKit.Child<UILabel>("m_info", tip.m_obj1.transform);
			tip.m_button = SceneKit.OnClick(SceneKit.Obj("m_button", tip.m_obj1.transform, typeof(UIButton)), tip.click);
			tip.m_button_zi = SceneKit.Child<UITexture>("m_button_zi", tip.m_button.transform);
			tip.m_obj2 = SceneKit.Obj("m_obj2", tipObj.transform);
			tip.m_labText = SceneKit.Child<UILabel>("m_labText", tip.m_obj2.transform);
			tip.m_main = SceneKit.OnClick(SceneKit.Obj("m_main", tip.m_obj2.transform, typeof(UIButton)), tip.equipMain);
			tip.m_other = SceneKit.OnClick(SceneKit.Obj("m_other", tip.m_obj2.transform, typeof(UIButton)), tip.equipOther);
			m.AttrTip = tip;
		}

		// The job cards of the start panel, one a mission type, plus the finished and locked cards.
		// Every card's button is the start button (the card shows or hides it).
		private static void BuildJobCards(MenuParts m)
		{
			UISwitchInputControl c = m.Control;
			UIButton startButton = m.StartButton.GetComponent<UIButton>();

			MainJobItem main = Card<MainJobItem>("m_mainJobStartObj", m);
			main.m_obj = main.gameObject;
			main.m_jinduTiao = SceneKit.Child<UITexture>("m_jinduTiao", main.transform);
			main.m_moneyNum = SceneKit.Children<UILabel>("m_moneyNum", main.transform, 4);
			main.m_enterManage = Requirements(m, main.transform);
			main.m_button = startButton;
			SceneKit.Fill(main);
			m.MainJobDes = main.m_des.gameObject;
			c.m_mainJobStartObj = main.gameObject;

			MoneyJobItem money = Card<MoneyJobItem>("m_moneyJobStartObj", m);
			money.m_obj = money.gameObject;
			money.m_moneyNum = SceneKit.Children<UILabel>("m_moneyNum", money.transform, 4);
			money.m_enterManage = Requirements(m, money.transform);
			money.m_button = startButton;
			SceneKit.Fill(money);
			c.m_moneyJobStartObj = money.gameObject;

			KillJobItem kill = Card<KillJobItem>("m_killJobStartObj", m);
			kill.m_parents = kill.gameObject;
			kill.killTask = SceneKit.Blank<Texture>("killTask", 3);
			kill.m_goodsList = m.Goods;
			kill.m_button = startButton;
			kill.m_coinObj = SceneKit.Obj("m_coinObj", kill.transform, typeof(UITexture));
			kill.m_coinLabel = SceneKit.Child<UILabel>("m_coinLabel", kill.m_coinObj.transform);
			kill.m_jiesuoObj = SceneKit.Obj("m_jiesuoObj", kill.transform);
			Transform jiesuo = kill.m_jiesuoObj.transform;
			kill.m_firstStateObj = SceneKit.Obj("m_firstStateObj", jiesuo, typeof(UITexture));
			kill.m_firstLabel = SceneKit.Child<UILabel>("m_firstLabel", jiesuo);
			kill.m_secondStateObj = SceneKit.Obj("m_secondStateObj", jiesuo, typeof(UITexture));
			kill.m_secondLabel = SceneKit.Child<UILabel>("m_secondLabel", jiesuo);
			SceneKit.Fill(kill);
			c.m_killJobStartObj = kill.gameObject;

			BossJobItem boss = Card<BossJobItem>("m_snipJobStartObj", m);
			boss.m_moneyNum = SceneKit.Children<UILabel>("m_moneyNum", boss.transform, 4);
			boss.m_enterManage = Requirements(m, boss.transform);
			boss.m_button = startButton;
			SceneKit.Fill(boss);
			c.m_snipJobStartObj = boss.gameObject;

			DailyJobItem daily = Card<DailyJobItem>("m_dailyJobStartObj", m);
			daily.m_parent = daily.gameObject;
			daily.m_moneyNum = SceneKit.Children<UILabel>("m_moneyNum", daily.transform, 4);
			daily.m_button = startButton;
			SceneKit.Fill(daily);
			c.m_dailyJobStartObj = daily.gameObject;

			FinishJobItem finish = Card<FinishJobItem>("m_finishJobStartObj", m);
			finish.taskName = SceneKit.Blank<Texture>("taskName", 5);
			SceneKit.Fill(finish);
			c.m_finishJobStartObj = finish.gameObject;

			LockJobItem lockCard = Card<LockJobItem>("m_lockJobStartObj", m);
			lockCard.m_goodsList = m.Goods;
			lockCard.m_button = m.StartButton;
			SceneKit.Fill(lockCard);
			c.m_lockJobStartObj = lockCard.gameObject;

			// Indexed by MapType: the cards whose requirements the start button checks.
			c.m_attrNotEnoughManage = new EnterAttrItemManage[] { main.m_enterManage, money.m_enterManage, null, boss.m_enterManage, null };
		}

		private static T Card<T>(string name, MenuParts m) where T : Component
		{
			return SceneKit.Hidden(SceneKit.Obj(name, m.StartPanel, typeof(UITexture), typeof(T))).GetComponent<T>();
		}

		// A card's requirement row: the gun type, then up to three attributes.
		private static EnterAttrItemManage Requirements(MenuParts m, Transform card)
		{
			EnterAttrItemManage enter = SceneKit.Child<EnterAttrItemManage>("m_enterManage", card);
			enter.m_goodList = m.Goods;
			enter.m_items = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				AttrItem item = SceneKit.Obj("m_items" + (i + 1), enter.transform, typeof(UIButton), typeof(AttrItem)).GetComponent<AttrItem>();
				item.m_ico = SceneKit.Child<UITexture>("m_ico", item.transform);
				item.m_state = SceneKit.Child<UITexture>("m_state", item.transform);
				item.m_showGun = m.ShowGun;
				item.m_switch = m.Control;
				item.m_goodsList = m.Goods;
				item.m_attrShow = m.AttrTip.gameObject;
				enter.m_items[i] = item.gameObject;
			}
			return enter;
		}

		// A plain button object: the handlers its onClick calls, where the game hides, disables or
		// highlights it (a tap presses it then); else its handler is the one `tap` calls by name.
		internal static GameObject Button(string name, Transform parent, params EventDelegate.Callback[] onClick)
		{
			return SceneKit.OnClick(SceneKit.Obj(name, parent, typeof(UITexture), typeof(UIButton)), onClick);
		}

		// A button with placeholder art (named art, or after the button), so `show` tells it apart.
		internal static GameObject ArtButton(string name, Transform parent, string art = null, params EventDelegate.Callback[] onClick)
		{
			GameObject button = Button(name, parent, onClick);
			button.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>(art ?? name);
			return button;
		}
	}
}
