/*
 * Refreshes the star row of every attribute for one gun, showing one star fewer while that
 * attribute's upgrade timer is running.
 */
using UnityEngine;

public class StarManage : MonoBehaviour {
	public StarControl[] m_updateStar;

	public GameObject m_renengj;
	public GameObject m_first;

	void Start() {
	}

	public void changeStar( int gunType, int gunId ) {
		PlayerGunStruct gun = PlayerData.Instance.getPlayerGunStruct(gunType, gunId);
		if (gun == null)
			return;
		for (int i = 0; i < m_updateStar.Length; i++) {
			// For a nonzero gunType the last row's stars are left as they are, and m_renengj ends
			// hidden because that row runs last; every other row activates it.
			if (gunType != 0 && i == m_updateStar.Length - 1) {
				m_renengj.SetActive(false);
			} else {
				if (gun.getAttrButeTime( (EnumUpdateAttribute)i ) > 0) {
					m_updateStar[i].showStar( gun.getAttrButeLevel( (EnumUpdateAttribute)i ) -1);
				}
				else {
					m_updateStar[i].showStar( gun.getAttrButeLevel( (EnumUpdateAttribute)i ));
				}
				m_renengj.SetActive(true);
			}
		}
	}
}
