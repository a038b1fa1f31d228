/*
 * Shows this hand and starts its bob only in region 1 up to primary map 4; hides it everywhere
 * else.
 */
using UnityEngine;

public class GuideMouseLookActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if(PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary <= 4) {
            gameObject.SetActive(true);
            gameObject.GetComponent<GuideShouAnim>().runAnim();
        } else {
            gameObject.SetActive(false);
        }
	}
}
