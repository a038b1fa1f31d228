/*
 * Two-state image toggle: m_StartAtWitchTexture picks the first image (1 enabled, 2 disabled), and
 * each click swaps to the other.
 */
using UnityEngine;

public class ItemTexture : MonoBehaviour {

	public int m_StartAtWitchTexture;
	public Texture m_EnableTexture;
	public Texture m_DisableTexture;
	private UITexture m_mainTexutre;
	private int m_useTexture;
	// Use this for initialization
	void Start ()
	{
		m_mainTexutre = GetComponent<UITexture> ();
		if (m_StartAtWitchTexture == 1) {
			m_mainTexutre.mainTexture = m_EnableTexture;
		} else if (m_StartAtWitchTexture == 2) {
			m_mainTexutre.mainTexture = m_DisableTexture;
		}
		m_useTexture = m_StartAtWitchTexture;
	}

	public void OnClick()
	{
			if (m_useTexture == 1) {
					m_useTexture = 2;
					m_mainTexutre.mainTexture = m_DisableTexture;
			} else {
					m_useTexture = 1;
					m_mainTexutre.mainTexture = m_EnableTexture;
			}
	}
}
