// Stand-in for NGUI's UIButton: a clickable widget whose onClick list is run when it is clicked.
// Clicks come from the host (there is no pointer): it runs EventDelegate.Execute(button.onClick) or
// calls the handler the scene wires to the button.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
}
