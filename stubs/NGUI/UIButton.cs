// Stand-in for NGUI's UIButton: a clickable widget with its onClick list. Clicks come from the host
// (there is no pointer): it calls the handler the scene wires to the button.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
}
