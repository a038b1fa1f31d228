/*
 * Activates the countdown object for type 1 or 2, then passes type and duration to GameTime's
 * static state.
 */
using UnityEngine;

public class TimePanelSet : MonoBehaviour {
	
	public GameObject m_Time_1;
	
	public GameObject m_Time_2;
	
	public void setTimeType(int nType,float fGameTime)
	{
		if(nType == 1)
		{
			m_Time_1.SetActive(true);
		}
		else if(nType == 2)
		{
			m_Time_2.SetActive(true);
		}
		
		GameTime.setGameTime(nType,fGameTime);
	}
}
