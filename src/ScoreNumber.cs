/*
 * Counts a label up from 0 to m_number over about m_secends seconds once m_hasScore is set, then
 * shows the exact value and stops.
 */
using UnityEngine;

public class ScoreNumber : MonoBehaviour {
	
	UILabel m_label;
	
	private float m_addNumber;
	
	private float m_nowNumber;
	
	private bool m_firstSet;
	
	public int m_number = 100;
	
	public float m_secends=6;
	
	public bool m_hasScore;
	
	private bool m_hasAdd;

	// Use this for initialization
	void Start () {
	    
		m_label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(m_label != null && m_hasScore)
		{
			if(!m_hasAdd)
			{
				m_hasAdd = true;
				// The step is fixed from the first frame: 100 over 6 seconds at 0.02s frames is
				// about 0.33 per frame, so frame-rate changes alter the duration.
				m_addNumber = m_number/(m_secends/Time.deltaTime);
			}
			
			if(m_nowNumber <= m_number)
			{
				m_label.text = ((int)m_nowNumber).ToString();
				
				m_nowNumber+=m_addNumber;
			}
			else if(!m_firstSet)
			{
				m_firstSet = true;
				m_hasScore = false;
				m_label.text = m_number.ToString();
			}
		}
	}
}
