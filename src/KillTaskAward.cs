/*
 * One row of the kill-task reward list, bound to tier m_id of KillTaskAwardManage. setInfo chooses
 * the left layout, writes the kill limit, shows the award group that matches the goods count and
 * fills its icons and amounts. It then styles the background and button by the player's state for
 * that tier. getGood claims the tier through PlayerData and, if the claim succeeds, restyles the
 * row and passes the goods to UISwitchInputControl to display. setInfo must run first because it
 * sets killInfo.
 */
using UnityEngine;

public class KillTaskAward : MonoBehaviour {
	
	public GameObject[] m_left;
	
	public GameObject[] m_awards;
	
	public UITexture m_bg;
	
	public UITexture m_button;
	
	public Texture[] m_bgTex;
	
	public Texture[] m_buttonTex;
	
	private GoodsList m_goodsList;
	
	public int m_id;
	
	private int m_goodNum;
	
	private GameObject m_awardObj;
	
	private KillTaskAwardStruct killInfo;
	
	
	public void setInfo()
	{
		if(m_goodsList == null)
		{
			m_goodsList = GoodsList.getInstance;
		}
		
		killInfo = TSingleton<KillTaskAwardManage>.Instance.m_killAward[m_id];
		
		UILabel limitLabel = null;
		
		// m_leftType 1 uses m_left[0]; any other value uses m_left[1].
		if(killInfo.m_leftType == 1)
		{
			m_left[0].SetActive(true);
			limitLabel = m_left[0].GetComponentInChildren<UILabel>();
			m_left[1].SetActive(false);
		}
		else
		{
			m_left[0].SetActive(false);
			m_left[1].SetActive(true);
			limitLabel = m_left[1].GetComponentInChildren<UILabel>();
		}
		
		if(limitLabel != null)
		{
			limitLabel.text = killInfo.getLimitNum()+"";
		}
		
		// All four groups are hidden first so only the one for this goods count stays on; a count
		// of n picks m_awards[n-1].
		for(int i = 0;i<4;i++)
		{
			m_awards[i].SetActive(false);
		}
		
		m_goodNum = killInfo.getGoodsNum();
		
		
		m_awardObj = m_awards[m_goodNum-1];
		
		m_awardObj.SetActive(true);
		int index=0;
		// Textures are matched to m_award entries in the order GetComponentsInChildren returns
		// them, so each group's textures must be laid out in award order.
		foreach(UITexture tempTex in m_awardObj.GetComponentsInChildren<UITexture>())
		{
			tempTex.mainTexture = m_goodsList.m_goodList[killInfo.m_award[index].getMapType()-1];
			
			tempTex.gameObject.GetComponentInChildren<UILabel>().text = "X" + killInfo.m_award[index].getMapValue()+"";
			index++;
		}
		
		// state indexes both texture arrays directly, so each array needs an entry for every state
		// value; only state 1 leaves the button clickable.
		int state = PlayerData.Instance.getKillAwardStateById(m_id);
		m_bg.mainTexture = m_bgTex[state];
		m_button.mainTexture = m_buttonTex[state];
		if(state == 1)
		{
			m_button.gameObject.GetComponentInChildren<UIButton>().enabled = true;
		}
		else
		{
			m_button.gameObject.GetComponentInChildren<UIButton>().enabled = false;
		}
	}
	
	public void getGood()
	{
		// The row changes only when the claim returns true.
		if(PlayerData.Instance.getKillTaskAward(m_id))
		{
			int goodNum = killInfo.getGoodsNum();
			int[]goodType = new int[goodNum];
			int[]goodnumber = new int[goodNum];
			for(int i=0;i<goodNum;i++)
			{
				// Goods types are made zero-based here, matching how m_goodList is indexed in
				// setInfo.
				goodType[i] = killInfo.m_award[i].getMapType()-1;
				goodnumber[i] = killInfo.m_award[i].getMapValue();
			}
			
			// State is read again after the claim, so the row shows the tier's new state.
			int state = PlayerData.Instance.getKillAwardStateById(m_id);
			m_bg.mainTexture = m_bgTex[state];
			m_button.mainTexture = m_buttonTex[state];
			if(state == 1)
			{
				m_button.gameObject.GetComponentInChildren<UIButton>().enabled = true;
			}
			else
			{
				m_button.gameObject.GetComponentInChildren<UIButton>().enabled = false;
			}
			
			UISwitchInputControl.getInstance.showGetGoods(goodType,goodnumber);
		}
	}
}
