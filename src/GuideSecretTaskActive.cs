/*
 * While guide 18 is still 0, chooses the sprite's atlas by weapon. It uses m_atlasNor once either
 * gun has GunType 1 and Damage of at least 134, and m_atlas otherwise.
 */
using UnityEngine;

public class GuideSecretTaskActive : MonoBehaviour {
    public UIAtlas m_atlas;
    public UIAtlas m_atlasNor;

    private bool m_state = false;

	// Use this for initialization
	void Start () {
	    if(PlayerData.Instance.getGuideByIndex(18) == 0) {
            if(((PlayerData.Instance.getMainGun().Damage >= 134 && PlayerData.Instance.getMainGun().GunType == 1) || 
                (PlayerData.Instance.getOhterGun() != null && PlayerData.Instance.getOhterGun().Damage >= 134 && PlayerData.Instance.getOhterGun().GunType == 1))) { // 正常武器显示
                gameObject.GetComponent<UISprite>().atlas = m_atlasNor;
                m_state = true;
            } else {
                 gameObject.GetComponent<UISprite>().atlas = m_atlas;
                 m_state = false;
            }
        }
	}

    void Update () {
        // Once the normal atlas is chosen, the check stops. Until then Update repeats Start's test
        // every frame, so the atlas switches as soon as a qualifying gun appears, but never
        // switches back.
        if(m_state) {
            return;
        }
        if (PlayerData.Instance.getGuideByIndex(18) == 0) { // 是否可以变
            if (((PlayerData.Instance.getMainGun().Damage >= 134 && PlayerData.Instance.getMainGun().GunType == 1) ||
                (PlayerData.Instance.getOhterGun() != null && PlayerData.Instance.getOhterGun().Damage >= 134 && PlayerData.Instance.getOhterGun().GunType == 1))) { // 正常武器显示
                gameObject.GetComponent<UISprite>().atlas = m_atlasNor;
                m_state = true;
            }
        }
    }
}
