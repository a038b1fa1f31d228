// Stand-in for NGUI's TweenAlpha: fades the alpha of the widget or panel (UIRect) on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;

	public float to = 1f;

	private float m_ownAlpha = 1f;

	/// <summary>
	/// The alpha of the UIRect on this object; without one the tweener keeps the value itself.
	/// </summary>
	private float value
	{
		get
		{
			UIRect rect = GetComponent<UIRect>();
			return rect != null ? rect.alpha : m_ownAlpha;
		}
		set
		{
			m_ownAlpha = value;
			UIRect rect = GetComponent<UIRect>();
			if (rect != null)
			{
				rect.alpha = value;
			}
		}
	}

	protected override void OnUpdate(float factor)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Prepare<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		comp.Started();
		return comp;
	}
}
