using UnityEngine;

public class GunInfo : GunBasic {
	public float _deltaTime;
	public float AnimatorSpeed;
	public void PlayAnima(string name) {}
	public bool isAnimaing(string name) { return false; }
}
