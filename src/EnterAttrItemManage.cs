/*
 * Builds the requirement row for one level and reports whether the player falls short. setInfo
 * looks up the level's SmallMapStruct by map type, big map and level, and resets every item. Slot
 * 0 becomes the gun type requirement. It then picks which equipped gun to judge, and setItem fills
 * the following slots with one item per required attribute, auto-opening the tooltip of the first
 * unmet one. The combined result goes to the parent job item through setNotEnough. flash repeats
 * setInfo with the stored arguments and is handed to the gun item as its refresh callback.
 */
using UnityEngine;

public class EnterAttrItemManage : MonoBehaviour
{
	public GameObject[] m_items;

	public GoodsList m_goodList;

	/// <summary>
	/// m_bigMap, m_mapType and m_level are kept only so flash can rebuild the row with the same
	/// arguments.
	/// </summary>
	int m_bigMap;

	MapType m_mapType;

	int m_level;

	/// <summary>
	/// Ensures only the first unmet attribute in one setInfo pass auto-opens its tooltip; it is
	/// reset to true just before setItem.
	/// </summary>
	private bool _isFirstShow = true;

	// Use this for initialization
	void Start ()
	{
	}

	public bool setInfo (int bigMap,MapType mapType,int level)
	{
		m_bigMap = bigMap;
		m_mapType = mapType;
		m_level = level;


		SmallMapStruct map = null;

		bool ifShow = false;

		PlayerGunStruct gunMain = PlayerData.Instance.getMainGun ();
		PlayerGunStruct gunOhter = PlayerData.Instance.getOhterGun ();

		// Stays the main gun when no equipped gun matches the required type; gun_judId then stays
		// 0.
		PlayerGunStruct gunShould = gunMain;

		// DailyMap yields no map, so that case only hides the items and returns false before
		// setNotEnough is reached.
		switch(mapType)
		{
		case MapType.DailyMap:
			map = null;
			break;
		case MapType.KillMap:
			map = TSingleton<MapManage>.Instance.m_killJob[m_level];
			break;
		case MapType.MainMap:
			map = TSingleton<MapManage>.Instance.m_map[bigMap].m_mainJob[level];
			break;
		case MapType.MoneyMap:
			map = TSingleton<MapManage>.Instance.m_map[bigMap].m_moneyJob[level];
			break;
		case MapType.SnipMap:
			map = TSingleton<MapManage>.Instance.m_map[bigMap].m_snipJob[level];
			break;
		}

		// Every item is hidden and marked met first, so state from a previous pass cannot linger;
		// only unmet items clear m_fullState later. All items get the required gun type, though
		// only slot 0 is a gun item.
		for (int i = 0; i < m_items.Length; i++) {
			m_items[i].SetActive(false);
			m_items[i].GetComponent<AttrItem> ().m_fullState = true;
			if (map != null)
				m_items[i].GetComponent<AttrItem> ().m_shouldGunType = map.getGunType () - 1;
		}

		if (map == null) {
			return ifShow;
		}

		int count = 0;

		int gun_num = 0;
		int gun_judId = 0;

		// gun_num counts equipped guns of the required type. With exactly one match, gunShould and
		// gun_judId (1 main, 2 other) point to it.
		if (gunMain != null && gunMain.GunType == map.getGunType ()) {
			gun_num ++;
			gun_judId = 1;
			gunShould = gunMain;
		}

		if (gunOhter != null && gunOhter.GunType == map.getGunType ()) {
			gun_num ++;
			gun_judId = 2;
			gunShould = gunOhter;
		}

		// With no matching gun, slot 0 shows state[1], or state[2] on SnipMap, and is unmet, which
		// forces the result true. Otherwise it shows state[0] and stays met from the reset.
		if (gun_num == 0) {
						m_items [count].SetActive (true);
						m_items [count].GetComponent<AttrItem> ().setInfo (m_goodList.m_gunType [map.getGunType () - 1], m_mapType == MapType.SnipMap ? m_goodList.m_state [2] : m_goodList.m_state [1]);
						m_items [count].GetComponent<AttrItem> ().m_id = 0;
						m_items [count].GetComponent<AttrItem> ().m_fullState = false;
						ifShow = true;
				} else {
						m_items [count].SetActive (true);
						m_items [count].GetComponent<AttrItem> ().setInfo (m_goodList.m_gunType [map.getGunType () - 1], m_goodList.m_state [0]);
						m_items [count].GetComponent<AttrItem> ().m_id = 0;
			
				}

		// Only slot 0 gets the refresh delegate, because only the gun item's toMain/toOther invoke
		// m_flash.
		m_items [count].GetComponent<AttrItem> ().m_flash = flash;

		count ++;
		// With both guns matching, each gun's misses against the required attributes are counted
		// and the gun with fewer misses is judged; ties go to the main gun. Example: main misses
		// damage and zoom (2), other misses clip (1), so the other gun is chosen with gun_judId 2.
		if (gun_num <= 1) {
			
		} else {
			int mainFullNum = 0;
			int otheFullNum = 0;
			if(map.getDam()>0)
			{
				if(gunMain.Damage < map.getDam())
				{
					mainFullNum ++;
				}
				if(gunOhter.Damage < map.getDam())
				{
					otheFullNum ++;
				}
			}
			if(map.getAcc()>0)
			{
				if(gunMain.Accuracy < map.getAcc())
				{
					mainFullNum ++;
				}
				if(gunOhter.Accuracy < map.getAcc())
				{
					otheFullNum ++;
				}
			}
			if(map.getZoom()>0)
			{
				if(gunMain.Zoom < map.getZoom())
				{
					mainFullNum ++;
				}
				if(gunOhter.Zoom < map.getZoom())
				{
					otheFullNum ++;
				}
			}
			if(map.getClip()>0)
			{
				if(gunMain.Clip < map.getClip())
				{
					mainFullNum ++;
				}
				if(gunOhter.Clip < map.getClip())
				{
					otheFullNum ++;
				}
			}
			if(map.getTherm()>0)
			{
				if(gunMain.Thermal < map.getTherm())
				{
					mainFullNum ++;
				}
				if(gunOhter.Thermal < map.getTherm())
				{
					otheFullNum ++;
				}
			}
			if(mainFullNum <= otheFullNum)
			{
				gunShould = gunMain;
				gun_judId = 1;
			}else{
				gunShould = gunOhter;
				gun_judId = 2;
			}
		}

		_isFirstShow = true;

		// Attribute items start at slot 1, after the gun item.
		bool attrShort = setItem (map,gunShould, count,gun_judId);

		ifShow = ifShow || attrShort;

		// The parent job item type depends on the map type; if none is found, the shortage is only
		// returned.
		JobItemInterface ifEnough = null;

		switch(mapType)
		{
		case MapType.DailyMap:
			ifEnough = gameObject.GetComponentInParent<DailyJobItem>();
			break;
		case MapType.KillMap:
			ifEnough = gameObject.GetComponentInParent<KillJobItem>();
			break;
		case MapType.MainMap:
			ifEnough = gameObject.GetComponentInParent<MainJobItem>();
			break;
			case MapType.MoneyMap:
			ifEnough = gameObject.GetComponentInParent<MoneyJobItem>();
			break;
		case MapType.SnipMap:
			ifEnough = gameObject.GetComponentInParent<BossJobItem>();
			break;
		}

		if (ifEnough != null)
			ifEnough.setNotEnough(ifShow);

		return ifShow;
	}

	/// <summary>
	/// Fills slots from count in a fixed order: damage, accuracy, zoom, clip, thermal, each only
	/// when the map requires a value above 0. m_id 1 to 5 matches the formatting in
	/// AttrItem.formatStr. Returns true if any shown attribute is unmet.
	/// </summary>
	bool setItem (SmallMapStruct map,PlayerGunStruct m_judGun,int count,int gun_judId)
	{
		bool ifShow = false;

		if (map.getDam () > 0) {
						m_items [count].SetActive (true);
						m_items [count].GetComponent<AttrItem> ().m_shouldValue = map.getDam ();
			// A value counts as met when it reaches the requirement or lies within 0.01 of it, so
			// 9.995 against 10 passes.
			if (m_judGun.Damage >= map.getDam () || Mathf.Abs(m_judGun.Damage - map.getDam ()) <= 0.01f) {
				
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[0],m_goodList.m_state[0]);
				m_items[count].GetComponent<AttrItem>().m_id = 1;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;

			} else {
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[0],m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
				m_items[count].GetComponent<AttrItem>().m_id = 1;
				m_items[count].GetComponent<AttrItem>().m_fullState = false;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;
				ifShow = true;
                m_items[count].GetComponent<AttrItem>().m_mapState = m_mapType == MapType.SnipMap?0:1;

				// doClicked reads m_id, m_shouldValue, m_fullState and m_mapState, so it must come
				// after they are set.
				if(_isFirstShow)
				{
					_isFirstShow = false;
					m_items[count].GetComponent<AttrItem>().doClicked();
				}
			}
			count++;
				}

		if (map.getAcc () > 0) {
			m_items[count].SetActive(true);
			m_items[count].GetComponent<AttrItem> ().m_shouldValue = map.getAcc ();
			if (m_judGun.Accuracy >= map.getAcc () || Mathf.Abs(m_judGun.Accuracy - map.getAcc ()) <= 0.01f) {
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[1],m_goodList.m_state[0]);
				m_items[count].GetComponent<AttrItem>().m_id = 2;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;
			}else{
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[1],m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
				m_items[count].GetComponent<AttrItem>().m_id = 2;
				m_items[count].GetComponent<AttrItem>().m_fullState = false;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;
				ifShow = true;
                m_items[count].GetComponent<AttrItem>().m_mapState = m_mapType == MapType.SnipMap?0:1;
				if(_isFirstShow)
				{
					_isFirstShow = false;
					m_items[count].GetComponent<AttrItem>().doClicked();
				}
			}
			count++;
		}
		
		if (map.getZoom () > 0) {
			m_items[count].SetActive(true);
			m_items[count].GetComponent<AttrItem> ().m_shouldValue = map.getZoom ();
			if (m_judGun.Zoom >= map.getZoom () || Mathf.Abs(m_judGun.Zoom - map.getZoom ()) <= 0.01f) {
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[2],m_goodList.m_state[0]);
				m_items[count].GetComponent<AttrItem>().m_id = 3;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;
			}else{
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[2],m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
				m_items[count].GetComponent<AttrItem>().m_id = 3;
				m_items[count].GetComponent<AttrItem>().m_fullState = false;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;
				ifShow = true;
                m_items[count].GetComponent<AttrItem>().m_mapState = m_mapType == MapType.SnipMap?0:1;
				if(_isFirstShow)
				{
					_isFirstShow = false;
					m_items[count].GetComponent<AttrItem>().doClicked();
				}
			}
			count++;
		}
		
		// Clip and thermal are only added while fewer than four slots are used. If damage,
		// accuracy and zoom are all required, count reaches 4 and clip and thermal are skipped
		// even when the map requires them.
		if (count < 4&&map.getClip () > 0) {
			m_items[count].SetActive(true);
			m_items[count].GetComponent<AttrItem> ().m_shouldValue = map.getClip ();
			if (m_judGun.Clip >= map.getClip () || Mathf.Abs(m_judGun.Clip - map.getClip ()) <= 0.01f) {
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[3],m_goodList.m_state[0]);
				m_items[count].GetComponent<AttrItem>().m_id = 4;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;
			}else{
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[3],m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
				m_items[count].GetComponent<AttrItem>().m_id = 4;
				m_items[count].GetComponent<AttrItem>().m_fullState = false;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;
				ifShow = true;
                m_items[count].GetComponent<AttrItem>().m_mapState = m_mapType == MapType.SnipMap?0:1;
				if(_isFirstShow)
				{
					_isFirstShow = false;
					m_items[count].GetComponent<AttrItem>().doClicked();
				}
			}
			count++;
		}
		
		if (count < 4&&map.getTherm () > 0) {
			m_items[count].SetActive(true);
			m_items[count].GetComponent<AttrItem> ().m_shouldValue = map.getTherm ();
			if (m_judGun.Thermal >= map.getTherm ()|| Mathf.Abs(m_judGun.Thermal - map.getTherm()) <= 0.01f) {
				
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[4],m_goodList.m_state[0]);
				m_items[count].GetComponent<AttrItem>().m_id = 5;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;
			}else{
				
				m_items[count].GetComponent<AttrItem>().setInfo(m_goodList.m_attrList[4],m_mapType == MapType.SnipMap ? m_goodList.m_state[2] : m_goodList.m_state[1]);
				m_items[count].GetComponent<AttrItem>().m_id = 5;
				m_items[count].GetComponent<AttrItem>().m_fullState = false;
				m_items[count].GetComponent<AttrItem>().m_gunStateId = gun_judId;
				ifShow = true;
                m_items[count].GetComponent<AttrItem>().m_mapState = m_mapType == MapType.SnipMap?0:1;
				if(_isFirstShow)
				{
					_isFirstShow = false;
					m_items[count].GetComponent<AttrItem>().doClicked();
				}
			}
			count++;
		}

		return ifShow;
	}

	/// <summary>
	/// Called by an AttrItem after equipping a gun, so the row reflects the new loadout.
	/// </summary>
	public void flash ()
	{
		setInfo (m_bigMap, m_mapType, m_level);
	}
}
