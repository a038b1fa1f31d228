// Stand-in for EasyTouch's Gesture: what a touch event tells its handlers (the screen position of
// the touch, in pixels).
using UnityEngine;

public class Gesture
{
	public Vector2 position;
}
