using UnityEngine;

public class BulletCamera : MonoBehaviour {
	public void shoot(GameObject[] lines, Ray ray, RaycastHit[] hits, int gunType) {}
}
