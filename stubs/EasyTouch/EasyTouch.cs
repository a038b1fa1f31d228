// Stand-in for EasyTouch: the static touch events the scripts subscribe to. There is no touch screen
// here; the host raises an event with EasyTouch.Raise(eventName, gesture), eventName being one of
// "On_TouchDown", "On_SwipeStart", "On_Swipe", "On_SwipeEnd".
using System;

public static class EasyTouch
{
	public delegate void TouchDownHandler(Gesture gesture);

	public delegate void SwipeStartHandler(Gesture gesture);

	public delegate void SwipeHandler(Gesture gesture);

	public delegate void SwipeEndHandler(Gesture gesture);

	public static event TouchDownHandler On_TouchDown;

	public static event SwipeStartHandler On_SwipeStart;

	public static event SwipeHandler On_Swipe;

	public static event SwipeEndHandler On_SwipeEnd;

	/// <summary>
	/// Calls the handlers of the named event with the gesture. Handlers on scripts that have been
	/// destroyed without unsubscribing (as when the engine is reset) are dropped, not called.
	/// </summary>
	public static void Raise(string eventName, Gesture gesture)
	{
		switch (eventName)
		{
			case "On_TouchDown":
				On_TouchDown = (TouchDownHandler)Live(On_TouchDown);
				if (On_TouchDown != null)
				{
					On_TouchDown(gesture);
				}
				break;
			case "On_SwipeStart":
				On_SwipeStart = (SwipeStartHandler)Live(On_SwipeStart);
				if (On_SwipeStart != null)
				{
					On_SwipeStart(gesture);
				}
				break;
			case "On_Swipe":
				On_Swipe = (SwipeHandler)Live(On_Swipe);
				if (On_Swipe != null)
				{
					On_Swipe(gesture);
				}
				break;
			case "On_SwipeEnd":
				On_SwipeEnd = (SwipeEndHandler)Live(On_SwipeEnd);
				if (On_SwipeEnd != null)
				{
					On_SwipeEnd(gesture);
				}
				break;
			default:
				throw new ArgumentException("EasyTouch has no event " + eventName, "eventName");
		}
	}

	private static Delegate Live(Delegate handlers)
	{
		if (handlers == null)
		{
			return null;
		}
		Delegate live = handlers;
		foreach (Delegate d in handlers.GetInvocationList())
		{
			UnityEngine.Object target = d.Target as UnityEngine.Object;
			if ((object)target != null && target == null)
			{
				live = Delegate.Remove(live, d);
			}
		}
		return live;
	}
}
