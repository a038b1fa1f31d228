// Stands in for the Unity engine (headless): Physics queries (Raycast, RaycastAll, SphereCast(All),
// Linecast, OverlapSphere, CheckSphere) against the enabled colliders of active scene objects, by
// layer mask (default: all but "Ignore Raycast") and maximum distance; RaycastHit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		Vector3 m_Point;
		Vector3 m_Normal;
		float m_Distance;
		Collider m_Collider;

		internal RaycastHit(Collider c, float distance, Vector3 point, Vector3 normal)
		{
			m_Collider = c;
			m_Distance = distance;
			m_Point = point;
			m_Normal = normal;
		}

		public Vector3 point { get { return m_Point; } set { m_Point = value; } }
		public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
		public float distance { get { return m_Distance; } set { m_Distance = value; } }
		public Collider collider { get { return m_Collider; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
		public Transform transform
		{
			get
			{
				Rigidbody rb = rigidbody;
				if (rb != null) return rb.transform;
				return m_Collider != null ? m_Collider.transform : null;
			}
		}
		public Vector3 barycentricCoordinate { get { return Vector3.zero; } }
		public int triangleIndex { get { return -1; } }
		public Vector2 textureCoord { get { return Vector2.zero; } }
		public Vector2 textureCoord2 { get { return Vector2.zero; } }
		public Vector2 lightmapCoord { get { return Vector2.zero; } }
	}

	public sealed class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
		public static float bounceThreshold { get; set; } = 2f;
		public static float sleepVelocity { get; set; } = 0.15f;
		public static float sleepAngularVelocity { get; set; } = 0.14f;
		public static float maxAngularVelocity { get; set; } = 7f;
		public static int solverIterationCount { get; set; } = 6;
		public static float minPenetrationForPenalty { get; set; } = 0.01f;
		public static bool raycastHitTriggers { get; set; } = true;

		public static void IgnoreCollision(Collider collider1, Collider collider2) { }
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore) { }
		public static void IgnoreLayerCollision(int layer1, int layer2) { }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return false; }

		static IEnumerable<Collider> Candidates(int layerMask)
		{
			List<Collider> all = Engine.Colliders;
			for (int i = 0; i < all.Count; i++)
			{
				Collider c = all[i];
				if (c.m_destroyed || !c.m_enabled) continue;
				if (c.isTrigger && !raycastHitTriggers) continue;
				GameObject g = c.m_gameObject;
				if (g.m_destroyed || (layerMask & (1 << g.m_layer)) == 0) continue;
				if (!g.activeInHierarchy || g.IsPrefabObject) continue;
				yield return c;
			}
		}

		static List<RaycastHit> Cast(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude < 0.5f) return hits;
			foreach (Collider c in Candidates(layerMask))
			{
				float d; Vector3 p, n;
				if (c.Sweep(origin, dir, radius, out d, out p, out n) && d <= maxDistance)
					hits.Add(new RaycastHit(c, d, p, n));
			}
			return hits;
		}

		static bool Closest(List<RaycastHit> hits, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			if (hits.Count == 0) return false;
			hitInfo = hits[0];
			foreach (RaycastHit h in hits) if (h.distance < hitInfo.distance) hitInfo = h;
			return true;
		}

		// ---- Raycast ----
		public static bool Raycast(Vector3 origin, Vector3 direction)
		{ return Raycast(origin, direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{ return Raycast(origin, direction, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{ return Cast(origin, 0f, direction, distance, layerMask).Count > 0; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{ return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{ return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{ return Closest(Cast(origin, 0f, direction, distance, layerMask), out hitInfo); }
		public static bool Raycast(Ray ray)
		{ return Raycast(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float distance)
		{ return Raycast(ray.origin, ray.direction, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float distance, int layerMask)
		{ return Raycast(ray.origin, ray.direction, distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{ return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{ return Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{ return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }

		// ---- RaycastAll (one hit per collider, in no particular order) ----
		public static RaycastHit[] RaycastAll(Ray ray)
		{ return RaycastAll(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{ return RaycastAll(ray.origin, ray.direction, distance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{ return RaycastAll(ray.origin, ray.direction, distance, layerMask); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
		{ return RaycastAll(origin, direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance)
		{ return RaycastAll(origin, direction, distance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layermask)
		{ return Cast(origin, 0f, direction, distance, layermask).ToArray(); }

		// ---- Linecast ----
		public static bool Linecast(Vector3 start, Vector3 end)
		{ return Linecast(start, end, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{ return Raycast(start, end - start, (end - start).magnitude, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{ return Linecast(start, end, out hitInfo, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{ return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask); }

		// ---- SphereCast ----
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo)
		{ return SphereCast(origin, radius, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance)
		{ return SphereCast(origin, radius, direction, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{ return Closest(Cast(origin, radius, direction, distance, layerMask), out hitInfo); }
		public static bool SphereCast(Ray ray, float radius)
		{ RaycastHit h; return SphereCast(ray.origin, radius, ray.direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool SphereCast(Ray ray, float radius, float distance)
		{ RaycastHit h; return SphereCast(ray.origin, radius, ray.direction, out h, distance, DefaultRaycastLayers); }
		public static bool SphereCast(Ray ray, float radius, float distance, int layerMask)
		{ RaycastHit h; return SphereCast(ray.origin, radius, ray.direction, out h, distance, layerMask); }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo)
		{ return SphereCast(ray.origin, radius, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance)
		{ return SphereCast(ray.origin, radius, ray.direction, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance, int layerMask)
		{ return SphereCast(ray.origin, radius, ray.direction, out hitInfo, distance, layerMask); }

		public static RaycastHit[] SphereCastAll(Ray ray, float radius)
		{ return SphereCastAll(ray.origin, radius, ray.direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance)
		{ return SphereCastAll(ray.origin, radius, ray.direction, distance, DefaultRaycastLayers); }
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance, int layerMask)
		{ return SphereCastAll(ray.origin, radius, ray.direction, distance, layerMask); }
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction)
		{ return SphereCastAll(origin, radius, direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance)
		{ return SphereCastAll(origin, radius, direction, distance, DefaultRaycastLayers); }
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
		{ return Cast(origin, radius, direction, distance, layerMask).ToArray(); }

		// ---- overlap ----
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{ return OverlapSphere(position, radius, AllLayers); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> r = new List<Collider>();
			foreach (Collider c in Candidates(layerMask))
				if ((c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius) r.Add(c);
			return r.ToArray();
		}
		public static bool CheckSphere(Vector3 position, float radius)
		{ return CheckSphere(position, radius, DefaultRaycastLayers); }
		public static bool CheckSphere(Vector3 position, float radius, int layerMask)
		{ return OverlapSphere(position, radius, layerMask).Length > 0; }
	}
}
