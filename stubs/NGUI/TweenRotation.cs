// Stand-in for NGUI's TweenRotation: turns its object (local rotation). from and to are Euler angles;
// each angle turns the short way round.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;

	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localEulerAngles = new Vector3(
			LerpAngle(from.x, to.x, factor),
			LerpAngle(from.y, to.y, factor),
			LerpAngle(from.z, to.z, factor));
	}

	private static float LerpAngle(float a, float b, float t)
	{
		float delta = ((b - a) % 360f + 540f) % 360f - 180f;
		return a + delta * t;
	}

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation comp = Prepare<TweenRotation>(go, duration);
		comp.from = go.transform.localEulerAngles;
		comp.to = rot.eulerAngles;
		comp.Started();
		return comp;
	}
}
