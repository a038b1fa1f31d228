// Stand-in for Simple Waypoint System's Messages: a navMove's per-waypoint messages (MessageOptions),
// by waypoint index. They belong to the mover, not to a path, so they stay when the path changes.
using System.Collections.Generic;

namespace SWS
{
	[System.Serializable]
	public class Messages
	{
		public List<MessageOptions> list = new List<MessageOptions>();

		/// <summary>
		/// The options of waypoint waypointID, made (empty) if it has none yet.
		/// </summary>
		public MessageOptions GetMessageOption(int waypointID)
		{
			while (list.Count <= waypointID)
			{
				MessageOptions empty = new MessageOptions();
				empty.pos = list.Count;
				list.Add(empty);
			}
			return list[waypointID];
		}

		/// <summary>
		/// Stores the options as those of their waypoint (opt.pos), dropping blank message names.
		/// </summary>
		public void FillOptionWithValues(MessageOptions opt)
		{
			if (opt == null)
			{
				return;
			}
			opt.message.RemoveAll(string.IsNullOrEmpty);
			GetMessageOption(opt.pos);
			list[opt.pos] = opt;
		}

		/// <summary>
		/// The options of waypoint waypointID, or null when it has none.
		/// </summary>
		internal MessageOptions Find(int waypointID)
		{
			if (waypointID < 0 || waypointID >= list.Count)
			{
				return null;
			}
			return list[waypointID];
		}
	}
}
