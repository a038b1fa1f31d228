/*
 * Shows one shortfall row: setInfo puts the given icon into its texture and the text into its
 * label.
 */
using UnityEngine;

public class AttrNotEnoughItem : MonoBehaviour
{
		public UITexture m_ico;
		public UILabel m_label;

		// Use this for initialization
		void Start ()
		{
		}
	
		public void setInfo (Texture ico, string tex)
		{
				m_ico.mainTexture = ico;
				m_label.text = tex;
		}  
}
