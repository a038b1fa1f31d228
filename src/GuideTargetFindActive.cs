/*
 * Hides this object at Start in region 1 before primary map 8.
 */
using UnityEngine;

public class GuideTargetFindActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 8) {
            gameObject.SetActive(false);
        }
	}
}
