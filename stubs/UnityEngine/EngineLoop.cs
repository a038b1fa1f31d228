// Stands in for the Unity engine (headless): not a Unity class — the handle the host and the tests
// drive the engine with (reset, scene loading, frames, prefabs, resources, input feed, errors).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		// Every frame advances the clocks by this (game time scaled by Time.timeScale).
		public const float FrameTime = 1f / 45f;

		// Set by the host: builds a scene's objects by name.
		public static Action<string> SceneBuilder;

		// Exceptions caught from script callbacks ("Type.Method: ExceptionType: message").
		public static List<string> Errors { get; } = new List<string>();

		// Set by Application.Quit.
		public static bool QuitRequested { get; set; }

		// A fresh engine: no objects, clocks at 0, PlayerPrefs loaded from <persistentDataPath>/prefs/.
		public static void Reset(string persistentDataPath, string streamingAssetsPath)
		{
			Engine.ResetAll();
			Errors.Clear();
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			Random.Reset();
			Resources.Reset();
			Application.SetPaths(persistentDataPath, streamingAssetsPath);
			Application.s_loadedLevelName = "";
			PlayerPrefs.Load();
		}

		// Destroys the scene's objects (not DontDestroyOnLoad ones nor prefabs), sets
		// Application.loadedLevelName, calls SceneBuilder(name) with Awake/OnEnable deferred until it
		// returns, then Awake+OnEnable of every active new object.
		public static void LoadScene(string name) { Engine.LoadScene(name); }

		// One frame: pending Starts, FixedUpdate, Update, coroutines, animators and agents,
		// LateUpdate, end-of-frame Destroy, pending scene load.
		public static void Step() { Engine.Step(); }

		// Step() for that much game time: ceil(seconds / FrameTime) frames.
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / (double)FrameTime - 1e-4);
			for (int i = 0; i < frames; i++) Step();
		}

		// An asset object: never updated, never found by Find/FindObjectOfType/FindGameObjectWithTag,
		// survives scene loads; Object.Instantiate clones it (the clone is a live scene object).
		public static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name, false);
			go.m_prefabRoot = true;
			return go;
		}

		public static GameObject NewPrefab(string name, params Type[] components)
		{
			GameObject go = NewPrefab(name);
			if (components != null)
				foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		// A child object made under parent (an asset child when parent is a prefab object: no lifecycle).
		public static GameObject NewPrefabChild(GameObject parent, string name, params Type[] components)
		{
			GameObject go = new GameObject(name, false);
			go.m_transform.SetParent(parent == null ? null : parent.m_transform, false);
			if (!go.IsPrefabObject) Engine.Sync(go);
			if (components != null)
				foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		// What Resources.Load(path) returns (a null asset: the path is missing, Load gives null).
		public static void RegisterResource(string path, Object asset) { Resources.Register(path, asset); }

		// The live scene objects (active or not), in creation order.
		public static IEnumerable<GameObject> SceneObjects { get { return Engine.SceneObjectsSnapshot(); } }

		// Input for the next frame: a key press lasts exactly one frame (GetKeyDown); touches last one
		// frame.
		public static void PressKey(KeyCode key) { Input.FeedKey(key); }
		public static void SetTouches(params Touch[] touches) { Input.FeedTouches(touches); }
	}
}
