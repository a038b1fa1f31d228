/*
 * At Start, hides this object while the player is in MapRegion 1 with MapPrimary below 6, for
 * example region 1, level 5. Otherwise it leaves the object as it is.
 */
using UnityEngine;

public class SettingSet : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 6)
        {
            gameObject.SetActive(false);
        }
	}
}
