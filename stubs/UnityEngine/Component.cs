// Stands in for the Unity engine (headless): Component and Behaviour — the owning gameObject,
// transform, tag, name, enabled, the GetComponent family and the Unity 4 shortcuts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { ThrowIfDestroyed(); return m_gameObject; } }
		public Transform transform { get { ThrowIfDestroyed(); return m_gameObject.m_transform; } }

		internal override string GetObjectName() { return (object)m_gameObject != null ? m_gameObject.m_name : m_name; }
		internal override void SetObjectName(string value)
		{
			if ((object)m_gameObject != null) m_gameObject.m_name = value ?? ""; else m_name = value ?? "";
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		// Engine components copy their whole state when their object is instantiated; the clone
		// then fixes what must not be shared (lists, play state) and remaps references.
		internal virtual Component CloneEngineComponent()
		{
			Component c = (Component)MemberwiseClone();
			c.m_instanceId = NewInstanceId();
			c.m_destroyed = false;
			c.m_gameObject = null;
			return c;
		}

		internal virtual void OnCloned(Component original, Dictionary<Object, Object> map) { }

		// Engine components' reaction to their object becoming active/inactive for the lifecycle.
		internal virtual void OnEngineActivated() { }
		internal virtual void OnEngineDeactivated() { }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				OnEnabledChanged();
			}
		}

		internal virtual void OnEnabledChanged() { }
	}
}
