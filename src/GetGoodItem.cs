/*
 * Fills one reward slot with a caption and an icon texture.
 */
using UnityEngine;

public class GetGoodItem : MonoBehaviour {

	public UILabel m_label;
	public UITexture m_tex;
	
	public void setGoods(string text, Texture ui){
		m_label.text = text;
		m_tex.mainTexture = ui;
	}
}
