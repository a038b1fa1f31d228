using UnityEngine;

/// <summary>
/// The pieces of a broken wooden box (Gun.m_BoxHit). They take the box's material, fly apart from
/// the middle and are removed after m_lifeTime seconds.
/// </summary>
// 木箱碎片
public class BreakBox : MonoBehaviour {

	public float m_force = 2f;			// 碎片飞散速度
	public float m_lifeTime = 5f;		// 碎片存在时间

	private Transform m_selfTransform;

	void Start () {
		m_selfTransform = transform;
		foreach (Rigidbody piece in GetComponentsInChildren<Rigidbody>()) {
			Vector3 dir = piece.transform.position - m_selfTransform.position;
			piece.AddForce((dir.normalized + Vector3.up) * m_force, ForceMode.Impulse);
		}
		Destroy(gameObject, m_lifeTime);
	}

	// 碎片使用原箱子的材质
	public void setMaterials(Material material) {
		foreach (Renderer piece in GetComponentsInChildren<Renderer>()) {
			piece.material = material;
		}
	}
}
