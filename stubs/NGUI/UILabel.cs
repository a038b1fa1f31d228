// Stand-in for NGUI's UILabel: a text widget. The text and gradient colours are kept; nothing is
// drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] private string m_text = "";
	[SerializeField] private Color m_gradientTop = Color.white;
	[SerializeField] private Color m_gradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text
	{
		get { return m_text; }
		set { m_text = value ?? ""; }
	}

	public Color gradientTop
	{
		get { return m_gradientTop; }
		set { m_gradientTop = value; }
	}

	public Color gradientBottom
	{
		get { return m_gradientBottom; }
		set { m_gradientBottom = value; }
	}
}
