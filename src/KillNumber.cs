using UnityEngine;

/// <summary>
/// Writes the map info followed by the kill count into the label every frame.
/// </summary>
public class KillNumber : MonoBehaviour {
	
	UILabel m_show;
	
	// Use this for initialization
	void Start () {
	
		m_show = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(m_show)
		{
			m_show.text = PlayerData.Instance.getMapInfo()+GameDataControl.getInstance.killNumberStr();
		}
	
	}
}
