/*
 * Drives a tip popup with two panels. setMessage shows an item's name, picture and message, all
 * read from GoodsList at the same index. setMap shows the picture for the player's current map
 * region. Each call leaves only its own panel visible. newMapOk and alertOk hide the parent, clear
 * the matching PlayerData flag and run the end callback.
 */
using UnityEngine;

public class HaiqingTishi : MonoBehaviour {
	public UITexture m_tex;
	
	public UILabel m_name;
	
	public UILabel m_message;
	
	public UIPanel m_tishiPanel;
	
	private GoodsList m_goodList;
	
	public UITexture m_map;
	
	public UIPanel m_mapPanel;
	
	public GameObject m_parent;
	
	public delegate void endFunction();

	public endFunction m_endCallBack;
	
	// Use this for initialization
	void Start () {
		

	}
	
	public void setMessage(int id)
	{
		// GoodsList is fetched on first use and cached for later calls.
		if(m_goodList == null)
		{
			m_goodList = GoodsList.getInstance;
		}
		
		m_mapPanel.gameObject.SetActive(false);
		
		m_name.text = m_goodList.m_goodInfoList[id];
		
		m_tex.mainTexture = m_goodList.m_goodList[id];
		
		m_message.text = m_goodList.m_goodMessageList[id];
		
		m_tishiPanel.gameObject.SetActive(true);
		
	}
	
	public void setMap()
	{
		if(m_goodList == null)
		{
			m_goodList = GoodsList.getInstance;
		}
		
		m_tishiPanel.gameObject.SetActive(false);
		
		m_mapPanel.gameObject.SetActive(true);
		
		// MapRegion is used one-based here: region 1 reads m_mapsList[0].
		m_map.mainTexture = m_goodList.m_mapsList[PlayerData.Instance.MapRegion-1];
	}
	
	public void newMapOk()
	{
		PlayerData.Instance.m_showNewMap = false;
		m_parent.SetActive(false);
		if(m_endCallBack != null)
		{
			m_endCallBack();
		}
	}
	
	public void alertOk()
	{
		
		m_parent.SetActive(false);
		PlayerData.Instance.m_showUseGoodsAlert = false;
		if(m_endCallBack != null)
			m_endCallBack();
	}
}
