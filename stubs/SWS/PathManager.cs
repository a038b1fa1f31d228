// Stand-in for Simple Waypoint System's PathManager: a named path, the ordered waypoints a navMove
// walks. It registers itself in WaypointManager.Paths under its object's name when it awakes (unless
// a live path already holds that name) and unregisters when destroyed.
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints = new Transform[0];

		protected virtual void Awake()
		{
			string key = gameObject.name;
			PathManager existing;
			if (WaypointManager.Paths.TryGetValue(key, out existing) && existing != null && existing != this)
			{
				return;
			}
			WaypointManager.Paths[key] = this;
		}

		protected virtual void OnDestroy()
		{
			string key = gameObject.name;
			PathManager existing;
			if (WaypointManager.Paths.TryGetValue(key, out existing) && (existing == this || existing == null))
			{
				WaypointManager.Paths.Remove(key);
			}
		}
	}
}
