// Stand-in for NGUI's TweenColor: changes the colour of the widget on its object.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;

	public Color to = Color.white;

	private Color m_ownColor = Color.white;

	/// <summary>
	/// The colour of the UIWidget on this object; without one the tweener keeps the value itself.
	/// </summary>
	private Color value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			return w != null ? w.color : m_ownColor;
		}
		set
		{
			m_ownColor = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null)
			{
				w.color = value;
			}
		}
	}

	protected override void OnUpdate(float factor)
	{
		value = Color.Lerp(from, to, factor);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = Prepare<TweenColor>(go, duration);
		comp.from = comp.value;
		comp.to = color;
		comp.Started();
		return comp;
	}
}
