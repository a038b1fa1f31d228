/*
 * Fills one result row with an icon, a plus-prefixed value and a description; for example, data
 * 2.5 shows +2.5.
 */
using UnityEngine;

public class SucUpdateInfo : MonoBehaviour {

	public UITexture m_tex;

	public UILabel m_data;

	public UILabel m_info;

	// Use this for initialization
	void Start () {
	
	}


	public void setInfo ( Texture tex, string data,string info) {
		m_tex.mainTexture = tex;
		m_data.text = "+" + data;
		m_info.text = info;
	}
}
