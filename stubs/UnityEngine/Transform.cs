// Stands in for the Unity engine (headless): Transform — the object tree and real transform math
// (local/world position, rotation, scale; parent changes keep the world pose; Find by name or
// "a/b" path; Rotate/LookAt; point and direction conversions).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable
	{
		internal Vector3 m_localPosition = Vector3.zero;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		internal Transform() { }

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			List<Transform> r = new List<Transform>();
			Collect(this, r);
			return r;
		}

		static void Collect(Transform t, List<Transform> r)
		{
			r.Add(t);
			foreach (Transform c in t.m_children) Collect(c, r);
		}

		// ---- local pose ----
		public Vector3 localPosition
		{
			get { ThrowIfDestroyed(); return m_localPosition; }
			set { ThrowIfDestroyed(); m_localPosition = value; }
		}

		public Quaternion localRotation
		{
			get { ThrowIfDestroyed(); return m_localRotation; }
			set { ThrowIfDestroyed(); m_localRotation = Quaternion.NormalizeSafe(value); }
		}

		public Vector3 localScale
		{
			get { ThrowIfDestroyed(); return m_localScale; }
			set { ThrowIfDestroyed(); m_localScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		// ---- world pose ----
		public Vector3 position
		{
			get { ThrowIfDestroyed(); return (object)m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { ThrowIfDestroyed(); m_localPosition = (object)m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { ThrowIfDestroyed(); return WorldRotation(); }
			set
			{
				ThrowIfDestroyed();
				Quaternion q = Quaternion.NormalizeSafe(value);
				m_localRotation = (object)m_parent == null ? q : Quaternion.NormalizeSafe(Quaternion.Inverse(m_parent.WorldRotation()) * q);
			}
		}

		internal Quaternion WorldRotation()
		{
			return (object)m_parent == null ? m_localRotation : m_parent.WorldRotation() * m_localRotation;
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get
			{
				ThrowIfDestroyed();
				// This multiplies the scales axis by axis and ignores rotation. Unity derives
				// lossyScale from the world matrix, so a rotated child under a non-uniformly
				// scaled parent reads differently there.
				return (object)m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale);
			}
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		// ---- conversions ----
		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, position);
			return (object)m_parent == null ? p : m_parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = (object)m_parent == null ? position : m_parent.InverseTransformPoint(position);
			p = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
			return DivideByScale(p, m_localScale);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public Vector3 InverseTransformVector(Vector3 vector)
		{
			Vector3 v = (object)m_parent == null ? vector : m_parent.InverseTransformVector(vector);
			return DivideByScale(Quaternion.Inverse(m_localRotation) * v, m_localScale);
		}

		// A local surface normal in world space (inverse transpose of the scale-rotation chain).
		internal Vector3 TransformNormal(Vector3 n)
		{
			Vector3 v = m_localRotation * DivideByScale(n, m_localScale);
			return (object)m_parent == null ? v : m_parent.TransformNormal(v);
		}

		static Vector3 DivideByScale(Vector3 p, Vector3 s)
		{
			// An axis with zero scale gives 0 here instead of infinity or NaN.
			return new Vector3(s.x == 0f ? 0f : p.x / s.x, s.y == 0f ? 0f : p.y / s.y, s.z == 0f ? 0f : p.z / s.z);
		}

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) localRotation = m_localRotation * q;
			else rotation = q * rotation;
		}

		public void LookAt(Transform target) { LookAt(target, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp)
		{
			if ((object)target != null) LookAt(target.position, worldUp);
		}
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude < 1e-12f) return;
			rotation = Quaternion.LookRotation(d, worldUp);
		}

		// ---- hierarchy ----
		public Transform parent
		{
			get { ThrowIfDestroyed(); return m_parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			ThrowIfDestroyed();
			if ((object)newParent != null && newParent.m_destroyed) newParent = null;
			if (ReferenceEquals(newParent, m_parent)) return;
			for (Transform t = newParent; (object)t != null; t = t.m_parent)
			{
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot set the parent of " + name + " to itself or one of its children.");
					return;
				}
			}
			Vector3 wp = Vector3.zero, ws = Vector3.one;
			Quaternion wr = Quaternion.identity;
			if (worldPositionStays)
			{
				wp = position;
				wr = WorldRotation();
				ws = lossyScale;
			}
			if ((object)m_parent != null) m_parent.m_children.Remove(this);
			m_parent = newParent;
			if ((object)newParent != null) newParent.m_children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = (object)m_parent == null ? Vector3.one : m_parent.lossyScale;
				m_localScale = new Vector3(ps.x == 0f ? ws.x : ws.x / ps.x, ps.y == 0f ? ws.y : ws.y / ps.y, ps.z == 0f ? ws.z : ws.z / ps.z);
			}
			Engine.Sync(m_gameObject);
		}

		public int childCount { get { return m_children.Count; } }

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_children.Count) throw new UnityException("Transform child out of bounds");
			return m_children[index];
		}

		public Transform Find(string name)
		{
			if (name == null) return null;
			Transform cur = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in cur.m_children)
					if (c.m_gameObject.m_name == part) { next = c; break; }
				if ((object)next == null) return null;
				cur = next;
			}
			return cur;
		}

		public Transform FindChild(string name) { return Find(name); }

		// This transform, or one of its parents, is parent.
		public bool IsChildOf(Transform parent)
		{
			for (Transform t = this; (object)t != null; t = t.m_parent)
				if ((object)t == (object)parent) return true;
			return false;
		}

		// Like Unity's: walks the live child list by index.
		public IEnumerator GetEnumerator() { return new ChildEnumerator(this); }

		sealed class ChildEnumerator : IEnumerator
		{
			readonly Transform m_outer;
			int m_index = -1;
			public ChildEnumerator(Transform outer) { m_outer = outer; }
			public object Current { get { return m_outer.GetChild(m_index); } }
			public bool MoveNext() { return ++m_index < m_outer.childCount; }
			public void Reset() { m_index = -1; }
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
