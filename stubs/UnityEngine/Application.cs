// Stands in for the Unity engine (headless): Application — LoadLevel asks the engine to load the
// scene at the end of the frame, loadedLevelName, the data paths (persistentDataPath from
// EngineLoop.Reset, by default $GAME_DATA_DIR or ~/.local/share/sniper-game), Quit.
using System;
using System.IO;

namespace UnityEngine
{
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

		public static string loadedLevelName { get { return s_loadedLevelName; } }

		public static void LoadLevel(string name)
		{
			Engine.PendingLevel = name;
		}

		/// <summary>
		/// Only sets EngineLoop.QuitRequested, unlike Unity, where this shuts the player down (and
		/// is ignored in the editor); code after the call keeps running until the loop checks the
		/// flag.
		/// </summary>
		public static void Quit() { EngineLoop.QuitRequested = true; }

		public static int targetFrameRate { get; set; } = -1;
	}
}
