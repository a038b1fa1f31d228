// Stand-in for NGUI's UISprite: a widget showing one named sprite of an atlas. The atlas and sprite
// name are kept; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField] private UIAtlas m_atlas;
	[SerializeField] private string m_spriteName = "";

	public UIAtlas atlas
	{
		get { return m_atlas; }
		set { m_atlas = value; }
	}

	public string spriteName
	{
		get { return m_spriteName; }
		set { m_spriteName = value; }
	}
}
