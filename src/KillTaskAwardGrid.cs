/*
 * Builds and orders the kill-task reward list. On its first call showInfo creates one row from
 * m_item per tier. On every call it reassigns which tier each row shows, putting claimable tiers
 * first while keeping each group in tier order, and refreshes each row. On the next Update the
 * grid's cell size is taken from the first row's background, and the grid is repositioned.
 */
using UnityEngine;

public class KillTaskAwardGrid : MonoBehaviour {
	
	public UIGrid m_grid;
	
	public GameObject m_item;
	
	private int[] m_itemNum;
	
	private GameObject[] m_items;
	
	private int t_count;
	
	private bool m_hasLoad = false;
	
	private bool m_hasShow = false;
	
	private KillTaskAward _firstAward;

	public void showInfo()
	{
		
		if(!m_hasLoad)
		{
			t_count = TSingleton<KillTaskAwardManage>.Instance.m_killAward.Length;
			m_items = new GameObject[t_count];
			for(int i=0;i<TSingleton<KillTaskAwardManage>.Instance.m_killAward.Length;i++)
			{
				GameObject itemObj = (GameObject)Instantiate(m_item);
				itemObj.name = "killTaskAwardItem"+(i+1);
				KillTaskAward award = itemObj.GetComponent<KillTaskAward>();
				award.m_id = i;
				itemObj.transform.parent = m_grid.transform;
				itemObj.transform.localPosition = new Vector3(0,0,0);
				itemObj.transform.localScale = new Vector3(1,1,1);
				m_items[i] = itemObj;
			}
			m_hasLoad = true;
			
		}
		
		//排序计算
		t_count = TSingleton<KillTaskAwardManage>.Instance.m_killAward.Length;
		m_itemNum = new int[t_count];
		int claimableCount = 0;//使用数量
		for(int i=0;i<m_itemNum.Length;i++)
		{
			int state = PlayerData.Instance.getKillAwardStateById(i);
			if(state ==1)
			{
				// Insertion step: slots from claimableCount up shift right by one and tier i takes
				// slot claimableCount. States 0,1,0,1 give [1,3,0,2].
				for(int j=i;j>claimableCount;j--)
				{
					m_itemNum[j]=m_itemNum[j-1];
				}
				m_itemNum[claimableCount]=i;
				claimableCount+=1;
			}else{
				m_itemNum[i]=i;
			}
		}
		
		for(int i=0;i<m_items.Length;i++)
		{
			KillTaskAward award = m_items[i].GetComponent<KillTaskAward>();
			award.m_id = m_itemNum[i];
			award.setInfo();
			// The grid reposition requested in Update sets the final positions.
			award.transform.localPosition = new Vector3(0,-i*10,0);
			
			if(i == 0){
				_firstAward = award;
			}
			
		}
		
		m_hasShow = true;
	}
	
	void Update(){
		
		// Runs once per showInfo call. The cell height adds a 5-unit gap to the first row's
		// background height.
		if(m_hasShow){
			m_hasShow = false;
			
			m_grid.cellWidth = 	_firstAward.m_bg.localSize.x;
			m_grid.cellHeight = _firstAward.m_bg.localSize.y +5f;
			m_grid.repositionNow = true;
		}
	}
}
