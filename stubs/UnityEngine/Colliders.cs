// Stands in for the Unity engine (headless): colliders (box, capsule) with real ray and
// swept-sphere tests in world space, Rigidbody (state only: no simulation), Collision, LayerMask.
using System;

namespace UnityEngine
{
	public enum ForceMode { Impulse = 1 }
	public enum RigidbodyInterpolation { Interpolate = 1 }

	public struct LayerMask
	{
		int m_Mask;

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
	}

	public class Collider : Component
	{
		internal bool m_enabled = true;

		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; (object)t != null; t = t.m_parent)
				{
					Rigidbody rb = t.m_gameObject.GetComponent<Rigidbody>();
					if ((object)rb != null) return rb;
				}
				return null;
			}
		}

		// World-space axis-aligned bounds.
		public Bounds bounds
		{
			get
			{
				Bounds local = LocalBox();
				Transform t = m_gameObject.m_transform;
				Vector3 c = local.center, e = local.extents;
				Bounds b = new Bounds(t.TransformPoint(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(t.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				return b;
			}
		}

		internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.zero); }

		// Sweeps a sphere of the given radius (0 = a ray) from origin along the unit direction;
		// true with the travelled distance, the contact point and the surface normal. A sweep that
		// starts inside the shape finds nothing, as in Unity.
		internal virtual bool Sweep(Vector3 origin, Vector3 dir, float radius, out float distance, out Vector3 point, out Vector3 normal)
		{
			distance = 0f; point = Vector3.zero; normal = Vector3.zero;
			return false;
		}

		// The nearest point of the shape to a world point (the point itself when inside).
		internal virtual Vector3 ClosestPoint(Vector3 p) { return bounds.ClosestPoint(p); }

		// Box sweep in the collider's local space (exact for any affine transform on rays; the sphere
		// radius is converted per axis, so a swept sphere meets the box's corners as a box would).
		internal bool SweepLocalBox(Bounds box, Vector3 origin, Vector3 dir, float radius, out float distance, out Vector3 point, out Vector3 normal)
		{
			distance = 0f; point = Vector3.zero; normal = Vector3.zero;
			Transform t = m_gameObject.m_transform;
			Vector3 s = t.lossyScale;
			Vector3 grow = new Vector3(
				s.x == 0f ? 0f : radius / Math.Abs(s.x),
				s.y == 0f ? 0f : radius / Math.Abs(s.y),
				s.z == 0f ? 0f : radius / Math.Abs(s.z));
			Vector3 min = box.min - grow, max = box.max + grow;
			Vector3 o = t.InverseTransformPoint(origin);
			Vector3 d = t.InverseTransformVector(dir);
			double tEnter = double.NegativeInfinity, tExit = double.PositiveInfinity;
			int axis = -1;
			float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-12)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				double t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				float sgn = -1f;
				if (t1 > t2) { double tmp = t1; t1 = t2; t2 = tmp; sgn = 1f; }
				if (t1 > tEnter) { tEnter = t1; axis = i; sign = sgn; }
				if (t2 < tExit) tExit = t2;
			}
			if (tEnter > tExit || tExit < 0 || axis < 0) return false;
			if (tEnter < 0) return false;
			Vector3 ln = Vector3.zero;
			ln[axis] = sign;
			normal = t.TransformNormal(ln).normalized;
			distance = (float)tEnter;
			point = origin + dir * distance - normal * radius;
			return true;
		}

		internal Vector3 ClosestPointLocalBox(Bounds box, Vector3 p)
		{
			Transform t = m_gameObject.m_transform;
			Vector3 lp = t.InverseTransformPoint(p);
			return t.TransformPoint(box.ClosestPoint(lp));
		}

		internal static bool SweepSphere(Vector3 center, float r, Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			distance = 0f; normal = Vector3.zero;
			Vector3 m = origin - center;
			float b = Vector3.Dot(m, dir);
			float c = Vector3.Dot(m, m) - r * r;
			if (c <= 0f) return false;
			if (b > 0f) return false;
			float disc = b * b - c;
			if (disc < 0f) return false;
			float tt = -b - (float)Math.Sqrt(disc);
			if (tt < 0f) return false;
			distance = tt;
			normal = ((origin + dir * tt) - center).normalized;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;

		internal override Bounds LocalBox() { return new Bounds(center, size); }

		internal override bool Sweep(Vector3 origin, Vector3 dir, float radius, out float distance, out Vector3 point, out Vector3 normal)
		{
			return SweepLocalBox(new Bounds(center, size), origin, dir, radius, out distance, out point, out normal);
		}

		internal override Vector3 ClosestPoint(Vector3 p) { return ClosestPointLocalBox(new Bounds(center, size), p); }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;

		internal override Bounds LocalBox()
		{
			Vector3 size = Vector3.one * radius * 2f;
			size[Mathf.Clamp(direction, 0, 2)] = Math.Max(height, radius * 2f);
			return new Bounds(center, size);
		}

		// The world segment and radius of the capsule.
		void World(out Vector3 p0, out Vector3 p1, out float r)
		{
			Transform t = m_gameObject.m_transform;
			Vector3 s = t.lossyScale;
			int dir = Mathf.Clamp(direction, 0, 2);
			Vector3 axisLocal = Vector3.zero;
			axisLocal[dir] = 1f;
			Vector3 axis = t.TransformDirection(axisLocal).normalized;
			float axisScale = Math.Abs(s[dir]);
			float radial = 0f;
			for (int i = 0; i < 3; i++) if (i != dir) radial = Math.Max(radial, Math.Abs(s[i]));
			r = radius * radial;
			float half = Math.Max(0f, height * axisScale * 0.5f - r);
			Vector3 c = t.TransformPoint(center);
			p0 = c - axis * half;
			p1 = c + axis * half;
		}

		static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float len2 = ab.sqrMagnitude;
			if (len2 < 1e-12f) return a;
			float tt = Mathf.Clamp01(Vector3.Dot(p - a, ab) / len2);
			return a + ab * tt;
		}

		internal override bool Sweep(Vector3 origin, Vector3 dir, float sweepRadius, out float distance, out Vector3 point, out Vector3 normal)
		{
			Vector3 p0, p1; float r;
			World(out p0, out p1, out r);
			float R = r + sweepRadius;
			distance = 0f; point = Vector3.zero; normal = Vector3.zero;
			if ((origin - ClosestOnSegment(p0, p1, origin)).sqrMagnitude <= R * R) return false;
			float best = float.PositiveInfinity;
			Vector3 bestN = Vector3.zero;
			Vector3 ab = p1 - p0;
			float len = ab.magnitude;
			if (len > 1e-6f)
			{
				Vector3 a = ab / len;
				Vector3 m = origin - p0;
				Vector3 mPerp = m - a * Vector3.Dot(m, a);
				Vector3 dPerp = dir - a * Vector3.Dot(dir, a);
				float A = Vector3.Dot(dPerp, dPerp);
				if (A > 1e-12f)
				{
					float B = 2f * Vector3.Dot(mPerp, dPerp);
					float C = Vector3.Dot(mPerp, mPerp) - R * R;
					float disc = B * B - 4f * A * C;
					if (disc >= 0f)
					{
						float tt = (-B - (float)Math.Sqrt(disc)) / (2f * A);
						if (tt >= 0f)
						{
							Vector3 hit = origin + dir * tt;
							float s = Vector3.Dot(hit - p0, a);
							if (s >= 0f && s <= len)
							{
								best = tt;
								bestN = (hit - (p0 + a * s)).normalized;
							}
						}
					}
				}
			}
			float ts; Vector3 ns;
			if (SweepSphere(p0, R, origin, dir, out ts, out ns) && ts < best) { best = ts; bestN = ns; }
			if (SweepSphere(p1, R, origin, dir, out ts, out ns) && ts < best) { best = ts; bestN = ns; }
			if (float.IsPositiveInfinity(best)) return false;
			distance = best;
			normal = bestN;
			point = origin + dir * best - bestN * sweepRadius;
			return true;
		}

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 p0, p1; float r;
			World(out p0, out p1, out r);
			Vector3 c = ClosestOnSegment(p0, p1, p);
			Vector3 d = p - c;
			return d.magnitude <= r ? p : c + d.normalized * r;
		}
	}

	/// <summary>
	/// Holds state only and nothing moves it. Unlike Unity, no simulation step ever applies
	/// velocity, gravity or drag to the object's transform.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }

		/// <summary>
		/// Only ForceMode.Impulse is handled; any other mode leaves velocity unchanged. The impulse
		/// changes velocity at once here, while Unity applies forces during its next physics step.
		/// A mass of zero or below counts as 1, so a force of (2,0,0) on such a body adds (2,0,0).
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			float m = mass <= 0f ? 1f : mass;
			switch (mode)
			{
				case ForceMode.Impulse: velocity += force / m; break;
			}
		}
	}

	/// <summary>
	/// Carries no data in this stub; Unity's Collision holds the other collider, the contact points
	/// and the relative velocity.
	/// </summary>
	public class Collision
	{
	}
}
