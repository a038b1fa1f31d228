// Stands in for the Unity engine (headless): Physics queries (Raycast, RaycastAll, SphereCastAll,
// OverlapSphere) against the enabled colliders of active scene objects, by layer mask (default: all
// but "Ignore Raycast") and maximum distance; RaycastHit.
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
	}

	public sealed class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		public static bool raycastHitTriggers { get; set; } = true;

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

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{ return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{ return Closest(Cast(origin, 0f, direction, distance, layerMask), out hitInfo); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{ return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }

		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{ return RaycastAll(ray.origin, ray.direction, distance, layerMask); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layermask)
		{ return Cast(origin, 0f, direction, distance, layermask).ToArray(); }

		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance, int layerMask)
		{ return SphereCastAll(ray.origin, radius, ray.direction, distance, layerMask); }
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
	}
}
