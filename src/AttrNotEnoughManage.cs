/*
 * Shows a popup of the unmet requirements of one entry and handles its buttons. showMessage counts
 * the unfilled AttrItem components under m_enter[_type], picks a background and a row panel by
 * that count, and fills one row per unfilled item. It keeps the type so that toGunShop later reads
 * the same entry.
 */
using UnityEngine;

public class AttrNotEnoughManage : MonoBehaviour {

	public GameObject[]	m_itemsObj;
	public EnterAttrItemManage[]	m_enter;
	/// <summary>
	/// Looked up from GoodsList.getInstance on the first showMessage call and then reused.
	/// </summary>
	GoodsList	m_goodList;
	ShowGunControl	m_showGun;
	public GameObject[] bg;
	int m_type;
	// Use this for initialization
	void Start () {
	
	}

	public void showMessage(int _type)
	{
		UISwitchInputControl.getInstance.isShow();
		int t_shortNum = 0;
		m_type = _type;
		for(int i = 0;i < m_enter[_type].m_items.Length;i++)
		{
			if(!m_enter[_type].m_items[i].GetComponent<AttrItem>().m_fullState)
			{
				t_shortNum++;
			}
		}
		for(int i =0;i < m_itemsObj.Length;i++)
		{
			m_itemsObj[i].SetActive(false);
		}

		// Three or more unmet items use bg[2], exactly two use bg[1], and any other count uses
		// bg[0].
		if(t_shortNum > 2)
		{
			bg[2].SetActive(true);
			bg[1].SetActive(false);
			bg[0].SetActive(false);
		}
		else if(t_shortNum == 2)
		{
			bg[0].SetActive(false);
			bg[1].SetActive(true);
			bg[2].SetActive(false);
		}
		else
		{
			bg[0].SetActive(true);
			bg[1].SetActive(false);
			bg[2].SetActive(false);
		}


		if(m_goodList == null)
		{
			m_goodList = GoodsList.getInstance;
		}

		int t_row = 0;
		// The panel index is the unmet count minus one, so two unmet items show m_itemsObj[1], and
		// its rows fill in item order through t_row.
		m_itemsObj[t_shortNum - 1].SetActive(true);
		AttrNotEnoughItems t_itemsList = m_itemsObj[t_shortNum - 1].GetComponent<AttrNotEnoughItems>();
		for(int i = 0;i < m_enter[_type].m_items.Length;i++)
		{
			AttrItem t_tishi = m_enter[_type].m_items[i].GetComponent<AttrItem>();
			if(!t_tishi.m_fullState)
			{
				// Item 0 is the gun requirement and is indexed by m_shouldGunType. Later items are
				// attributes indexed by m_id - 1, so an m_id of 1 uses list entry 0.
				if(i == 0)
				{
					t_itemsList.m_items[t_row].setInfo(m_goodList.m_gunType[t_tishi.m_shouldGunType],m_goodList.m_gunInfo[t_tishi.m_shouldGunType]);
				}
				else
				{
					// Type 3 formats the required value with the boss text list instead of the
					// normal one.
					if(m_type == 3)
					{
						t_itemsList.m_items[t_row].setInfo(m_goodList.m_attrList[t_tishi.m_id -1],string.Format(m_goodList.m_attrBossInfoList[t_tishi.m_id-1],t_tishi.m_shouldValue));
					}
					else
					{
						t_itemsList.m_items[t_row].setInfo(m_goodList.m_attrList[t_tishi.m_id -1],string.Format(m_goodList.m_attrInfoList[t_tishi.m_id-1],t_tishi.m_shouldValue));
					}
				}
				t_row++;
			}
		}
	}

	public void closeAlert()
	{

		UISwitchInputControl.getInstance.UICallBack();
		gameObject.SetActive(false);
	}

	public void startGame()
	{
		UISwitchInputControl.getInstance.UIS_StartGameItem();
		closeAlert();
	}

	public void toGunShop()
	{
		if(m_showGun == null)
		{
			m_showGun = UISwitchInputControl.getInstance.GetComponent<ShowGunControl>();
		}
		// Only the entry's first item, the gun, decides where the shop opens. An unmet gun selects
		// the required type at index 0. Otherwise the upgrade view opens on the other gun when
		// m_gunStateId is 2 and on the main gun in every other case, with GunType and GunId
		// reduced by one.
		AttrItem t_atr = m_enter[m_type].m_items[0].GetComponent<AttrItem>();
		if(!t_atr.m_fullState)
		{
			UISwitchInputControl.getInstance.UIS_Init();
			m_showGun.choseGun(t_atr.m_shouldGunType,0);
		}
		else
		{

			if(t_atr.m_gunStateId == 2)
			{
				UISwitchInputControl.getInstance.UIS_Init();
				UISwitchInputControl.getInstance.UIS_GunUpdateItem();
				m_showGun.changeToUpdate();
				m_showGun.choseGun(PlayerData.Instance.getOhterGun().GunType - 1,PlayerData.Instance.getOhterGun().GunId -1);
			}
			else
			{
				UISwitchInputControl.getInstance.UIS_Init();
				UISwitchInputControl.getInstance.UIS_GunUpdateItem();
				m_showGun.changeToUpdate();
			
				m_showGun.choseGun(PlayerData.Instance.getMainGun().GunType - 1,PlayerData.Instance.getMainGun().GunId -1);
			}
		}
		closeAlert();

	}
}
