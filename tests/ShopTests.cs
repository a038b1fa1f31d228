/*
 * Drives the menu's shop and pack screens through GameRun.Do scripts of taps and waits. It then
 * reads the show output for labels and textures and checks PlayerData's money, gold, lock states
 * and guns. Each test starts from a fresh data directory. Purchases answer paid only after
 * AnswerPaid, so a test that wants the unpaid case taps before calling it. Lock ids 3, 5 and 7
 * turn to 1 once the rifle unlock, pack 5 and the starter pack are paid.
 */
namespace Game.Tests;

// The shop and the packs bought for real money, through PlayerData.RMBBuyGoods and the
// billing stand-in: the shop's gold and silver packs, the gift packs (offered on leaving the shop
// and by the pop-up queue after a lost mission), the starter pack and the rifle unlock. The
// stand-in answers unpaid as it ships; a test's own SetAnswerForTest(true) makes it answer paid.
public class ShopTests
{
	/// <summary>
	/// These are path prefixes of show's output lines: the top bar's labels, the gift pack panel,
	/// and the panel listing a paid pack's gun and goods.
	/// </summary>
	private const string Top = "label UI Root/m_TopPanelObj/";
	private const string LiBao = "UI Root/m_LiBaoPanelObj(Clone)/";
	private const string Reward = "UI Root/m_HasGunObj/";

	private static void AnswerPaid(GameRun run)
	{
		// Flips the billing instance to answer paid for the rest of the run, so later purchases
		// are granted.
		run.Static("CmBillingAndroid", "Instance").SetAnswerForTest(true);
	}

	/// <summary>
	/// Joins the lock states of ids 1 to 7, each followed by a comma; with nothing bought it reads
	/// 0,0,0,0,0,0,0,.
	/// </summary>
	private static string Locks(GameRun run)
	{
		string s = "";
		for (int id = 1; id <= 7; id++)
			s += (int)run.Player.getLockInfo(id) + ",";
		return s;
	}

	[Fact]
	public void AGoldPackUnpaidGivesNothingAndPaidGivesItsGoldWhichStaysAfterARestart()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = GameRun.Taught(dir);
		string shown = run.Do("tap UISwitchInputControl.UIS_ShopItem", "show");
		Assert.Contains("label UI Root/m_ShopPanelObj(Clone)/G_0/m_ShowLabel: 300", shown);
		Assert.Contains("label UI Root/m_ShopPanelObj(Clone)/G_0/m_ShowAddLabel: 80", shown);
		Assert.Contains("label UI Root/m_ShopPanelObj(Clone)/G_0/m_BuyLabel: 30.00", shown);

		// As it ships the billing answers unpaid: nothing given, no pop-up.
		shown = run.Do("tap G_0/UISShopCellInit.buy", "wait 1", "show");
		// The trailing newline pins the whole value, so 20 cannot also match a line reading 200.
		Assert.Contains(Top + "m_TopGoldLabel: 20\n", shown);
		Assert.Contains(Top + "m_TopMoneyLabel: 1000\n", shown);
		Assert.DoesNotContain("m_GetGoodsObj", shown);
		Assert.Equal("0,0,0,0,0,0,0,", Locks(run));

		AnswerPaid(run);
		shown = run.Do("tap G_0/UISShopCellInit.buy", "wait 0.1", "show");
		// Once paid, pack G_0 adds its 300 plus the 80 bonus: 20 + 380 = 400 gold, shown alongside
		// the goods pop-up.
		Assert.Contains(Top + "m_TopGoldLabel: 400\n", shown);
		Assert.Contains("label UI Root/m_GetGoodsObj(Clone)/m_panel/m_goods3/m_label: 金条 X380", shown);
		Assert.Contains("texture UI Root/m_GetGoodsObj(Clone)/m_panel/m_goods3/m_tex: goods6", shown);
		Assert.DoesNotContain("m_GetGoodsObj", run.Do("tap GetGoodsManage.buttonClick", "show"));
		Assert.Empty(run.Errors);

		// A new run on the same directory reads the 400 back from the save.
		GameRun again = GameRun.InMenu(dir);
		Assert.Contains(Top + "m_TopGoldLabel: 400\n", again.Do("show"));
		Assert.Empty(again.Errors);
	}

	[Fact]
	public void LeavingTheShopOffersTheFirstPackNotBoughtWhichPaidGivesItsGunAndGoods()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		AnswerPaid(run);
		// Leaving the shop, not entering it, brings up the gift pack offer; the short wait lets it
		// appear before show.
		string shown = run.Do("tap UISwitchInputControl.UIS_ShopItem", "tap UISwitchInputControl.UIS_BackItem", "wait 0.1", "show");
		Assert.Contains("texture " + LiBao + "m_info: libaoInfo1", shown);
		Assert.Contains("texture " + LiBao + "buyGoods: libaoBuy", shown);

		shown = run.Do("tap LibaoManage.buyGoods", "wait 0.1", "show");
		Assert.DoesNotContain("m_LiBaoPanelObj", shown);
		Assert.Contains("label " + Reward + "m_gunName: 三八式狙击步枪", shown);
		Assert.Contains("label " + Reward + "m_goodsItems1/m_label: X3000", shown);
		Assert.Contains("label " + Reward + "m_goodsItems2/m_label: X30", shown);
		Assert.Contains(Top + "m_TopMoneyLabel: 4000\n", shown);
		Assert.Contains(Top + "m_TopGoldLabel: 50\n", shown);
		// Money goes from 1000 + 3000 to 4000 and gold from 20 + 30 to 50, and the pack's gun is
		// now returned by getPlayerGunStruct(0, 1).
		Assert.NotNull(run.Player.getPlayerGunStruct(0, 1));

		// Bought, the pack is not offered again: leaving the shop offers the next one, and the first
		// one's tab shows it bought.
		shown = run.Do("tap HasGunGetGoodsManage.back", "tap UISwitchInputControl.UIS_ShopItem", "tap UISwitchInputControl.UIS_BackItem", "wait 0.1", "show");
		Assert.DoesNotContain("m_HasGunObj", shown);
		Assert.Contains("texture " + LiBao + "m_info: libaoInfo2", shown);
		shown = run.Do("tap LibaoManage.newUser", "show");
		Assert.Contains("texture " + LiBao + "m_hasBuy: libaoHasBuy", shown);
		Assert.DoesNotContain(LiBao + "buyGoods", shown);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void AfterALostMissionTheMenuOffersTheNextPackAndSellsThatPack()
	{
		GameRun run = GameRun.InMenu(GameRun.NewDataDir());
		run.EndLessons();
		run.ClearMainMissions(7);
		AnswerPaid(run);
		// These purchases go straight through RMBBuyGoods without the UI, leaving pack 5 as the
		// first not bought, which is the one the queue then offers.
		foreach (int goods in new[] { 12, 13, 20 })
			run.Player.RMBBuyGoods(goods);
		run.Do("wait 0.1");
		Assert.True((bool)run.Player.startGame(run.MapType(0), 1, 7, true));
		run.Player.mapFail(0, 0);
		run.Player.m_showNewTask = false;
		// Money and bombs are read after the lost mission, so the checks below count only what the
		// pack adds: 20000 silver and 5 bombs.
		int money = (int)run.Player.Money, bombs = (int)run.Player.getBombNum();

		// Back in the menu the queue offers pack 5 (shaluda), the first not bought, and buying it
		// buys that pack.
		run.CallStatic("UnityEngine.Application", "LoadLevel", "SwitchUIScene");
		string shown = run.Do("wait 1", "show");
		Assert.Contains("texture " + LiBao + "m_info: libaoInfo4", shown);
		shown = run.Do("tap LibaoManage.buyGoods", "wait 0.1", "show");
		Assert.Contains("label " + Reward + "m_gunName: MG42通用机枪", shown);
		Assert.Contains("label " + Reward + "m_goodsItems1/m_label: X20000", shown);
		Assert.Contains("label " + Reward + "m_goodsItems3/m_label: X5", shown);
		Assert.Equal(1, (int)run.Player.getLockInfo(5));
		Assert.Equal(money + 20000, (int)run.Player.Money);
		Assert.Equal(bombs + 5, (int)run.Player.getBombNum());
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheStarterPackPaidGivesAThousandSilver()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		AnswerPaid(run);
		string shown = run.Do("tap UISwitchInputControl.UIS_LiBaoXinShouItem", "show");
		Assert.Contains("texture UI Root/m_XinShouPanelObj(Clone)/buyGoods: xinshouBuy", shown);
		shown = run.Do("tap LibaoXinShou.buyGoods", "wait 0.1", "show");
		Assert.DoesNotContain("m_XinShouPanelObj", shown);
		Assert.Contains("label UI Root/m_GetGoodsObj(Clone)/m_panel/m_goods3/m_label: 银元 X1000", shown);
		// This is 1000 silver on top of the starting 1000.
		Assert.Contains(Top + "m_TopMoneyLabel: 2000\n", shown);
		Assert.Equal(1, (int)run.Player.getLockInfo(7));
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void PayingForTheRifleUnlockPutsTheRifleOnSale()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		const string buy = "texture UI Root/m_GunChangePanelObj/m_buyPanel/";
		string shown = run.Do("tap UISwitchInputControl.UIS_Init", "tap ShowGunControl.changeToChongfeng", "wait 0.5", "show");
		// Before the unlock the buy panel shows only the unlock button. Once paid, it shows the
		// silver and gold buy buttons and lock 3 becomes 1.
		Assert.Contains(buy + "m_buyShouldUnlock: m_buyShouldUnlock", shown);
		AnswerPaid(run);
		shown = run.Do("tap UISwitchInputControl.showBuyUnlock", "tap UnlockTask.buy", "wait 0.1", "show");
		Assert.DoesNotContain("m_taskUnlockObj", shown);
		Assert.DoesNotContain("m_buyShouldUnlock", shown);
		Assert.Contains(buy + "m_buyUseMoney: m_buyUseMoney", shown);
		Assert.Contains(buy + "m_buyUseCoin: m_buyUseCoin", shown);
		Assert.Equal(1, (int)run.Player.getLockInfo(3));
		Assert.Empty(run.Errors);
	}
}
