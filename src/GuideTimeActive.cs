/*
 * Hides this object at Start in region 1 before primary map 11.
 */
using UnityEngine;

public class GuideTimeActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 11) {
            gameObject.SetActive(false);
        }
	}
}
