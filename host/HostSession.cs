// The host's session: starts the engine stand-in on a data folder, loads the launch scene and
// carries out the user's commands (tap, touch, drag, swipe, key, wait, show, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace GameHost
{
	public class HostSession
	{
		public const string LaunchScene = "LaunchScene";
		private readonly TextWriter m_out;
		private int m_loads;

		public HostSession(TextWriter output)
		{
			m_out = output;
		}

		public static string DefaultDataDir()
		{
			string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
			if (string.IsNullOrEmpty(dir))
				dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "sniper-game");
			return dir;
		}

		public static string StreamingAssetsDir()
		{
			return Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		}

		// The build's step: every plain <name>.xml of the system data becomes the encrypted
		// <name>.bytes the game reads, through the game's own FileManage.EncryptSystemFile.
		public static int EncryptSystemData(string dir)
		{
			EngineLoop.Reset(Path.Combine(Path.GetTempPath(), "game-encrypt"), dir);
			int failed = 0;
			foreach (string file in Directory.GetFiles(dir, "*.xml"))
			{
				string name = Path.GetFileName(file);
				if (!FileManage.EncryptSystemFile(name, Path.ChangeExtension(name, ".bytes")))
				{
					Console.Error.WriteLine("could not encrypt " + name);
					failed++;
				}
			}
			return failed == 0 ? 0 : 1;
		}

		public void Start(string dataDir)
		{
			Directory.CreateDirectory(dataDir);
			EngineLoop.Reset(dataDir, StreamingAssetsDir());
			EngineLoop.SceneBuilder = BuildScene;
			EngineLoop.LoadScene(LaunchScene);
			Settle();
		}

		private void BuildScene(string name)
		{
			m_loads++;
			Scenes.Build(name);
			m_out.WriteLine("scene " + name + " loaded");
		}

		// Carries out one command; false when the program is to end.
		public bool Execute(string line)
		{
			string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return true;
			switch (words[0])
			{
				case "tap":
					if (words.Length >= 2)
						Tap(words[1], words[2..]);
					else
						m_out.WriteLine("usage: tap [Path/]Script.Method [arguments]");
					break;
				case "key":
					KeyCode key;
					if (words.Length == 2 && Enum.TryParse(words[1], true, out key))
					{
						EngineLoop.PressKey(key);
						Settle();
					}
					else
						m_out.WriteLine("usage: key Escape");
					break;
				case "touch":
					TouchScreen();
					break;
				case "swipe":
				case "drag":
					float dx, dy;
					if (words.Length == 3 && Number(words[1], out dx) && Number(words[2], out dy))
					{
						if (words[0] == "swipe")
							Swipe(dx, dy);
						else
							Drag(dx, dy);
					}
					else
						m_out.WriteLine("usage: " + words[0] + " dx dy");
					break;
				case "wait":
					float seconds;
					if (words.Length == 2 && Number(words[1], out seconds))
						EngineLoop.Run(seconds);
					else
						m_out.WriteLine("usage: wait seconds");
					break;
				case "show":
					Show();
					break;
				case "quit":
					return false;
				default:
					m_out.WriteLine("commands: tap [Path/]Script.Method [arguments], touch, drag dx dy, swipe dx dy, key Name, wait seconds, show, quit");
					break;
			}
			m_out.Flush();
			return !EngineLoop.QuitRequested;
		}

		private static bool Number(string word, out float value)
		{
			return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		// A tap on a button: calls the public handler the scene's NGUI button would call, on the
		// script of that type that is on the screen, then runs a frame.
		// "Path/Script.Method" picks the active object whose path (as show prints it) ends with Path,
		// among several carrying the script (job cards, shop cells, award rows...).
		private void Tap(string target, string[] args)
		{
			int slash = target.LastIndexOf('/');
			string path = slash > 0 ? target.Substring(0, slash) : null;
			target = target.Substring(slash + 1);
			int dot = target.LastIndexOf('.');
			Type type = dot > 0 ? FindType(target.Substring(0, dot)) : null;
			if (type == null)
			{
				m_out.WriteLine("no script " + target);
				return;
			}
			string methodName = target.Substring(dot + 1);
			if (PressButton(type, path, methodName, target, args.Length == 0))
				return;
			UnityEngine.Object script = path == null ? UnityEngine.Object.FindObjectOfType(type) : FindOnPath(path, type);
			if (script == null)
			{
				m_out.WriteLine(type.Name + " is not on the screen" + (path == null ? "" : " at " + path));
				return;
			}
			MethodInfo method = null;
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
				if (m.Name == methodName && m.GetParameters().Length == args.Length)
					method = m;
			if (method == null)
			{
				m_out.WriteLine("no handler " + target + " with " + args.Length + " arguments");
				return;
			}
			ParameterInfo[] pars = method.GetParameters();
			object[] values = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				Type p = pars[i].ParameterType;
				values[i] = p.IsEnum ? Enum.Parse(p, args[i], true) : Convert.ChangeType(args[i], p, CultureInfo.InvariantCulture);
			}
			try
			{
				method.Invoke(script, values);
			}
			catch (TargetInvocationException e)
			{
				m_out.WriteLine("error in " + target + ": " + e.InnerException);
			}
			Settle();
		}

		// Where controls of the scene call the handler (a button's onClick, a slider's onChange), or
		// while a lesson's mask is up (its collider catching the touches), the tap goes through a
		// control a player can touch: active, enabled and, under the mask, one the lesson puts over
		// it. A button tapped without arguments runs its onClick list, then a frame. True where the
		// tap is done: pressed, or refused. False where the handler is to be called with the tap's
		// arguments.
		private bool PressButton(Type type, string path, string methodName, string target, bool press)
		{
			List<Transform> over = OverMask();
			bool wired = false;
			foreach (GameObject go in EngineLoop.SceneObjects)
			{
				UIButton button = go.GetComponent<UIButton>();
				UIProgressBar bar = go.GetComponent<UIProgressBar>();
				List<EventDelegate> calls = button != null ? button.onClick : bar != null ? bar.onChange : null;
				if (calls == null || !calls.Exists(d => d.target != null && type.IsInstanceOfType(d.target)
					&& d.methodName == methodName && (path == null || OnPath(d.target.transform, path))))
					continue;
				wired = true;
				if (!go.activeInHierarchy || (button != null && !button.isEnabled)
					|| (over != null && !over.Exists(t => go.transform.IsChildOf(t))))
					continue;
				if (button == null || !press)
					return false;
				try
				{
					foreach (EventDelegate d in calls.ToArray())
						d.Execute();
				}
				catch (Exception e)
				{
					m_out.WriteLine("error in " + target + ": " + e);
				}
				Settle();
				return true;
			}
			if (!wired && over == null)
				return false;
			m_out.WriteLine("no button for " + target + " can be pressed");
			return true;
		}

		// What a lesson puts over its mask while the mask catches touches: the highlighted copy of a
		// button, the lens slider's copy, the gun gift. Null while no mask is up.
		private static List<Transform> OverMask()
		{
			GuideManage guide = (GuideManage)UnityEngine.Object.FindObjectOfType(typeof(GuideManage));
			GuideMaskLayer mask = guide == null ? null : guide.m_layer;
			if (mask == null || !mask.gameObject.activeInHierarchy || !mask.GetComponent<BoxCollider>().enabled)
				return null;
			List<Transform> over = new List<Transform> { mask.m_cloneParentsObj.transform };
			if (guide.m_aimControlPObj != null)
				over.Add(guide.m_aimControlPObj.transform);
			if (guide.m_getGun != null)
				over.Add(guide.m_getGun.transform);
			return over;
		}

		// A touch on the screen away from any button (what closes a level-up or a tutorial
		// dialogue): EasyTouch's touch-down, and the touch for the next frame.
		private void TouchScreen()
		{
			EngineLoop.SetTouches(new Touch { fingerId = 0, phase = TouchPhase.Began, tapCount = 1 });
			EasyTouch.Raise("On_TouchDown", new Gesture());
			Settle();
		}

		// A finger dragged over the screen by (dx, dy) pixels from its middle: a moving touch over
		// a few frames (what turns the view in a level).
		private void Drag(float dx, float dy)
		{
			const int frames = 5;
			Vector2 step = new Vector2(dx / frames, dy / frames);
			Vector2 at = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
			for (int i = 0; i < frames; i++)
			{
				at += step;
				EngineLoop.SetTouches(new Touch { fingerId = 0, phase = TouchPhase.Moved, position = at, deltaPosition = step, deltaTime = EngineLoop.FrameTime });
				EngineLoop.Step();
			}
		}

		// A finger swiped from the middle of the screen by (dx, dy) pixels over ten frames: EasyTouch's
		// swipe start, a swipe event each frame at the finger's place, the swipe end (what turns a gun
		// in the showroom).
		private void Swipe(float dx, float dy)
		{
			const int steps = 10;
			Vector2 from = new Vector2(Screen.width / 2f, Screen.height / 2f);
			EasyTouch.Raise("On_SwipeStart", new Gesture { position = from });
			for (int i = 0; i <= steps; i++)
			{
				EasyTouch.Raise("On_Swipe", new Gesture { position = new Vector2(from.x + dx * i / steps, from.y + dy * i / steps) });
				EngineLoop.Step();
			}
			EasyTouch.Raise("On_SwipeEnd", new Gesture { position = new Vector2(from.x + dx, from.y + dy) });
			Settle();
		}

		// Runs a frame, and more while each frame loads a scene (LoadingScene hands on at once).
		private void Settle()
		{
			for (int i = 0; i < 10; i++)
			{
				int loads = m_loads;
				EngineLoop.Step();
				if (loads == m_loads)
					break;
			}
		}

		private static Component FindOnPath(string path, Type type)
		{
			foreach (GameObject go in EngineLoop.SceneObjects)
			{
				if (!go.activeInHierarchy)
					continue;
				Component c = go.GetComponent(type);
				if (c != null && OnPath(go.transform, path))
					return c;
			}
			return null;
		}

		// The object's path (as show prints it) is path, or ends with it.
		private static bool OnPath(Transform t, string path)
		{
			string p = PathOf(t);
			return p == path || p.EndsWith("/" + path);
		}

		private static Type FindType(string name)
		{
			Type t = typeof(HostSession).Assembly.GetType(name);
			return t != null && typeof(UnityEngine.Object).IsAssignableFrom(t) ? t : null;
		}

		// What is on the screen: the scene, its active panels and the text of its active labels.
		private void Show()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("scene " + Application.loadedLevelName);
			foreach (GameObject go in EngineLoop.SceneObjects)
			{
				if (!go.activeInHierarchy)
					continue;
				if (go.GetComponent<UIPanel>() != null)
					sb.AppendLine("panel " + PathOf(go.transform));
				UILabel label = go.GetComponent<UILabel>();
				if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
					sb.AppendLine("label " + PathOf(go.transform) + ": " + label.text);
				// A picture a script chose (an icon, a state, an energy point), with its tint.
				UITexture picture = go.GetComponent<UITexture>();
				if (picture != null && picture.enabled && picture.mainTexture != null)
				{
					Color tint = picture.color;
					sb.AppendLine("texture " + PathOf(go.transform) + ": " + picture.mainTexture.name
						+ (tint.r == 1f && tint.g == 1f && tint.b == 1f ? "" : string.Format(CultureInfo.InvariantCulture, " tint {0:0.##},{1:0.##},{2:0.##}", tint.r, tint.g, tint.b)));
				}
			}
			m_out.Write(sb.ToString());
		}

		private static string PathOf(Transform t)
		{
			return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
		}

		// With no more input: frames in real time until the game quits.
		public void RunUntilQuit()
		{
			var clock = System.Diagnostics.Stopwatch.StartNew();
			long frames = 0;
			while (!EngineLoop.QuitRequested)
			{
				EngineLoop.Step();
				frames++;
				long due = (long)(frames * EngineLoop.FrameTime * 1000);
				long now = clock.ElapsedMilliseconds;
				if (due > now)
					System.Threading.Thread.Sleep((int)(due - now));
			}
		}
	}
}
