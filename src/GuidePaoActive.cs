/*
 * Hides this object at Start in region 1 before primary map 14.
 */
using UnityEngine;

public class GuidePaoActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 14) {
            gameObject.SetActive(false);
        }
	}
}
