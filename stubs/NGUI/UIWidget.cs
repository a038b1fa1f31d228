// Stand-in for NGUI's UIWidget: a sized, coloured UI element. Nothing is drawn; the values are kept
// for the scripts that read them back (and for tweens that animate them).
using UnityEngine;

public class UIWidget : UIRect
{
	[SerializeField] private Color m_color = Color.white;
	[SerializeField] private int m_width = 100;
	[SerializeField] private int m_height = 100;

	public Color color
	{
		get { return m_color; }
		set { m_color = value; }
	}

	/// <summary>
	/// The widget's own alpha, which is the alpha of its color.
	/// </summary>
	public override float alpha
	{
		get { return m_color.a; }
		set { m_color.a = value; }
	}

	public int width
	{
		get { return m_width; }
		set { m_width = value; }
	}

	public int height
	{
		get { return m_height; }
		set { m_height = value; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(m_width, m_height); }
	}
}
