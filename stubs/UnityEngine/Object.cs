// Stands in for the Unity engine (headless): UnityEngine.Object with Unity's "fake null" (a
// destroyed object compares equal to null and converts to false), names, Destroy at the end of the
// frame, DontDestroyOnLoad, FindObjectOfType and Instantiate.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Only this flag exists here. Unity's HideFlags has more members, and its HideInHierarchy is
	/// also 1.
	/// </summary>
	[Flags]
	public enum HideFlags
	{
		HideInHierarchy = 1,
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Object
	{
		static int s_nextId;
		internal int m_instanceId;
		internal bool m_destroyed;
		internal string m_name = "";

		public Object()
		{
			m_instanceId = NewInstanceId();
		}

		internal static int NewInstanceId() { return ++s_nextId; }

		public string name
		{
			get { return GetObjectName(); }
			set { SetObjectName(value); }
		}

		internal virtual string GetObjectName() { return m_name; }
		internal virtual void SetObjectName(string value) { m_name = value ?? ""; }

		public HideFlags hideFlags { get; set; }

		internal void ThrowIfDestroyed()
		{
			if (m_destroyed)
				throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.\nYour script should either check if it is null or you should not destroy the object.");
		}

		static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn && yn) return true;
			if (xn || yn) return false;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && o == null) return false;
			return this == o;
		}

		public override int GetHashCode() { return m_instanceId; }

		public override string ToString()
		{
			if (m_destroyed) return "null";
			return name + " (" + GetType().FullName + ")";
		}

		// A plain asset clone (Material, Texture...): a shallow copy with its own identity.
		internal virtual Object CloneAsset()
		{
			Object c = (Object)MemberwiseClone();
			c.m_instanceId = NewInstanceId();
			c.m_destroyed = false;
			return c;
		}

		public static void Destroy(Object obj) { Engine.ScheduleDestroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.ScheduleDestroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null)
			{
				Component c = target as Component;
				if ((object)c != null) go = c.m_gameObject;
			}
			if ((object)go == null) return;
			go.RootObject().m_dontDestroy = true;
		}

		public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original, false, Vector3.zero, Quaternion.identity); }
	}
}
