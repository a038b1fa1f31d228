// Stands in for the Unity engine (headless): Input — keys, mouse buttons, touches and the
// accelerometer as fed by the host through EngineLoop for the next frame. Touch 0 also drives
// mouse button 0 and mousePosition (Unity's touch-to-mouse simulation on devices).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public sealed class Gyroscope
	{
		public bool enabled { get; set; }
		public Quaternion attitude { get { return Quaternion.identity; } }
		public Vector3 rotationRate { get { return Vector3.zero; } }
		public Vector3 rotationRateUnbiased { get { return Vector3.zero; } }
		public Vector3 gravity { get { return new Vector3(0f, 0f, -1f); } }
		public Vector3 userAcceleration { get { return Vector3.zero; } }
		public float updateInterval { get; set; }
	}

	public sealed class Input
	{
		static readonly HashSet<KeyCode> s_pendingKeys = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_keysHeld = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_keysUp = new HashSet<KeyCode>();

		static Touch[] s_pendingTouches;
		static Touch[] s_touches = new Touch[0];

		static readonly bool[] s_mouseWanted = new bool[3];
		static readonly bool[] s_mouseHeld = new bool[3];
		static readonly bool[] s_mouseDown = new bool[3];
		static readonly bool[] s_mouseUp = new bool[3];
		static Vector3 s_mousePosition;
		static Vector3 s_acceleration;
		static readonly Gyroscope s_gyro = new Gyroscope();

		internal static void Reset()
		{
			s_pendingKeys.Clear();
			s_keysDown = new HashSet<KeyCode>();
			s_keysHeld = new HashSet<KeyCode>();
			s_keysUp = new HashSet<KeyCode>();
			s_pendingTouches = null;
			s_touches = new Touch[0];
			for (int i = 0; i < 3; i++) { s_mouseWanted[i] = s_mouseHeld[i] = s_mouseDown[i] = s_mouseUp[i] = false; }
			s_mousePosition = Vector3.zero;
			s_acceleration = Vector3.zero;
			multiTouchEnabled = true;
		}

		internal static void FeedKey(KeyCode key) { s_pendingKeys.Add(key); }
		internal static void FeedTouches(Touch[] touches) { s_pendingTouches = touches == null ? new Touch[0] : (Touch[])touches.Clone(); }
		internal static void FeedMouseButton(int button, bool down) { if (button >= 0 && button < 3) s_mouseWanted[button] = down; }
		internal static void FeedMousePosition(Vector3 position) { s_mousePosition = position; }
		internal static void FeedAcceleration(Vector3 acceleration) { s_acceleration = acceleration; }

		internal static void BeginFrame()
		{
			HashSet<KeyCode> down = new HashSet<KeyCode>(s_pendingKeys);
			s_pendingKeys.Clear();
			HashSet<KeyCode> up = new HashSet<KeyCode>(s_keysHeld);
			up.ExceptWith(down);
			s_keysDown = down;
			s_keysHeld = new HashSet<KeyCode>(down);
			s_keysUp = up;

			s_touches = s_pendingTouches ?? new Touch[0];
			s_pendingTouches = null;

			for (int i = 0; i < 3; i++)
			{
				bool was = s_mouseHeld[i];
				bool now = s_mouseWanted[i];
				s_mouseHeld[i] = now;
				s_mouseDown[i] = now && !was;
				s_mouseUp[i] = !now && was;
			}
		}

		static bool TouchActive(out Touch t)
		{
			if (s_touches.Length > 0) { t = s_touches[0]; return true; }
			t = new Touch();
			return false;
		}

		public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return s_keysHeld.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_keysUp.Contains(key); }
		public static bool GetKeyDown(string name) { KeyCode k; return TryKey(name, out k) && GetKeyDown(k); }
		public static bool GetKey(string name) { KeyCode k; return TryKey(name, out k) && GetKey(k); }
		public static bool GetKeyUp(string name) { KeyCode k; return TryKey(name, out k) && GetKeyUp(k); }

		static bool TryKey(string name, out KeyCode key)
		{
			key = KeyCode.None;
			if (string.IsNullOrEmpty(name)) return false;
			if (name == "escape") { key = KeyCode.Escape; return true; }
			if (name == "space") { key = KeyCode.Space; return true; }
			if (name == "return" || name == "enter") { key = KeyCode.Return; return true; }
			if (name.Length == 1 && char.IsLetterOrDigit(name[0])) { key = (KeyCode)char.ToLowerInvariant(name[0]); return true; }
			return Enum.TryParse(name, true, out key);
		}

		public static bool anyKey { get { return s_keysHeld.Count > 0 || s_mouseHeld[0] || s_mouseHeld[1] || s_mouseHeld[2] || s_touches.Length > 0; } }
		public static bool anyKeyDown { get { return s_keysDown.Count > 0 || s_mouseDown[0] || s_mouseDown[1] || s_mouseDown[2]; } }
		public static string inputString { get { return ""; } }

		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }
		public static void ResetInputAxes() { }

		public static bool GetMouseButton(int button)
		{
			if (button >= 0 && button < 3 && s_mouseHeld[button]) return true;
			Touch t;
			return button == 0 && TouchActive(out t) && t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
		}

		public static bool GetMouseButtonDown(int button)
		{
			if (button >= 0 && button < 3 && s_mouseDown[button]) return true;
			Touch t;
			return button == 0 && TouchActive(out t) && t.phase == TouchPhase.Began;
		}

		public static bool GetMouseButtonUp(int button)
		{
			if (button >= 0 && button < 3 && s_mouseUp[button]) return true;
			Touch t;
			return button == 0 && TouchActive(out t) && (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
		}

		public static Vector3 mousePosition
		{
			get
			{
				Touch t;
				if (TouchActive(out t)) return new Vector3(t.position.x, t.position.y, 0f);
				return s_mousePosition;
			}
		}

		public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
		public static bool mousePresent { get { return false; } }

		public static int touchCount { get { return s_touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= s_touches.Length) throw new ArgumentException("Index out of bounds.");
			return s_touches[index];
		}

		public static bool multiTouchEnabled { get; set; } = true;
		public static bool simulateMouseWithTouches { get; set; } = true;
		public static bool touchSupported { get { return true; } }

		public static Vector3 acceleration { get { return s_acceleration; } }
		public static int accelerationEventCount { get { return 0; } }
		public static Gyroscope gyro { get { return s_gyro; } }
		public static bool compensateSensors { get; set; }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.LandscapeLeft; } }
	}
}
