/*
 * When a tweened object gets disabled: after forward play, after reverse, or never.
 */
namespace AnimationOrTween {
	public enum DisableCondition
	{
		DoNotDisable = 0,
		DisableAfterForward = 1,
		DisableAfterReverse = -1,
	}
}
