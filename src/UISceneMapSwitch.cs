using UnityEngine;

/// <summary>
/// The menu's map strip: one card a region (m_maps[0] is map 1), the chosen one centred by
/// m_center. unit is the 1-based map in the centre, -1 while no card is centred.
/// </summary>
public class UISceneMapSwitch : MonoBehaviour {
	public GameObject[] m_maps;
	public UICenterOnChild m_center;
	public int unit = 1;

	// Use this for initialization
	void Start () {
		unit = centredUnit();
	}

	// The strip can be dragged too, so unit follows whichever card is centred.
	void Update () {
		unit = centredUnit();
	}

	int centredUnit () {
		GameObject centred = m_center.centeredObject;
		for (int i = 0; i < m_maps.Length; i++) {
			if (m_maps[i] == centred) {
				return i + 1;
			}
		}
		return -1;
	}

	/// <summary>
	/// 移到第region张地图 (从1开始); 超出范围时移到最近的一张
	/// </summary>
	public void SwtichMove(int region) {
		if (m_maps.Length == 0) {
			return;
		}
		region = Mathf.Clamp(region, 1, m_maps.Length);
		m_center.CenterOn(m_maps[region - 1].transform);
		unit = centredUnit();
	}

	/// <summary>
	/// 向左切换: 前一张地图
	/// </summary>
	public void doLeft() {
		if (unit > 1) {
			SwtichMove(unit - 1);
		}
	}

	/// <summary>
	/// 向右切换: 后一张地图
	/// </summary>
	public void doRight() {
		if (unit != -1 && unit < m_maps.Length) {
			SwtichMove(unit + 1);
		}
	}
}
