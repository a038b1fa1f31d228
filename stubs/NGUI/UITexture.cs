// Stand-in for NGUI's UITexture: a widget showing one texture. The texture is kept; nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] private Texture m_texture;

	public Texture mainTexture
	{
		get { return m_texture; }
		set { m_texture = value; }
	}
}
