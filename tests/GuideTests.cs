namespace Game.Tests;

// The first-time tutorial: GuideManage's lessons in the menu and in a level (GuideMaskLayer's
// dialogues and highlights, GuideGetGun), the free props lessons give, the hints and the props kept
// hidden by progress; then the rules of the lesson and step flags in PlayerData.
public class GuideTests
{
	private const int MainMap = 0;

	// A main mission of region 1 started as the menu starts one.
	private static GameRun Mission(string dir, int level) => GameRun.Mission(dir, MainMap, 1, level, level < 6 ? "Scene_KillMap" : "Scene_1", lessons: true);

	// A player of region 1 who has cleared the missions before `primary` and done lessons 1..lessons.
	private static void Progress(string dir, int primary, int lessons)
	{
		GameRun run = GameRun.InMenu(dir);
		run.ClearMainMissions(primary);
		run.EndLessons(lessons);
	}

	private static dynamic With(GameRun run, string component)
	{
		foreach (dynamic go in run.Static("UnityEngine.EngineLoop", "SceneObjects"))
			if (go.GetComponent(run.Type(component)) != null)
				return go;
		return null;
	}

	private static bool Shown(GameRun run, string name)
	{
		foreach (dynamic go in run.Static("UnityEngine.EngineLoop", "SceneObjects"))
			if (go.name == name && go.activeInHierarchy)
				return true;
		return false;
	}

	// ---- the lessons ----

	[Fact]
	public void ANewPlayerGetsTheGunGiftThenLessonTwoAndNeitherComesBackAfterARestart()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = GameRun.InMenu(dir);
		Assert.Contains("m_layer/m_guideMessage/m_showInfo: 三哥，我是娴淑。", run.Do("show"));
		Assert.Contains("panel UI Root/m_getGun", run.Do("touch", "wait 0.2", "show"));
		string shown = run.Do("tap GuideGetGun.back", "wait 0.1", "show");
		Assert.DoesNotContain("m_getGun", shown);
		Assert.Contains("m_showInfo: 三哥，啥也别说，先弄死一个敌人", shown);

		run = GameRun.InMenu(dir);
		shown = run.Do("show");
		Assert.DoesNotContain("三哥，我是娴淑", shown);
		Assert.Contains("m_showInfo: 三哥，啥也别说，先弄死一个敌人", shown);
		run.Do("touch", "wait 0.2");

		run = GameRun.InMenu(dir);
		shown = run.Do("show");
		Assert.DoesNotContain("m_showInfo", shown);
		Assert.Contains("texture UI Root/m_layer/m_guideImage: guide_image", shown);
		Assert.Equal(3, (int)run.Player.getGuideId());
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void ATapPressesOnlyAButtonThePlayerCanPressAndTheHighlightedStartStartsMission1_1()
	{
		// Map 2 is locked: its card hides the start button, which takes no tap.
		string dir = GameRun.NewDataDir();
		GameRun run = GameRun.Taught(dir);
		string shown = run.Do("tap UISceneMapSwitch.SwtichMove 2", "tap UISwitchInputControl.UIS_ShowAttrNotEnough");
		Assert.Contains("no button for UISwitchInputControl.UIS_ShowAttrNotEnough can be pressed", shown);
		Assert.DoesNotContain("loaded", shown);
		Assert.Equal(5, (int)run.Player.EnergyNum);

		// Lesson 3: its two words closed, the map arrow under the mask takes no tap, and the
		// highlighted start button's one tap starts 1-1 and ends the lesson.
		dir = GameRun.NewDataDir();
		Progress(dir, 1, 2);
		run = GameRun.InMenu(dir);
		shown = run.Do("wait 0.2", "touch", "wait 0.2", "touch", "wait 0.2", "tap UISceneMapSwitch.doRight", "tap UISwitchInputControl.UIS_ShowAttrNotEnough");
		Assert.Contains("no button for UISceneMapSwitch.doRight can be pressed", shown);
		Assert.Contains("scene Scene_KillMap loaded", shown);
		Assert.Equal(1, (int)run.Player.getGuideByIndex(3));
		Assert.Contains("texture UI Root/m_layer/m_guideLR: guide_lr", run.Do("wait 4", "show"));

		// Left from the pause panel while the lesson waits for the enemy in the sights.
		run.Do("drag 100 0", "wait 0.1", "tap UIInputControl.aim_Item", "wait 0.5", "tap UIInputControl.aimSlider_Item 0", "tap UIInputControl.aimSlider_Item 1", "wait 1.2");
		Assert.Contains("scene SwitchUIScene loaded", run.Do("tap UIInputControl.pause_Item", "tap UIInputControl.back_Item"));
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheAimingLessonOfMission1_1GoesOnByTheSwipeTheScopeAndTheLensAndEndsOnTheEnemy()
	{
		string dir = GameRun.NewDataDir();
		Progress(dir, 1, 3);
		GameRun run = GameRun.InMenu(dir);
		run.Player.setSmallGuideByIndex(2);
		Assert.Contains("scene Scene_KillMap loaded", run.Do("tap UISwitchInputControl.UIS_ShowAttrNotEnough"));
		Assert.Equal(1, (int)run.Player.getSmallGuideId());

		Assert.Contains("texture UI Root/m_layer/m_guideLR: guide_lr", run.Do("wait 4", "show"));
		Assert.Contains("m_aimZi: 点击开启瞄准镜", run.Do("drag 100 0", "wait 0.1", "show"));
		string shown = run.Do("tap UIInputControl.aim_Item", "wait 0.5", "show");
		Assert.Contains("m_aimZi: 滑动调节瞄准镜", shown);
		shown = run.Do("tap UIInputControl.aimSlider_Item 0", "tap UIInputControl.aimSlider_Item 1", "show");
		Assert.Contains("label UI Root/m_aimControlPObj/aimControl(Clone)/Thumb: 4.0x", shown);

		// The lens closes its step a second later; looking 10 degrees off, the enemy is not in the
		// sights yet.
		Assert.Contains("m_aimZi: 调整瞄准镜，瞄准敌人", run.Do("wait 1.2", "show"));
		Assert.Equal(4, (int)run.Player.getSmallGuideId());
		// Turned back a little at a time: the step ends once the enemy's head is in the sights.
		for (int i = 0; i < 100 && (int)run.Player.getSmallGuideId() == 4; i++)
			run.Do("drag -5 0");
		Assert.Equal(5, (int)run.Player.getSmallGuideId());
		Assert.Contains("m_aimZi: 点击开火,射杀敌人。", run.Do("show"));

		run.Do("tap UIInputControl.shoot_Item", "wait 10");
		Assert.Equal(1, (int)run.Player.getGuideByIndex(4));
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheSpotterLessonGivesOneSpotterOnce()
	{
		// Lesson 9, from mission 1-8: one spotter for a player who has none.
		string dir = GameRun.NewDataDir();
		Progress(dir, 8, 8);
		GameRun run = Mission(dir, 8);
		Assert.Contains("m_showInfo: 开启道具敌人标记。", run.Do("wait 4", "show"));
		Assert.Contains("Spotter(Clone)/SpotterNum: X1", run.Do("touch", "wait 0.2", "show"));
		Assert.Equal(1, (int)run.Player.getTargetFind());
		// The highlighted spotter's one tap uses it and ends the lesson.
		Assert.Contains("label UI Root/ShowMessage/Message: 三哥，已开启敌人标记。", run.Do("tap UIInputControl.spotter_Item", "wait 0.1", "show"));
		Assert.Equal(1, (int)run.Player.getGuideByIndex(9));
		Assert.Equal(0, (int)run.Player.getTargetFind());
		Assert.Empty(run.Errors);

		run = Mission(dir, 8);
		Assert.DoesNotContain("m_showInfo", run.Do("wait 4", "show"));
		Assert.Equal(0, (int)run.Player.getTargetFind());
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheRadioLessonPutsAnArrowOverTheRadioForEightSeconds()
	{
		// Lesson 16, from mission 1-22, where the engineer's radio box stands.
		string dir = GameRun.NewDataDir();
		Progress(dir, 22, 15);
		GameRun run = Mission(dir, 22);
		Assert.Contains("m_showInfo: 三哥，看见那个电台了吗", run.Do("wait 4", "show"));
		run.Do("touch", "wait 0.2");
		dynamic arrow = With(run, "ArrowPoint");
		dynamic radio = With(run, "EnemyTechBox");
		Assert.Equal(((float)radio.transform.position.y + 2f).ToString("0.0"), ((float)arrow.transform.position.y).ToString("0.0"));
		Assert.True((bool)arrow.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(1, (int)run.Player.getGuideByIndex(16));
		run.Do("wait 8");
		Assert.Null(With(run, "ArrowPoint"));
		Assert.Empty(run.Errors);
	}

	// ---- hints and locks ----

	[Fact]
	public void ThePropsShowFromTheMissionOfTheirLessonAndTheHintsByProgress()
	{
		// A new player in 1-1: no prop button, the hand showing how to look around.
		GameRun run = Mission(GameRun.NewDataDir(), 1);
		run.Do("wait 4");
		foreach (string prop in new[] { "Piercing", "Slow", "Spotter", "FireInHome", "Snooper" })
			Assert.False(Shown(run, prop), prop);
		Assert.Contains("texture UI Root/GamePanel/MouseLook: shou", run.Do("show"));
		Assert.Empty(run.Errors);

		// At mission 9: the spotter and the thermal sight; the painkiller hint for 4 s of play.
		string dir = GameRun.NewDataDir();
		Progress(dir, 9, 9);
		run = Mission(dir, 9);
		run.Do("wait 4");
		Assert.True(Shown(run, "Spotter") && Shown(run, "Snooper"));
		Assert.False(Shown(run, "Piercing") || Shown(run, "Slow") || Shown(run, "FireInHome") || Shown(run, "MouseLook"));
		Assert.True(Shown(run, "HintPainkiller"));
		run.Do("wait 4");
		Assert.False(Shown(run, "HintPainkiller"));
		Assert.Empty(run.Errors);
	}

	// ---- rules ----

	[Fact]
	public void LessonAndStepFlagsAreDoneRewoundAndResetAndKept()
	{
		string dir = GameRun.NewDataDir();
		GameRun run = GameRun.InMenu(dir);
		dynamic data = run.Player;
		data.setSmallGuideByIndex(1);
		data.setSmallGuideByIndex(2);
		Assert.Equal(3, (int)data.getSmallGuideId());

		// Done: the next lesson starts at its first step.
		data.setGuideByIndex(1);
		Assert.Equal(1, (int)data.getGuideByIndex(1));
		Assert.Equal(2, (int)data.getGuideId());
		Assert.Equal(1, (int)data.getSmallGuideId());

		// Rewound: the lesson is the next again, from its first step; rewinding a lesson that is
		// not done, or one that is not the next, keeps the steps of the lesson under way.
		for (int lesson = 2; lesson <= 14; lesson++)
			data.setGuideByIndex(lesson);
		data.setGuideByIndex(16);
		data.setSmallGuideByIndex(1);
		data.castGuidByIndex(16);
		Assert.Equal(15, (int)data.getGuideId());
		Assert.Equal(1, (int)data.getSmallGuideByIndex(1));
		data.castGuidByIndex(15);
		Assert.Equal(1, (int)data.getSmallGuideByIndex(1));
		data.castGuidByIndex(13);
		Assert.Equal(0, (int)data.getGuideByIndex(13));
		Assert.Equal(13, (int)data.getGuideId());
		Assert.Equal(1, (int)data.getSmallGuideId());

		// Reset: setSmallGuide("0") clears every step.
		data.setSmallGuideByIndex(1);
		data.setSmallGuideByIndex(3);
		data.setSmallGuide("0");
		Assert.Equal(0, (int)data.getSmallGuideByIndex(1) + (int)data.getSmallGuideByIndex(3));

		// Kept: all of it after a restart.
		data.setSmallGuideByIndex(2);
		run = GameRun.InMenu(dir);
		data = run.Player;
		Assert.Equal(13, (int)data.getGuideId());
		Assert.Equal(1, (int)data.getGuideByIndex(14));
		Assert.Equal(0, (int)data.getGuideByIndex(16));
		Assert.Equal(1, (int)data.getSmallGuideId());
		Assert.Equal(1, (int)data.getSmallGuideByIndex(2));
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void TheMaskShowsAHighlightWithNoCopyAndAHandSetByXAloneFollowsOnlyTheCopysX()
	{
		GameRun run = GameRun.Taught(GameRun.NewDataDir());
		dynamic guide = With(run, "GuideManage").GetComponent(run.Type("GuideManage"));
		dynamic layer = guide.m_layer;
		// No copy: the hole and the hand stand by the point, and a touch closes it.
		Assert.Null(layer.ShowSphere(run.Vector(0, 100, 0), true, null, false));
		run.Do("wait 0.1", "touch", "wait 0.2");
		Assert.False((bool)layer.gameObject.activeSelf);

		// A hand set by x and y, then one set by x alone: it stands at the copy's x.
		dynamic back = guide.m_switch_BackItemObj;
		layer.ShowSphere(run.Vector(80, -80, 0), false, back, true, 0f, true, true, true, true);
		run.Do("wait 0.1");
		layer.exit();
		layer.ShowSphere(run.Vector(80, -80, 0), false, back, true, 0f, true, true, true, false);
		run.Do("wait 0.1");
		Assert.Equal((float)back.transform.localPosition.x, (float)layer.m_shou.transform.localPosition.x);
		Assert.Empty(run.Errors);
	}
}
