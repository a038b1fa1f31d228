// Stand-in for NGUI's UIButtonColor: gives a button's widget its normal colour and turns the button
// on and off. Hover/press colours do not apply here (there is no pointer).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	private Color m_defaultColor = Color.white;
	private bool m_hasDefault;

	/// <summary>
	/// The colour of the widget on this object while the button is in its normal state; setting it
	/// recolours that widget.
	/// </summary>
	public Color defaultColor
	{
		get
		{
			if (!m_hasDefault)
			{
				UIWidget w = GetComponent<UIWidget>();
				if (w != null)
				{
					m_defaultColor = w.color;
				}
				m_hasDefault = true;
			}
			return m_defaultColor;
		}
		set
		{
			m_defaultColor = value;
			m_hasDefault = true;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null)
			{
				w.color = value;
			}
		}
	}

	/// <summary>
	/// Whether the button can be clicked: the script is enabled and its collider (if any) is on.
	/// Setting it switches the collider, or the script itself when there is no collider.
	/// </summary>
	public virtual bool isEnabled
	{
		get
		{
			if (!enabled)
			{
				return false;
			}
			Collider c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null)
			{
				c.enabled = value;
			}
			else
			{
				enabled = value;
			}
		}
	}
}
