/*
 * Switches this sprite to m_atlas at Start, only in region 1 before primary map 10.
 */
using UnityEngine;

public class GuideMoneyTaskActive : MonoBehaviour {
    public UIAtlas m_atlas;
	// Use this for initialization
	void Start () {
        if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 10) {
            gameObject.GetComponent<UISprite>().atlas = m_atlas;
        }
	}
}
