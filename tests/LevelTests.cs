using System.Text.RegularExpressions;

namespace Game.Tests;

// A level from its start to its rewards: the goal and the timer, aim and shoot from the HUD,
// the kill that wins, the time-out and the escape that lose, the rewards saved, pause, restart, the
// way to the shop, the kill missions' panel, the daily range; GameDataControl's rules; the damage a
// shot does by the collider it hits.
public class LevelTests
{
	private const int MainMap = 0, KillMap = 2, DailyMap = 4;

	private static dynamic Kind(GameRun run, string name) => Enum.Parse(run.Type("EnemyTypeEnum"), name);

	// An automatic gun's bursts at every enemy in the sights, until the game is over.
	private static void BurstsUntilOver(GameRun run)
	{
		for (int i = 0; i < 300 && !run.Do("show").Contains("GameOverPanel"); i++)
		{
			if (Regex.IsMatch(run.Do("show"), "ShootName: .+"))
				run.Do("tap UIInputControl.shoot_Item", "wait 0.4", "tap UIInputControl.shootOver_Item", "wait 0.6");
			else
				run.Do("wait 0.5");
		}
	}

	// ---- the jobs ----

	[Fact]
	public void MainMissionWonByAShotFromTheHudPaysAndSavesTheRewardsAndOpensTheNext()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = GameRun.Taught(dir);
		string shown = run.Do("tap UISwitchInputControl.UIS_StartGameItem", "show");
		Assert.Contains("scene Scene_KillMap loaded", shown);
		Assert.Contains("label UI Root/StartPanel/Goal: 击毙1名敌人，不能让敌人逃跑", shown);

		shown = run.Do("wait 4", "tap UIInputControl.aim_Item", "show");
		Assert.Contains("label UI Root/GamePanel/ShootName: 敌人士兵", shown);
		Assert.Contains("label UI Root/GamePanel/Distance: 149.4 m", shown);
		Assert.Contains("label UI Root/GamePanel/Cartridge: 5/5", shown);
		Assert.Matches("TimePanel/Time_1: 09:5[0-9]\\.", shown);

		Assert.Contains("label UI Root/GamePanel/AimPress: 2.0", shown);
		Assert.Contains("label UI Root/GamePanel/AimPress: 4.0", run.Do("tap UIInputControl.aimSlider_Item 1", "show"));

		shown = run.Do("tap UIInputControl.shoot_Item", "wait 1.5", "show");
		Assert.Contains("texture UI Root/KillTypeShow(Clone): KillType2", shown);
		shown = run.Do("wait 10", "show");
		Assert.Equal(1, (int)run.Data.KillNumber);
		Assert.Equal(1, run.Outcome());
		// 1 kill x 25 + base money 100 + 1 headshot x 50, and the mission's experience.
		Assert.Contains("label UI Root/GameOverPanel/KillRow/KillMoney: 125", shown);
		Assert.Contains("label UI Root/GameOverPanel/HeadRow/HeadMoney: 50", shown);
		Assert.Contains("label UI Root/GameOverPanel/Money: 175", shown);
		Assert.Contains("label UI Root/GameOverExperience: 15", shown);

		shown = run.Do("tap UIInputControl.back_Item", "show");
		Assert.Contains("scene SwitchUIScene loaded", shown);
		Assert.Contains("m_TopMoneyLabel: 1175", shown);
		Assert.Empty(run.Errors);

		GameRun again = GameRun.InMenu(dir);
		Assert.Equal(1175, (int)again.Player.Money);
		Assert.Equal(15, (int)again.Player.Experience);
		Assert.Equal(2, (int)again.Player.MapPrimary);
	}

	[Fact]
	public void TimeOutLosesWithTheFailMoneyAndPauseStopsTheTimer()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = GameRun.Taught(dir);
		run.Do("tap UISwitchInputControl.UIS_StartGameItem", "wait 4", "tap UIInputControl.pause_Item");
		string paused = run.Do("show");
		Assert.Contains("panel UI Root/PausePanel", paused);
		string time = Regex.Match(paused, "Time_1: (.*)").Groups[1].Value;
		Assert.Contains("Time_1: " + time, run.Do("wait 30", "show"));

		string shown = run.Do("tap UIInputControl.resume_Item", "wait 30", "show");
		Assert.DoesNotContain("PausePanel", shown);
		Assert.DoesNotContain("Time_1: " + time, shown);
		Assert.Contains("Time_1: 09:2", shown);

		shown = run.Do("wait 575", "show");
		Assert.Equal(2, run.Outcome());
		Assert.Contains("label UI Root/GameOverPanel/FailBg/Fail: 击毙1名敌人，不能让敌人逃跑", shown);
		Assert.Contains("label UI Root/GameOverPanel/Money: 20", shown);
		Assert.Contains("label UI Root/GameOverExperience: 3", shown);
		Assert.Contains("m_TopMoneyLabel: 1020", run.Do("tap UIInputControl.back_Item", "show"));
		Assert.Empty(run.Errors);

		GameRun again = GameRun.InMenu(dir);
		Assert.Equal(1020, (int)again.Player.Money);
		Assert.Equal(3, (int)again.Player.Experience);
		Assert.Equal(1, (int)again.Player.MapPrimary);
	}

	[Fact]
	public void AWoundedEnemyGivesTheAlarmAndItsEscapeLoses()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		run.Do("tap UISwitchInputControl.UIS_StartGameItem", "wait 4");
		// Down onto the body (y 1.0 at 15 units from eyes at 1.6).
		dynamic camera = run.Static("Gun", "getInstance").m_MainCameraObj.transform;
		camera.localEulerAngles = run.Vector(2.3f, 0f, 0f);
		run.Do("tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item");
		dynamic enemy = run.FirstEnemy;
		Assert.Equal(25f, (float)enemy.m_enemyHealth.Blood);
		Assert.True((bool)run.Static("EnemyController", "getInstance").m_enemyFindPlayer);
		string shown = run.Do("wait 30", "show");
		Assert.Equal(2, run.Outcome());
		Assert.Equal(1, (int)run.Data.EscNumber);
		Assert.Contains("GameOverPanel/Money: 20", shown);
		Assert.Empty(run.Errors);

		// Hurt again as he runs, he stops while hurt and runs on after.
		run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 1, "Scene_KillMap");
		run.Do("wait 4");
		enemy = run.FirstEnemy;
		enemy.m_enemyHealth.Blood = 1000f;
		camera = run.Static("Gun", "getInstance").m_MainCameraObj.transform;
		camera.localEulerAngles = run.Vector(2.3f, 0f, 0f);
		dynamic walk = enemy.GetComponent(run.Type("SWS.navMove"));
		run.Do("tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item", "wait 1.5");
		Assert.True((bool)walk.isPlaying);
		camera.localEulerAngles = run.Vector(2.3f, (float)(Math.Atan2((float)enemy.transform.position.x - 0.1f, 15f) * 180 / Math.PI), 0f);
		run.Do("tap UIInputControl.shoot_Item", "wait 0.25");
		Assert.Equal(950f, (float)enemy.m_enemyHealth.Blood);
		Assert.False((bool)walk.isPlaying);
		run.Do("wait 0.5");
		Assert.True((bool)walk.isPlaying);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void RestartPlaysTheMissionAgainForItsEnergyOrADailyTryAndBuyingGoldLeavesForTheShop()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		run.Do("tap UISwitchInputControl.UIS_StartGameItem", "wait 4");
		Assert.Equal(4, (int)run.Player.EnergyNum);
		string shown = run.Do("tap UIInputControl.pause_Item", "tap UIInputControl.restart_Item", "show");
		Assert.Contains("scene Scene_KillMap loaded", shown);
		Assert.Contains("label UI Root/StartPanel/Goal: 击毙1名敌人，不能让敌人逃跑", shown);
		Assert.Equal(3, (int)run.Player.EnergyNum);

		// No piercing rounds (their button shows from 1-11): the message offers the shop's gold.
		string dir = GameRun.NewDataDir();
		GameRun.Taught(dir, 11);
		run = GameRun.Mission(dir, MainMap, 1, 1, "Scene_KillMap");
		shown = run.Do("wait 4", "tap UIInputControl.piercing_Item", "show");
		Assert.Contains("label UI Root/ShowMessage/Message: 金条不足，请到商店获取金条后购买", shown);
		Assert.Contains("scene SwitchUIScene loaded", run.Do("tap ShowMessage.toBuyCoinInGame"));
		Assert.Equal("ShopScene", run.Player.m_playerInScene.ToString());
		Assert.Empty(run.Errors);

		// The daily mission, started from the menu with a new player's first try: each restart
		// spends one, and with none left the no-tries message shows and the level stays.
		run = GameRun.Taught(GameRun.NewDataDir());
		run.Do("tap UISwitchInputControl.UIS_DailyTaskItem", "tap UISwitchInputControl.UIS_ShowAttrNotEnough", "tap DailyGunShow.startGame");
		for (int left = 1; left >= 0; left--)
		{
			Assert.Contains("scene Scene_KillMap loaded", run.Do("wait 4", "tap UIInputControl.pause_Item", "tap UIInputControl.restart_Item"));
			Assert.Equal(left, (int)run.Player.getEnterDailyNum());
		}
		shown = run.Do("wait 4", "tap UIInputControl.pause_Item", "tap UIInputControl.restart_Item", "wait 0.1", "show");
		Assert.DoesNotContain("loaded", shown);
		Assert.Contains("label UI Root/ShowMessage/Message: " + run.Static("StringManage", "str_alert_lowDailyEnter"), shown);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void KillMissionEndsOnItsOwnPanelWithTheKillsAndTheFirstClearsGold()
	{
		// Lesson 12 not done: the first kill mission is played with its heavy machine gun.
		string dir = GameRun.NewDataDir();
		GameRun.InMenu(dir).EndLessons(11);
		GameRun run = GameRun.Mission(dir, KillMap, 1, 1, "Scene_KillMap", lessons: true);
		// 120 s to kill 6 with the lesson's heavy machine gun: a burst at each enemy in the sights.
		run.Do("wait 4", "tap UIInputControl.aim_Item");
		BurstsUntilOver(run);
		string shown = run.Do("wait 8", "show");
		Assert.Equal(1, run.Outcome());
		Assert.Contains("label UI Root/KillTaskGameOverPanel/Kills/GetNum: 6", shown);
		Assert.Contains("label UI Root/KillTaskGameOverPanel/Gold: 2", shown);
		Assert.Contains("label UI Root/KillTaskGameOverPanel/HasNum: 6", shown);
		Assert.Equal(6, (int)run.Player.getKillTaskTotal());
		Assert.Equal(22, (int)run.Player.Coin);
		Assert.Contains("scene SwitchUIScene loaded", run.Do("tap UIInputControl.back_Item"));
		Assert.Empty(run.Errors);

		// Beyond 800 m (the gun's reach made longer) a round of the machine gun does 10.
		dir = GameRun.NewDataDir();
		GameRun.InMenu(dir).EndLessons(11);
		run = GameRun.Mission(dir, KillMap, 1, 1, "Scene_KillMap", lessons: true);
		run.Do("wait 4");
		run.Static("Gun", "getInstance").m_bulletSpread = 20;
		dynamic enemy = run.FirstEnemy;
		enemy.transform.position = run.Vector(0f, 0f, 85f);
		run.Static("Gun", "getInstance").m_MainCameraObj.transform.localEulerAngles = run.Vector(0.4f, 0f, 0f);
		Assert.Matches("Distance: 8[0-9][0-9]\\.[0-9] m", run.Do("tap UIInputControl.aim_Item", "show"));
		run.Do("tap UIInputControl.shoot_Item", "tap UIInputControl.shootOver_Item");
		Assert.Equal(50f, (float)enemy.m_enemyHealth.Blood);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void DailyRangeWithTheDaysMachineGunPlaysInSceneDailyAndPaysFivePerKill()
	{
		string dir = GameRun.NewDataDir();
		GameRun probe = GameRun.InMenu(dir);
		long offset = 0;
		for (int day = 0; day < 17; day++)
		{
			probe.SetClock(day * 86400000L);
			if ((int)probe.Player.getDailyGun().m_gunType == 3)
			{
				offset = day * 86400000L;
				break;
			}
		}
		GameRun run = GameRun.Mission(dir, DailyMap, 1, 1, "Scene_Daily", offset);
		string shown = run.Do("wait 4", "tap UIInputControl.aim_Item", "show");
		Assert.Contains("label UI Root/GamePanel/ShootName: 敌人军官", shown);
		BurstsUntilOver(run);
		shown = run.Do("wait 8", "show");
		Assert.Equal(1, run.Outcome());
		// 1 kill x 5 + base money 100.
		Assert.Contains("label UI Root/GameOverPanel/KillRow/KillMoney: 105", shown);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheClipEmptiesReloadsAndTheSecondGunIsTakenUp()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		// Gold bought (the billing answers paid for this test) for the UMP-40 as the second gun.
		run.Static("CmBillingAndroid", "Instance").SetAnswerForTest(true);
		run.Player.RMBBuyGoods(1);
		run.Do("wait 0.1");
		dynamic assault = Enum.ToObject(run.Type("enGunInfoType"), 2);
		Assert.Equal(1, (int)run.Player.buyGunByCoin(assault, 2));
		Assert.True((bool)run.Player.equipGun(assault, 2, 2));
		run.Do("tap UISwitchInputControl.UIS_StartGameItem", "wait 4");
		// A drag turns the view away from the enemy: shots hit nothing.
		run.Do("drag 400 0");
		run.Do("tap UIInputControl.shoot_Item", "wait 1.6", "tap UIInputControl.shoot_Item");
		Assert.Contains("Cartridge: 3/5", run.Do("show"));
		Assert.Contains("Cartridge: 5/5", run.Do("wait 1.6", "tap UIInputControl.magazines_Item", "wait 2.6", "show"));

		string shown = run.Do("tap UIInputControl.change_Item", "wait 1", "show");
		Assert.Equal("Gun_Type_2", run.Static("Player", "getInstance").getGunType().ToString());
		Assert.Matches("Cartridge: ([0-9]+)/\\1", shown);
		Assert.DoesNotContain("Cartridge: 5/5", shown);
		Assert.DoesNotContain("AimPress", shown);
		Assert.Empty(run.Errors);
	}

	// ---- GameDataControl's rules: each goal preset's win and loss ----

	// The outcome of a mission once the kills and escapes of play (addData: killType 1 a kill, 2 a
	// headshot, 4 an escape) or its time have ended it.
	private static int Played(int mapType, int unit, int level, params (string kind, int killType)[] deaths)
	{
		string scene = mapType == KillMap || unit == 1 && level < 6 ? "Scene_KillMap" : "Scene_" + unit;
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), mapType, unit, level, scene);
		run.Do("wait 4");
		foreach ((string kind, int killType) in deaths)
			run.Data.addData(Kind(run, kind), killType);
		run.Do("wait 3");
		int outcome = run.Outcome();
		Assert.Empty(run.Errors);
		return outcome;
	}

	private static int Waited(int mapType, int unit, int level, float seconds)
	{
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), mapType, unit, level, mapType == KillMap ? "Scene_KillMap" : "Scene_" + unit);
		run.Do("wait " + seconds);
		int outcome = run.Outcome();
		Assert.Empty(run.Errors);
		return outcome;
	}

	[Fact]
	public void Type2KillsOfTheKindWinAndItsEscapeLoses()
	{
		// 1-28: kill 2 soldiers, one soldier's escape loses.
		Assert.Equal(1, Played(MainMap, 1, 28, ("NormalEnemy", 1), ("NormalEnemy", 2)));
		Assert.Equal(2, Played(MainMap, 1, 28, ("NormalEnemy", 1), ("NormalEnemy", 4)));
	}

	[Fact]
	public void Type3KillOfTheKindWinsAndACiviliansDeathLoses()
	{
		// 1-25: kill the suicide bomber, no civilian may die.
		Assert.Equal(1, Played(MainMap, 1, 25, ("BombEnemy", 1)));
		Assert.Equal(2, Played(MainMap, 1, 25, ("Person", 1)));
	}

	[Fact]
	public void Type4KillsWinAndACiviliansDeathLoses()
	{
		// 1-29: kill 2, no civilian may die.
		Assert.Equal(1, Played(MainMap, 1, 29, ("NormalEnemy", 1), ("JunGuan", 2)));
		Assert.Equal(2, Played(MainMap, 1, 29, ("NormalEnemy", 1), ("Person", 1)));
	}

	[Fact]
	public void Type5HeadshotsWinBodyKillsAndAnEscapeLose()
	{
		// 3-35: 2 radio men by headshots; one escaping, or 2 dead without the headshots, loses.
		Assert.Equal(1, Played(MainMap, 3, 35, ("DogrobberEnemy", 2), ("DogrobberEnemy", 2)));
		Assert.Equal(2, Played(MainMap, 3, 35, ("DogrobberEnemy", 2), ("DogrobberEnemy", 1)));
		Assert.Equal(2, Played(MainMap, 3, 35, ("DogrobberEnemy", 4)));
	}

	[Fact]
	public void Type6OutlivingTheTimeWinsAndACiviliansDeathLoses()
	{
		// 3-4: hold out 45 s, no civilian may die.
		Assert.Equal(1, Waited(MainMap, 3, 4, 50));
		Assert.Equal(2, Played(MainMap, 3, 4, ("Person", 1)));
	}

	[Fact]
	public void Type7OutlivingTheTimeWinsAndTenEscapesLose()
	{
		// Kill mission 2: hold out 80 s with fewer than 10 escapes.
		Assert.Equal(1, Waited(KillMap, 1, 2, 85));
		(string, int)[] escapes = new (string, int)[10];
		for (int i = 0; i < 10; i++)
			escapes[i] = ("NormalEnemy", 4);
		Assert.Equal(2, Played(KillMap, 1, 2, escapes));
	}
}
