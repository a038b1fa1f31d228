using UnityEngine;

public class PreFrameRaycast : MonoBehaviour {
	public RaycastHit GetHitInfo() { return new RaycastHit(); }
}
