// Stands in for the Unity engine (headless): GameObject — name, tag, layer, active flags with the
// lifecycle they trigger, components (Add/Get family, by type or by type name), Find by name/path
// and by tag (active scene objects only), SendMessage/BroadcastMessage, the Unity 4 shortcuts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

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
		internal int m_createOrder;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			m_name = name ?? "";
			Init(Engine.DeferDepth == 0);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			if (components != null)
				foreach (Type t in components) AddComponent(t);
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
			set { m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		public bool CompareTag(string tag) { return m_tag == tag; }

		public bool isStatic { get; set; }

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

		[Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			ThrowIfDestroyed();
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			Engine.Sync(this);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in m_transform.SelfAndDescendants()) t.m_gameObject.m_activeSelf = state;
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

		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && Engine.TypeMatchesName(c.GetType(), type)) return c;
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> r = new List<Component>();
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) r.Add(c);
			return r.ToArray();
		}

		public T[] GetComponents<T>()
		{
			List<T> r = new List<T>();
			foreach (Component c in m_components)
				if (!c.m_destroyed && c is T) r.Add((T)(object)c);
			return r.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			results.AddRange(GetComponents<T>());
		}

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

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
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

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

		public Component[] GetComponentsInParent(Type type) { return GetComponentsInParent(type, false); }

		public Component[] GetComponentsInParent(Type type, bool includeInactive)
		{
			List<Component> r = new List<Component>();
			Transform t = m_transform;
			while ((object)t != null)
			{
				GameObject g = t.m_gameObject;
				if (includeInactive || g.activeInHierarchy)
					foreach (Component c in g.m_components)
						if (!c.m_destroyed && type.IsInstanceOfType(c)) r.Add(c);
				t = t.m_parent;
			}
			return r.ToArray();
		}

		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }

		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			Component[] cs = GetComponentsInParent(typeof(T), includeInactive);
			T[] r = new T[cs.Length];
			for (int i = 0; i < cs.Length; i++) r[i] = (T)(object)cs[i];
			return r;
		}

		// ---- Unity 4 shortcuts ----
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		// ---- messages ----
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Engine.SendMessageTo(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			Transform t = m_transform;
			while ((object)t != null)
			{
				received |= Engine.SendMessageTo(t.m_gameObject, methodName, value);
				t = t.m_parent;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = false;
			foreach (Transform t in m_transform.SelfAndDescendants())
				received |= Engine.SendMessageTo(t.m_gameObject, methodName, parameter);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		// ---- finding ----
		public static GameObject Find(string name) { return Engine.FindGameObject(name); }

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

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

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			MeshFilter mf = go.AddComponent<MeshFilter>();
			go.AddComponent<MeshRenderer>();
			Mesh mesh = new Mesh();
			mesh.name = type.ToString();
			switch (type)
			{
				case PrimitiveType.Cube:
					mesh.bounds = new Bounds(Vector3.zero, Vector3.one);
					go.AddComponent<BoxCollider>();
					break;
				case PrimitiveType.Sphere:
					mesh.bounds = new Bounds(Vector3.zero, Vector3.one);
					go.AddComponent<SphereCollider>();
					break;
				case PrimitiveType.Capsule:
				case PrimitiveType.Cylinder:
					mesh.bounds = new Bounds(Vector3.zero, new Vector3(1f, 2f, 1f));
					go.AddComponent<CapsuleCollider>();
					break;
				case PrimitiveType.Plane:
					mesh.bounds = new Bounds(Vector3.zero, new Vector3(10f, 0f, 10f));
					mf.sharedMesh = mesh;
					go.AddComponent<MeshCollider>().sharedMesh = mesh;
					break;
				case PrimitiveType.Quad:
					mesh.bounds = new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f));
					mf.sharedMesh = mesh;
					go.AddComponent<MeshCollider>().sharedMesh = mesh;
					break;
			}
			mf.sharedMesh = mesh;
			return go;
		}
	}
}
