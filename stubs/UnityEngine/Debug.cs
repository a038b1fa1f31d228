// Stands in for the Unity engine (headless): Debug — Log is silent unless GAME_LOG=1; warnings and
// errors go to stderr.
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		static readonly bool s_verbose = Environment.GetEnvironmentVariable("GAME_LOG") == "1";

		public static void Log(object message) { if (s_verbose) Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
