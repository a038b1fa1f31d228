// Stands in for the Unity engine (headless): colliders (box, sphere, capsule; a mesh collider as the
// box of its mesh bounds) with real ray and swept-sphere tests in world space, Rigidbody (state
// only: no simulation), Collision, PhysicMaterial, LayerMask.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
	public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public enum PhysicMaterialCombine { Average = 0, Multiply = 1, Minimum = 2, Maximum = 3 }

	public class PhysicMaterial : Object
	{
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { m_name = name; }
		public float dynamicFriction { get; set; } = 0.6f;
		public float staticFriction { get; set; } = 0.6f;
		public float bounciness { get; set; }
		public PhysicMaterialCombine frictionCombine { get; set; }
		public PhysicMaterialCombine bounceCombine { get; set; }
	}

	public struct LayerMask
	{
		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

		static readonly string[] s_names = new string[32];

		static LayerMask()
		{
			s_names[0] = "Default";
			s_names[1] = "TransparentFX";
			s_names[2] = "Ignore Raycast";
			s_names[4] = "Water";
			s_names[5] = "UI";
		}

		// Names the host gives to user layers 8..31 (Unity's tag manager).
		internal static void SetLayerName(int layer, string name) { s_names[layer] = name; }

		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? (s_names[layer] ?? "") : ""; }

		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < 32; i++) if (s_names[i] == layerName) return i;
			return -1;
		}

		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames)
			{
				int l = NameToLayer(n);
				if (l >= 0) m |= 1 << l;
			}
			return m;
		}
	}

	public class Collider : Component
	{
		internal bool m_enabled = true;

		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
		public bool isTrigger { get; set; }
		public PhysicMaterial material { get; set; }
		public PhysicMaterial sharedMaterial { get { return material; } set { material = value; } }
		public float contactOffset { get; set; }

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

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float d; Vector3 p, n;
			if (!Sweep(ray.origin, ray.direction, 0f, out d, out p, out n) || d > maxDistance) return false;
			hitInfo = new RaycastHit(this, d, p, n);
			return true;
		}

		public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }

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
		public Vector3 extents { get { return size * 0.5f; } set { size = value * 2f; } }

		internal override Bounds LocalBox() { return new Bounds(center, size); }

		internal override bool Sweep(Vector3 origin, Vector3 dir, float radius, out float distance, out Vector3 point, out Vector3 normal)
		{
			return SweepLocalBox(new Bounds(center, size), origin, dir, radius, out distance, out point, out normal);
		}

		internal override Vector3 ClosestPoint(Vector3 p) { return ClosestPointLocalBox(new Bounds(center, size), p); }
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
		public bool smoothSphereCollisions { get; set; }

		internal override Bounds LocalBox() { return sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.zero); }

		internal override bool Sweep(Vector3 origin, Vector3 dir, float radius, out float distance, out Vector3 point, out Vector3 normal)
		{
			if (sharedMesh == null) { distance = 0f; point = normal = Vector3.zero; return false; }
			return SweepLocalBox(sharedMesh.bounds, origin, dir, radius, out distance, out point, out normal);
		}

		internal override Vector3 ClosestPoint(Vector3 p) { return sharedMesh == null ? p + Vector3.one * 1e9f : ClosestPointLocalBox(sharedMesh.bounds, p); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;

		void World(out Vector3 c, out float r)
		{
			Transform t = m_gameObject.m_transform;
			Vector3 s = t.lossyScale;
			c = t.TransformPoint(center);
			r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}

		internal override Bounds LocalBox() { return new Bounds(center, Vector3.one * radius * 2f); }

		internal override bool Sweep(Vector3 origin, Vector3 dir, float sweepRadius, out float distance, out Vector3 point, out Vector3 normal)
		{
			Vector3 c; float r;
			World(out c, out r);
			point = Vector3.zero;
			if (!SweepSphere(c, r + sweepRadius, origin, dir, out distance, out normal)) return false;
			point = c + normal * r;
			return true;
		}

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 c; float r;
			World(out c, out r);
			Vector3 d = p - c;
			return d.magnitude <= r ? p : c + d.normalized * r;
		}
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

	public class TerrainCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }
		public CollisionDetectionMode collisionDetectionMode { get; set; }
		public bool detectCollisions { get; set; } = true;
		public Vector3 centerOfMass { get; set; }
		public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }
		public float maxAngularVelocity { get; set; } = 7f;
		public float sleepVelocity { get; set; }
		public int solverIterationCount { get; set; } = 6;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		// The velocity change a force would give (no simulation moves the body).
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			float m = mass <= 0f ? 1f : mass;
			switch (mode)
			{
				case ForceMode.Force: velocity += force / m * Time.fixedDeltaTime; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / m; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		public void AddTorque(Vector3 torque) { }
		public void AddTorque(Vector3 torque, ForceMode mode) { }
		public void AddRelativeTorque(Vector3 torque) { }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode) { }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			Vector3 d = transform.position - explosionPosition;
			float dist = d.magnitude;
			if (explosionRadius > 0f && dist > explosionRadius) return;
			float k = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			AddForce(d.normalized * explosionForce * k, mode);
		}
		public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
		public void WakeUp() { }
		public bool IsSleeping() { return velocity == Vector3.zero; }
		public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity; }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Collider thisCollider { get; set; }
		public Collider otherCollider { get; set; }
	}

	public class Collision
	{
		public Vector3 relativeVelocity { get; set; }
		public Collider collider { get; set; }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
	}
}
