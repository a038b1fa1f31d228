using System.Reflection;

namespace Game.Tests;

// Tasks and rewards: the mission cards and the progress mapSuc makes, the kill challenges
// and their milestone awards, the secret missions, the daily trial tries, the new-task pop-up, the
// seven-day reward and the achievement badge; then PlayerData's rules beneath them (award states,
// the seven-day day change, progress through the chapters).
public class TaskTests
{
	private const int MainMap = 0, MoneyMap = 1, SnipMap = 3;
	private const long Day = 24 * 3600 * 1000L;

	// A player who has won the main missions of region 1 before mission `primary` (each paying
	// `money` silver) and done the tutorial's lessons 1..lessons, back in the menu.
	private static GameRun Reached(string dir, int primary, int lessons, int money = 0, bool newTaskShown = false)
	{
		GameRun run = GameRun.InMenu(dir);
		run.EndLessons(lessons);
		run.ClearMainMissions(primary, money);
		if (!newTaskShown)
			run.Player.m_showNewTask = false;
		Menu(run);
		return run;
	}

	// A mission started and won, as the game-over panel reports it.
	private static void Won(GameRun run, int mapType, int unit, int level)
	{
		Assert.True((bool)run.Player.startGame(run.MapType(mapType), unit, level, true));
		run.Player.mapSuc(0, 0);
	}

	// The menu loaded again (as a level's back does), its pop-up queue run.
	private static void Menu(GameRun run)
	{
		run.CallStatic("UnityEngine.Application", "LoadLevel", "SwitchUIScene");
		run.Do("wait 1");
	}

	private static bool StartEnabled(GameRun run)
	{
		dynamic control = run.Static("UISwitchInputControl", "getInstance");
		return (bool)control.m_StartBtnObj.GetComponent(run.Type("UIButton")).enabled;
	}

	// The current kill challenge started from the menu; its level counts `kills` kills (as the
	// enemies' deaths report them: more than its goal of 6, so it is won) and ends on the kill
	// missions' game-over panel, which calls mapSuc; then back to the menu.
	private static string KillsCounted(GameRun run, int kills)
	{
		Assert.Contains("scene Scene_KillMap loaded", run.Do("tap UISwitchInputControl.UIS_KillTaskItem", "tap UISwitchInputControl.UIS_ShowAttrNotEnough"));
		for (int i = 0; i < kills; i++)
			run.Data.addData((dynamic)Enum.Parse(run.Type("EnemyTypeEnum"), "NormalEnemy"), 1);
		string over = run.Do("wait 10", "show");
		Assert.Contains("label UI Root/KillTaskGameOverPanel/Kills/GetNum: " + kills, over);
		Assert.Contains("scene SwitchUIScene loaded", run.Do("tap UIInputControl.back_Item", "wait 0.1"));
		return over;
	}

	// The kill missions' total, as a test's own call (PlayerData keeps it encrypted).
	private static void SetKillTotal(GameRun run, int kills)
	{
		Type data = run.Type("PlayerData");
		object total = data.GetMethod("encryptNum", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { kills });
		data.GetField("m_killTotal", BindingFlags.NonPublic | BindingFlags.Instance).SetValue((object)run.Player, total);
	}

	private const string Card = "label UI Root/m_StartPanelObj/";
	private const string KillPanel = "UI Root/m_StartPanelObj/m_KillTaskPanelObj/";

	// ---- the jobs ----

	[Fact]
	public void ClearingKillChallengeOneFromTheMenuOpensChallengeTwo()
	{
		// At 1-12 the kill challenges open; lesson 12 (the kill missions' lesson, played with its
		// heavy machine gun) is the one to come.
		GameRun run = Reached(GameRun.NewDataDir(), 12, 11);
		string shown = run.Do("touch", "wait 0.2", "touch", "wait 0.2", "tap UISwitchInputControl.UIS_KillTaskItem", "wait 0.1", "show");
		Assert.Contains("label " + KillPanel + "m_switchLabel: 1/20", shown);
		Assert.Contains(Card + "m_killJobStartObj/m_des: [2D9A30]任务:[-]120秒内击毙6名敌人", shown);
		Assert.Contains(Card + "m_killJobStartObj/m_coinObj/m_coinLabel: X2", shown);
		Assert.Contains("texture " + KillPanel + "m_panel/Grid/Kill_2/m_tex: killLogoHui", shown);

		// The lesson's highlighted start.
		shown = run.Do("tap UISwitchInputControl.UIS_ShowAttrNotEnough", "show");
		Assert.Contains("scene Scene_KillMap loaded", shown);
		Assert.Contains("label UI Root/StartPanel/Goal: 120秒内击毙6名敌人", shown);
		// Its six kills, as the enemies' deaths report them.
		for (int i = 0; i < 6; i++)
			run.Data.addData((dynamic)Enum.Parse(run.Type("EnemyTypeEnum"), "NormalEnemy"), 1);
		Assert.Contains("label UI Root/KillTaskGameOverPanel/Kills/GetNum: 6", run.Do("wait 10", "show"));

		// Back on the kill challenges (the lesson's word in the level closed), centred on the one now open.
		shown = run.Do("touch", "wait 0.2", "tap UIInputControl.back_Item", "wait 0.1", "show");
		Assert.Contains("scene SwitchUIScene loaded", shown);
		Assert.Contains("label " + KillPanel + "m_switchLabel: 2/20", shown);
		Assert.Contains("texture " + KillPanel + "m_panel/Grid/Kill_2/m_tex: killLogo\n", shown);
		Assert.Contains(Card + "m_killJobStartObj/m_des: [2D9A30]任务:[-]坚守80秒，逃跑的敌人少于10名", shown);
		Assert.Contains(Card + "m_killJobStartObj/m_jiesuoObj/m_secondLabel: 积攒 6", shown);
		Assert.Contains("label " + KillPanel + "m_killShowAward/m_num: 6", shown);
		Assert.True(StartEnabled(run));
		Assert.Equal(2, (int)run.Player.MapZhongjiChallenge);
		Assert.Equal(22, (int)run.Player.Coin);

		shown = run.Do("tap Kill_3/UICenterOnClick.OnClick", "wait 0.1", "show");
		Assert.Contains("label " + KillPanel + "m_switchLabel: 3/20", shown);
		Assert.Contains(Card + "m_killJobStartObj/m_des: 未开启", shown);
		Assert.False(StartEnabled(run));
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void AKillMilestoneReachedIsClaimedOnceAndItsGoodsStayAfterARestart()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = Reached(dir, 12, 12);
		string over = KillsCounted(run, 20);
		Assert.Contains("label UI Root/KillTaskGameOverPanel/HasNum: 20", over);
		Assert.Contains("label UI Root/KillTaskGameOverPanel/NextNum: 50", over);

		string shown = run.Do("show");
		Assert.Contains("label UI Root/m_StartPanelObj/KillTaskAwardIten2/Achievement2Num/m_Label: 1", shown);
		// The award list: the claimable row first (20 kills: 500 silver), then the rest.
		string row = "UI Root/m_KillTaskAwardObj(Clone)/KillTaskAwardGrid/m_grid/killTaskAwardItem";
		shown = run.Do("tap UISwitchInputControl.UIS_KillTaskAwardItem", "show");
		Assert.Contains("label " + row + "1/m_left1/num: 20", shown);
		Assert.Contains("label " + row + "1/m_awards1/goods1/num: X500", shown);
		Assert.Contains("texture " + row + "1/getGood: awardButton2", shown);
		Assert.Contains("texture " + row + "2/getGood: awardButton1", shown);

		shown = run.Do("tap killTaskAwardItem1/KillTaskAward.getGood", "show");
		Assert.Contains("label UI Root/m_GetGoodsObj(Clone)/m_panel/m_goods3/m_label: 银元 X500", shown);
		Assert.Contains("texture " + row + "1/getGood: awardButton3", shown);
		Assert.Equal(1500, (int)run.Player.Money);
		shown = run.Do("tap GetGoodsManage.buttonClick", "tap killTaskAwardItem1/KillTaskAward.getGood", "show");
		Assert.DoesNotContain("m_GetGoodsObj", shown);
		Assert.Equal(1500, (int)run.Player.Money);

		shown = run.Do("tap UISwitchInputControl.UIS_BackItem", "wait 3.1", "show");
		Assert.Contains("label " + KillPanel + "m_killShowAward/m_num: 20", shown);
		Assert.Contains("Achievement2Num/m_Label: 0", shown);
		Assert.Empty(run.Errors);

		GameRun again = GameRun.InMenu(dir);
		Assert.Equal(1500, (int)again.Player.Money);
		Assert.Equal(2, (int)again.Player.getKillAwardStateById(0));
		Assert.False((bool)again.Player.getKillTaskAward(0));
	}

	[Fact]
	public void TheKillAwardWidgetShowsTheLastTierWhenItIsToComeAndWhenAllAreClaimed()
	{
		GameRun run = Reached(GameRun.NewDataDir(), 13, 18);
		string award = "label " + KillPanel + "m_killShowAward/";
		// Every tier claimed but the last (5000 kills).
		SetKillTotal(run, 4500);
		for (int i = 0; i < 19; i++)
			Assert.True((bool)run.Player.getKillTaskAward(i));
		Menu(run);
		string shown = run.Do("tap UISwitchInputControl.UIS_KillTaskItem", "show");
		Assert.Contains(award + "m_GoodsLabel: 5000\n", shown);
		Assert.Contains(award + "m_num: 4500\n", shown);

		SetKillTotal(run, 5200);
		Assert.True((bool)run.Player.getKillTaskAward(19));
		Menu(run);
		shown = run.Do("tap UISwitchInputControl.UIS_KillTaskItem", "show");
		Assert.Contains(award + "m_GoodsLabel: 5000\n", shown);
		Assert.Contains(award + "m_num: 5200\n", shown);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void ASecretMissionStartsFromTheBossCarouselAndItsWinOpensTheNextBoss()
	{
		// Silver for a Mosin-Nagant (150 damage, zoom 7: what boss 1 asks), bought and carried.
		GameRun run = Reached(GameRun.NewDataDir(), 12, 18, 1500);
		dynamic sniper = Enum.ToObject(run.Type("enGunInfoType"), 1);
		Assert.Equal(1, (int)run.Player.buyGunByMoney(sniper, 4));
		Assert.True((bool)run.Player.equipGun(sniper, 4, 1));
		Menu(run);
		string shown = run.Do("tap UISwitchInputControl.UIS_SnipTaskItem", "show");
		Assert.Contains(Card + "m_snipJobStartObj/m_moneyNum3: 500", shown);
		Assert.Contains("texture UI Root/m_StartPanelObj/m_snipJobStartObj/m_head: region1Boss1", shown);
		Assert.True(StartEnabled(run));

		string boss = "UI Root/m_BossShowObj(Clone)/";
		shown = run.Do("tap UISwitchInputControl.UIS_ShowAttrNotEnough", "wait 0.2", "show");
		Assert.DoesNotContain("m_StartPanelObj", shown);
		Assert.Contains("label " + boss + "m_label: 1 / 3", shown);
		Assert.Contains("label " + boss + "m_taskDes: 击毙刘得贵，不能让其逃跑", shown);
		Assert.Contains("label " + boss + "m_panel/m_grid/BossItem2/lb_name: 小野", shown);
		Assert.Equal(4, (int)run.Player.EnergyNum);

		shown = run.Do("tap BossItemManage.toStartGame", "show");
		Assert.Contains("scene Scene_1 loaded", shown);
		Assert.Contains("label UI Root/StartPanel/Goal: 击毙刘得贵，不能让其逃跑", shown);
		Assert.Equal(4, (int)run.Player.EnergyNum);
		shown = run.Do("wait 4", "tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item", "wait 10", "show");
		Assert.Contains("texture UI Root/GameOverPanel/Tittle: m_tittle_Sucessful", shown);

		// Back in the menu (on the secret missions): boss 2 is the one to start, boss 1 crossed out.
		shown = run.Do("tap UIInputControl.back_Item", "wait 1", "tap UISwitchInputControl.UIS_ShowAttrNotEnough", "wait 0.2", "show");
		Assert.Contains("label " + boss + "m_label: 2 / 3", shown);
		Assert.Contains("label " + boss + "m_taskDes: 击毙小野，不能让其逃跑", shown);
		Assert.Contains("texture " + boss + "m_panel/m_grid/BossItem1/tex_image: region1BossHui1", shown);
		Assert.Equal(2, (int)run.Player.MapBlackOps);
		// Moved to the current mission: the view's middle is on the second card (77 past it).
		run.Do("tap BossItemManage.moveToChallange");
		dynamic carousel = run.CallStatic("UnityEngine.Object", "FindObjectOfType", run.Type("BossItemManage"));
		Assert.Equal((float)carousel.m_gameObjs[1].transform.localPosition.x + 77f, (float)carousel.m_panel.clipOffset.x, 1);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void ReachingOneTenShowsTheNewTaskAndTheBountyCardMovesOnWhenItsMissionIsWon()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		Assert.Contains("label UI Root/m_ShowMessage(Clone)/m_label: 完成首要任务1-10解锁", run.Do("tap UISwitchInputControl.UIS_MoneyTaskItem", "show"));
		run.Do("tap ShowMessage.exitPanel");

		run = Reached(GameRun.NewDataDir(), 10, 11, 0, true);
		string shown = run.Do("show");
		Assert.Contains(Card + "m_mainJobStartObj/m_jindu: 9/31", shown);
		Assert.Contains("label UI Root/m_newTaskObj(Clone)/m_des: 赏银行动已开启。UMP-40已自动装备到副手。", shown);
		Assert.Equal(2, (int)run.Player.getOhterGun().GunType);
		Assert.Equal(2, (int)run.Player.getOhterGun().GunId);

		shown = run.Do("tap newTaskManage.closeShow", "tap UISwitchInputControl.UIS_MoneyTaskItem", "show");
		Assert.DoesNotContain("m_newTaskObj", shown);
		Assert.False((bool)run.Player.m_showNewTask);
		Assert.Contains(Card + "m_moneyJobStartObj/m_des: [2D9A30]任务:[-]85秒内击毙4名敌人", shown);
		Assert.Contains(Card + "m_moneyJobStartObj/m_moneyNum3: 300", shown);

		// Started from the card; won (the game-over panel's call), back in the menu: job 2.
		shown = run.Do("tap UISwitchInputControl.UIS_ShowAttrNotEnough", "show");
		Assert.Contains("scene Scene_1 loaded", shown);
		Assert.Contains("label UI Root/StartPanel/Goal: 85秒内击毙4名敌人", shown);
		run.Player.mapSuc((int)run.Player.MapSucBaseMoney(), (int)run.Player.MapSucExperces());
		shown = run.Do("wait 4", "tap UIInputControl.pause_Item", "tap UIInputControl.back_Item", "wait 1", "show");
		Assert.Contains(Card + "m_moneyJobStartObj/m_des: [2D9A30]任务:[-]60秒内击毙5名敌人", shown);
		Assert.Contains(Card + "m_moneyJobStartObj/m_moneyNum3: 400", shown);
		Assert.Equal(1300, (int)run.Player.Money);

		// The daily card: the day's trial job with the day's gun.
		shown = run.Do("tap UISwitchInputControl.UIS_DailyTaskItem", "show");
		Assert.Contains(Card + "m_dailyJobStartObj/m_des: [2D9A30]任务:[-]", shown);
		Assert.Contains(Card + "m_dailyJobStartObj/m_gunName: " + (string)run.Player.getDailyGun().m_gunName, shown);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void DailyTriesUsedUpAreBoughtForFiveGoldOrRefusedWithoutItAndComeBackTheNextDay()
	{
		GameRun run = Reached(GameRun.NewDataDir(), 6, 18);
		string tries = "label UI Root/m_StartPanelObj/m_SwitchPanelObj/Tabs/Grid/DailyTaskItem/DailyEnterNum/m_num: ";
		for (int i = 0; i < 3; i++)
			Assert.True((bool)run.Player.castEnterDailyNum());
		string shown = run.Do("tap UISwitchInputControl.UIS_DailyTaskItem", "tap UISwitchInputControl.UIS_ShowAttrNotEnough", "show");
		Assert.Contains(tries + "0", shown);
		Assert.Contains("label UI Root/m_ShowMessage(Clone)/m_label: 三哥，明日有新枪可继续试用。今日试枪次数已经用完。继续试用3次，需要5个金条。", shown);

		shown = run.Do("tap ShowMessage.toBuyDaily", "show");
		Assert.DoesNotContain("m_ShowMessage", shown);
		Assert.Contains(tries + "3", shown);
		Assert.Contains("label UI Root/m_TopPanelObj/m_TopGoldLabel: 15", shown);
		Assert.Contains(Card + "m_dailyJobStartObj/m_des", shown);

		// The gold spent on more tries, and those used up: the message says there is not enough.
		for (int i = 0; i < 3; i++)
			Assert.True((bool)run.Player.buyDailyEnterNum());
		while ((bool)run.Player.castEnterDailyNum())
			;
		shown = run.Do("tap UISwitchInputControl.UIS_ShowAttrNotEnough", "tap ShowMessage.toBuyDaily", "show");
		Assert.Contains("label UI Root/m_ShowMessage(Clone)/m_label: 金条不足，请到商店获取金条后购买", shown);
		Assert.Contains(tries + "0", shown);
		Assert.Equal(0, (int)run.Player.Coin);

		run.SetClock(Day);
		shown = run.Do("tap ShowMessage.exitPanel", "wait 1", "show");
		Assert.DoesNotContain("m_ShowMessage", shown);
		Assert.Contains(tries + "3", shown);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheSevenDayRewardOfDayOneIsClaimedOnceAndDayTwoTheNextDay()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = Reached(dir, 6, 18);
		string panel = "UI Root/m_SevenDay(Clone)/";
		string shown = run.Do("show");
		Assert.Contains("texture UI Root/m_TopPanelObj/SevenDay: sevenDayIcon", shown);
		Assert.Contains("texture UI Root/m_TopPanelObj/SevenDay/m_effect: sevenDayEffect", shown);

		shown = run.Do("tap UISwitchInputControl.UIS_SevenDay", "show");
		Assert.Contains("texture " + panel + "m_tex1: goods7", shown);
		Assert.Contains("label " + panel + "m_tex1/num: X1000", shown);
		Assert.Contains("texture " + panel + "m_tex2: goods1", shown);
		Assert.Contains("texture " + panel + "getGoods: sevenDayButton1", shown);
		Assert.Contains("texture " + panel + "getGoods: sevenDayButton4", run.Do("tap SevenDayUI.clickDay2", "show"));

		shown = run.Do("tap SevenDayUI.clickDay1", "tap SevenDayUI.getGoods", "show");
		Assert.DoesNotContain("m_SevenDay(Clone)", shown);
		Assert.Contains("label UI Root/m_GetGoodsObj(Clone)/m_panel/m_goods2/m_label: 银元 X1000", shown);
		Assert.Contains("label UI Root/m_GetGoodsObj(Clone)/m_panel/m_goods4/m_label: 火炮支援 X1", shown);
		Assert.DoesNotContain("SevenDay/m_effect", shown);
		Assert.Equal(2000, (int)run.Player.Money);
		Assert.Equal(1, (int)run.Player.getBombNum());

		// A second claim the same day is refused.
		shown = run.Do("tap GetGoodsManage.buttonClick", "tap UISwitchInputControl.UIS_SevenDay", "show");
		Assert.Contains("texture " + panel + "getGoods: sevenDayButton3", shown);
		shown = run.Do("tap SevenDayUI.getGoods", "show");
		Assert.Contains("no button for SevenDayUI.getGoods can be pressed", shown);
		Assert.Equal(2000, (int)run.Player.Money);
		// The closed panel hands the menu back: Escape opens the exit dialog again.
		Assert.Contains("m_exitObj(Clone)", run.Do("tap SevenDayUI.close", "key Escape", "show"));
		run.Do("tap ExitGame.calBtn");

		// The next day: day 2's reward.
		run.SetClock(Day);
		shown = run.Do("wait 1.5", "tap UISwitchInputControl.UIS_SevenDay", "show");
		Assert.Contains("texture " + panel + "m_tex1: goods6", shown);
		Assert.Contains("label " + panel + "m_tex1/num: X5", shown);
		Assert.Contains("texture " + panel + "getGoods: sevenDayButton1", shown);
		Assert.Contains("texture " + panel + "getGoods: sevenDayButton3", run.Do("tap SevenDayUI.clickDay1", "show"));
		shown = run.Do("tap SevenDayUI.clickDay2", "tap SevenDayUI.getGoods", "show");
		Assert.Contains("label UI Root/m_GetGoodsObj(Clone)/m_panel/m_goods2/m_label: 金条 X5", shown);
		Assert.Equal(25, (int)run.Player.Coin);
		Assert.Equal(2, (int)run.Player.getTargetFind());
		// A day of one reward (day 3 made so, as a test's own call) chosen after a day of two.
		run.Static("SevenDayManage", "Instance").m_sevenDay[2].m_count = 1;
		shown = run.Do("tap GetGoodsManage.buttonClick", "tap UISwitchInputControl.UIS_SevenDay", "tap SevenDayUI.clickDay3", "show");
		Assert.Contains("texture " + panel + "m_tex1: goods7\n", shown);
		Assert.Contains("label " + panel + "m_tex1/num: X2000\n", shown);
		Assert.DoesNotContain(panel + "m_tex2", shown);
		Assert.Empty(run.Errors);

		GameRun again = GameRun.InMenu(dir);
		Assert.Equal(2, (int)again.Player.getSevenDay());
		Assert.Equal(1, (int)again.Player.getSevenDayStateById(2));
		Assert.Equal(25, (int)again.Player.Coin);
	}

	[Fact]
	public void TheAchievementBadgeComesUpWhenMainMissionsWonReachAnAchievementsValue()
	{
		// Four main missions won, then the fifth: the first "main missions won" achievement is 5.
		GameRun run = Reached(GameRun.NewDataDir(), 5, 0);
		Assert.DoesNotContain("m_achievementNum", run.Do("show"));
		Won(run, MainMap, 1, 5);
		Menu(run);
		string shown = run.Do("show");
		Assert.Contains("label UI Root/m_TopPanelObj/AchievementItem/m_achievementNum/m_Label: 1", shown);
		Assert.True((bool)run.Static("UISwitchInputControl", "getInstance").m_achievementShanObj.activeSelf);
		Assert.Empty(run.Errors);
	}

	// ---- PlayerData's rules ----

	[Fact]
	public void KillAwardsReachedTogetherAreAllClaimableAndOneNotReachedIsRefused()
	{
		GameRun run = Reached(GameRun.NewDataDir(), 12, 12);
		// 55 kills: the 20 and 50 milestones are claimable, 100 is not reached.
		KillsCounted(run, 55);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { (int)run.Player.getKillAwardStateById(0), (int)run.Player.getKillAwardStateById(1), (int)run.Player.getKillAwardStateById(2) });
		Assert.Equal(2, (int)run.Player.getKillAwardNotGetNum());
		Assert.False((bool)run.Player.getKillTaskAward(2));
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheSevenDaysCountDaysPlayedAndEndAfterTheSeventh()
	{
		GameRun run = GameRun.InMenu(GameRun.NewDataDir());
		// Days played, not calendar days: three days away count one. A clock set back counts none.
		// (The day is looked at when the game next asks PlayerData, here for the daily tries the
		// menu reads every frame.)
		run.SetClock(3 * Day);
		run.Player.getEnterDailyNum();
		Assert.Equal(2, (int)run.Player.getSevenDay());
		run.SetClock(Day);
		run.Player.getEnterDailyNum();
		Assert.Equal(2, (int)run.Player.getSevenDay());

		// Six more days played: past the seventh there is no reward to claim.
		for (int day = 4; day <= 9; day++)
		{
			run.SetClock(day * Day);
			run.Player.getEnterDailyNum();
		}
		Assert.Equal(8, (int)run.Player.getSevenDay());
		Assert.False((bool)run.Player.getSevenDayGoods());
	}

	[Fact]
	public void MapSucMovesOnOnlyTheCurrentMissionAndTheRegionsLastOpensTheNextRegion()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = Reached(dir, 31, 18);
		Assert.Equal(31, (int)run.Player.MapPrimary);
		// A mission played again moves nothing on.
		Won(run, MainMap, 1, 5);
		Won(run, SnipMap, 1, 2);
		Assert.Equal(31, (int)run.Player.MapPrimary);
		Assert.Equal(1, (int)run.Player.MapBlackOps);
		// Bounty missions go round.
		for (int level = 1; level <= 6; level++)
			Won(run, MoneyMap, 1, level);
		Assert.Equal(1, (int)run.Player.getMoneyMap(1));
		Won(run, SnipMap, 1, 1);
		Assert.Equal(2, (int)run.Player.MapBlackOps);

		// 1-31, the region's last: region 2 opens at its first main and secret mission.
		Won(run, MainMap, 1, 31);
		Assert.Equal(2, (int)run.Player.MapRegion);
		Assert.Equal(1, (int)run.Player.MapPrimary);
		Assert.Equal(1, (int)run.Player.MapBlackOps);
		Assert.True((bool)run.Player.m_showNewMap);

		GameRun again = GameRun.InMenu(dir);
		Assert.Equal(2, (int)again.Player.MapRegion);
		string shown = again.Do("tap UISceneMapSwitch.SwtichMove 1", "tap UISwitchInputControl.UIS_MainTaskItem", "show");
		Assert.Contains(Card + "m_finishJobStartObj", shown);
		Assert.DoesNotContain("m_mainJobStartObj", shown);
		shown = again.Do("tap UISceneMapSwitch.SwtichMove 2", "tap UISwitchInputControl.UIS_MainTaskItem", "show");
		Assert.Contains(Card + "m_mainJobStartObj/m_jindu: 0/35", shown);
		Assert.Empty(again.Errors);
	}
}
