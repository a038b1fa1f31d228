using UnityEngine;

public class EnemyBomb : MonoBehaviour {
	public float m_fireDistance;
	public EnumDeath m_deathType;
	public float m_distance;
	public GameObject m_effect;
	public float m_effectTime;
	public AudioClip m_audioClip;
	public void Explode(GameObject from, bool isShoot) {}
	public void testBomb() {}
}
