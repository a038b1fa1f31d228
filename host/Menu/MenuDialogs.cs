// SwitchUIScene, the dialogs: the prefabs the menu instantiates under the UI root on first use —
// message box, exit dialog, settings, energy notice, level-up, new task, goods received, attribute
// notice and the new-map notice. Each prefab's root carries the component the menu gets from it.
using UnityEngine;

namespace GameHost
{
	public static class MenuDialogs
	{
		internal static void Build(MenuParts m)
		{
			UISwitchInputControl c = m.Control;
			c.m_ShowMessage = Message();
			c.m_exitObj = Exit();
			c.m_setting = Setting();
			c.m_EnergyTishiObj = Energy();
			c.m_LevelUpObj = LevelUp();
			c.m_newTaskObj = NewTask();
			c.m_GetGoodsObj = GetGoods();
			c.m_attrNotEnough = AttrNotEnough();
			c.m_HaiqingTishiObj = Haiqing();
		}

		// The message box: its text, one of four buttons (1 OK, 2 to the shop, 3 to the upgrade,
		// 4 buy daily tries) and its close button.
		private static GameObject Message()
		{
			GameObject box = SceneKit.Prefab("m_ShowMessage", typeof(UIPanel), typeof(ShowMessage));
			ShowMessage sm = box.GetComponent<ShowMessage>();
			sm.m_parent = box;
			sm.m_label = SceneKit.Child<UILabel>("m_label", box.transform);
			sm.m_button1 = MenuScene.Button("exitPanel", box.transform, sm.exitPanel);
			sm.m_button2 = MenuScene.Button("toBuyCoin", box.transform, sm.toBuyCoin);
			sm.m_button3 = MenuScene.Button("toUpdateGun", box.transform, sm.toUpdateGun);
			sm.m_button4 = MenuScene.Button("toBuyDaily", box.transform, sm.toBuyDaily);
			MenuScene.Button("close", box.transform, sm.exitPanel);
			return box;
		}

		// Escape in the menu: cancel (calBtn) or leave the game (exitBtn).
		private static GameObject Exit()
		{
			GameObject exit = SceneKit.Prefab("m_exitObj", typeof(UIPanel), typeof(ExitGame));
			MenuScene.Button("calBtn", exit.transform);
			MenuScene.Button("exitBtn", exit.transform);
			return exit;
		}

		// Music, sound and effects, each an on and a grey (off) icon; kept in PlayerPrefs.
		private static GameObject Setting()
		{
			GameObject panel = SceneKit.Prefab("m_setting", typeof(UIPanel), typeof(SettingManage));
			SettingManage sm = panel.GetComponent<SettingManage>();
			sm.m_parent = panel;
			Transform t = panel.transform;
			// The icons carry their (blank) art, so `show` tells on from off.
			GameObject bg = MenuScene.Button("clickBGMusic", t);
			sm.m_bg = SceneKit.Art("m_bg", bg.transform, "bg").gameObject;
			sm.m_bg_hui = SceneKit.Art("m_bg_hui", bg.transform, "bg_hui").gameObject;
			GameObject music = MenuScene.Button("clickYXMusic", t);
			sm.m_music = SceneKit.Art("m_music", music.transform, "music").gameObject;
			sm.m_music_hui = SceneKit.Art("m_music_hui", music.transform, "music_hui").gameObject;
			GameObject effect = MenuScene.Button("clickEffect", t);
			sm.m_effect = SceneKit.Art("m_effect", effect.transform, "effect").gameObject;
			sm.m_effect_hui = SceneKit.Art("m_effect_hui", effect.transform, "effect_hui").gameObject;
			MenuScene.Button("close", t);
			return panel;
		}

		// Too little energy: the time to the next point, the eggs left, buy energy with gold, use an
		// egg, or wait.
		private static GameObject Energy()
		{
			GameObject panel = SceneKit.Prefab("m_EnergyTishiObj", typeof(UIPanel), typeof(EnergyTishiManage));
			EnergyTishiManage em = panel.GetComponent<EnergyTishiManage>();
			em.m_EnergyPanel = panel;
			em.m_time = SceneKit.Child<UILabel>("m_time", panel.transform);
			em.m_num = SceneKit.Child<UILabel>("m_num", panel.transform);
			em.m_getEnergySound = Resources.Load<AudioClip>("getEnergy");
			MenuScene.Button("buyEnergy", panel.transform);
			MenuScene.Button("useEnergyMedic", panel.transform);
			MenuScene.Button("waitEnergy", panel.transform);
			return panel;
		}

		// Level-up: the new level and its reward, animated in; a touch closes it.
		private static GameObject LevelUp()
		{
			GameObject panel = SceneKit.Prefab("m_LevelUpObj", typeof(UIPanel), typeof(LevelUpManage));
			LevelUpManage lu = panel.GetComponent<LevelUpManage>();
			Transform t = panel.transform;
			lu.m_di = SceneKit.Obj("m_di", t, typeof(UITexture));
			lu.m_hz = SceneKit.Obj("m_hz", t, typeof(UITexture));
			lu.m_hzLiu = SceneKit.Obj("m_hzLiu", t, typeof(UITexture));
			lu.m_levelObj = SceneKit.Obj("m_levelObj", t, typeof(UITexture));
			lu.m_level = SceneKit.Child<UILabel>("m_level", lu.m_levelObj.transform);
			lu.m_levelbaiObj = SceneKit.Obj("m_levelbaiObj", t, typeof(UITexture));
			lu.m_level_bai = SceneKit.Child<UILabel>("m_level_bai", lu.m_levelbaiObj.transform);
			lu.m_AchievementEffect = SceneKit.Obj("m_AchievementEffect", t, typeof(UITexture));
			lu.m_zuochibang = SceneKit.Obj("m_zuochibang", t, typeof(UITexture));
			lu.m_youchibang = SceneKit.Obj("m_youchibang", t, typeof(UITexture));
			lu.m_gx = SceneKit.Obj("m_gx", t, typeof(UITexture));
			lu.m_good_1 = SceneKit.Obj("m_good_1", t, typeof(UITexture));
			lu.m_goods1 = SceneKit.Child<UITexture>("m_goods1", lu.m_good_1.transform);
			lu.m_moneyNum = SceneKit.Child<UILabel>("m_moneyNum", lu.m_good_1.transform);
			lu.m_good_2 = SceneKit.Obj("m_good_2", t, typeof(UITexture));
			lu.m_huode = SceneKit.Obj("m_huode", t, typeof(UITexture));
			lu.m_sound = SceneKit.Child<UIPlaySound>("m_sound", t);
			return panel;
		}

		// A new mission type opened (the bounty missions at 1-10).
		private static GameObject NewTask()
		{
			GameObject panel = SceneKit.Prefab("m_newTaskObj", typeof(UIPanel), typeof(newTaskManage));
			newTaskManage nt = panel.GetComponent<newTaskManage>();
			nt.taskIco = SceneKit.Blank<Texture>("taskIco", 5);
			nt.m_task = SceneKit.Child<UITexture>("m_task", panel.transform);
			nt.m_des = SceneKit.Child<UILabel>("m_des", panel.transform);
			MenuScene.Button("closeShow", panel.transform);
			return panel;
		}

		// Goods received: up to four goods, laid out in the seven slots by how many there are.
		private static GameObject GetGoods()
		{
			GameObject panel = SceneKit.Prefab("m_GetGoodsObj", typeof(UIPanel), typeof(GetGoodsManage));
			GetGoodsManage gm = panel.GetComponent<GetGoodsManage>();
			gm.m_parents = panel;
			GameObject row = SceneKit.Obj("m_panel", panel.transform, typeof(UIPanel));
			gm.m_panel = row.GetComponent<UIPanel>();
			gm.m_goods = new GameObject[7];
			for (int i = 0; i < 7; i++)
			{
				GetGoodItem item = SceneKit.Hidden(SceneKit.Obj("m_goods" + (i + 1), row.transform, typeof(GetGoodItem))).GetComponent<GetGoodItem>();
				item.m_tex = SceneKit.Child<UITexture>("m_tex", item.transform);
				item.m_label = SceneKit.Child<UILabel>("m_label", item.transform);
				gm.m_goods[i] = item.gameObject;
			}
			gm.m_sound = SceneKit.Child<UIPlaySound>("m_sound", panel.transform);
			MenuScene.Button("buttonClick", panel.transform);
			return panel;
		}

		// The mission asks more than the guns give: a row a shortfall (1 to 4 rows), start anyway
		// or go upgrade.
		private static GameObject AttrNotEnough()
		{
			GameObject panel = SceneKit.Prefab("m_attrNotEnough", typeof(UIPanel), typeof(AttrNotEnoughManage));
			AttrNotEnoughManage an = panel.GetComponent<AttrNotEnoughManage>();
			an.bg = new GameObject[3];
			for (int i = 0; i < 3; i++)
				an.bg[i] = SceneKit.Obj("bg" + (i + 1), panel.transform, typeof(UITexture));
			an.m_itemsObj = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				AttrNotEnoughItems rows = SceneKit.Obj("m_itemsObj" + (i + 1), panel.transform, typeof(AttrNotEnoughItems)).GetComponent<AttrNotEnoughItems>();
				rows.m_items = new AttrNotEnoughItem[i + 1];
				for (int r = 0; r <= i; r++)
				{
					AttrNotEnoughItem item = SceneKit.Child<AttrNotEnoughItem>("m_items" + (r + 1), rows.transform);
					item.m_ico = SceneKit.Child<UITexture>("m_ico", item.transform);
					item.m_label = SceneKit.Child<UILabel>("m_label", item.transform);
					rows.m_items[r] = item;
				}
				an.m_itemsObj[i] = rows.gameObject;
			}
			MenuScene.Button("closeAlert", panel.transform);
			MenuScene.Button("startGame", panel.transform);
			MenuScene.Button("toGunShop", panel.transform);
			return panel;
		}

		// The new-map notice (a region cleared), and the goods notice of the same prefab.
		private static GameObject Haiqing()
		{
			GameObject panel = SceneKit.Prefab("m_HaiqingTishiObj", typeof(UIPanel), typeof(HaiqingTishi));
			HaiqingTishi hq = panel.GetComponent<HaiqingTishi>();
			hq.m_parent = panel;
			GameObject tishi = SceneKit.Obj("m_tishiPanel", panel.transform, typeof(UIPanel));
			hq.m_tishiPanel = tishi.GetComponent<UIPanel>();
			hq.m_tex = SceneKit.Child<UITexture>("m_tex", tishi.transform);
			hq.m_name = SceneKit.Child<UILabel>("m_name", tishi.transform);
			hq.m_message = SceneKit.Child<UILabel>("m_message", tishi.transform);
			MenuScene.Button("alertOk", tishi.transform);
			GameObject map = SceneKit.Obj("m_mapPanel", panel.transform, typeof(UIPanel));
			hq.m_mapPanel = map.GetComponent<UIPanel>();
			hq.m_map = SceneKit.Child<UITexture>("m_map", map.transform);
			MenuScene.Button("newMapOk", map.transform);
			return panel;
		}
	}
}
