// Stands in for the Unity engine (headless): the engine's inside — registries of objects and
// components, the script lifecycle (Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy by
// reflection), coroutines, SendMessage, end-of-frame Destroy, scene loading and the frame.
// Internal; the host drives it through EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal interface IEngineTicked
	{
		void EngineTick();
	}

	internal static class Engine
	{
		internal static int DeferDepth;
		internal static bool InStep;
		internal static string PendingLevel;

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Component> s_components = new List<Component>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<Component> s_ticked = new List<Component>();
		internal static readonly List<Collider> Colliders = new List<Collider>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();

		sealed class PendingDestroy
		{
			public Object obj;
			public float time;
			public bool timed;
		}
		static readonly List<PendingDestroy> s_destroys = new List<PendingDestroy>();

		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// ------------------------------------------------------------------ registries
		internal static void RegisterGameObject(GameObject go)
		{
			s_objects.Add(go);
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.m_gameObject = go;
			go.m_components.Add(c);
			s_components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) s_behaviours.Add(mb);
			if (c is IEngineTicked) s_ticked.Add(c);
			Collider col = c as Collider;
			if ((object)col != null) Colliders.Add(col);
		}

		static void Compact()
		{
			s_objects.RemoveAll(o => o.m_destroyed);
			s_components.RemoveAll(o => o.m_destroyed);
			s_behaviours.RemoveAll(o => o.m_destroyed);
			s_ticked.RemoveAll(o => o.m_destroyed);
			Colliders.RemoveAll(o => o.m_destroyed);
		}

		// Live scene objects (not assets), in creation order; safe against additions while iterating.
		internal static IEnumerable<GameObject> LiveSceneObjects()
		{
			for (int i = 0; i < s_objects.Count; i++)
			{
				GameObject g = s_objects[i];
				if (g.m_destroyed || g.IsPrefabObject) continue;
				yield return g;
			}
		}

		internal static List<GameObject> SceneObjectsSnapshot()
		{
			return new List<GameObject>(LiveSceneObjects());
		}

		// ------------------------------------------------------------------ finding
		internal static GameObject FindGameObject(string name)
		{
			if (name == null) return null;
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject g in LiveSceneObjects())
					if (g.m_name == name && g.activeInHierarchy) return g;
				return null;
			}
			bool rooted = name.StartsWith("/");
			List<string> parts = new List<string>();
			foreach (string p in name.Split('/')) if (p.Length > 0) parts.Add(p);
			if (parts.Count == 0) return null;
			foreach (GameObject g in LiveSceneObjects())
			{
				if (g.m_name != parts[parts.Count - 1] || !g.activeInHierarchy) continue;
				Transform t = g.m_transform;
				bool ok = true;
				for (int i = parts.Count - 2; i >= 0; i--)
				{
					t = t.m_parent;
					if ((object)t == null || t.m_gameObject.m_name != parts[i]) { ok = false; break; }
				}
				if (ok && rooted && (object)t.m_parent != null) ok = false;
				if (ok) return g;
			}
			return null;
		}

		internal static Object FindObjectOfType(Type type)
		{
			List<Object> all = FindObjectsOfType(type, true);
			return all.Count > 0 ? all[0] : null;
		}

		static List<Object> FindObjectsOfType(Type type, bool firstOnly)
		{
			List<Object> r = new List<Object>();
			if (type == null) return r;
			if (type.IsAssignableFrom(typeof(GameObject)))
			{
				foreach (GameObject g in LiveSceneObjects())
					if (g.activeInHierarchy) { r.Add(g); if (firstOnly) return r; }
				if (type == typeof(GameObject)) return r;
			}
			for (int i = 0; i < s_components.Count; i++)
			{
				Component c = s_components[i];
				if (c.m_destroyed || !type.IsInstanceOfType(c)) continue;
				GameObject g = c.m_gameObject;
				if (g.m_destroyed || g.IsPrefabObject || !g.activeInHierarchy) continue;
				r.Add(c);
				if (firstOnly) return r;
			}
			return r;
		}

		static readonly Dictionary<string, Type> s_typeByName = new Dictionary<string, Type>();

		internal static Type FindTypeByName(string name, Type baseType)
		{
			if (string.IsNullOrEmpty(name)) return null;
			string key = baseType.FullName + "|" + name;
			Type found;
			if (s_typeByName.TryGetValue(key, out found)) return found;
			Type best = null;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = asm.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t == null || !baseType.IsAssignableFrom(t)) continue;
					if (t.FullName == name) { best = t; break; }
					if (t.Name == name && (best == null || string.IsNullOrEmpty(t.Namespace))) best = t;
				}
				if (best != null && best.FullName == name) break;
			}
			s_typeByName[key] = best;
			return best;
		}

		internal static Type FindComponentType(string name) { return FindTypeByName(name, typeof(Component)); }

		// ------------------------------------------------------------------ errors
		internal static void Report(string where, Exception e)
		{
			Console.Error.WriteLine("Exception in " + where + ": " + e);
			EngineLoop.Errors.Add(where + ": " + e.GetType().FullName + ": " + e.Message);
		}

		// ------------------------------------------------------------------ messages
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		// The parameterless method of that name, of any access, nearest in the class chain.
		internal static MethodInfo FindMessage(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!s_messages.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo>();
				s_messages[type] = byName;
			}
			MethodInfo m;
			if (byName.TryGetValue(name, out m)) return m;
			m = null;
			for (Type k = type; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
			{
				m = k.GetMethod(name, AnyInstance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) break;
			}
			byName[name] = m;
			return m;
		}

		static MethodInfo FindMethodWithArgs(Type type, string name, int maxParams)
		{
			for (Type k = type; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
			{
				MethodInfo zero = null;
				foreach (MethodInfo m in k.GetMethods(AnyInstance | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (n == 1 && maxParams >= 1) return m;
					if (n == 0) zero = m;
				}
				if (zero != null) return zero;
			}
			return null;
		}

		static object InvokeMethod(object target, MethodInfo m, object[] args, string where)
		{
			try
			{
				return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Report(where, e);
				return null;
			}
		}

		internal static object CallMessage(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMessage(mb.GetType(), name);
			if (m == null) return null;
			return InvokeMethod(mb, m, null, mb.GetType().Name + "." + name);
		}

		internal static bool SendMessageTo(GameObject go, string methodName, object value)
		{
			if (go.m_destroyed || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb.m_destroyed) continue;
				MethodInfo m = FindMethodWithArgs(mb.GetType(), methodName, 1);
				if (m == null) continue;
				received = true;
				object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
				InvokeMethod(mb, m, args, mb.GetType().Name + "." + methodName);
			}
			return received;
		}

		// ------------------------------------------------------------------ lifecycle
		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent asking for invalid type " + (type == null ? "null" : type.Name));
				return null;
			}
			if (type == typeof(Transform))
			{
				Debug.LogError("Can't add component 'Transform' to " + go.m_name + " because such a component is already added to the game object!");
				return null;
			}
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(type, true);
			}
			catch (TargetInvocationException e)
			{
				Report(type.Name + "..ctor", e.InnerException ?? e);
				return null;
			}
			Attach(go, c);
			if (go.m_lifeActive) ActivateComponent(c);
			return c;
		}

		// Brings an object (and its children) in line with its active state: Awake + OnEnable when it
		// becomes active, OnDisable (and its coroutines stopped) when it stops being active. Asset
		// objects never become active; during a scene build activation waits until the build ends.
		internal static void Sync(GameObject go)
		{
			if (go.m_destroyed) return;
			bool act = go.activeInHierarchy && !go.IsPrefabObject;
			if (act && !go.m_lifeActive && DeferDepth == 0)
			{
				go.m_lifeActive = true;
				foreach (Component c in go.m_components.ToArray())
				{
					if (!go.m_lifeActive || go.m_destroyed) break;
					if (!c.m_destroyed) ActivateComponent(c);
				}
			}
			else if (!act && go.m_lifeActive)
			{
				go.m_lifeActive = false;
				foreach (Component c in go.m_components.ToArray())
					if (!c.m_destroyed) DeactivateComponent(c);
			}
			foreach (Transform child in go.m_transform.m_children.ToArray())
				Sync(child.m_gameObject);
		}

		internal static void SyncAll()
		{
			foreach (GameObject g in s_objects.ToArray())
				if (!g.m_destroyed && (object)g.m_transform.m_parent == null) Sync(g);
		}

		static void ActivateComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null)
			{
				c.OnEngineActivated();
				return;
			}
			if (!mb.m_awake)
			{
				mb.m_awake = true;
				CallMessage(mb, "Awake");
			}
			if (mb.m_destroyed || !mb.m_gameObject.m_lifeActive) return;
			if (mb.m_enabled && !mb.m_onEnabled)
			{
				mb.m_onEnabled = true;
				CallMessage(mb, "OnEnable");
			}
		}

		static void DeactivateComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null)
			{
				c.OnEngineDeactivated();
				return;
			}
			if (mb.m_onEnabled)
			{
				mb.m_onEnabled = false;
				CallMessage(mb, "OnDisable");
			}
			StopCoroutines(mb, co => true);
		}

		internal static void BehaviourEnabledChanged(MonoBehaviour mb)
		{
			if (mb.m_destroyed || (object)mb.m_gameObject == null) return;
			if (!mb.m_gameObject.m_lifeActive || !mb.m_awake) return;
			if (mb.m_enabled && !mb.m_onEnabled)
			{
				mb.m_onEnabled = true;
				CallMessage(mb, "OnEnable");
			}
			else if (!mb.m_enabled && mb.m_onEnabled)
			{
				mb.m_onEnabled = false;
				CallMessage(mb, "OnDisable");
			}
		}

		// ------------------------------------------------------------------ coroutines
		internal static IEnumerator CallCoroutineMethod(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo m = FindMethodWithArgs(mb.GetType(), methodName, 1);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			return InvokeMethod(mb, m, args, mb.GetType().Name + "." + methodName) as IEnumerator;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (mb.m_destroyed) return null;
			GameObject go = mb.m_gameObject;
			if ((object)go == null || !go.activeInHierarchy || go.IsPrefabObject)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (go == null ? "" : go.m_name) + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_owner = mb;
			co.m_stack.Push(routine);
			s_coroutines.Add(co);
			Advance(co);
			return co;
		}

		static string IteratorMethodName(IEnumerator e)
		{
			string n = e.GetType().Name;
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			if (a >= 0 && b > a) return n.Substring(a + 1, b - a - 1);
			return n;
		}

		static void Advance(Coroutine co)
		{
			while (!co.m_done)
			{
				IEnumerator top = co.m_stack.Peek();
				bool has;
				try
				{
					has = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(co.m_owner.GetType().Name + "." + IteratorMethodName(top), e);
					co.m_done = true;
					return;
				}
				if (co.m_done) return;
				if (!has)
				{
					co.m_stack.Pop();
					if (co.m_stack.Count == 0) { co.m_done = true; return; }
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null)
				{
					co.m_stack.Push(nested);
					continue;
				}
				SetWait(co, y);
				return;
			}
		}

		static void SetWait(Coroutine co, object y)
		{
			co.m_yieldFrame = Time.frameCount;
			WaitForSeconds ws = y as WaitForSeconds;
			if (ws != null)
			{
				co.m_wait = Coroutine.Wait.Seconds;
				co.m_resumeTime = Time.time + ws.m_Seconds;
				return;
			}
			// Any other yielded value resumes after one frame here, including WaitForEndOfFrame,
			// WaitForFixedUpdate and another Coroutine. Unity instead waits for a yielded
			// Coroutine to finish, and it resumes WaitForFixedUpdate and WaitForEndOfFrame at
			// their own points in the frame.
			co.m_wait = Coroutine.Wait.NextFrame;
			co.m_resumeFrame = Time.frameCount + 1;
		}

		static bool IsDue(Coroutine co)
		{
			switch (co.m_wait)
			{
				case Coroutine.Wait.NextFrame: return Time.frameCount >= co.m_resumeFrame;
				case Coroutine.Wait.Seconds: return Time.frameCount > co.m_yieldFrame && Time.time >= co.m_resumeTime;
			}
			return false;
		}

		static void RunCoroutines()
		{
			Coroutine[] snap = s_coroutines.ToArray();
			foreach (Coroutine co in snap)
			{
				if (co.m_done) continue;
				if (co.m_owner.m_destroyed) { co.m_done = true; continue; }
				if (IsDue(co)) Advance(co);
			}
			s_coroutines.RemoveAll(c => c.m_done);
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in s_coroutines)
				if (!co.m_done && ReferenceEquals(co.m_owner, mb) && match(co)) co.m_done = true;
		}

		// ------------------------------------------------------------------ destroy
		internal static void ScheduleDestroy(Object obj, float t)
		{
			if ((object)obj == null || obj.m_destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (((object)go != null && go.IsPrefabObject) || ((object)comp != null && (object)comp.m_gameObject != null && comp.m_gameObject.IsPrefabObject))
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			PendingDestroy p = new PendingDestroy();
			p.obj = obj;
			p.timed = t > 0f;
			p.time = Time.time + t;
			s_destroys.Add(p);
		}

		static void ProcessDestroys()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				bool any = false;
				foreach (PendingDestroy p in s_destroys.ToArray())
				{
					if (p.timed && Time.time < p.time) continue;
					s_destroys.Remove(p);
					DestroyNow(p.obj);
					any = true;
				}
				if (!any) break;
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_destroyed) return;
			GameObject go = obj as GameObject;
			if ((object)go != null) { DestroyGameObject(go); return; }
			if (obj is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
				return;
			}
			Component c = obj as Component;
			if ((object)c != null) { DestroyComponent(c); return; }
			obj.m_destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			foreach (Transform t in go.m_transform.SelfAndDescendants()) all.Add(t.m_gameObject);
			foreach (GameObject g in all)
			{
				if (!g.m_lifeActive) continue;
				g.m_lifeActive = false;
				foreach (Component c in g.m_components.ToArray())
					if (!c.m_destroyed) DeactivateComponent(c);
			}
			foreach (GameObject g in all)
			{
				foreach (Component c in g.m_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb != null && mb.m_awake && !mb.m_destroyed) CallMessage(mb, "OnDestroy");
				}
			}
			Transform tr = go.m_transform;
			if ((object)tr.m_parent != null)
			{
				tr.m_parent.m_children.Remove(tr);
				tr.m_parent = null;
			}
			foreach (GameObject g in all)
			{
				g.m_destroyed = true;
				foreach (Component c in g.m_components)
				{
					c.m_destroyed = true;
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb != null) StopCoroutines(mb, co => true);
				}
			}
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				if (mb.m_onEnabled)
				{
					mb.m_onEnabled = false;
					CallMessage(mb, "OnDisable");
				}
				StopCoroutines(mb, co => true);
				if (mb.m_awake) CallMessage(mb, "OnDestroy");
			}
			else c.OnEngineDeactivated();
			if ((object)c.m_gameObject != null) c.m_gameObject.m_components.Remove(c);
			c.m_destroyed = true;
		}

		// ------------------------------------------------------------------ scenes and frames
		internal static void LoadScene(string name)
		{
			foreach (GameObject g in s_objects.ToArray())
			{
				if (g.m_destroyed || (object)g.m_transform.m_parent != null) continue;
				if (g.m_prefabRoot || g.m_dontDestroy) continue;
				DestroyGameObject(g);
			}
			s_destroys.RemoveAll(p => p.obj.m_destroyed);
			Application.s_loadedLevelName = name;
			Time.s_levelLoadTime = Time.s_time;
			DeferDepth++;
			try
			{
				if (EngineLoop.SceneBuilder != null) EngineLoop.SceneBuilder(name);
			}
			finally
			{
				DeferDepth--;
			}
			if (DeferDepth == 0) SyncAll();
		}

		static void RunStarts()
		{
			for (int round = 0; round < 100; round++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in s_behaviours.ToArray())
				{
					if (mb.m_destroyed || mb.m_started || !mb.m_awake || !mb.m_enabled) continue;
					if (!mb.m_gameObject.m_lifeActive) continue;
					mb.m_started = true;
					any = true;
					IEnumerator routine = CallMessage(mb, "Start") as IEnumerator;
					if (routine != null && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy) StartCoroutine(mb, routine);
				}
				if (!any) break;
			}
		}

		static void RunMessage(string name)
		{
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
			{
				if (mb.m_destroyed || !mb.m_started || !mb.m_enabled || !mb.m_gameObject.m_lifeActive) continue;
				if (FindMessage(mb.GetType(), name) == null) continue;
				CallMessage(mb, name);
			}
		}

		static void TickEngineComponents()
		{
			foreach (Component c in s_ticked.ToArray())
			{
				if (c.m_destroyed || !c.m_gameObject.m_lifeActive) continue;
				Behaviour b = c as Behaviour;
				if ((object)b != null && !b.m_enabled) continue;
				try
				{
					((IEngineTicked)c).EngineTick();
				}
				catch (Exception e)
				{
					Report(c.GetType().Name + ".Update", e);
				}
			}
		}

		/// <summary>
		/// No physics step runs in this frame. Rigidbodies are never moved, and OnCollision or
		/// OnTrigger messages are never sent, unlike in Unity.
		/// </summary>
		internal static void Step()
		{
			if (InStep) throw new InvalidOperationException("EngineLoop.Step called from inside a frame");
			InStep = true;
			try
			{
				Time.Advance(EngineLoop.FrameTime);
				Input.BeginFrame();
				Compact();
				RunStarts();
				// FixedUpdate runs exactly once per frame here, before Update. Unity runs it zero
				// or more times a frame on its own fixed timestep.
				RunMessage("FixedUpdate");
				RunMessage("Update");
				RunCoroutines();
				TickEngineComponents();
				RunMessage("LateUpdate");
				ProcessDestroys();
				if (PendingLevel != null)
				{
					string level = PendingLevel;
					PendingLevel = null;
					LoadScene(level);
				}
			}
			finally
			{
				InStep = false;
			}
		}

		internal static void ResetAll()
		{
			foreach (GameObject g in s_objects)
			{
				g.m_destroyed = true;
				foreach (Component c in g.m_components) c.m_destroyed = true;
			}
			s_objects.Clear();
			s_components.Clear();
			s_behaviours.Clear();
			s_ticked.Clear();
			Colliders.Clear();
			s_coroutines.Clear();
			s_destroys.Clear();
			DeferDepth = 0;
			InStep = false;
			PendingLevel = null;
		}
	}
}
