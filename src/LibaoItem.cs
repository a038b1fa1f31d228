/*
 * Switches a gift-pack button between clickable (m_color[0], corner marker shown) and not
 * (m_color[1], marker hidden). It also sets UIButtonColor's defaultColor so the button's color
 * states return to the chosen color.
 */
using UnityEngine;

public class LibaoItem : MonoBehaviour {
	
	public UITexture m_btn;
	
	public GameObject m_jiao;
	
	public Color[] m_color;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void setDisClick()
	{
		m_btn.color = m_color[1];
		m_btn.gameObject.GetComponent<UIButtonColor>().defaultColor = m_color[1];
		
		m_jiao.SetActive(false);
	}
	
	public void setClick()
	{
		m_btn.color = m_color[0];
		m_btn.gameObject.GetComponent<UIButtonColor>().defaultColor = m_color[0];
		
		m_jiao.SetActive(true);
	}
	
}
