// Stands in for the Unity engine (headless): Time — scaled game clock and unscaled real clock,
// both driven by EngineLoop.Step (EngineLoop.FrameTime per frame), not by the wall clock.
using System;

namespace UnityEngine
{
	/// <summary>
	/// deltaTime is never capped here, unlike Unity, which limits it to Time.maximumDeltaTime.
	/// </summary>
	public sealed class Time
	{
		internal static float s_time;
		internal static float s_deltaTime = EngineLoop.FrameTime;
		internal static float s_unscaledDeltaTime = EngineLoop.FrameTime;
		internal static float s_realtime;
		internal static float s_levelLoadTime;
		internal static int s_frameCount;
		internal static float s_timeScale = 1f;
		internal static float s_fixedDeltaTime = 0.02f;

		internal static void Reset()
		{
			s_time = 0f;
			s_realtime = 0f;
			s_levelLoadTime = 0f;
			s_frameCount = 0;
			s_timeScale = 1f;
			s_fixedDeltaTime = 0.02f;
			s_deltaTime = EngineLoop.FrameTime;
			s_unscaledDeltaTime = EngineLoop.FrameTime;
		}

		internal static void Advance(float frame)
		{
			s_frameCount++;
			s_unscaledDeltaTime = frame;
			s_deltaTime = frame * s_timeScale;
			s_time += s_deltaTime;
			s_realtime += frame;
		}

		public static float time { get { return s_time; } }
		public static float deltaTime { get { return s_deltaTime; } }
		public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }
		public static float realtimeSinceStartup { get { return s_realtime; } }
		public static float timeSinceLevelLoad { get { return s_time - s_levelLoadTime; } }
		public static int frameCount { get { return s_frameCount; } }

		public static float timeScale
		{
			get { return s_timeScale; }
			set
			{
				if (value < 0f || value > 100f) { Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); return; }
				s_timeScale = value;
			}
		}

		public static float fixedDeltaTime
		{
			get { return s_fixedDeltaTime; }
			set { s_fixedDeltaTime = Math.Max(value, 0.0001f); }
		}
	}
}
