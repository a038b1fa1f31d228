// Stand-in for Simple Waypoint System's WaypointManager: the table of the scene's paths by name. Each
// PathManager enters itself when it awakes and leaves when it is destroyed.
using System.Collections.Generic;
using UnityEngine;

namespace SWS
{
	public class WaypointManager : MonoBehaviour
	{
		public static readonly Dictionary<string, PathManager> Paths = new Dictionary<string, PathManager>();
	}
}
