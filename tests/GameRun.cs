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

	// Output since the last call.
	public string Output()
	{
		string s = m_out.ToString();
		m_out.GetStringBuilder().Clear();
		return s;
	}

	// Carries out host commands (one a line) and returns what they printed.
	public string Do(params string[] commands)
	{
		foreach (string c in commands)
			Call(m_session, "Execute", c);
		return Output();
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
