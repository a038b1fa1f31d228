// Stands in for the Unity engine (headless): Application — LoadLevel asks the engine to load the
// scene at the end of the frame, loadedLevelName, the data paths (persistentDataPath from
// EngineLoop.Reset, by default $GAME_DATA_DIR or ~/.local/share/sniper-game), Quit.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, LinuxPlayer = 13, WP8Player = 18
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public sealed class Application
	{
		internal static string s_loadedLevelName = "";
		static string s_persistentDataPath;
		static string s_streamingAssetsPath;

		internal static string DefaultPersistentDataPath()
		{
			string env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
			if (!string.IsNullOrEmpty(env)) return env;
			string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			return Path.Combine(home, ".local", "share", "sniper-game");
		}

		internal static string DefaultStreamingAssetsPath()
		{
			return Path.Combine(AppContext.BaseDirectory.TrimEnd('/', '\\'), "StreamingAssets");
		}

		internal static void SetPaths(string persistent, string streaming)
		{
			s_persistentDataPath = string.IsNullOrEmpty(persistent) ? DefaultPersistentDataPath() : persistent;
			s_streamingAssetsPath = string.IsNullOrEmpty(streaming) ? DefaultStreamingAssetsPath() : streaming;
			try { Directory.CreateDirectory(s_persistentDataPath); } catch (Exception) { }
		}

		public static string persistentDataPath
		{
			get
			{
				if (s_persistentDataPath == null) SetPaths(null, s_streamingAssetsPath);
				return s_persistentDataPath;
			}
		}

		public static string streamingAssetsPath
		{
			get
			{
				if (s_streamingAssetsPath == null) s_streamingAssetsPath = DefaultStreamingAssetsPath();
				return s_streamingAssetsPath;
			}
		}

		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string temporaryCachePath { get { return Path.Combine(Path.GetTempPath(), "sniper-game-cache"); } }

		public static string loadedLevelName { get { return s_loadedLevelName; } }
		public static bool isLoadingLevel { get { return Engine.PendingLevel != null; } }

		public static void LoadLevel(string name)
		{
			Engine.PendingLevel = name;
			Engine.PendingLevelOp = null;
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.PendingLevel = levelName;
			Engine.PendingLevelOp = op;
			return op;
		}

		public static void Quit() { EngineLoop.QuitRequested = true; }
		public static void CancelQuit() { EngineLoop.QuitRequested = false; }

		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string unityVersion { get { return "4.6.9f1"; } }
		public static string version { get { return "1.0"; } }
		public static string bundleIdentifier { get { return "com.game.sniper"; } }
		public static string productName { get { return "sniper"; } }
		public static string companyName { get { return ""; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Chinese; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static void OpenURL(string url) { }
		public static void CaptureScreenshot(string filename) { }
		public static void ExternalCall(string functionName, params object[] args) { }
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
		Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17,
		Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26,
		Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34,
		Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41,
		Unknown = 42, Hungarian = 18
	}
}
