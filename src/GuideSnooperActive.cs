/*
 * Hides this object at Start in region 1 before primary map 2.
 */
using UnityEngine;

public class GuideSnooperActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 2) {
            gameObject.SetActive(false);
        }
	}
}
