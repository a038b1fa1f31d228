// Stands in for the Unity engine (headless): NavMeshAgent moving straight towards its destination
// at its speed (scaled time), with velocity, Stop/Resume; no navmesh, no obstacles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class NavMeshAgent : Behaviour, IEngineTicked
	{
		Vector3 m_destination;
		bool m_hasPath;
		bool m_stopped;
		Vector3 m_velocity;

		public float speed { get; set; } = 3.5f;
		public float stoppingDistance { get; set; }
		public bool autoBraking { get; set; } = true;
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;

		public Vector3 velocity { get { return m_velocity; } set { m_velocity = value; } }

		/// <summary>
		/// Any point is accepted and true is always returned; Unity returns false when the
		/// destination cannot be set, such as when the agent is not on a navmesh.
		/// </summary>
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
}
