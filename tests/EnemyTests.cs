namespace Game.Tests;

// The enemy kinds and the props of a level: the sniper, the heavy gunner, the engineer and
// his radio, the medic, the bomb carriers, oil drums and wooden boxes, the five props and their
// counts; EnemyBomb's blast radius and the props refused at zero.
public class EnemyTests
{
	private const int MainMap = 0;

	// Started with these prop counts (piercing rounds, slow time, spotters, air strikes), by a
	// player who has reached mission 1-14, where the last of the props' buttons shows (a region 1
	// player sees each from the mission whose lesson brings it: GuideBulltActive and the like).
	private static GameRun WithProps(string dir, int count)
	{
		GameRun run = GameRun.InMenu(dir);
		run.ClearMainMissions(14);
		run.Player.setSpecilalBullet(count.ToString());
		run.Player.setSlowTime(count.ToString());
		run.Player.setTargetFind(count.ToString());
		run.Player.setBombNum(count.ToString());
		return run;
	}

	private static int Kind(GameRun run, string name) => (int)Enum.Parse(run.Type("EnemyTypeEnum"), name);

	private static dynamic EnemyOf(GameRun run, string kind)
	{
		foreach (dynamic e in run.Static("EnemyController", "getInstance").Enemies.Values)
			if (e.m_enemyType.ToString() == kind)
				return e;
		return null;
	}

	private static float Distance(dynamic a, float x, float z) => (float)Math.Sqrt(Math.Pow((float)a.x - x, 2) + Math.Pow((float)a.z - z, 2));

	// Turns the view (eyes at (0,1.6,0)) onto a point.
	private static void Look(GameRun run, float x, float y, float z)
	{
		dynamic camera = run.Static("Gun", "getInstance").m_MainCameraObj.transform;
		float pitch = (float)(-Math.Atan2(y - 1.6, Math.Sqrt(x * x + z * z)) * 180 / Math.PI);
		float yaw = (float)(Math.Atan2(x, z) * 180 / Math.PI);
		camera.localEulerAngles = run.Vector(pitch, yaw, 0f);
	}

	// A gun that kills any enemy of these levels with one shot.
	private static void StrongGun(GameRun run) => run.Static("Gun", "getInstance").Piercing_Damage = 1000f;

	// Half a second at a time until cond holds (at most seconds).
	private static void WaitFor(GameRun run, Func<bool> cond, float seconds)
	{
		for (float t = 0; t < seconds && !cond(); t += 0.5f)
			run.Do("wait 0.5");
		Assert.True(cond());
	}

	private static List<dynamic> SceneObjectsWith(GameRun run, string component)
	{
		List<dynamic> found = new List<dynamic>();
		foreach (dynamic go in run.Static("UnityEngine.EngineLoop", "SceneObjects"))
			if (go.GetComponent(run.Type(component)) != null && go.activeInHierarchy)
				found.Add(go);
		return found;
	}

	// ---- the enemy kinds ----

	[Fact]
	public void SniperShootsThePlayerFromHisBunkerUnlessShotFirst()
	{
		// 1-16: kill the sniper. Left alone, he gives the alarm, runs to his bunker, aims his laser
		// and shoots: the player is dead.
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 16, "Scene_1");
		dynamic sniper = run.FirstEnemy;
		Assert.Equal("SnipeEnemy", sniper.GetType().Name);
		run.Do("wait 45");
		Assert.True((bool)run.Static("EnemyController", "getInstance").m_enemyFindPlayer);
		Assert.Equal("(3.0, 0.0, 19.0)", sniper.transform.position.ToString());
		Assert.True((bool)sniper.GetComponent(run.Type("UnityEngine.LineRenderer")).enabled);
		Assert.Contains("texture UI Root/DeadTexture", run.Do("wait 10", "show"));
		Assert.Equal(2, run.Outcome());
		Assert.Equal(0, (int)run.Data.KillNumber);
		Assert.Empty(run.Errors);

		// Two headshots while he still stands in the sights: the final shot wins.
		run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 16, "Scene_1");
		run.Do("wait 4", "tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item", "wait 1.5", "tap UIInputControl.shoot_Item", "wait 10");
		Assert.Equal(1, run.Outcome());
		Assert.Equal(1, (int)run.Data.KillHeadNumber);
		Assert.Empty(run.Errors);

		// Hurt late in his aim, he sweeps his laser again from where it points.
		run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 16, "Scene_1");
		sniper = run.FirstEnemy;
		dynamic laser = sniper.GetComponent(run.Type("UnityEngine.LineRenderer"));
		WaitFor(run, () => (bool)laser.enabled, 60);
		sniper.m_enemyHealth.Blood = 1000f;
		Look(run, 3f, 1f, 19f);
		run.Do("wait 7.5", "tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item", "wait 1");
		dynamic aim = sniper.transform.forward;
		run.Do("wait 1");
		Assert.True((float)run.CallStatic("UnityEngine.Vector3", "Angle", aim, sniper.transform.forward) > 0.05f);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void HeavyGunnerFiresHisGunThenShootsTheHostages()
	{
		// 1-5: kill the heavy gunner, no civilian may die.
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 5, "Scene_KillMap");
		dynamic heavy = run.FirstEnemy;
		Assert.Equal("HeavyEnemy", heavy.GetType().Name);
		dynamic gun = heavy.m_woundedTransform.GetComponent(run.Type("EnemyHeavyGun"));
		Assert.False((bool)gun.m_fireEffect.activeSelf);
		WaitFor(run, () => (bool)gun.m_fireEffect.activeSelf, 45);
		Assert.Equal("(3.0, 0.0, 18.0)", heavy.transform.position.ToString());
		WaitFor(run, () => (int)run.Data.KillEveryNumber[0, Kind(run, "Person") - 1] == 1, 5);
		run.Do("wait 3");
		Assert.Equal(2, run.Outcome());
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void ShotRadioLuresTheEngineerWhoMendsItAndGetsAway()
	{
		// 1-22: kill the engineer, none may get away.
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 22, "Scene_1");
		run.Do("wait 4");
		dynamic engineer = run.FirstEnemy;
		Assert.Equal("TechnologyEnemy", engineer.GetType().Name);
		Assert.False((bool)engineer.m_hasWounded);
		Look(run, 4f, 0.4f, 17f);
		Assert.Contains("ShootName: 电台", run.Do("tap UIInputControl.aim_Item", "show"));
		run.Do("tap UIInputControl.shoot_Item");
		Assert.True((bool)engineer.m_hasWounded);
		Assert.True((bool)engineer.m_isRun);
		Assert.Equal("TechBox(Clone)", engineer.m_woundedTransform.gameObject.name);
		Assert.True((bool)engineer.m_woundedTransform.GetComponent(run.Type("EnemyTechBox")).m_smokeObj.activeSelf);
		WaitFor(run, () => Distance(engineer.transform.position, 4f, 17f) < 0.1f, 5);
		WaitFor(run, () => (int)run.Data.EscNumber == 1, 20);
		run.Do("wait 3");
		Assert.Equal(2, run.Outcome());
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void MedicRunsToTheBodyThenGetsAway()
	{
		// 1-13: kill the medic, none may get away. A common enemy is shot: the medic goes to him.
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 13, "Scene_1");
		run.Do("wait 4");
		StrongGun(run);
		dynamic medic = run.FirstEnemy;
		Assert.Equal("TechnologyEnemy", medic.GetType().Name);
		dynamic common = EnemyOf(run, "NormalEnemy");
		Look(run, (float)common.transform.position.x, 1.65f, (float)common.transform.position.z);
		run.Do("tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item");
		Assert.Equal(1, (int)run.Data.KillNumber);
		Assert.True((bool)medic.m_hasWounded);
		dynamic body = common.m_enemyHealth.m_selfBody;
		WaitFor(run, () => Distance(medic.transform.position, (float)body.position.x, (float)body.position.z) < 0.1f, 5);
		WaitFor(run, () => (int)run.Data.EveryTypeEsc[Kind(run, "MedicEnemy") - 1] == 1, 20);
		run.Do("wait 3");
		Assert.Equal(2, run.Outcome());
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void SuicideBomberKilledBlowsUpHisNeighbourButNotTheFarCivilian()
	{
		// 1-25: kill the bomber, no civilian may die.
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 25, "Scene_1");
		run.Do("wait 4");
		StrongGun(run);
		dynamic neighbour = EnemyOf(run, "NormalEnemy");
		dynamic civilian = EnemyOf(run, "Person");
		run.Do("tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item", "wait 10");
		Assert.Equal(1, run.Outcome());
		Assert.True((float)neighbour.m_enemyHealth.Blood <= 0f);
		Assert.True((float)civilian.m_enemyHealth.Blood > 0f);
		Assert.Equal(2, (int)run.Data.KillNumber);
		Assert.Equal(0, (int)run.Data.HasBomb);
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void ShotGrenadeKillsItsCarrierAsABombKill()
	{
		// 1-24: kill two grenade carriers.
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 24, "Scene_1");
		run.Do("wait 4");
		dynamic carrier = run.FirstEnemy;
		Look(run, 0.3f, 0.85f, 15.1f);
		run.Do("tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item", "wait 0.5");
		Assert.True((float)carrier.m_enemyHealth.Blood <= 0f);
		Assert.Equal(1, (int)run.Data.EveryTypeBomb[Kind(run, "BombWithEnemy") - 1]);
		Assert.Equal(1, (int)run.Data.HasBomb);
		Assert.False((bool)carrier.GetComponent(run.Type("EnemySet")).m_BombWith.activeSelf);
		Assert.Empty(run.Errors);
	}

	// ---- explosives and boxes ----

	[Fact]
	public void ShotDrumKillsTheEnemiesNearAsBombKillsAndItsFinalBlastWins()
	{
		// 1-1: kill one enemy; he stands 3.4 units from the drum.
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 1, "Scene_KillMap");
		run.Do("wait 4");
		Look(run, -3f, 0.5f, 16.5f);
		Assert.Contains("ShootName: 油桶", run.Do("tap UIInputControl.aim_Item", "show"));
		run.Do("tap UIInputControl.shoot_Item", "wait 0.1");
		Assert.Equal(1, (int)run.Data.HasBomb);
		Assert.Equal(1, (int)run.Data.KillNumber);
		// The last kill came from the blast: the bomb camera shows it, then the level is won.
		dynamic bombCamera = SceneObjectsWith(run, "BombCamera")[0].GetComponent(run.Type("UnityEngine.Camera"));
		Assert.True((bool)bombCamera.enabled);
		run.Do("wait 10");
		Assert.Equal(1, run.Outcome());
		Assert.Empty(SceneObjectsWith(run, "EnemyBomb"));
		// A second run of the bomb camera slows time again and brings it back at its end.
		bombCamera.GetComponent(run.Type("BombCamera")).BombCameraRun(run.Vector(-3f, 0.5f, 16.5f), run.Static("Gun", "getInstance").m_MainCameraObj.transform);
		Assert.Equal(0.02f, (float)run.Static("UnityEngine.Time", "timeScale"));
		run.Do("wait 5");
		Assert.Equal(1f, (float)run.Static("UnityEngine.Time", "timeScale"));
		Assert.Empty(run.Errors);
	}

	[Fact]
	public void WoodenBoxBreaksOnceAndTheShotGoesThrough()
	{
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 1, "Scene_KillMap");
		run.Do("wait 4");
		dynamic box = SceneObjectsWith(run, "BreakBoxTag")[0];
		Look(run, -1.5f, 0.4f, 10f);
		run.Do("tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item");
		Assert.False((bool)box.activeSelf);
		Assert.False((bool)box.GetComponent(run.Type("BreakBoxTag")).isBreak);
		List<dynamic> pieces = SceneObjectsWith(run, "BreakBox");
		Assert.Single(pieces);
		foreach (dynamic piece in pieces[0].GetComponentsInChildren(run.Type("UnityEngine.Rigidbody")))
			Assert.Same(box.renderer.sharedMaterial, piece.renderer.sharedMaterial);
		run.Do("wait 1.5", "tap UIInputControl.shoot_Item");
		Assert.Single(SceneObjectsWith(run, "BreakBox"));
		Assert.Empty(run.Errors);
	}

	// ---- props ----

	[Fact]
	public void PiercingRoundPassesTheHelmetAndItsCountIsSaved()
	{
		// 1-5: the heavy gunner wears a helmet; his blood is 60, the gun does 50 (x1.2 piercing).
		string dir = GameRun.NewDataDir();
		WithProps(dir, 2);
		GameRun run = GameRun.Mission(dir, MainMap, 1, 5, "Scene_KillMap");
		dynamic heavy = run.FirstEnemy;
		run.Do("wait 4", "tap UIInputControl.aim_Item", "tap UIInputControl.shoot_Item");
		Assert.Equal(59.9f, (float)heavy.m_enemyHealth.Blood, 3);
		run.Do("wait 1.5", "tap UIInputControl.piercing_Item");
		Assert.True((bool)run.Static("Player", "getInstance").isPiercing);
		run.Do("tap UIInputControl.shoot_Item", "wait 10");
		Assert.True((float)heavy.m_enemyHealth.Blood <= 0f);
		Assert.Equal(1, run.Outcome());
		Assert.Equal(1, (int)run.Player.getSpecilalBullet());
		Assert.Empty(run.Errors);
		Assert.Equal(1, (int)GameRun.InMenu(dir).Player.getSpecilalBullet());
	}

	[Fact]
	public void SlowTimeSlowsTheGameForTwentyRealSeconds()
	{
		string dir = GameRun.NewDataDir();
		WithProps(dir, 2);
		GameRun run = GameRun.Mission(dir, MainMap, 1, 1, "Scene_KillMap");
		Assert.Contains("SlowNum: X1", run.Do("wait 4", "tap UIInputControl.slow_Item", "show"));
		Assert.Equal(0.05f, (float)run.Static("UnityEngine.Time", "timeScale"));
		// The final shot's kill banner (its slow flag set) stays its half second of game time.
		run.Static("UIInputControl", "getInstance").KillTypeShow(2, true);
		Assert.Contains("KillTypeShow(Clone): KillType2", run.Do("wait 2", "show"));
		run.Do("wait 17.5");
		Assert.Equal(0.05f, (float)run.Static("UnityEngine.Time", "timeScale"));
		run.Do("wait 1");
		Assert.Equal(1f, (float)run.Static("UnityEngine.Time", "timeScale"));
		Assert.Empty(run.Errors);
		Assert.Equal(1, (int)GameRun.InMenu(dir).Player.getSlowTime());
	}

	[Fact]
	public void SpotterMarksEveryLivingEnemyForTwentyFiveSeconds()
	{
		// 1-5: the heavy gunner and a civilian.
		string dir = GameRun.NewDataDir();
		WithProps(dir, 2);
		GameRun run = GameRun.Mission(dir, MainMap, 1, 5, "Scene_KillMap");
		Assert.Contains("SpotterNum: X1", run.Do("wait 4", "tap UIInputControl.spotter_Item", "show"));
		Assert.Equal(2, SceneObjectsWith(run, "SpotterSign").Count);
		run.Do("wait 25.5");
		Assert.Empty(SceneObjectsWith(run, "SpotterSign"));
		Assert.Empty(run.Errors);
		Assert.Equal(1, (int)GameRun.InMenu(dir).Player.getTargetFind());
	}

	[Fact]
	public void AirStrikeDropsShellsThatKillAsBombs()
	{
		string dir = GameRun.NewDataDir();
		WithProps(dir, 2);
		GameRun run = GameRun.Mission(dir, MainMap, 1, 1, "Scene_KillMap");
		Assert.Contains("FireInHomeNum: X1", run.Do("wait 4", "tap UIInputControl.fireInHome_Item", "show"));
		Assert.True((bool)run.Static("BornBomb", "getInstance").m_isBornSky);
		run.Do("wait 0.5");
		Assert.NotEmpty(SceneObjectsWith(run, "EnemyBomb"));
		WaitFor(run, () => (int)run.Data.HasBomb >= 1, 3);
		run.Do("wait 10");
		Assert.Equal(1, run.Outcome());
		Assert.Empty(run.Errors);
		Assert.Equal(1, (int)GameRun.InMenu(dir).Player.getBombNum());
	}

	[Fact]
	public void ThermalSightShowsTheEnemiesThroughOnceALevel()
	{
		string dir = GameRun.NewDataDir();
		WithProps(dir, 0);
		GameRun run = GameRun.Mission(dir, MainMap, 1, 1, "Scene_KillMap");
		dynamic body = run.FirstEnemy.GetComponent(run.Type("EnemySet")).m_BodyObj;
		run.Do("wait 4", "tap UIInputControl.snooper_Item");
		dynamic player = run.Static("Player", "getInstance");
		Assert.True((bool)player.isSnooper);
		Assert.True((bool)player.GunAim);
		Assert.Equal("erpaoshou/snooper_person", (string)body.renderer.material.shader.name);
		float time = (float)run.Static("Gun", "getInstance").Snooper_ThermalTime;
		run.Do("wait " + (time + 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.False((bool)player.isSnooper);
		Assert.NotEqual("erpaoshou/snooper_person", (string)body.renderer.material.shader.name);
		run.Do("tap UIInputControl.snooper_Item");
		Assert.False((bool)player.isSnooper);
		Assert.Empty(run.Errors);
	}

	// ---- rules ----

	[Fact]
	public void BlastKillsTheEnemiesWithAColliderWithinItsRadius()
	{
		GameRun run = GameRun.Mission(GameRun.NewDataDir(), MainMap, 1, 1, "Scene_KillMap");
		run.Do("wait 4");
		dynamic enemy = run.FirstEnemy;
		// A blast of radius 5 misses him at 7 to his side and kills him at 4.
		Blast(run, 7f);
		Assert.Equal(50f, (float)enemy.m_enemyHealth.Blood);
		Blast(run, 4f);
		Assert.True((float)enemy.m_enemyHealth.Blood <= 0f);
		Assert.Equal(1, (int)run.Data.HasBomb);
		Assert.Empty(run.Errors);
	}

	// A bomb of radius 5 goes off that far to the side of enemy 0, at his waist.
	private static void Blast(GameRun run, float side)
	{
		dynamic at = run.FirstEnemy.transform.position;
		dynamic go = Activator.CreateInstance(run.Type("UnityEngine.GameObject"), "TestBomb");
		go.transform.position = run.Vector((float)at.x + side, 1f, (float)at.z);
		dynamic bomb = go.AddComponent(run.Type("EnemyBomb"));
		bomb.m_distance = 5f;
		bomb.Explode(null, true);
		run.Do("wait 0.1");
	}

	[Fact]
	public void PropsAreRefusedWithNoneLeft()
	{
		string dir = GameRun.NewDataDir();
		WithProps(dir, 0);
		GameRun run = GameRun.Mission(dir, MainMap, 1, 1, "Scene_KillMap");
		run.Do("wait 4");
		dynamic player = run.Static("Player", "getInstance");
		foreach (string prop in new[] { "piercing_Item", "slow_Item", "spotter_Item", "fireInHome_Item" })
		{
			string shown = run.Do("tap UIInputControl." + prop, "show");
			Assert.Contains("panel UI Root/ShowMessage", shown);
			run.Do("tap ShowMessage.exitPanel");
		}
		Assert.False((bool)player.isPiercing);
		Assert.False((bool)player.isSlow);
		Assert.Equal(1f, (float)run.Static("UnityEngine.Time", "timeScale"));
		Assert.Empty(SceneObjectsWith(run, "SpotterSign"));
		Assert.False((bool)run.Static("BornBomb", "getInstance").m_isBornSky);
		Assert.Equal(0, (int)run.Player.getSpecilalBullet() + (int)run.Player.getSlowTime() + (int)run.Player.getTargetFind() + (int)run.Player.getBombNum());
		Assert.Empty(run.Errors);
	}
}
