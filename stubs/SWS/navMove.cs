// Stand-in for Simple Waypoint System's navMove (the NavMeshAgent walker), with this game's
// initEnemyHandler. It walks its object from waypoint to waypoint of a PathManager at `speed` units
// a second of game time: through the object's enabled NavMeshAgent if it has one (so the agent's
// velocity is the walking velocity, zero when halted), else by moving the object itself.
// On reaching a waypoint it sends that waypoint's messages (see Messages) to its object with
// SendMessage, in order; the enemies put "Pause" and "Resume" there, which call this mover's Pause
// and Resume.
//   isPlaying: true while it is walking; false when paused, stopped, or at the end of a path that
//   does not loop (loopType none), which is how the enemies notice they have arrived.
//   loopType: none stops at the last waypoint, pingPong turns back.
//   moveToPath: when starting, walk from where the object is to the first waypoint; otherwise the
//   object is put on the first waypoint at once (which counts as reaching it).
//   updateRotation: turn to face the way it walks (about the vertical axis).
// initEnemyHandler: the enemy's setup, run by the mover when it starts (its Start) if the enemy has
// set it by then. The enemies in src set it in their own Start and run init themselves.
using UnityEngine;

namespace SWS
{
	public class navMove : MonoBehaviour
	{
		public enum LoopType
		{
			none,
			pingPong,
		}

		public delegate void InitEnemyHandler();

		public InitEnemyHandler initEnemyHandler;

		public PathManager pathContainer;

		public LoopType loopType = LoopType.none;

		public bool moveToPath = false;

		public bool updateRotation = true;

		public float speed = 5f;

		public Messages messages = new Messages();

		/// <summary>How near a waypoint counts as on it.</summary>
		private const float ArriveDistance = 0.01f;

		private bool m_playing;
		private bool m_started;
		private bool m_finished = true;
		private int m_index;
		private int m_direction = 1;

		public bool isPlaying
		{
			get { return m_playing; }
		}

		protected virtual void Start()
		{
			if (initEnemyHandler != null)
			{
				initEnemyHandler();
			}
		}

		/// <summary>
		/// Takes the path and starts walking it from its first waypoint.
		/// </summary>
		public void SetPath(PathManager newPath)
		{
			Stop();
			pathContainer = newPath;
			StartMove();
		}

		/// <summary>
		/// Starts walking the current path from its first waypoint.
		/// </summary>
		public void StartMove()
		{
			Transform[] points = Points();
			if (points == null || points.Length == 0)
			{
				m_playing = false;
				m_started = false;
				return;
			}
			m_started = true;
			m_finished = false;
			m_index = 0;
			m_direction = 1;
			m_playing = true;
			if (!moveToPath && points[0] != null)
			{
				transform.position = points[0].position;
				Arrive(points);
			}
		}

		/// <summary>
		/// Stops walking; only StartMove or SetPath starts it again.
		/// </summary>
		public void Stop()
		{
			m_playing = false;
			m_started = false;
			HaltAgent(true);
		}

		/// <summary>
		/// Halts where it is; Resume goes on towards the same waypoint.
		/// </summary>
		public void Pause()
		{
			m_playing = false;
			HaltAgent(false);
		}

		public void Resume()
		{
			if (m_started && !m_finished)
			{
				m_playing = true;
			}
		}

		public void ChangeSpeed(float value)
		{
			speed = value;
		}

		protected virtual void Update()
		{
			if (!m_playing)
			{
				return;
			}
			Transform[] points = Points();
			if (points == null || points.Length == 0 || m_index >= points.Length)
			{
				m_playing = false;
				m_finished = true;
				HaltAgent(true);
				return;
			}

			// Waypoints it is already standing on are reached now (a path may start where the object
			// is); the guard keeps a one-point looping path from going round within one frame.
			for (int guard = 0; guard <= points.Length && m_playing; guard++)
			{
				Transform at = points[m_index];
				if (at != null && (at.position - transform.position).magnitude > ArriveDistance)
				{
					break;
				}
				if (at != null)
				{
					transform.position = at.position;
				}
				Arrive(points);
			}
			if (!m_playing)
			{
				return;
			}

			Transform target = points[m_index];
			if (target == null)
			{
				return;
			}
			NavMeshAgent agent = Agent();
			if (agent != null)
			{
				agent.speed = speed;
				agent.updateRotation = updateRotation;
				agent.Resume();
				agent.SetDestination(target.position);
				return;
			}

			Vector3 pos = transform.position;
			Vector3 left = target.position - pos;
			float distance = left.magnitude;
			float step = speed * Time.deltaTime;
			Vector3 moved = distance <= step ? left : left * (step / distance);
			transform.position = pos + moved;
			if (updateRotation)
			{
				Vector3 flat = new Vector3(moved.x, 0f, moved.z);
				if (flat.magnitude > 0.0001f)
				{
					transform.rotation = Quaternion.LookRotation(flat, Vector3.up);
				}
			}
		}

		/// <summary>
		/// The waypoint m_index has been reached: pick the next one (or finish), then send the reached
		/// waypoint's messages.
		/// </summary>
		private void Arrive(Transform[] points)
		{
			int reached = m_index;
			int last = points.Length - 1;
			if (m_direction > 0 && reached >= last)
			{
				switch (loopType)
				{
					case LoopType.pingPong:
						m_direction = -1;
						m_index = last > 0 ? last - 1 : 0;
						break;
					default:
						m_finished = true;
						m_playing = false;
						break;
				}
			}
			else if (m_direction < 0 && reached <= 0)
			{
				m_direction = 1;
				m_index = last > 0 ? 1 : 0;
			}
			else
			{
				m_index = reached + m_direction;
			}

			if (m_finished)
			{
				HaltAgent(true);
			}

			MessageOptions options = messages.Find(reached);
			if (options != null)
			{
				string[] names = options.message.ToArray();
				for (int i = 0; i < names.Length; i++)
				{
					if (!string.IsNullOrEmpty(names[i]))
					{
						gameObject.SendMessage(names[i], SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}

		private Transform[] Points()
		{
			return pathContainer != null ? pathContainer.waypoints : null;
		}

		/// <summary>The enabled NavMeshAgent on the object, which then does the walking.</summary>
		private NavMeshAgent Agent()
		{
			NavMeshAgent agent = GetComponent<NavMeshAgent>();
			return agent != null && agent.enabled ? agent : null;
		}

		/// <summary>Stops the agent where it is (velocity zero); dropPath also forgets its target.</summary>
		private void HaltAgent(bool dropPath)
		{
			NavMeshAgent agent = GetComponent<NavMeshAgent>();
			if (agent == null)
			{
				return;
			}
			agent.Stop();
			if (dropPath)
			{
				agent.ResetPath();
			}
		}
	}
}
