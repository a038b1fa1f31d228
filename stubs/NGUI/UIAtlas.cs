// Stand-in for NGUI's UIAtlas: the sprite sheet a UISprite draws from. Only the sprite names are
// kept (UISpriteAnimation plays the ones that share its prefix).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<string> spriteNames = new List<string>();
}
