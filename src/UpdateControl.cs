/*
 * Forwards requests from the upgrade screen to the star rows, the attribute panel, the sound and
 * the notice animation.
 */
using UnityEngine;

public class UpdateControl : MonoBehaviour {

	public StarManage m_starMan;
	public UpdateAttrManage m_updateAttr;
	public UIPlaySound m_sound;
	public UpdateAnimation m_updateAnima;

	public void changeStar(int gunType,int gunId) {
		m_starMan.changeStar(gunType,gunId);
	}

	public void changeAttr(int gunType,int gunId,int attrId) {
		m_updateAttr.changeInfo(gunType, gunId, attrId);
	}

	/// <summary>
	/// Skips the star animation when there is no gun or the attribute's timer is still running;
	/// otherwise row attrId animates up to the attribute's level.
	/// </summary>
	public void starLevelUp(int gunType, int gunId, int attrId) {
		PlayerGunStruct gun = PlayerData.Instance.getPlayerGunStruct( gunType,gunId);
		if (gun == null) {
			return;
		}
		if(gun.getAttrButeTime((EnumUpdateAttribute)attrId) > 0) {
			return ;
		}
		m_starMan.m_updateStar[attrId].LevelUpStar(gun.getAttrButeLevel((EnumUpdateAttribute)attrId));
	}

	public void playUpdateMusic() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the sound plays until audioMusic is
        // set to a nonzero value.
        if (PlayerPrefs.GetInt("audioMusic") == 0) {
            m_sound.Play();
        }
	}

	public void clearAnima() {
		m_updateAnima.ClearAnima();
	}
}
