// Stands in for the Unity engine (headless): NavMeshAgent moving straight towards its destination
// at its speed (scaled time), with velocity, remainingDistance, Stop/Resume; no navmesh, no
// obstacles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }
	public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

	public sealed class NavMeshPath
	{
		public Vector3[] corners { get; internal set; } = new Vector3[0];
		public NavMeshPathStatus status { get; internal set; }
		public void ClearCorners() { corners = new Vector3[0]; }
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public int mask { get; set; }
		public bool hit { get; set; }
	}

	public sealed class NavMesh
	{
		public const int AllAreas = -1;
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int passableMask, NavMeshPath path)
		{
			path.corners = new Vector3[] { sourcePosition, targetPosition };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int allowedMask)
		{
			hit = new NavMeshHit();
			hit.position = sourcePosition;
			hit.hit = true;
			return true;
		}
	}

	public sealed class NavMeshAgent : Behaviour, IEngineTicked
	{
		Vector3 m_destination;
		bool m_hasPath;
		bool m_stopped;
		Vector3 m_velocity;

		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public bool autoBraking { get; set; } = true;
		public bool autoRepath { get; set; } = true;
		public bool autoTraverseOffMeshLink { get; set; } = true;
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		public float baseOffset { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public int avoidancePriority { get; set; } = 50;
		public int walkableMask { get; set; } = -1;
		public int areaMask { get { return walkableMask; } set { walkableMask = value; } }
		public bool isOnNavMesh { get { return true; } }
		public bool isOnOffMeshLink { get { return false; } }
		public bool pathPending { get { return false; } }
		public bool hasPath { get { return m_hasPath; } }
		public bool isPathStale { get { return false; } }
		public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
		public Vector3 steeringTarget { get { return m_hasPath ? m_destination : transform.position; } }
		public Vector3 nextPosition { get { return transform.position; } set { transform.position = value; } }
		public Vector3 desiredVelocity { get { return m_velocity; } }

		public Vector3 velocity { get { return m_velocity; } set { m_velocity = value; } }

		public Vector3 destination
		{
			get { return m_hasPath ? m_destination : transform.position; }
			set { SetDestination(value); }
		}

		public float remainingDistance { get { return m_hasPath ? Vector3.Distance(transform.position, m_destination) : 0f; } }

		public bool isStopped { get { return m_stopped; } set { if (value) Stop(); else Resume(); } }

		public bool SetDestination(Vector3 target)
		{
			m_destination = target;
			m_hasPath = true;
			return true;
		}

		public void Stop() { Stop(false); }
		public void Stop(bool stopUpdates) { m_stopped = true; m_velocity = Vector3.zero; }
		public void Resume() { m_stopped = false; }
		public void ResetPath() { m_hasPath = false; m_velocity = Vector3.zero; }
		public bool Warp(Vector3 newPosition) { transform.position = newPosition; return true; }
		public void Move(Vector3 offset) { transform.position += offset; }
		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) { return NavMesh.CalculatePath(transform.position, targetPosition, walkableMask, path); }
		public bool SetPath(NavMeshPath path)
		{
			if (path == null || path.corners.Length == 0) return false;
			return SetDestination(path.corners[path.corners.Length - 1]);
		}

		void IEngineTicked.EngineTick()
		{
			if (!m_hasPath || m_stopped) { if (!m_hasPath) m_velocity = Vector3.zero; return; }
			Transform t = transform;
			Vector3 pos = t.position;
			Vector3 d = m_destination - pos;
			float dist = d.magnitude;
			float step = speed * Time.deltaTime;
			if (dist <= Math.Max(stoppingDistance, 1e-4f))
			{
				m_velocity = Vector3.zero;
				if (dist <= 1e-4f || !autoBraking) m_hasPath = false;
				return;
			}
			Vector3 dir = d / dist;
			float travel = Math.Min(step, Math.Max(0f, dist - stoppingDistance));
			if (stoppingDistance <= 0f) travel = Math.Min(step, dist);
			if (updatePosition) t.position = pos + dir * travel;
			m_velocity = Time.deltaTime > 0f ? dir * speed : Vector3.zero;
			Vector3 flat = new Vector3(dir.x, 0f, dir.z);
			if (updateRotation && flat.sqrMagnitude > 1e-8f) t.rotation = Quaternion.LookRotation(flat);
			if (stoppingDistance <= 0f && travel >= dist - 1e-5f)
			{
				m_hasPath = false;
				m_velocity = Vector3.zero;
			}
		}

		internal override void OnCloned(Component original, Dictionary<Object, Object> map)
		{
			m_hasPath = false;
			m_velocity = Vector3.zero;
		}
	}

	public sealed class OffMeshLink : Behaviour
	{
		public bool activated { get; set; } = true;
		public Transform startTransform { get; set; }
		public Transform endTransform { get; set; }
	}

	public sealed class NavMeshObstacle : Behaviour
	{
		public float height { get; set; } = 2f;
		public float radius { get; set; } = 0.5f;
		public Vector3 velocity { get; set; }
		public bool carving { get; set; }
	}
}
