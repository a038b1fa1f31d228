using System.Reflection;
using System.Runtime.Loader;

namespace Game.Tests;

// One run of the program, as a player starts it: the game loaded afresh (its own statics, as in a
// new process) on a data folder, driven by the host's typed commands. Runs on the same folder are
// restarts of the game. A context is not collectible (the tests reach the game through dynamic):
// it stays until the test process ends.
public sealed class GameRun
{
	private readonly AssemblyLoadContext m_context;
	private readonly Assembly m_game;
	private readonly object m_session;
	private readonly StringWriter m_out = new StringWriter();

	public GameRun(string dataDir)
	{
		m_context = new AssemblyLoadContext("run");
		m_game = m_context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Game.dll"));
		m_session = Activator.CreateInstance(Type("GameHost.HostSession"), m_out);
		Call(m_session, "Start", dataDir);
	}

	public static string NewDataDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	// Carries out host commands (one a line) and returns what was printed since the last call.
	public string Do(params string[] commands)
	{
		foreach (string c in commands)
			Call(m_session, "Execute", c);
		string s = m_out.ToString();
		m_out.GetStringBuilder().Clear();
		return s;
	}

	public Type Type(string name) => m_game.GetType(name, throwOnError: true);

	// The game's own objects, reached as a test's own call: PlayerData.Instance and the like.
	public dynamic Static(string type, string member)
	{
		Type t = Type(type);
		for (Type b = t; b != null; b = b.BaseType)
		{
			PropertyInfo p = b.GetProperty(member, BindingFlags.Public | BindingFlags.Static);
			if (p != null)
				return p.GetValue(null);
			FieldInfo f = b.GetField(member, BindingFlags.Public | BindingFlags.Static);
			if (f != null)
				return f.GetValue(null);
		}
		throw new MissingMemberException(type, member);
	}

	public dynamic Player => Static("PlayerData", "Instance");

	public dynamic CallStatic(string type, string method, params object[] args)
	{
		try
		{
			return Type(type).GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException;
		}
	}

	// Errors the engine caught from the game's scripts.
	public List<string> Errors => new List<string>((IEnumerable<string>)Static("UnityEngine.EngineLoop", "Errors"));

	// ---- the set-ups the tests share ----

	// The game started on a data folder and its start button tapped: the menu, which has loaded the
	// system data.
	public static GameRun InMenu(string dir)
	{
		GameRun run = new GameRun(dir);
		Assert.Contains("scene SwitchUIScene loaded", run.Do("tap GameStart.Start_Item"));
		return run;
	}

	// A player who has done the tutorial's lessons and won the main missions before `primary` (a
	// test's own calls), in the menu after a restart: no lesson's mask is up, and a tap reaches the
	// buttons under it.
	public static GameRun Taught(string dir, int primary = 1)
	{
		GameRun run = InMenu(dir);
		run.EndLessons();
		run.ClearMainMissions(primary);
		return InMenu(dir);
	}

	public void EndLessons(int last = 18)
	{
		for (int lesson = 1; lesson <= last; lesson++)
			Player.setGuideByIndex(lesson);
	}

	// A mission started as UISwitchInputControl.UIS_StartGameItem starts one (the collected record,
	// the PlayerPrefs the level reads, PlayerData.startGame, LoadingScene), for missions the menu of a
	// new player does not offer, by a player who has done the lessons unless lessons is true;
	// timeOffset is the test clock's (SetClock).
	public static GameRun Mission(string dir, int mapType, int unit, int level, string scene, long timeOffset = 0, bool lessons = false)
	{
		GameRun run = InMenu(dir);
		if (!lessons)
			run.EndLessons();
		run.SetClock(timeOffset);
		run.Static("CollectData", "Instance").playGame();
		int[] prefsType = { 1, 2, 4, 5, 3 };
		run.CallStatic("UnityEngine.PlayerPrefs", "SetInt", "_type", prefsType[mapType]);
		run.CallStatic("UnityEngine.PlayerPrefs", "SetInt", "_unit", unit);
		run.CallStatic("UnityEngine.PlayerPrefs", "SetString", "_level", level.ToString());
		run.CallStatic("UnityEngine.PlayerPrefs", "SetInt", "_MapTime", 1);
		Assert.True((bool)run.Player.startGame(run.MapType(mapType), unit, level, true));
		run.Type("g_LoadName").GetField("_LoadName").SetValue(null, scene);
		run.CallStatic("UnityEngine.EngineLoop", "LoadScene", "LoadingScene");
		Assert.Contains("scene " + scene + " loaded", run.Do("wait 0.1"));
		return run;
	}

	public dynamic MapType(int mapType) => Enum.ToObject(Type("MapType"), mapType);

	// Moves PlayerData's clock (a new day, energy refilled) by ms.
	public void SetClock(long ms) => Type("PlayerData").GetField("m_testTimeOffset").SetValue(null, ms);

	// Main missions 1-1 .. 1-(n-1) won, as a test's own calls: 1-n is the current one.
	public void ClearMainMissions(int n, int money = 0)
	{
		for (int level = 1; level < n; level++)
		{
			Assert.True((bool)Player.startGame(MapType(0), 1, level, true));
			Player.mapSuc(money, 0);
		}
	}

	// In a level: its GameDataControl, its first enemy (EnemyController's key "0"), and its outcome
	// once the game is over (1 won, 2 lost).
	public dynamic Data => Static("GameDataControl", "getInstance");

	public dynamic FirstEnemy => Static("EnemyController", "getInstance").Enemies["0"];

	public int Outcome()
	{
		Assert.Equal("gameover", Static("GameControl", "getInstance").GameStatus.ToString());
		return (int)Data.m_gameType;
	}

	public dynamic Vector(float x, float y, float z) => Activator.CreateInstance(Type("UnityEngine.Vector3"), x, y, z);

	private static object Call(object target, string method, params object[] args)
	{
		try
		{
			return target.GetType().GetMethod(method).Invoke(target, args);
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException;
		}
	}
}
