// Stand-in for NGUI's SpringPanel: while enabled it pulls its panel's local position towards target,
// fast at first and slower as it gets close (strength sets how fast), keeping the clipped area in
// place. When it arrives it stops (disables itself) and calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;

	public float strength = 10f;

	public OnFinished onFinished;

	/// <summary>Distance from target that counts as arrived.</summary>
	private const float ArriveDistance = 0.5f;

	protected virtual void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after;
		Vector3 left = target - before;
		float t = 1f - (float)System.Math.Exp(-strength * Time.unscaledDeltaTime);
		after = before + left * t;
		bool arrived = (target - after).magnitude <= ArriveDistance;
		if (arrived)
		{
			after = target;
		}

		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.MoveRelative(after - before);
		}
		else
		{
			transform.localPosition = after;
		}

		if (arrived)
		{
			enabled = false;
			if (onFinished != null)
			{
				onFinished();
			}
		}
	}
}
