/*
 * Each test starts a GameRun on a fresh data directory, either in the menu or as an already-taught
 * player. It drives the menu with Do commands (taps, touches, waits, keys) and checks the text
 * that "show" returns, one line per label, texture or panel. Saved state is read through
 * run.Player, and through PlayerPrefs via Pref. A second GameRun opened on the same directory
 * checks what survives a restart. Most tests end by asserting that the run logged no errors.
 */
using System.Reflection;

namespace Game.Tests;

// The menu (SwitchUIScene, root UISwitchInputControl) as the host builds it: the top bar
// and the pop-up queue, choosing a map and a mission and starting it, energy, settings and the exit
// dialog (the daily tries' message is TaskTests'); then the rules beneath them in PlayerData.
public class MenuTests
{
	/// <summary>
	/// Looks up the static PlayerPrefs getter named by `getter` that takes one string, and invokes
	/// it with `key`. The result stays boxed, so an expected value must have the getter's type: an
	/// int for GetInt, a string for GetString.
	/// </summary>
	private static object Pref(GameRun run, string getter, string key)
	{
		MethodInfo get = run.Type("UnityEngine.PlayerPrefs").GetMethod(getter, new[] { typeof(string) });
		return get.Invoke(null, new object[] { key });
	}

	[Fact]
	public void TopBarShowsTheNewPlayerAndThePopUpsComeOneAtATime()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = GameRun.InMenu(dir);
		string shown = run.Do("show");
		Assert.Contains("label UI Root/m_TopPanelObj/m_TopLevelLabel: LV1", shown);
		Assert.Contains("label UI Root/m_TopPanelObj/m_TopGoldLabel: 20", shown);
		Assert.Contains("label UI Root/m_TopPanelObj/m_TopMoneyLabel: 1000", shown);
		// The trailing newline pins the full line, so a point shown as spent (with " tint"
		// appended, as in the energy test below) would not match.
		Assert.Contains("texture UI Root/m_TopPanelObj/m_TopBloods5: energy1\n", shown);

		// Back from a mission with a level-up and a new mission type waiting: the level-up first,
		// the new task once a touch has closed it.
		run.Player.m_isLevelUp = true;
		// Setting both flags and then reloading SwitchUIScene recreates the menu as it is on
		// returning from a mission.
		run.Player.m_showNewTask = true;
		run.CallStatic("UnityEngine.Application", "LoadLevel", "SwitchUIScene");
		shown = run.Do("wait 2", "show");
		Assert.Contains("panel UI Root/m_LevelUpObj(Clone)", shown);
		Assert.DoesNotContain("m_newTaskObj", shown);
		shown = run.Do("touch", "wait 0.1", "show");
		Assert.DoesNotContain("m_LevelUpObj", shown);
		Assert.Contains("label UI Root/m_newTaskObj(Clone)/m_des: 赏银行动已开启。UMP-40已自动装备到副手。", shown);
		// Closing the level-up pop-up clears its flag, which is what lets the queued new-task
		// pop-up show next.
		Assert.False((bool)run.Player.m_isLevelUp);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void ASecondLevelUpInTheSameMenuShowsItsPopUpAgainAndATouchClosesIt()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		// Two rounds in one menu, with no reload, show that the pop-up reacts to the flag every
		// time it is set, not only once per scene load.
		for (int i = 0; i < 2; i++)
		{
			run.Player.m_isLevelUp = true;
			Assert.Contains("panel UI Root/m_LevelUpObj(Clone)", run.Do("wait 2", "show"));
			Assert.DoesNotContain("m_LevelUpObj", run.Do("touch", "wait 0.1", "show"));
			Assert.False((bool)run.Player.m_isLevelUp);
		}
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void MainMissionOnMap1SpendsEnergyWritesTheLevelsPrefsAndLoadsIt()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		// SwtichMove 1 picks map 1, and UIS_ShowAttrNotEnough is the tap that starts the chosen
		// mission, passing through LoadingScene.
		string loaded = run.Do("tap UISceneMapSwitch.SwtichMove 1", "tap UISwitchInputControl.UIS_MainTaskItem", "tap UISwitchInputControl.UIS_ShowAttrNotEnough");
		Assert.Contains("scene LoadingScene loaded", loaded);
		Assert.Contains("scene Scene_KillMap loaded", loaded);
		// A new player's 5 energy points drop to 4 for this start.
		Assert.Equal(4, (int)run.Player.EnergyNum);
		Assert.Equal(1, Pref(run, "GetInt", "_type"));
		Assert.Equal("1", Pref(run, "GetString", "_level"));
		Assert.Equal(1, Pref(run, "GetInt", "_unit"));
		Assert.Equal(1, Pref(run, "GetInt", "_MapTime"));
		Assert.Equal(0, Pref(run, "GetInt", "_typeIn"));

		// Back in the menu, the spent point shows as an empty one.
		run.CallStatic("UnityEngine.Application", "LoadLevel", "SwitchUIScene");
		string shown = run.Do("wait 0.1", "show");
		// Spent points show from the right: bar 5 is tinted while bar 4 stays full.
		Assert.Contains("texture UI Root/m_TopPanelObj/m_TopBloods5: energy1 tint", shown);
		Assert.Contains("texture UI Root/m_TopPanelObj/m_TopBloods4: energy1\n", shown);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void ALockedMapShowsItsLockCardInsteadOfTheStartButton()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		string shown = run.Do("tap UISceneMapSwitch.doRight", "show");
		Assert.Contains("label UI Root/m_StartPanelObj/m_lockJobStartObj/m_des: 本关未开启。开启条件：通关第1章首要任务和秘密行动。", shown);
		Assert.DoesNotContain("m_mainJobStartObj", shown);
		// doRight moves from unit 1 to unit 2, whose card hides the start button.
		Assert.Equal(2, (int)run.Static("UISwitchInputControl", "getInstance").m_MapSwitch.unit);
		Assert.False((bool)run.Static("UISwitchInputControl", "getInstance").m_StartBtnObj.activeSelf);
	}

	[Fact]
	public void WithoutEnergyTheStartShowsTheEnergyNoticeWhichBuysEnergyWithGold()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		// Starting missions 1 to 5 directly, with the last argument false so energy is charged,
		// drains all 5 points.
		for (int i = 0; i < 5; i++)
			Assert.True((bool)run.Player.startGame(run.MapType(0), 1, i + 1, false));
		string shown = run.Do("tap UISwitchInputControl.UIS_ShowAttrNotEnough", "show");
		Assert.DoesNotContain("loaded", shown);
		Assert.Contains("panel UI Root/m_EnergyTishiObj(Clone)", shown);
		Assert.Contains("label UI Root/m_EnergyTishiObj(Clone)/m_time: 05:00", shown);
		// The start refused spends nothing and starts nothing; a secret mission is refused too.
		Assert.False((bool)run.Player.startGame(run.MapType(0), 1, 6, false));
		Assert.False((bool)run.Player.castSnipEnergy());
		Assert.Equal(0, (int)run.Player.EnergyNum);
		// The refused start leaves the last started level at 5 instead of 6.
		Assert.Equal(5, (int)run.Player.getStartGameLevel());
		// A mission whose energy is paid already (daily, or the boss intro) starts anyway.
		Assert.True((bool)run.Player.startGame(run.MapType(4), 1, 1, true));

		// Buying refills energy to 5 and spends the new player's 20 gold, leaving 0.
		shown = run.Do("tap EnergyTishiManage.buyEnergy", "show");
		Assert.DoesNotContain("m_EnergyTishiObj", shown);
		Assert.Equal(5, (int)run.Player.EnergyNum);
		Assert.Contains("label UI Root/m_TopPanelObj/m_TopGoldLabel: 0", shown);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void SettingsStayAfterARestartAndEscapeOpensTheExitDialog()
	{
		string dir = GameRun.NewDataDir();
		GameRun first = GameRun.Taught(dir, 6);
		string shown = first.Do("tap UISwitchInputControl.UIS_Setting", "tap SettingManage.clickBGMusic", "tap SettingManage.clickEffect", "tap SettingManage.close", "show");
		Assert.DoesNotContain("m_setting", shown);

		GameRun again = GameRun.InMenu(dir);
		shown = again.Do("tap UISwitchInputControl.UIS_Setting", "show");
		Assert.Contains("texture UI Root/m_setting(Clone)/clickBGMusic/m_bg_hui: bg_hui", shown);
		Assert.Contains("texture UI Root/m_setting(Clone)/clickYXMusic/m_music: music", shown);
		Assert.Contains("texture UI Root/m_setting(Clone)/clickEffect/m_effect: effect", shown);
		// The horn source's mute state shows that the saved music setting is applied when the menu
		// loads, not only drawn on the settings panel.
		Assert.True((bool)again.Static("UISwitchInputControl", "getInstance").m_source_horns.mute);

		// With no dialog open, Escape opens the exit dialog; cancelling closes it, and a second
		// Escape opens it again.
		shown = again.Do("tap SettingManage.close", "key Escape", "show");
		Assert.Contains("panel UI Root/m_exitObj(Clone)", shown);
		Assert.DoesNotContain("m_exitObj", again.Do("tap ExitGame.calBtn", "show"));
		Assert.Contains("panel UI Root/m_exitObj(Clone)", again.Do("key Escape", "show"));
		Assert.Empty(again.Errors);
	}

	[Fact]
	public void EnergyIsSpentByAStartAndComesBackAPointEveryFiveMinutes()
	{
		GameRun run = GameRun.InMenu(GameRun.NewDataDir());
		// At full energy there is nothing to wait for, so the countdown reads "00:00".
		Assert.Equal("00:00", (string)run.Player.getEnergyLeftTime());
		Assert.True((bool)run.Player.startGame(run.MapType(0), 1, 1, false));
		Assert.True((bool)run.Player.startGame(run.MapType(0), 1, 1, false));
		Assert.Equal(3, (int)run.Player.EnergyNum);
		// SetClock takes milliseconds. At 299 s one second of the 300 s period is left; at 300 s a
		// point returns (3 to 4); by 3600 s more points would be due, but energy stops at 5.
		run.SetClock(299 * 1000L);
		Assert.Equal("00:01", (string)run.Player.getEnergyLeftTime());
		Assert.Equal(3, (int)run.Player.EnergyNum);
		run.SetClock(300 * 1000L);
		Assert.Equal(4, (int)run.Player.EnergyNum);
		run.SetClock(3600 * 1000L);
		Assert.Equal(5, (int)run.Player.EnergyNum);
	}

}
