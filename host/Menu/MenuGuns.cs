// SwitchUIScene, the guns area: the 3D showroom (GunShowObj) with the gun models and their slots,
// the gun screen's panels (stats, buy, equip, category buttons), the upgrade screen (part stars,
// part stats, costs, the requirement hint), the daily gun offer (TuiJianGuan) and the pop-ups that
// show a gun (GetGunManage, DailyGunShow, UpdateSuccess). ShowGunControl sits on the controller's
// object (MenuScene).
using UnityEngine;

namespace GameHost
{
	/// <summary>
	/// Builds the guns area into the shared MenuParts. MenuScene.Build calls it before every other
	/// area, so the fields it sets (GunShow, UpdateGunButton, UpdateAttrButton, UpdateHint,
	/// TuiJian) are ready when the start panel and MenuGuide read them.
	/// </summary>
	public static class MenuGuns
	{
		// Guns a category: sniper, assault, heavy.
		private static readonly int[] GunCounts = { 7, 6, 5 };
		/// <summary>
		/// Name prefixes of the gun models, indexed by the same category number as GunCounts. The
		/// two arrays must keep the same length and order.
		/// </summary>
		private static readonly string[] GunNames = { "Snip", "Chongfeng", "Zhongji" };

		/// <summary>
		/// The order matters. The showroom and its models come first, and m_GunBasicObj must exist
		/// before BuildChangePanel, because BuildCategoryButtons parents the category buttons under
		/// that object's transform.
		/// </summary>
		internal static void Build(MenuParts m)
		{
			UISwitchInputControl c = m.Control;
			ShowGunControl sg = m.ShowGun;

			// The showroom is on at load, so every gun has started before the menu first swaps guns.
			m.GunShow = SceneKit.Obj("GunShowObj", null);
			// The controller and MenuParts both point at the same showroom object. It is given no
			// parent, unlike the UI pieces under m.Root.
			c.GunShowObj = m.GunShow;
			// The three slot objects the models move between, all children of the showroom.
			sg.m_left = SceneKit.Obj("m_left", m.GunShow.transform);
			sg.m_center = SceneKit.Obj("m_center", m.GunShow.transform);
			sg.m_right = SceneKit.Obj("m_right", m.GunShow.transform);
			// Categories 0, 1 and 2 give 7, 6 and 5 models, so the showroom holds 18 guns in all.
			sg.m_gunSnip = Guns(m, 0);
			sg.m_gunChonfeng = Guns(m, 1);
			sg.m_gunZhongji = Guns(m, 2);
			sg.m_effect = SceneKit.Prefab("m_effect");

			c.m_GunBasicObj = SceneKit.Hidden(SceneKit.Obj("m_GunBasicObj", m.Root, typeof(UIPanel)));
			c.m_gunName = SceneKit.Hidden(SceneKit.Obj("m_gunName", m.Root, typeof(UITexture)));
			BuildChangePanel(m);
			BuildUpdatePanel(m);
			BuildTuiJian(m);
			BuildDailyGunShow(m);
			BuildUpdateSuccess(m);
		}

		// A category's gun models: each slides between the slots with its position tweens (group 0
		// into the centre from the right, 1 out to the left, 3 into the centre from the left, 4 out
		// to the right) and turns on swipes.
		private static GameObject[] Guns(MenuParts m, int type)
		{
			// The array size comes from GunCounts. A type outside 0..2 throws when indexing that
			// array.
			GameObject[] guns = new GameObject[GunCounts[type]];
			for (int i = 0; i < guns.Length; i++)
			{
				// Names are the prefix plus a 1-based number: type 0 with i = 2 gives "Snip3".
				GameObject gun = SceneKit.Obj(GunNames[type] + (i + 1), m.GunShow.transform, typeof(MoveGun), typeof(RotateGun));
				// Each model gets four TweenPosition components, one per group, and no group 2.
				foreach (int group in new int[] { 0, 1, 3, 4 })
				{
					TweenPosition tw = gun.AddComponent<TweenPosition>();
					tw.tweenGroup = group;
					tw.duration = 0.3f;
					// Group 0 starts 3 units to the right and group 3 starts 3 units to the left.
					// Every group ends at local zero; groups 1 and 4 start at zero as set here.
					tw.from = group == 0 ? new Vector3(3f, 0f, 0f) : group == 3 ? new Vector3(-3f, 0f, 0f) : Vector3.zero;
					tw.to = Vector3.zero;
					// Disabled, so no tween plays at load; one runs only when it is started on its
					// group.
					tw.enabled = false;
				}
				guns[i] = gun;
			}
			return guns;
		}

		// The gun screen: stats of the centred gun, the buy panel, the equip panel, the upgrade
		// button and the badge of the units the gun suits.
		private static void BuildChangePanel(MenuParts m)
		{
			GameObject panel = SceneKit.Obj("m_GunChangePanelObj", m.Root, typeof(UIPanel), typeof(ChangeGunInfo));
			Transform t = panel.transform;
			ChangeGunInfo info = panel.GetComponent<ChangeGunInfo>();
			info.name = SceneKit.Child<UILabel>("name", t);
			// Placeholder texture sets, two per category tab.
			info.snip_tex = SceneKit.Blank<Texture>("snipTab", 2);
			info.cf_tex = SceneKit.Blank<Texture>("chongfengTab", 2);
			info.zj_tex = SceneKit.Blank<Texture>("zhongjiTab", 2);
			// No art name is given, so the texture is loaded by the button's own name. A click
			// runs both listed handlers: the controller's UIS_GunUpdateItem, then
			// ShowGunControl.changeToUpdate.
			info.m_updatePanel = MenuScene.ArtButton("m_updatePanel", t, null, m.Control.UIS_GunUpdateItem, m.ShowGun.changeToUpdate);
			// Kept so MenuGuide can hand it to the tutorial as m_switch_UpdateGunObj.
			m.UpdateGunButton = info.m_updatePanel;

			GunBuyPanelManage buy = SceneKit.Child<GunBuyPanelManage>("m_buyPanel", t);
			// ArtButton returns the GameObject, so the UIButton is fetched from it. The coin and
			// unlock buttons below do the same.
			buy.m_buyUseMoney = MenuScene.ArtButton("m_buyUseMoney", buy.transform, null, m.ShowGun.buyGunUseMoney).GetComponent<UIButton>();
			buy.m_buyUseCoin = MenuScene.ArtButton("m_buyUseCoin", buy.transform, null, m.ShowGun.buyGunUseCoin).GetComponent<UIButton>();
			// The unlock button goes to the controller's showBuyUnlock rather than to
			// ShowGunControl.
			buy.m_buyShouldUnlock = MenuScene.ArtButton("m_buyShouldUnlock", buy.transform, null, m.Control.showBuyUnlock).GetComponent<UIButton>();
			buy.m_or = SceneKit.Art("m_or", buy.transform);
			buy.m_WriteObj = SceneKit.Obj("m_WriteObj", buy.transform);
			buy.m_write_1 = SceneKit.Child<UILabel>("m_write_1", buy.m_WriteObj.transform);
			buy.m_write_2 = SceneKit.Child<UILabel>("m_write_2", buy.m_WriteObj.transform);
			SceneKit.Fill(buy);
			info.m_buyPanel = buy.gameObject;

			EquipPanel equip = SceneKit.Child<EquipPanel>("m_EquipPanel", t);
			equip.m_Equip_main = MenuScene.ArtButton("m_Equip_main", equip.transform, null, m.ShowGun.equip_MainItem);
			equip.m_Equip_backup = MenuScene.ArtButton("m_Equip_backup", equip.transform, null, m.ShowGun.equip_BackupItem);
			equip.m_Equip_or = SceneKit.Art("m_Equip_or", equip.transform).gameObject;
			equip.m_Equip_Status_1 = SceneKit.Art("m_Equip_Status_1", equip.transform);
			equip.m_Equip_Status_3 = SceneKit.Art("m_Equip_Status_3", equip.transform);
			SceneKit.Fill(equip);
			info.m_EquipPanel = equip;
			// The category buttons are assigned to info before SceneKit.Fill(info) runs on the
			// panel.
			BuildCategoryButtons(m, info);
			SceneKit.Fill(info);
			m.Control.m_GunChangePanelObj = panel;

			ShowGunControl sg = m.ShowGun;
			sg.m_changInfo = info;
			// Placeholder sets: five unit badges, three atlases (one per category) and two
			// max-level textures.
			sg.m_GunUnit = SceneKit.Blank<Texture>("gunUnit", 5);
			sg.m_GunAtlas = SceneKit.Blank<UIAtlas>("gunAtlas", 3);
			sg.m_GunMax = SceneKit.Blank<Texture>("gunMax", 2);
			sg.m_GunAtlasSet = SceneKit.Child<UISprite>("m_GunAtlasSet", t);
			sg.m_GunSetObj = SceneKit.Obj("m_GunSetObj", t);
			Transform set = sg.m_GunSetObj.transform;
			sg.m_GunUnitSet = SceneKit.Child<UITexture>("m_GunUnitSet", set);
			// Unlike m_GunUnitSet, this one is held as a GameObject, not as its UITexture.
			sg.m_GunUnitSet2 = SceneKit.Obj("m_GunUnitSet2", set, typeof(UITexture));
			sg.m_GunLabelSet = SceneKit.Child<UILabel>("m_GunLabelSet", set);
			sg.m_GunMaxSet = SceneKit.Child<UITexture>("m_GunMaxSet", set);
		}

		// The upgrade screen: the parts (stars, centred one chosen), the part's gains and cost, the
		// upgrade button, the banner, and the hint of what the chosen mission asks.
		private static void BuildUpdatePanel(MenuParts m)
		{
			// Hidden at load; the controller keeps it as m_GunUpdatePanelObj and swaps it with the
			// gun screen.
			GameObject panel = SceneKit.Hidden(SceneKit.Obj("m_GunUpdatePanelObj", m.Root, typeof(UIPanel), typeof(UpdateControl)));
			Transform t = panel.transform;
			UpdateControl uc = panel.GetComponent<UpdateControl>();

			// Parts Part_0..Part_6 (EnumUpdateAttribute), centred one at a time.
			StarManage stars = SceneKit.Obj("m_starMan", t, typeof(UIPanel), typeof(UIScrollView), typeof(StarManage)).GetComponent<StarManage>();
			// Vertical scroll with a vertical grid of 80-unit cells.
			stars.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
			GameObject grid = SceneKit.Obj("Grid", stars.transform, typeof(UIGrid), typeof(UICenterOnChild), typeof(UIPlaySound));
			grid.GetComponent<UIGrid>().arrangement = UIGrid.Arrangement.Vertical;
			grid.GetComponent<UIGrid>().cellHeight = 80f;
			// EnumUpdateAttribute.Number sizes both the star rows and the centring targets.
			int parts = (int)EnumUpdateAttribute.Number;
			stars.m_updateStar = new StarControl[parts];
			Transform[] targets = new Transform[parts];
			for (int i = 0; i < parts; i++)
			{
				StarControl row = SceneKit.Obj("Part_" + i, grid.transform, typeof(UITexture), typeof(StarControl)).GetComponent<StarControl>();
				// Rows are placed by hand to match cellHeight: Part_3 sits at y = -240.
				row.transform.localPosition = new Vector3(0f, -80f * i, 0f);
				// Each row gets GunDataManage.GunMaxLevel star textures.
				row.stars = SceneKit.Children<UITexture>("star", row.transform, GunDataManage.GunMaxLevel);
				row.star_active = Resources.Load<Texture>("star_active");
				row.star_null = Resources.Load<Texture>("star_null");
				row.m_ani = SceneKit.Hidden(SceneKit.Obj("m_ani", row.transform, typeof(UISprite), typeof(UISpriteAnimation))).GetComponent<UISprite>();
				stars.m_updateStar[i] = row;
				// This one targets array is shared by the requirement hint and by ShowGunControl,
				// so both centre on the same rows.
				targets[i] = row.transform;
			}
			// The first row and the last row (index parts - 1) are handed to StarManage by object.
			stars.m_first = stars.m_updateStar[0].gameObject;
			stars.m_renengj = stars.m_updateStar[parts - 1].gameObject;
			uc.m_starMan = stars;

			UpdateAttrManage attr = SceneKit.Child<UpdateAttrManage>("m_updateAttr", t);
			attr.m_damageUI = SceneKit.Blank<Texture>("damageUI", 2);
			attr.m_accuracyUI = SceneKit.Blank<Texture>("accuracyUI", 2);
			attr.m_zoomUI = SceneKit.Blank<Texture>("zoomUI", 2);
			attr.m_clipUI = SceneKit.Blank<Texture>("clipUI", 2);
			attr.m_thermalUI = SceneKit.Blank<Texture>("thermalUI", 2);
			ShowUpdateControl costs = SceneKit.Child<ShowUpdateControl>("m_updateControl", attr.transform);
			// Five cost entries named m_updateInfo1..m_updateInfo5. The array holds each entry's
			// UITexture, not its UpdateInfo.
			costs.m_updateInfo = new UITexture[5];
			for (int i = 0; i < 5; i++)
			{
				UpdateInfo cost = SceneKit.Obj("m_updateInfo" + (i + 1), costs.transform, typeof(UITexture), typeof(UpdateInfo)).GetComponent<UpdateInfo>();
				SceneKit.Fill(cost);
				costs.m_updateInfo[i] = cost.GetComponent<UITexture>();
			}
			attr.m_updateControl = costs;
			SceneKit.Fill(attr);
			uc.m_updateAttr = attr;
			uc.m_sound = SceneKit.Child<UIPlaySound>("m_sound", t);

			// Two banner layouts. Type 1 has one title and two write/label pairs; type 2 has two
			// titles, each with two write/label pairs.
			UpdateAnimation banner = SceneKit.Child<UpdateAnimation>("m_updateAnima", t);
			banner.m_Type_1 = SceneKit.Hidden(SceneKit.Obj("m_Type_1", banner.transform, typeof(UITexture)));
			banner.m_Type_2 = SceneKit.Hidden(SceneKit.Obj("m_Type_2", banner.transform, typeof(UITexture)));
			Transform one = banner.m_Type_1.transform;
			banner.m_Type_1_tittle = SceneKit.Child<UITexture>("m_Type_1_tittle", one);
			banner.m_Type_1_write = SceneKit.Child<UITexture>("m_Type_1_write", one);
			banner.m_Type_1_label = SceneKit.Child<UILabel>("m_Type_1_label", one);
			banner.m_Type_1_write2 = SceneKit.Child<UITexture>("m_Type_1_write2", one);
			banner.m_Type_1_label2 = SceneKit.Child<UILabel>("m_Type_1_label2", one);
			Transform two = banner.m_Type_2.transform;
			banner.m_Type_2_tittle_1 = SceneKit.Child<UITexture>("m_Type_2_tittle_1", two);
			banner.m_Type_2_tittle_2 = SceneKit.Child<UITexture>("m_Type_2_tittle_2", two);
			banner.m_Type_2_write_1 = SceneKit.Child<UITexture>("m_Type_2_write_1", two);
			banner.m_Type_2_write2_1 = SceneKit.Child<UITexture>("m_Type_2_write2_1", two);
			banner.m_Type_2_write_2 = SceneKit.Child<UITexture>("m_Type_2_write_2", two);
			banner.m_Type_2_write2_2 = SceneKit.Child<UITexture>("m_Type_2_write2_2", two);
			banner.m_Type_2_label_1 = SceneKit.Child<UILabel>("m_Type_2_label_1", two);
			banner.m_Type_2_label_2 = SceneKit.Child<UILabel>("m_Type_2_label_2", two);
			banner.m_Type_2_label2_1 = SceneKit.Child<UILabel>("m_Type_2_label2_1", two);
			banner.m_Type_2_label2_2 = SceneKit.Child<UILabel>("m_Type_2_label2_2", two);
			uc.m_updateAnima = banner;

			// The button's handler is ShowGunControl.updateGunAttr. MenuGuide highlights it as
			// m_switch_update1Obj.
			m.UpdateAttrButton = MenuScene.ArtButton("m_updateBtn", t, null, m.ShowGun.updateGunAttr);

			// The hint of the chosen mission's requirements, shown on the upgrade screen.
			EnterAttrUpdateManage hint = SceneKit.Hidden(SceneKit.Obj("m_GunUpdateAttr", t, typeof(EnterAttrUpdateManage))).GetComponent<EnterAttrUpdateManage>();
			hint.m_goodList = m.Goods;
			hint.m_switchControl = m.Control;
			// The hint gets the same grid centring component and row transforms that
			// ShowGunControl gets below.
			hint.m_UpdateCenterChild = grid.GetComponent<UICenterOnChild>();
			hint.m_TargetCenter = targets;
			// Four items, like a job card's requirement row. Here they are named
			// LabelClick_0..LabelClick_3, zero-based.
			hint.m_items = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				UpdateAttrItem item = SceneKit.Obj("LabelClick_" + i, hint.transform, typeof(UIButton), typeof(UpdateAttrItem)).GetComponent<UpdateAttrItem>();
				item.m_ico = SceneKit.Child<UITexture>("m_ico", item.transform);
				item.m_state = SceneKit.Child<UITexture>("m_state", item.transform);
				item.m_showGun = m.ShowGun;
				item.m_switch = m.Control;
				item.m_goodsList = m.Goods;
				hint.m_items[i] = item.gameObject;
			}
			hint.m_attrLabelObj = SceneKit.Obj("m_attrLabelObj", hint.transform, typeof(UITexture));
			hint.m_attrLabel = SceneKit.Child<UILabel>("m_attrLabel", hint.m_attrLabelObj.transform);
			// Must be set before MenuScene.BuildStartPanel, whose attribute tip reads m.UpdateHint
			// as its m_attrMan.
			m.UpdateHint = hint;

			UISwitchInputControl c = m.Control;
			c.m_GunUpdatePanelObj = panel;
			// The same hint object is stored in two controller fields.
			c.m_GunUpdateAttr = hint;
			c.m_UpdateManage = hint;
			ShowGunControl sg = m.ShowGun;
			sg.m_updateControl = uc;
			sg.m_center_onChild = grid.GetComponent<UICenterOnChild>();
			sg.m_TargetCenter = targets;
			sg.m_GunUpdateAniamtion = banner;
			sg.m_UpdateManage = hint;
		}

		// The category buttons of the gun screen (ShowGunControl.changeToSnip / changeToChongfeng /
		// changeToZhongji) and the arrows (doLeft / doRight).
		private static void BuildCategoryButtons(MenuParts m, ChangeGunInfo info)
		{
			// Inside the gun screen's basic panel: the upgrade screen hides them, leaving that panel.
			GameObject buttons = SceneKit.Hidden(SceneKit.Obj("m_GunChangeBtnsObj", m.Control.m_GunBasicObj.transform));
			// No callbacks are passed, so onClick holds none of the handlers the category buttons
			// are named after.
			info.snip = MenuScene.Button("changeToSnip", buttons.transform).GetComponent<UITexture>();
			info.chongfeng = MenuScene.Button("changeToChongfeng", buttons.transform).GetComponent<UITexture>();
			info.zhongji = MenuScene.Button("changeToZhongji", buttons.transform).GetComponent<UITexture>();
			MenuScene.Button("doLeft", buttons.transform);
			MenuScene.Button("doRight", buttons.transform);
			m.Control.m_GunChangeBtnsObj = buttons;
		}

		// The daily discounted gun (the pop-up queue's second notice) and the reveal after buying it.
		private static void BuildTuiJian(MenuParts m)
		{
			// Hidden at load. It holds both cameras' objects and the showroom to show the offered
			// gun.
			GameObject obj = SceneKit.Hidden(SceneKit.Obj("m_TuiJianObj", m.Root, typeof(UIPanel), typeof(TuiJianGuan)));
			TuiJianGuan tj = obj.GetComponent<TuiJianGuan>();
			tj.m_mainCam = m.MainCamera.gameObject;
			tj.m_Cam = m.GunCamera.gameObject;
			tj.m_showGunObj = m.GunShow;
			tj.m_goodsList = m.Goods;
			tj.m_control = m.Control;
			tj.m_showGun = m.ShowGun;
			// Buy and cancel are created with no onClick handlers.
			MenuScene.Button("buyGun", obj.transform);
			MenuScene.Button("btnCal", obj.transform);

			// The reveal shown after buying; it is reached only through tj.m_gunman.
			GetGunManage get = SceneKit.Hidden(SceneKit.Obj("m_gunman", m.Root, typeof(UIPanel), typeof(GetGunManage))).GetComponent<GetGunManage>();
			get.m_falseCamera = m.MainCamera;
			get.m_trueCamera = m.GunCamera;
			get.m_control = m.ShowGun;
			get.m_inputControl = m.Control;
			get.m_gunShow = m.GunShow;
			get.m_gunName = SceneKit.Child<UILabel>("m_gunName", get.transform);
			MenuScene.Button("back", get.transform);
			tj.m_gunman = get;

			tj.m_ico = SceneKit.Child<UITexture>("m_ico", obj.transform);
			tj.m_name = SceneKit.Child<UILabel>("m_name", obj.transform);
			tj.m_attrName = SceneKit.Child<UILabel>("m_attrName", obj.transform);
			tj.m_attrValue = SceneKit.Child<UILabel>("m_attrValue", obj.transform);
			tj.m_write_1 = SceneKit.Child<UILabel>("m_write_1", obj.transform);
			tj.m_write_2 = SceneKit.Child<UILabel>("m_write_2", obj.transform);
			tj.m_sound = SceneKit.Child<UIPlaySound>("m_sound", obj.transform);
			// MenuGuide.Build later sets m.TuiJian.m_guide, so this assignment must come before
			// it.
			m.TuiJian = tj;
			m.ShowGun.m_tuijian = tj;
			m.Control.m_TuiJianObj = obj;
		}

		// The daily gun's stats before a daily mission (the start button's daily branch).
		private static void BuildDailyGunShow(MenuParts m)
		{
			// Hidden at load; the controller holds it as m_dailyMapGunObj.
			GameObject obj = SceneKit.Hidden(SceneKit.Obj("m_dailyMapGunObj", m.Root, typeof(UIPanel), typeof(DailyGunShow)));
			DailyGunShow show = obj.GetComponent<DailyGunShow>();
			show.m_switch = m.Control;
			show.m_GoodsList = m.Goods;
			show.m_cameraShowGun = m.GunCamera;
			show.m_main = m.MainCamera;
			show.m_ShowGunObj = m.GunShow;
			show.m_control = m.ShowGun;
			// A hidden child with its own m_GunPosTransform child, used as the spot for the daily
			// gun.
			DailyGun turn = SceneKit.Hidden(SceneKit.Obj("m_DailyGun", obj.transform, typeof(DailyGun))).GetComponent<DailyGun>();
			turn.m_GunPosTransform = SceneKit.Obj("m_GunPosTransform", turn.transform).transform;
			show.m_DailyGun = turn;
			// The start button here has no handler passed, unlike the start panel's m_StartBtnObj.
			MenuScene.Button("startGame", obj.transform);
			SceneKit.Fill(show);
			m.Control.m_dailyMapGunObj = obj;
		}

		// "Upgrade done" for a part upgrade that finished while away from the gun screens.
		private static void BuildUpdateSuccess(MenuParts m)
		{
			// The outer panel is what the controller shows as m_shengjisucObj. UpdateSuccess sits
			// on a child and gets the outer object as m_parent.
			GameObject obj = SceneKit.Hidden(SceneKit.Obj("m_shengjisucObj", m.Root, typeof(UIPanel)));
			UpdateSuccess us = SceneKit.Child<UpdateSuccess>("UpdateSuccess", obj.transform);
			// Two gain rows, each built by Gain.
			us.m_attr1 = Gain("m_attr1", us.transform);
			us.m_attr2 = Gain("m_attr2", us.transform);
			us.m_falseCamera = m.MainCamera;
			us.m_trueCamera = m.GunCamera;
			us.m_control = m.ShowGun;
			us.m_list = m.Goods;
			us.m_parent = obj;
			us.m_gunShow = m.GunShow;
			MenuScene.Button("back", us.transform);
			m.Control.m_shengjisucObj = obj;
		}

		/// <summary>
		/// Puts a UIPanel and a SucUpdateInfo on one row object and returns the panel, so callers
		/// reach SucUpdateInfo through that panel's object.
		/// </summary>
		private static UIPanel Gain(string name, Transform parent)
		{
			GameObject row = SceneKit.Obj(name, parent, typeof(UIPanel), typeof(SucUpdateInfo));
			SceneKit.Fill(row.GetComponent<SucUpdateInfo>());
			return row.GetComponent<UIPanel>();
		}
	}
}
