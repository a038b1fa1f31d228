// Stands in for the Unity engine (headless): GameObject — name, tag, layer, active flags with the
// lifecycle they trigger, components (Add/Get family; Add also by type name), Find by name/path
// and by tag (active scene objects only), SendMessage, the Unity 4 shortcuts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;
		internal string m_tag = "Untagged";
		internal int m_layer;
		internal bool m_prefabRoot;
		internal bool m_dontDestroy;
		// True while the lifecycle treats the object as active (its behaviours were awakened/enabled).
		internal bool m_lifeActive;

		public GameObject(string name)
		{
			m_name = name ?? "";
			Init(Engine.DeferDepth == 0);
		}

		// For clones and prefabs: an object whose lifecycle starts later (or never).
		internal GameObject(string name, bool lifeActive)
		{
			m_name = name ?? "";
			Init(lifeActive);
		}

		void Init(bool lifeActive)
		{
			m_transform = new Transform();
			Engine.Attach(this, m_transform);
			m_lifeActive = lifeActive;
			Engine.RegisterGameObject(this);
		}

		internal GameObject RootObject()
		{
			Transform t = m_transform;
			while ((object)t.m_parent != null) t = t.m_parent;
			return t.m_gameObject;
		}

		// An asset (prefab) object: the root was made by EngineLoop.NewPrefab.
		internal bool IsPrefabObject { get { return RootObject().m_prefabRoot; } }

		public Transform transform { get { ThrowIfDestroyed(); return m_transform; } }
		public GameObject gameObject { get { return this; } }

		public int layer
		{
			get { return m_layer; }
			set
			{
				if (value < 0 || value > 31) { Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]"); return; }
				m_layer = value;
			}
		}

		public string tag
		{
			get { return m_tag; }
			// Any string is accepted here, and null or empty becomes "Untagged"; Unity throws a
			// UnityException when a tag not defined in the tag manager is assigned.
			set { m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform t = m_transform;
				while ((object)t != null)
				{
					if (!t.m_gameObject.m_activeSelf) return false;
					t = t.m_parent;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			ThrowIfDestroyed();
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			Engine.Sync(this);
		}

		// ---- components ----
		public Component AddComponent(Type componentType)
		{
			ThrowIfDestroyed();
			return Engine.AddComponent(this, componentType);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type t = Engine.FindComponentType(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: Can't add component because class '" + className + "' doesn't exist!");
				return null;
			}
			return AddComponent(t);
		}

		public Component GetComponent(Type type)
		{
			ThrowIfDestroyed();
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>()
		{
			List<T> r = new List<T>();
			foreach (Component c in m_components)
				if (!c.m_destroyed && c is T) r.Add((T)(object)c);
			return r.ToArray();
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			foreach (Transform t in m_transform.SelfAndDescendants())
			{
				GameObject g = t.m_gameObject;
				if (!includeInactive && !g.activeInHierarchy) continue;
				foreach (Component c in g.m_components)
					if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }

		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> r = new List<Component>();
			foreach (Transform t in m_transform.SelfAndDescendants())
			{
				GameObject g = t.m_gameObject;
				if (!includeInactive && !g.activeInHierarchy) continue;
				foreach (Component c in g.m_components)
					if (!c.m_destroyed && type.IsInstanceOfType(c)) r.Add(c);
			}
			return r.ToArray();
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			Component[] cs = GetComponentsInChildren(typeof(T), includeInactive);
			T[] r = new T[cs.Length];
			for (int i = 0; i < cs.Length; i++) r[i] = (T)(object)cs[i];
			return r;
		}

		public Component GetComponentInParent(Type type)
		{
			Transform t = m_transform;
			while ((object)t != null)
			{
				GameObject g = t.m_gameObject;
				if (g.activeInHierarchy)
					foreach (Component c in g.m_components)
						if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
				t = t.m_parent;
			}
			return null;
		}

		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		// ---- Unity 4 shortcuts ----
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// The options argument is ignored here; in Unity it decides whether a message with no
		/// receiver logs an error.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessageTo(this, methodName, null); }

		// ---- finding ----
		public static GameObject Find(string name) { return Engine.FindGameObject(name); }

		/// <summary>
		/// A tag that no active object carries gives null in this stub; Unity throws a
		/// UnityException when the tag is not defined in the tag manager.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Engine.LiveSceneObjects())
				if (g.m_tag == tag && g.activeInHierarchy) return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject g in Engine.LiveSceneObjects())
				if (g.m_tag == tag && g.activeInHierarchy) r.Add(g);
			return r.ToArray();
		}
	}
}
