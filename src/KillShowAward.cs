/*
 * Shows the kill-count reward preview. This is a progress bar, the kill limit of a chosen tier,
 * that tier's goods icons and whether a reward waits to be claimed. Start picks the tier from the
 * player's reward states and kill total in KillTaskAwardManage, fills the bar and lays out up to
 * four icons. It then calls init, which only toggles the count label, the click hint and the
 * effect and is public so it can refresh them alone.
 */
using UnityEngine;

public class KillShowAward : MonoBehaviour {

	
	public int m_Id = 0;
	public UITexture[] m_Texture;
	/// <summary>
	/// Row n-1 holds the positions of n icons, spread symmetrically around x = 0.
	/// </summary>
	public Vector3[,] m_GoodsVec = new Vector3 [4,4];
	public GoodsList m_GoodsList;
	public UILabel m_GoodsLabel;
	public Transform m_BloodTiao;
	public GameObject m_effect;
	public GameObject m_dianji;
	public UILabel m_num;
	
	private int m_firstId = -1;
	
	private void GoodsVecInit()
	{
		m_GoodsVec[0,0] = new Vector3(0f,5f,0f);
		
		m_GoodsVec[1,0] = new Vector3(-45f,5f,0f);
		m_GoodsVec[1,1] = new Vector3(45f,5f,0f);
		
		m_GoodsVec[2,0] = new Vector3(-70f,5f,0f);
		m_GoodsVec[2,1] = new Vector3(0f,5f,0f);
		m_GoodsVec[2,2] = new Vector3(70f,5f,0f);
		
		m_GoodsVec[3,0] = new Vector3(-100f,5f,0f);
		m_GoodsVec[3,1] = new Vector3(-35f,5f,0f);
		m_GoodsVec[3,2] = new Vector3(35f,5f,0f);
		m_GoodsVec[3,3] = new Vector3(100f,5f,0f);
	}
	
	// Use this for initialization
	void Start () {
		
		GoodsVecInit();
		
		bool isWaitReward = false;
		// Scans the first 20 tiers. State 0 (not yet earned) stops the scan. State 1 (claimable)
		// sets the flag. If no tier is 0, m_firstId is the last tier.
		m_firstId = TSingleton<KillTaskAwardManage>.Instance.m_killAward.Length - 1;
		for (int i = 0; i < 20; i++) {
			int _curReward = PlayerData.Instance.getKillAwardStateById(i);
			if(_curReward == 0){//没领取的
				m_firstId = i;//判断能领取的最小的哪个:0，1，……
				break;
			}else if(_curReward == 1){//可领取的
				isWaitReward = true;
			}
		}
		// A claimable tier before the stop point steps back one tier: states 1,1,0 stop the scan
		// at 2, set the flag, and m_firstId becomes 1.
		if(isWaitReward){
			m_firstId -=1;
		}
		
		//血量条(显示更靠近击杀数的)
		int preLimit = 0;
		// preLimit is the kill limit of the tier before m_firstId, or 0 when there is none.
		if(m_firstId < 1){
			preLimit =0;
		}else{
			preLimit = TSingleton<KillTaskAwardManage>.Instance.m_killAward[m_firstId-1].getLimitNum();
		}
		
		// The last tier has no next one: its own limit stands in.
		KillTaskAwardStruct _info = TSingleton<KillTaskAwardManage>.Instance.m_killAward[Mathf.Min(m_firstId+1, TSingleton<KillTaskAwardManage>.Instance.m_killAward.Length-1)];
		int n_limit = _info.getLimitNum();
		_info = TSingleton<KillTaskAwardManage>.Instance.m_killAward[m_firstId];
		int curLimit = _info.getLimitNum();
		int curKill = PlayerData.Instance.getKillTaskTotal();
		
		// Each half of a 0.85-wide bar covers one tier span. Example: preLimit 100, curLimit 200,
		// n_limit 400, kills 380 give rate_1 0.425, then 180 leftover kills give rate_2
		// 180/200*0.425 = 0.3825, so rate is 0.8075.
		float rate_1 = 0.000f;
		if(curKill < curLimit){
			rate_1 = ((float)(curKill - preLimit))/((float)(curLimit - preLimit))*(0.85f/2f);
			// Below the current limit no kills carry over, so rate_2 stays 0.
			curKill = 0;
		}else{
			rate_1 = 0.85f/2f;
			curKill = curKill - curLimit;
		}
		
		
		float rate_2 = 0.000f;
		// At the last tier n_limit equals curLimit because of the clamp above, and this check
		// keeps the division from running on a zero span.
		if(curKill >0 && n_limit > curLimit){
			rate_2 = ((float)(curKill))/((float)(n_limit - curLimit))*(0.85f/2f);
		}
		float rate = rate_1 + rate_2;
		
		// Past 0.75 the display moves one tier forward and drops the full first half. In the
		// example, 0.8075 becomes 0.3825 and the next tier is shown.
		if(rate > 0.75f){
			m_firstId +=1;
			rate = rate - 0.85f/2f;
		}

		// m_Id is added as an offset onto the computed tier before that tier is read.
		m_firstId = m_Id + m_firstId;
		_info = TSingleton<KillTaskAwardManage>.Instance.m_killAward[m_firstId];
		n_limit = _info.getLimitNum();
		
		
		m_GoodsLabel.text = n_limit.ToString();
		if(m_BloodTiao != null){
			m_BloodTiao.localScale = new Vector3(rate,1f,1f);
		}

		int count = _info.getGoodsNum();
		// count selects row count-1 of m_GoodsVec, so it must be 1 to 4. getMapType is one-based
		// into m_goodList.
		for (int i = 0; i < count; i++) {
			m_Texture[i].gameObject.SetActive(true);
			m_Texture[i].transform.localPosition = m_GoodsVec[count-1,i];
			m_Texture[i].mainTexture = m_GoodsList.m_goodList[_info.m_award[i].getMapType()-1];
		}
		
		init();
	}
	
	public void init()
	{
		// The same scan as in Start, used here for the claimable flag. It also resets m_firstId to
		// the first unearned tier.
		bool isWaitReward = false;
		for (int i = 0; i < 20; i++) {
			int _curReward = PlayerData.Instance.getKillAwardStateById(i);
			if(_curReward == 0){//没领取的
				m_firstId = i;//判断能领取的最小的哪个:0，1，……
				break;
			}else if(_curReward == 1){//可领取的
				isWaitReward =true;
			}
		}
		
		// With a claimable reward the kill count hides and the click hint shows. Otherwise the
		// kill total is shown and the hint hidden.
		if(isWaitReward){
			if(m_num.gameObject.activeSelf){
				m_num.gameObject.SetActive(false);
			}
			if(!m_dianji.activeSelf){
				m_dianji.SetActive(true);
			}
		}else{
			if(!m_num.gameObject.activeSelf){
				m_num.gameObject.SetActive(true);
			}
			m_num.text = ""+ PlayerData.Instance.getKillTaskTotal();
			if(m_dianji.activeSelf){
				m_dianji.SetActive(false);
			}
		}
		
		if(isWaitReward && !m_effect.activeSelf){
			m_effect.SetActive(true);
		}else if(!isWaitReward){
			m_effect.SetActive(false);
		}
	}
}
