/*
 * Shows a reward panel of up to four goods. setGoods takes parallel arrays of good ids and counts,
 * hides all slots, and then fills a symmetric set of slots chosen by the item count. Each caption
 * joins the name from GoodsList with " X" and the count, and the icon comes from the same index.
 * buttonClick closes the panel through the switch control.
 */
using UnityEngine;

public class GetGoodsManage : MonoBehaviour {

	public GameObject[] m_goods;
	private GoodsList m_goodList;
	
	public UIPanel m_panel;
	public GameObject m_parents;

    public UIPlaySound m_sound;
    // Use this for initialization
	void Start () 
	{
	}

	/// <summary>
	/// goods and nums are parallel, and nums must be at least as long as goods. An id at or beyond
	/// the length of the GoodsList icon array leaves its slot hidden.
	/// </summary>
	public void setGoods(int[] goods, int[] nums){

		// GoodsList is fetched on the first call and reused afterwards.
		if(m_goodList == null){
			m_goodList = GoodsList.getInstance;
		}

        if (PlayerPrefs.GetInt("audioMusic") == 0)
        {
            m_sound.Play();
        }
		
		UISwitchInputControl.getInstance.isShow();

		for(int i = 0;i < m_goods.Length;i++){
			m_goods[i].SetActive(false);
		}

		
		// Layouts by item count: one item uses slot 2; two use slots 1 and 3; three use 0, 2 and
		// 4; four use 1, 3, 5 and 6. Five or more items leave every slot hidden.
		if(goods.Length <= 0){
			return ;
		}
		else if(goods.Length == 1){
			if(m_goods[2] != null && goods[0] < m_goodList.m_goodList.Length){
				// For example, good 3 with count 2 shows that good's name followed by " X2".
				m_goods[2].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[0]] + " X" + nums[0], m_goodList.m_goodList[goods[0]]);
				m_goods[2].SetActive(true);
				// With one or two items the panel is scaled to 0.85 horizontally, and three or
				// four items reset it to 1.
				m_panel.transform.localScale = new Vector3(0.85f, 1, 1);
			}
		}
		else if(goods.Length == 2){
			if(m_goods[1] != null && goods[0] < m_goodList.m_goodList.Length){
				m_goods[1].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[0]] + " X" + nums[0], m_goodList.m_goodList[goods[0]]);
				m_goods[1].SetActive(true);
			}
			if(m_goods[3] != null && goods[1] < m_goodList.m_goodList.Length){
				m_goods[3].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[1]] + " X" + nums[1], m_goodList.m_goodList[goods[1]]);
				m_goods[3].SetActive(true);
			}
			m_panel.transform.localScale = new Vector3(0.85f, 1, 1);
		}
		else if(goods.Length == 3){
			if(m_goods[0] != null && goods[0] < m_goodList.m_goodList.Length){
				m_goods[0].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[0]] + " X" + nums[0], m_goodList.m_goodList[goods[0]]);
				m_goods[0].SetActive(true);
			}
			if(m_goods[2] != null && goods[1] < m_goodList.m_goodList.Length){
				m_goods[2].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[1]] + " X" + nums[1], m_goodList.m_goodList[goods[1]]);
				m_goods[2].SetActive(true);
			}
			if(m_goods[4] != null && goods[2] < m_goodList.m_goodList.Length){
				m_goods[4].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[2]] + " X" + nums[2], m_goodList.m_goodList[goods[2]]);
				m_goods[4].SetActive(true);
			}
			m_panel.transform.localScale = new Vector3(1, 1, 1);
		}
		else if(goods.Length == 4){
			if(m_goods[1] != null && goods[0] < m_goodList.m_goodList.Length){
				m_goods[1].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[0]] + " X" + nums[0], m_goodList.m_goodList[goods[0]]);
				m_goods[1].SetActive(true);
			}
			if(m_goods[3] != null && goods[1] < m_goodList.m_goodList.Length){
				m_goods[3].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[1]] + " X" + nums[1], m_goodList.m_goodList[goods[1]]);
				m_goods[3].SetActive(true);
			}
			if(m_goods[5] != null && goods[2] < m_goodList.m_goodList.Length){
				m_goods[5].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[2]] + " X" + nums[2], m_goodList.m_goodList[goods[2]]);
				m_goods[5].SetActive(true);
			}
			if(m_goods[6] != null && goods[3] < m_goodList.m_goodList.Length){
				m_goods[6].GetComponent<GetGoodItem>().setGoods(m_goodList.m_nameList[goods[3]] + " X" + nums[3], m_goodList.m_goodList[goods[3]]);
				m_goods[6].SetActive(true);
			}
			m_panel.transform.localScale = new Vector3(1, 1, 1);
		}
		
	}

	public void buttonClick(){
		UISwitchInputControl.getInstance.UICallBack();
		m_parents.SetActive(false);
	}
}
