// Stand-in for Simple Waypoint System's MessageOptions: the messages a navMove sends to its object
// when it arrives at one waypoint (pos): each name in `message` is sent with SendMessage, in order.
using System.Collections.Generic;

namespace SWS
{
	[System.Serializable]
	public class MessageOptions
	{
		public int pos;

		public List<string> message = new List<string>();
	}
}
