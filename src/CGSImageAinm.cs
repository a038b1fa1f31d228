using UnityEngine;

/// <summary>
/// Has no behaviour; it is only attached to scene objects.
/// </summary>
public class CGSImageAinm : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
}
