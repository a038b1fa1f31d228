using UnityEngine;

/// <summary>
/// Casts a ray along the object's forward axis every frame and keeps the hit for GetHitInfo
/// (read by SnipeShoot's laser).
/// </summary>
// 每帧射线
public class PreFrameRaycast : MonoBehaviour {

	private RaycastHit m_hitInfo;

	void Update () {
		Physics.Raycast(transform.position, transform.forward, out m_hitInfo);
	}

	public RaycastHit GetHitInfo() {
		return m_hitInfo;
	}
}
