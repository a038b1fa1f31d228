// SwitchUIScene, the tasks area: the kill-task panel (20 levels in a centred strip, the progress to
// the next kill award), the kill-award list, the secret-mission (boss) carousel, the seven-day
// rewards and their icon, the achievement panel and badges, and the daily tries counter.
using UnityEngine;

namespace GameHost
{
	public static class MenuTasks
	{
		internal static void Build(MenuParts m)
		{
			BuildKillPanel(m);
			BuildKillAward(m);
			BuildBossShow(m);
			BuildSevenDay(m);
			BuildAchievement(m);

			DailyEnterNum tries = SceneKit.Child<DailyEnterNum>("DailyEnterNum", m.DailyTab.transform);
			tries.m_num = SceneKit.Child<UILabel>("m_num", tries.transform);
		}

		// Kill tasks: levels Kill_1..Kill_20 (KillTaskManage reads the number after the first five
		// characters of the centred one's name), the level card is the start panel's kill card. A
		// level is chosen by centring it: a tap on it (`tap Kill_2/UICenterOnClick.OnClick`).
		private static void BuildKillPanel(MenuParts m)
		{
			GameObject panel = SceneKit.Hidden(SceneKit.Obj("m_KillTaskPanelObj", m.StartPanel, typeof(UIPanel), typeof(KillTaskManage)));
			Transform t = panel.transform;
			KillTaskManage km = panel.GetComponent<KillTaskManage>();
			km.m_switchControl = m.Control;
			km.m_bgObj = SceneKit.Obj("m_bgObj", t, typeof(UITexture));
			km.m_switchLabel = SceneKit.Child<UILabel>("m_switchLabel", t);
			GameObject scroll = SceneKit.Obj("m_panel", t, typeof(UIPanel), typeof(UIScrollView));
			km.m_panel = scroll.GetComponent<UIPanel>();
			km.m_scroll = scroll.GetComponent<UIScrollView>();
			GameObject grid = SceneKit.Obj("Grid", scroll.transform, typeof(UIGrid), typeof(UICenterOnChild), typeof(UIPlaySound));
			grid.GetComponent<UIGrid>().cellWidth = 248f;
			km.m_centerOnChild = grid.GetComponent<UICenterOnChild>();
			km.m_gameObjs = new GameObject[20];
			for (int i = 0; i < km.m_gameObjs.Length; i++)
			{
				GameObject level = SceneKit.Obj("Kill_" + (i + 1), grid.transform, typeof(UITexture), typeof(TaskKillItemShow), typeof(UICenterOnClick));
				level.transform.localPosition = new Vector3(248f * i, 0f, 0f);
				TaskKillItemShow show = level.GetComponent<TaskKillItemShow>();
				show.m_id = i + 1;
				show.logo = Resources.Load<Texture>("killLogo");
				show.logo_hui = Resources.Load<Texture>("killLogoHui");
				show.m_tex = SceneKit.Child<UITexture>("m_tex", level.transform);
				show.m_label = SceneKit.Child<UILabel>("m_label", level.transform);
				km.m_gameObjs[i] = level;
			}

			KillShowAward award = SceneKit.Child<KillShowAward>("m_killShowAward", t);
			award.m_GoodsList = m.Goods;
			award.m_Texture = new UITexture[4];
			for (int i = 0; i < 4; i++)
				award.m_Texture[i] = SceneKit.Hidden(SceneKit.Obj("m_Texture" + (i + 1), award.transform, typeof(UITexture))).GetComponent<UITexture>();
			award.m_BloodTiao = SceneKit.Obj("m_BloodTiao", award.transform, typeof(UITexture)).transform;
			award.m_effect = SceneKit.Hidden(SceneKit.Obj("m_effect", award.transform, typeof(UITexture)));
			award.m_dianji = SceneKit.Hidden(SceneKit.Obj("m_dianji", award.transform, typeof(UITexture)));
			// The kill total: hidden until KillShowAward.init shows it (and writes it) when no award
			// waits.
			award.m_num = SceneKit.Hidden(SceneKit.Obj("m_num", award.transform, typeof(UILabel))).GetComponent<UILabel>();
			SceneKit.Fill(award);
			MenuScene.Button("KillTaskAwardItem", t);

			m.Control.m_KillTaskPanelObj = panel;
			m.Control.m_killTaskManage = km;
			m.Control.m_killShowAward = award;
		}

		// The kill-award list: a row a tier, instantiated from its prefab on first show.
		private static void BuildKillAward(MenuParts m)
		{
			GameObject row = SceneKit.Prefab("killTaskAwardItem", typeof(KillTaskAward));
			KillTaskAward award = row.GetComponent<KillTaskAward>();
			award.m_bg = SceneKit.Child<UITexture>("m_bg", row.transform);
			award.m_bg.width = 600;
			award.m_bg.height = 100;
			award.m_button = MenuScene.Button("getGood", row.transform, award.getGood).GetComponent<UITexture>();
			award.m_bgTex = SceneKit.Blank<Texture>("awardBg", 3);
			award.m_buttonTex = SceneKit.Blank<Texture>("awardButton", 3);
			award.m_left = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				award.m_left[i] = SceneKit.Obj("m_left" + (i + 1), row.transform, typeof(UITexture));
				SceneKit.Child<UILabel>("num", award.m_left[i].transform);
			}
			// m_awards[n-1] holds the n goods of a tier with n goods: an icon with its count each.
			award.m_awards = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				award.m_awards[i] = SceneKit.Obj("m_awards" + (i + 1), row.transform);
				for (int g = 0; g <= i; g++)
				{
					UITexture icon = SceneKit.Child<UITexture>("goods" + (g + 1), award.m_awards[i].transform);
					SceneKit.Child<UILabel>("num", icon.transform);
				}
			}

			GameObject panel = SceneKit.Prefab("m_KillTaskAwardObj", typeof(UIPanel));
			KillTaskAwardGrid list = SceneKit.Child<KillTaskAwardGrid>("KillTaskAwardGrid", panel.transform);
			list.m_grid = SceneKit.Child<UIGrid>("m_grid", list.transform);
			list.m_grid.arrangement = UIGrid.Arrangement.Vertical;
			list.m_item = row;
			m.Control.m_KillTaskAwardObj = panel;
		}

		// Secret missions: the current region's bosses in a centred carousel, started from here.
		private static void BuildBossShow(MenuParts m)
		{
			GameObject item = SceneKit.Prefab("BossItem", typeof(UITexture), typeof(BossItem));
			BossItem boss = item.GetComponent<BossItem>();
			boss.texture_kuang = SceneKit.Blank<Texture>("bossKuang", 2);
			SceneKit.Fill(boss);

			GameObject panel = SceneKit.Prefab("m_BossShowObj", typeof(UIPanel), typeof(BossItemManage));
			BossItemManage bm = panel.GetComponent<BossItemManage>();
			GameObject scroll = SceneKit.Obj("m_panel", panel.transform, typeof(UIPanel), typeof(UIScrollView));
			bm.m_panel = scroll.GetComponent<UIPanel>();
			bm.m_view = scroll.GetComponent<UIScrollView>();
			GameObject grid = SceneKit.Obj("m_grid", scroll.transform, typeof(UIGrid), typeof(UICenterOnChild), typeof(UIPlaySound));
			grid.GetComponent<UIGrid>().cellWidth = 537f;
			bm.m_grid = grid.GetComponent<UIGrid>();
			bm.m_centerOnChild = grid.GetComponent<UICenterOnChild>();
			bm.m_gameObjs = new GameObject[0];
			bm.m_item = item;
			bm.m_label = SceneKit.Child<UILabel>("m_label", panel.transform);
			bm.m_taskDes = SceneKit.Child<UILabel>("m_taskDes", panel.transform);
			bm.m_button = SceneKit.OnClick(SceneKit.Obj("toStartGame", panel.transform, typeof(UISprite), typeof(UIButton)), bm.toStartGame).GetComponent<UISprite>();
			m.Control.m_BossShowObj = panel;
		}

		// Seven-day rewards (a day a button, today's claim) and the menu icon that opens them.
		private static void BuildSevenDay(MenuParts m)
		{
			GameObject panel = SceneKit.Prefab("m_SevenDay", typeof(UIPanel), typeof(SevenDayUI));
			SevenDayUI ui = panel.GetComponent<SevenDayUI>();
			ui.m_parents = panel;
			ui.m_tex = new UITexture[3];
			for (int i = 0; i < 3; i++)
			{
				ui.m_tex[i] = SceneKit.Child<UITexture>("m_tex" + (i + 1), panel.transform);
				SceneKit.Child<UILabel>("num", ui.m_tex[i].transform);
			}
			ui.m_button = SceneKit.OnClick(SceneKit.Obj("getGoods", panel.transform, typeof(UITexture), typeof(UIButton)), ui.getGoods);
			ui.m_buttonState = SceneKit.Blank<Texture>("sevenDayButton", 4);
			ui.m_day = new SevenDayNumItem[7];
			for (int i = 0; i < 7; i++)
			{
				SevenDayNumItem day = SceneKit.Obj("clickDay" + (i + 1), panel.transform, typeof(UIButton), typeof(SevenDayNumItem)).GetComponent<SevenDayNumItem>();
				day.m_norTex = SceneKit.Obj("m_norTex", day.transform, typeof(UITexture));
				day.m_redTex = SceneKit.Hidden(SceneKit.Obj("m_redTex", day.transform, typeof(UITexture)));
				ui.m_day[i] = day;
			}
			MenuScene.Button("close", panel.transform);
			m.Control.m_SevenDay = panel;

			// The icon and its pulse carry placeholder art, so `show` tells when each is up.
			GameObject icon = MenuScene.ArtButton("SevenDay", m.TopPanel, "sevenDayIcon", m.Control.UIS_SevenDay);
			SevenDayActive active = icon.AddComponent<SevenDayActive>();
			active.m_parents = icon;
			active.m_effect = SceneKit.Hidden(SceneKit.Art("m_effect", icon.transform, "sevenDayEffect").gameObject);
		}

		// The achievement panel (no script of its own in the game), its count badge on the achievement
		// button, and the kill-award badge on the start panel's award button.
		private static void BuildAchievement(MenuParts m)
		{
			m.Control.m_AchievementPanelObj = SceneKit.Prefab("m_AchievementPanelObj", typeof(UIPanel));

			Transform button = m.TopPanel.Find("AchievementItem");
			AchievementNum count = SceneKit.Obj("m_achievementNum", button, typeof(UITexture), typeof(AchievementNum)).GetComponent<AchievementNum>();
			count.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("achievementNum");
			count.m_Label = SceneKit.Child<UILabel>("m_Label", count.transform);
			m.Control.m_achievementNum = count;

			GameObject awards = MenuScene.Button("KillTaskAwardIten2", m.StartPanel);
			Achievement2Num badge = SceneKit.Obj("Achievement2Num", awards.transform, typeof(UITexture), typeof(Achievement2Num)).GetComponent<Achievement2Num>();
			badge.m_Label = SceneKit.Child<UILabel>("m_Label", badge.transform);
			badge.m_EffectTexture = SceneKit.Obj("m_EffectTexture", badge.transform, typeof(UITexture));
		}
	}
}
