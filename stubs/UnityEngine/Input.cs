// Stands in for the Unity engine (headless): Input — keys and touches as fed by the host through
// EngineLoop for the next frame, the accelerometer at rest. Touch 0 also drives mouse button 0
// (Unity's touch-to-mouse simulation on devices).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public sealed class Input
	{
		static readonly HashSet<KeyCode> s_pendingKeys = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();

		static Touch[] s_pendingTouches;
		static Touch[] s_touches = new Touch[0];

		static Vector3 s_acceleration;

		internal static void Reset()
		{
			s_pendingKeys.Clear();
			s_keysDown = new HashSet<KeyCode>();
			s_pendingTouches = null;
			s_touches = new Touch[0];
			s_acceleration = Vector3.zero;
		}

		internal static void FeedKey(KeyCode key) { s_pendingKeys.Add(key); }
		internal static void FeedTouches(Touch[] touches) { s_pendingTouches = touches == null ? new Touch[0] : (Touch[])touches.Clone(); }

		internal static void BeginFrame()
		{
			HashSet<KeyCode> down = new HashSet<KeyCode>(s_pendingKeys);
			s_pendingKeys.Clear();
			s_keysDown = down;

			s_touches = s_pendingTouches ?? new Touch[0];
			s_pendingTouches = null;
		}

		static bool TouchActive(out Touch t)
		{
			if (s_touches.Length > 0) { t = s_touches[0]; return true; }
			t = new Touch();
			return false;
		}

		public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }

		/// <summary>
		/// Only button 0 can read true here, and only while touch 0 was fed for this frame and is
		/// not Ended; there is no mouse, so desktop clicks never register.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			Touch t;
			return button == 0 && TouchActive(out t) && t.phase != TouchPhase.Ended;
		}

		public static int touchCount { get { return s_touches.Length; } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= s_touches.Length) throw new ArgumentException("Index out of bounds.");
			return s_touches[index];
		}

		public static Vector3 acceleration { get { return s_acceleration; } }
	}
}
