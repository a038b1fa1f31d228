/*
 * Tints this object's UITexture by code: 0 gives red, 1 orange and 2 yellow-green. Any other code
 * only logs an error.
 */
using UnityEngine;

public class SpotterSign : MonoBehaviour {

	UITexture	m_selfTexture;
	
	public void	setSignColor(int nColor)
	{
		// Fetched on the first call and reused afterwards.
		if (m_selfTexture == null)
		{
			m_selfTexture = GetComponent<UITexture>();
		}

		switch (nColor)
		{
		case 0:
			m_selfTexture.color = new Color(1.0f, 0.0f, 0.0f);
			break;
			
		case 1:
			m_selfTexture.color = new Color(1.0f, 0.50980395f, 0.06666667f);
			break;
			
		case 2:
			m_selfTexture.color = new Color(0.5294118f, 1.0f, 0.0f);
			break;
			
		default:
			Debug.Log("setSignColor Error!");
			break;
		}
	}
}
