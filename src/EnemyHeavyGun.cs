using UnityEngine;

public class EnemyHeavyGun : MonoBehaviour {
	public void shoot() {}
	public void shootStop() {}
	public void stopMusic() {}
}
