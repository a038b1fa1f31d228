using UnityEngine;

public class BulletEffect : MonoBehaviour {
	public float m_StartFadeSpeed;
	public void Shoot() {}
	public void Show() {}
}
