/*
 * Each test drives a fresh game through GameRun: a new data folder, the menu reached with InMenu
 * or Taught, then taps, waits and swipes, with "show" dumping the screen as one "kind path: value"
 * line per widget that the assertions search. Money comes from the game's debug add, and a timed
 * upgrade is finished early by moving its recorded start time back rather than waiting. A second
 * InMenu on the same folder is a restart with fresh statics, so whatever it still sees was saved
 * to disk. The result-code tests skip the screens and call PlayerData directly.
 */
namespace Game.Tests;

// The guns. The showroom (ShowGunControl and the panels it drives) as the menu joins it to
// PlayerData: browsing, buying with silver or gold, equipping, upgrading parts, the timed upgrade
// that finishes in the background, the mission requirement hints and the daily gun; then the
// result codes of PlayerData's buy, upgrade and speed-up.
public class GunTests
{
	/// <summary>
	/// Prefixes of "show" lines; the tests append the widget name, the value and a newline so that
	/// only a whole value matches.
	/// </summary>
	private const string Screen = "label UI Root/m_GunChangePanelObj/";
	private const string Equip = "texture UI Root/m_GunChangePanelObj/m_EquipPanel/";
	private const string Buy = "texture UI Root/m_GunChangePanelObj/m_buyPanel/";
	private const string Cost = "label UI Root/m_GunUpdatePanelObj/m_updateAttr/m_updateControl/m_updateInfo1/";
	private const string Stars = "texture UI Root/m_GunUpdatePanelObj/m_starMan/Grid/Part_0/star";
	private const string Message = "label UI Root/m_ShowMessage(Clone)/m_label: ";

	// The debug "add money" of the game (+10000 silver, +1000 gold), as a test's own call.
	private static void AddMoney(GameRun run)
	{
		// The flag is set before the add is called. The amounts, checked below, take a new
		// player's 1000 silver to 11000 and 20 gold to 1020.
		run.Player.m_isTestAdd = true;
		run.Player.TestAddMoney();
	}

	/// <summary>
	/// The enums belong to the game assembly loaded by GameRun, so test code cannot name them and
	/// builds them from their integer value by reflection.
	/// </summary>
	private static dynamic Part(GameRun run, int part) => Enum.ToObject(run.Type("EnumUpdateAttribute"), part);

	/// <summary>
	/// The tests use 1 for snipers and 2 for assault rifles. Type and id count from 1 here but from
	/// 0 in getPlayerGunStruct: sniper id 2 is getPlayerGunStruct(0, 1).
	/// </summary>
	private static dynamic GunType(GameRun run, int type) => Enum.ToObject(run.Type("enGunInfoType"), type);

	/// <summary>
	/// The trailing newline keeps Money(1000) from matching a label of 10000, since "1000\n" is not
	/// inside "10000\n".
	/// </summary>
	private static string Money(int silver) => "label UI Root/m_TopPanelObj/m_TopMoneyLabel: " + silver + "\n";

	private static string Gold(int gold) => "label UI Root/m_TopPanelObj/m_TopGoldLabel: " + gold + "\n";

	// The gun screen's entry to the upgrade screen: its button calls both handlers.
	private static readonly string[] ToUpgrade = { "tap UISwitchInputControl.UIS_GunUpdateItem", "tap ShowGunControl.changeToUpdate", "wait 0.1" };

	[Fact]
	public void TheShowroomShowsEachGunsDataOwnedOrNotAndASwipeTurnsTheGun()
	{
		// The screen opens on the owned starter sniper, which has the equip and upgrade panels but
		// no buy panel. doRight moves to an unowned gun, and the panels swap the other way.
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		string shown = run.Do("tap UISwitchInputControl.UIS_Init", "show");
		Assert.Contains(Screen + "name: 九九式狙击步枪\n", shown);
		Assert.Contains(Screen + "damage: 50.0\n", shown);
		Assert.Contains(Equip + "m_Equip_Status_2: m_status_2_1\n", shown);
		Assert.Contains(Equip + "m_Equip_backup: m_Equip_backup\n", shown);
		Assert.Contains("texture UI Root/m_GunChangePanelObj/m_updatePanel: m_updatePanel\n", shown);
		Assert.DoesNotContain("m_buyPanel", shown);

		shown = run.Do("tap ShowGunControl.doRight", "show");
		Assert.Contains(Screen + "name: 三八式狙击步枪\n", shown);
		Assert.Contains(Screen + "damage: 80.0\n", shown);
		Assert.Contains(Screen + "needMoney: 3000\n", shown);
		Assert.Contains(Screen + "needCoin: 32\n", shown);
		Assert.Contains(Buy + "m_buyUseMoney: m_buyUseMoney\n", shown);
		Assert.Contains(Buy + "m_buyUseCoin: m_buyUseCoin\n", shown);
		Assert.DoesNotContain("m_EquipPanel", shown);
		Assert.DoesNotContain("m_updatePanel", shown);

		// The first assault rifle is locked (only the unlock button); stepping left from the first
		// heavy gun wraps to the last, sold for gold only at its sale price.
		shown = run.Do("tap ShowGunControl.changeToChongfeng", "show");
		Assert.Contains(Screen + "name: 小米步枪\n", shown);
		Assert.Contains(Buy + "m_buyShouldUnlock: m_buyShouldUnlock\n", shown);
		Assert.DoesNotContain("m_buyUseMoney", shown);
		shown = run.Do("tap ShowGunControl.changeToZhongji", "tap ShowGunControl.doLeft", "show");
		Assert.Contains(Screen + "name: MG42通用机枪\n", shown);
		Assert.Contains(Buy + "m_buyUseCoin: m_buyUseCoin\n", shown);
		Assert.Contains("label UI Root/m_GunChangePanelObj/m_buyPanel/m_WriteObj/m_write_1: 500\n", shown);
		Assert.DoesNotContain("m_buyUseMoney", shown);

		// The centred gun turns slowly by itself; a swipe turns it further than half a second of that.
		dynamic gun = run.Static("UISwitchInputControl", "getInstance").m_showGun.m_gunZhongji[4].transform;
		// The first wait lets the newly shown gun settle. The second measures half a second of
		// idle turning, which is the yardstick for the swipe.
		run.Do("wait 0.5");
		float before = (float)gun.eulerAngles.y;
		run.Do("wait 0.5");
		float idle = (float)gun.eulerAngles.y - before;
		before = (float)gun.eulerAngles.y;
		run.Do("swipe -120 0");
		// Adding 360 and taking the remainder keeps the turn positive when the angle wraps past
		// 360: from 350 to 10 gives (10 - 350 + 360) % 360 = 20.
		Assert.True(((float)gun.eulerAngles.y - before + 360f) % 360f > idle);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void BuyingWithSilverOrGoldTakesThePriceOnceAndTooLittleTakesNothing()
	{
		// A taught player has 1000 silver and 20 gold, short of this gun's 3000 silver or 32 gold,
		// so both buys fail and the wallet stays the same.
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		string notEnough = Message + run.Static("StringManage", "str_alert_moneyNotEnoughToBuy");
		run.Do("tap UISwitchInputControl.UIS_Init", "tap ShowGunControl.doRight");
		string shown = run.Do("tap ShowGunControl.buyGunUseMoney", "show");
		Assert.Contains(notEnough, shown);
		Assert.Contains(Money(1000), shown);
		shown = run.Do("tap ShowMessage.exitPanel", "tap ShowGunControl.buyGunUseCoin", "show");
		Assert.Contains(notEnough, shown);
		Assert.Contains(Gold(20), shown);
		// Null means sniper id 2 is still not owned after the two refused buys.
		Assert.Null(run.Player.getPlayerGunStruct(0, 1));

		// After the add there is 11000 silver; the 3000 price leaves 8000, and the gold stays 1020
		// because only the silver buy was made.
		AddMoney(run);
		shown = run.Do("tap ShowMessage.exitPanel", "tap ShowGunControl.buyGunUseMoney", "show");
		Assert.Contains(Money(8000), shown);
		Assert.Contains(Equip + "m_Equip_Status_1: m_Equip_Status_1\n", shown);
		Assert.Contains(Equip + "m_Equip_main: m_Equip_main\n", shown);
		Assert.Contains(Equip + "m_Equip_backup: m_Equip_backup\n", shown);
		Assert.DoesNotContain("m_buyPanel", shown);
		// Owned: its buy buttons are gone and take no tap.
		shown = run.Do("tap ShowGunControl.buyGunUseMoney", "tap ShowGunControl.buyGunUseCoin", "show");
		Assert.Contains("no button for ShowGunControl.buyGunUseCoin can be pressed", shown);
		Assert.Contains(Money(8000), shown);
		Assert.Contains(Gold(1020), shown);

		// The next sniper is bought for gold: 1020 down to 940, a price of 80.
		shown = run.Do("tap ShowMessage.exitPanel", "tap ShowGunControl.doRight", "tap ShowGunControl.buyGunUseCoin", "show");
		Assert.Contains(Screen + "name: 中正式狙击步枪\n", shown);
		Assert.Contains(Gold(940), shown);
		Assert.Contains(Equip + "m_Equip_Status_1: m_Equip_Status_1\n", shown);
		Assert.Equal(120f, (float)run.Player.getPlayerGunStruct(0, 2).Damage);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheGunEquippedAsSecondaryIsTheOtherGunAfterARestart()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = GameRun.Taught(dir);
		AddMoney(run);
		// The bought gun is equipped as secondary, so its second status switches from m_status_2_1
		// (seen on the starter) to m_status_2_2, and its backup button goes.
		string shown = run.Do("tap UISwitchInputControl.UIS_Init", "tap ShowGunControl.doRight", "tap ShowGunControl.buyGunUseMoney",
			"tap ShowGunControl.equip_BackupItem", "show");
		Assert.Contains(Equip + "m_Equip_Status_2: m_status_2_2\n", shown);
		Assert.Contains(Equip + "m_Equip_main: m_Equip_main\n", shown);
		Assert.DoesNotContain("m_Equip_backup", shown);

		// Restart on the same folder: the secondary equip is read back from the saved data.
		GameRun again = GameRun.InMenu(dir);
		dynamic other = again.Player.getOhterGun();
		Assert.Equal(1, (int)other.GunType);
		Assert.Equal(2, (int)other.GunId);
		Assert.Equal(1, (int)again.Player.getMainGun().GunId);
		shown = again.Do("tap UISwitchInputControl.UIS_Init", "tap ShowGunControl.doRight", "show");
		Assert.Contains(Equip + "m_Equip_Status_2: m_status_2_2\n", shown);
		Assert.Empty(again.Errors);
	}

	[Fact]
	public void UpgradingAPartTakesItsCostAndRaisesItsStarsAndStatsUntilItIsFull()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		AddMoney(run);
		run.Do("tap UISwitchInputControl.UIS_Init");
		// The three commands that open the upgrade screen, with "show" added at the end.
		string shown = run.Do(ToUpgrade.Append("show").ToArray());
		Assert.Contains(Cost + "ui_value: 100\n", shown);
		Assert.Contains(Stars + "1: star_null\n", shown);

		// Level 1 is at once; level 2 takes a minute, counted down, its star still dark.
		shown = run.Do("tap ShowGunControl.updateGunAttr", "show");
		Assert.Contains(Money(10900), shown);
		Assert.Contains(Stars + "1: star_active\n", shown);
		Assert.Contains("label UI Root/m_GunUpdatePanelObj/m_updateAttr/m_damageValue: 55.0\n", shown);
		Assert.Contains(Cost + "ui_value: 200\n", shown);
		Assert.Contains(Cost + "ui_tishi: 升级需要：01:00\n", shown);
		// The second tap starts the timed level: 200 silver is paid (10900 down to 10700) but the
		// star stays dark until the minute is over or bought out.
		shown = run.Do("tap ShowGunControl.updateGunAttr", "wait 0.1", "show");
		Assert.Contains(Money(10700), shown);
		Assert.Contains(Stars + "2: star_null\n", shown);
		Assert.Contains(Cost + "m_leftTime: 剩余时间：01:00\n", shown);
		Assert.Contains(Cost + "m_cdValue: 2\n", shown);

		// The same button now ends the wait for 2 gold: the star, the damage, the next level's cost.
		shown = run.Do("tap ShowGunControl.updateGunAttr", "wait 0.1", "show");
		Assert.Contains(Gold(1018), shown);
		Assert.Contains(Stars + "2: star_active\n", shown);
		Assert.Contains("label UI Root/m_GunUpdatePanelObj/m_updateAttr/m_damageValue: 60.0\n", shown);
		Assert.Contains(Cost + "ui_value: 300\n", shown);
		Assert.Contains(Cost + "ui_tishi: 升级需要：05:00\n", shown);

		// Level 3 takes five minutes; when they have gone by, the screen shows level 4's cost.
		run.Do("tap ShowGunControl.updateGunAttr");
		dynamic gun = run.Player.getMainGun();
		// Moving the start time back 300 000 ms (five minutes) makes the level count as done. The
		// wait gives the game's check time to finish it.
		gun.setAttrButeTime(Part(run, 0), (long)gun.getAttrButeTime(Part(run, 0)) - 300 * 1000L);
		shown = run.Do("wait 1.2", "show");
		Assert.Contains("label UI Root/m_GunUpdatePanelObj/m_updateAttr/m_damageValue: 65.0\n", shown);
		Assert.Contains(Cost + "ui_value: 500\n", shown);
		Assert.Contains(Cost + "ui_tishi: 升级需要：15:00\n", shown);

		// Each pass starts a timed level and then pays gold to end it at once: level 4 costs 500
		// silver and 10 gold, level 5 costs 800 silver and 15 gold.
		for (int level = 4; level <= 5; level++)
			run.Do("tap ShowGunControl.updateGunAttr", "tap ShowGunControl.updateGunAttr");
		// A sixth tap on the full part only raises the maximum alert. The totals: 11000 - 1900 =
		// 9100 silver and 1020 - 27 = 993 gold.
		shown = run.Do("tap ShowGunControl.updateGunAttr", "show");
		Assert.Contains(Message + run.Static("StringManage", "str_alert_maxAttrGun"), shown);
		Assert.Contains(Stars + "5: star_active\n", shown);
		Assert.DoesNotContain("m_updateInfo1", shown);
		Assert.Contains(Money(11000 - 100 - 200 - 300 - 500 - 800), shown);
		Assert.Contains(Gold(1020 - 2 - 10 - 15), shown);
		Assert.Equal(75f, (float)run.Player.getMainGun().Damage);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void ATimedUpgradeFinishesInTheBackgroundShowsItsPopUpAndIsSaved()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = GameRun.Taught(dir);
		run.Do("tap UISwitchInputControl.UIS_Init");
		run.Do(ToUpgrade);
		// Two taps give level 1 at once and start the timed level 2. Two backs leave the upgrade
		// and gun screens, so the level has to finish with neither screen open.
		run.Do("tap ShowGunControl.updateGunAttr", "tap ShowGunControl.updateGunAttr", "tap UISwitchInputControl.UIS_BackItem", "tap UISwitchInputControl.UIS_BackItem");
		dynamic gun = run.Player.getMainGun();
		// A non-zero time marks an upgrade under way; it returns to 0 once the level is applied.
		long started = (long)gun.getAttrButeTime(Part(run, 0));
		Assert.NotEqual(0L, started);
		// Two seconds of the minute have gone, so there is no pop-up and the damage is still level
		// 1's 55.
		string shown = run.Do("wait 2", "show");
		Assert.DoesNotContain("m_shengjisucObj", shown);
		Assert.Equal(55f, (float)gun.Damage);

		// A minute ago: the next check of the owned guns finishes it.
		gun.setAttrButeTime(Part(run, 0), started - 60 * 1000L);
		shown = run.Do("wait 1.2", "show");
		Assert.Contains("panel UI Root/m_shengjisucObj\n", shown);
		Assert.Contains("label UI Root/m_shengjisucObj/UpdateSuccess/m_attr1/m_data: +5\n", shown);
		Assert.Equal(60f, (float)gun.Damage);
		Assert.Equal(0L, (long)gun.getAttrButeTime(Part(run, 0)));
		Assert.DoesNotContain("m_shengjisucObj", run.Do("tap UpdateSuccess.back", "show"));
		// Closing the pop-up clears the flag that shows it.
		Assert.False((bool)run.Player.m_updateGun);

		GameRun again = GameRun.InMenu(dir);
		gun = again.Player.getMainGun();
		Assert.Equal(60f, (float)gun.Damage);
		// The level, the damage and the cleared time come back after a restart, so the background
		// finish was saved.
		Assert.Equal(2, (int)gun.getAttrButeLevel(Part(again, 0)));
		Assert.Equal(0L, (long)gun.getAttrButeTime(Part(again, 0)));
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void AnUnmetRequirementLeadsToTheUpgradeScreenWhereUpgradingMeetsIt()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		// Missions 1-1 to 1-4 won make 1-5 the current main mission.
		run.ClearMainMissions(5);
		const string row = "texture UI Root/m_StartPanelObj/m_mainJobStartObj/m_enterManage/m_items2/m_state: ";
		const string hint = "texture UI Root/m_GunUpdatePanelObj/m_GunUpdateAttr/LabelClick_1/m_state: ";
		// Mission 1-5 asks for damage 60: the starter's 50 is short, and its tip opens by itself.
		string shown = run.Do("tap UISwitchInputControl.UIS_MainTaskItem", "show");
		// state2 marks a requirement that is not met; state1, seen further on, marks one that is
		// met.
		Assert.Contains(row + "state2\n", shown);
		Assert.Contains("m_items2/m_attrShow/m_obj1/m_button/m_button_zi: tishiButton2\n", shown);

		shown = run.Do("tap AttrTishiManage.click", "wait 0.1", "show");
		Assert.Contains("panel UI Root/m_GunUpdatePanelObj\n", shown);
		Assert.Contains(Cost + "ui_value: 100\n", shown);
		// One level takes the damage to 55, still short of 60. Starting level 2 and buying out its
		// wait with 2 of the 20 gold takes it to 60 and meets the requirement.
		shown = run.Do("tap ShowGunControl.updateGunAttr", "show");
		Assert.Contains(hint + "state2\n", shown);
		shown = run.Do("tap ShowGunControl.updateGunAttr", "tap ShowGunControl.updateGunAttr", "show");
		Assert.Contains(hint + "state1\n", shown);

		// Two backs return to the mission panel, where the row is checked again and now shows
		// state1.
		shown = run.Do("tap UISwitchInputControl.UIS_BackItem", "tap UISwitchInputControl.UIS_BackItem", "show");
		Assert.Contains(row + "state1\n", shown);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void AnOwnedGunOfTheRequiredKindIsEquippedFromTheRequirementTip()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		AddMoney(run);
		// Past 1-10 the bounty missions open with the UMP-40 as secondary; a sniper bought and
		// equipped as secondary leaves them without an assault rifle.
		run.ClearMainMissions(10);
		// 1 is the success code. The sniper goes into the secondary slot, where these missions
		// expect an assault rifle.
		Assert.Equal(1, (int)run.Player.buyGunByMoney(GunType(run, 1), 2));
		Assert.True((bool)run.Player.equipGun(GunType(run, 1), 2, 2));
		// The menu scene is loaded again so the mission panel is built from the new equipment.
		run.CallStatic("UnityEngine.Application", "LoadLevel", "SwitchUIScene");
		const string row = "texture UI Root/m_StartPanelObj/m_moneyJobStartObj/m_enterManage/m_items1/m_state: ";
		string shown = run.Do("wait 0.1", "tap UISwitchInputControl.UIS_MoneyTaskItem", "show");
		Assert.Contains(row + "state2\n", shown);

		shown = run.Do("tap m_moneyJobStartObj/m_enterManage/m_items1/AttrItem.doClicked", "tap AttrTishiManage.equipOther", "show");
		// equipOther puts the owned assault rifle, type 2 id 2, in the secondary slot, and the row
		// turns to state1.
		Assert.Contains(row + "state1\n", shown);
		dynamic other = run.Player.getOhterGun();
		Assert.Equal(2, (int)other.GunType);
		Assert.Equal(2, (int)other.GunId);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheDailyOfferSellsTodaysGunForGoldAndTheTrialPanelShowsItsFullStats()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		AddMoney(run);
		// The first assault rifle cannot be bought before it is unlocked: take the next day's gun.
		if ((int)run.Player.getDailyGunType() == 2 && (int)run.Player.getDailyGunId() == 1)
			run.SetClock(24 * 3600 * 1000L);
		dynamic daily = run.Player.getDailyGun();
		int type = (int)run.Player.getDailyGunType(), id = (int)run.Player.getDailyGunId();
		// The price is read before buying so that the gold can be checked afterwards: 1020 -
		// price.
		int price = (int)daily.getNeedCoin();

		string trial = run.Do("tap UISwitchInputControl.UIS_DailyTaskItem", "tap UISwitchInputControl.UIS_ShowAttrNotEnough", "show");
		Assert.Contains("label UI Root/m_dailyMapGunObj/m_gunName: " + (string)daily.m_gunName + "\n", trial);
		// The trial panel shows the gun's maximum damage with one decimal and its maximum clip.
		Assert.Contains(string.Format("label UI Root/m_dailyMapGunObj/m_damageValue: {0:F1}\n", (float)daily.getMaxDamage()), trial);
		Assert.Contains(string.Format("label UI Root/m_dailyMapGunObj/m_clipValue: {0}\n", (int)run.Player.getDailyGunMaxClip()), trial);

		// With the flag set, reloading the menu brings up the daily offer; buying from it clears
		// the flag.
		run.Player.m_showDailyBuy = true;
		run.CallStatic("UnityEngine.Application", "LoadLevel", "SwitchUIScene");
		string shown = run.Do("wait 1", "show");
		Assert.Contains("label UI Root/m_TuiJianObj/m_name: " + (string)daily.m_gunName + "\n", shown);
		Assert.Contains("label UI Root/m_TuiJianObj/m_write_1: " + (int)daily.getOldCoin() + "\n", shown);
		Assert.Contains("label UI Root/m_TuiJianObj/m_write_2: " + price + "\n", shown);

		shown = run.Do("tap TuiJianGuan.buyGun", "show");
		Assert.Contains("label UI Root/m_gunman/m_gunName: " + (string)daily.m_gunName + "\n", shown);
		Assert.Contains(Gold(1020 - price), shown);
		Assert.False((bool)run.Player.m_showDailyBuy);
		shown = run.Do("tap GetGunManage.back", "show");
		Assert.Contains(Screen + "name: " + (string)daily.m_gunName + "\n", shown);
		Assert.Contains(Equip + "m_Equip_Status_1: m_Equip_Status_1\n", shown);
		// The daily type and id count from 1, the owned-gun lookup from 0, hence the minus ones.
		Assert.NotNull(run.Player.getPlayerGunStruct(type - 1, id - 1));
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void BuyResultCodes()
	{
		// No lessons are needed: these calls go to PlayerData directly, not through the screens.
		GameRun run = GameRun.InMenu(GameRun.NewDataDir());
		dynamic p = run.Player;
		Assert.Equal(-1, (int)p.buyGunByMoney(GunType(run, 1), 8));    // no such gun
		Assert.Equal(-3, (int)p.buyGunByMoney(GunType(run, 1), 6));    // sold for gold only
		Assert.Equal(-3, (int)p.buyGunByCoin(GunType(run, 2), 1));     // first assault rifle locked
	}

	[Fact]
	public void UpgradeAndSpeedUpResultCodes()
	{
		GameRun run = GameRun.InMenu(GameRun.NewDataDir());
		dynamic p = run.Player;
		dynamic sniper = GunType(run, 1), ammo = Part(run, 0);
		// The 20 gold go on energy first (a start, then the energy bought back).
		Assert.True((bool)p.startGame(run.MapType(0), 1, 1, false));
		Assert.Equal(1, (int)p.buyEnergy(20));

		Assert.Equal(-1, (int)p.updateGunByMoney(sniper, 8, ammo));             // no such gun
		Assert.Equal(-2, (int)p.updateGunByMoney(sniper, 2, ammo));             // not owned
		Assert.Equal(-3, (int)p.fastUpdateGunCDTime(sniper, 1, ammo));          // nothing running
		// Level 1 is at once, level 2 takes a minute.
		p.updateGunByMoney(sniper, 1, ammo);
		p.updateGunByMoney(sniper, 1, ammo);
		Assert.Equal(-4, (int)p.updateGunByMoney(sniper, 1, Part(run, 3)));     // this gun is busy
		Assert.Equal(-4, (int)p.fastUpdateGunCDTime(sniper, 1, ammo));          // 2 gold, none there

		// Level 2's minute and level 3's five gone by, the background check ends them.
		dynamic gun = p.getMainGun();
		gun.setAttrButeTime(ammo, (long)gun.getAttrButeTime(ammo) - 60 * 1000L);
		run.Do("wait 1.2");
		// Level 3 costs 300, leaving 400 once it is over. Level 4 wants 500, so the call returns 0
		// and the money stays at 400.
		p.updateGunByMoney(sniper, 1, ammo);
		gun.setAttrButeTime(ammo, (long)gun.getAttrButeTime(ammo) - 300 * 1000L);
		run.Do("wait 1.2");
		Assert.Equal(0, (int)p.updateGunByMoney(sniper, 1, ammo));              // 500 silver, 400 there
		Assert.Equal(400, (int)p.Money);

		AddMoney(run);
		// After the add, assault rifle id 2 is bought and owned, so the -5 that follows comes from
		// the part the rifle lacks, not from ownership.
		Assert.Equal(1, (int)p.buyGunByMoney(GunType(run, 2), 2));
		Assert.Equal(-5, (int)p.updateGunByMoney(GunType(run, 2), 2, Part(run, 6))); // a rifle has no thermal part
	}
}
