/*
 * At Start, keeps this object active only when MapRegion is 4 or higher and deactivates it
 * otherwise.
 */
using UnityEngine;

public class MapWillOpen : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerData.Instance.MapRegion >= 4)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
}
