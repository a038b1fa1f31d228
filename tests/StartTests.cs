namespace Game.Tests;

// The launch scene (GameStart), the intro CG for a new player, and the start button that
// hands on to the menu through LoadingScene.
public class StartTests
{
	[Fact]
	public void NewPlayerSeesTheCgReturningPlayerDoesNotAndStartLoadsTheMenu()
	{
		string dir = GameRun.NewDataDir();
		GameRun first = new GameRun(dir);
		string shown = first.Do("show");
		Assert.Contains("panel UI Root/Logo", shown);
		Assert.DoesNotContain("panel UI Root/StartPanel", shown);

		shown = first.Do("wait 3.1", "show");
		Assert.Contains("panel UI Root/CGPanel(Clone)", shown);
		Assert.DoesNotContain("panel UI Root/StartPanel", shown);

		shown = first.Do("wait 45", "show");
		Assert.DoesNotContain("CGPanel", shown);
		Assert.Contains("panel UI Root/StartPanel", shown);

		string loaded = first.Do("tap GameStart.Start_Item");
		Assert.Contains("scene LoadingScene loaded", loaded);
		Assert.Contains("scene SwitchUIScene loaded", loaded);
		Assert.DoesNotContain("loaded", first.Do("tap GameStart.Start_Item"));
		Assert.Empty(first.Errors);

		GameRun again = new GameRun(dir);
		shown = again.Do("wait 3.1", "show");
		Assert.DoesNotContain("CGPanel", shown);
		Assert.Contains("panel UI Root/StartPanel", shown);
	}
}
