using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An explosive: an oil drum (bomb_youtong), a grenade carrier's grenade (bomb_shoulei, on the
/// carrier, set up by EnemySet), a suicide bomber's bomb (EnemyHealth.m_bomb) or an air-strike
/// shell (BornBomb). Explode sets it off at once (effect and sound), and the blast hits on the
/// bomb's next frame, so the m_fireDistance and m_deathType its callers set just after Explode are
/// the ones used. The blast kills every living enemy with a collider within m_distance, with
/// m_deathType (BombDeath counts as a bomb kill). testBomb is the same blast as a dry run through
/// EnemyHealth.TestCastBlood, for Gun's final-shot test; a bomb the final shot hits ends play with
/// the bomb camera (BombCamera) after its blast.
/// </summary>
// 爆炸物
public class EnemyBomb : MonoBehaviour {

	public float m_fireDistance;						// 玩家开枪距离(统计)
	public EnumDeath m_deathType = EnumDeath.BombDeath;	// 炸死方式
	public float m_distance = 5f;						// 爆炸半径
	public GameObject m_effect;							// 爆炸效果
	public float m_effectTime = 2f;						// 效果时间
	public AudioClip m_audioClip;						// 爆炸声音

	private bool m_isExplode = false;		// 已引爆
	private bool m_isBlast = false;			// 下一帧伤害
	private bool m_isHurt = false;			// 爆炸伤人
	private bool m_isTest = false;			// 被玩家射中(测试过)
	private Vector3 m_bombPos;

	void Update () {
		if (m_isBlast) {
			m_isBlast = false;
			doBlast();
		}
	}

	/// <summary>
	/// Sets the bomb off once. target: where it goes off (null: at the bomb). isHurt: the blast
	/// hurts what is around it (false: only the effect and the sound).
	/// </summary>
	public void Explode(Transform target, bool isHurt) {
		if (m_isExplode) {
			return;
		}
		m_isExplode = true;
		m_isHurt = isHurt;
		m_bombPos = target != null ? target.position : transform.position;
		if (m_effect != null) {
			GameObject effect = Instantiate(m_effect, m_bombPos, Quaternion.identity) as GameObject;
			Destroy(effect, m_effectTime);
		}
		if (PlayerPrefs.GetInt("audioMusic") == 0 && m_audioClip != null) {
			AudioSource.PlayClipAtPoint(m_audioClip, m_bombPos);
		}
		m_isBlast = true;
	}

	// 测试爆炸: 预判会炸死的敌人 (the bomb is about to be hit by the player's shot)
	public void testBomb() {
		if (m_isExplode) {
			return;
		}
		m_isTest = true;
		foreach (EnemyHealth enemyHealth in getEnemyInBomb(transform.position)) {
			enemyHealth.TestCastBlood(enemyHealth.Blood, (int)m_deathType);
		}
	}

	private void doBlast() {
		if (m_isHurt) {
			foreach (EnemyHealth enemyHealth in getEnemyInBomb(m_bombPos)) {
				enemyHealth.CastBlood(enemyHealth.Blood, m_deathType, m_fireDistance, Player.getInstance.isSnooper, false);
			}
		}
		// The final shot (GameDataControl.m_isShoot) hit this bomb: the bomb camera shows the blast
		// and ends play.
		if (m_isTest && GameDataControl.getInstance.m_isShoot) {
			BombCamera bombCamera = (BombCamera)FindObjectOfType(typeof(BombCamera));
			if (bombCamera != null) {
				bombCamera.BombCameraRun(m_bombPos, Gun.getInstance.m_MainCameraObj.transform);
			}
		}
		// A grenade carrier keeps its body; drums, bombs and shells are used up.
		if (GetComponent<EnemyHealth>() == null) {
			Destroy(gameObject);
		}
	}

	// 爆炸范围内活着的敌人
	private List<EnemyHealth> getEnemyInBomb(Vector3 bombPos) {
		List<EnemyHealth> enemys = new List<EnemyHealth>();
		foreach (Collider collider in Physics.OverlapSphere(bombPos, m_distance)) {
			EnemyHealth enemyHealth = collider.GetComponentInParent<EnemyHealth>();
			if (enemyHealth != null && enemyHealth.Blood > 0 && !enemys.Contains(enemyHealth)) {
				enemys.Add(enemyHealth);
			}
		}
		return enemys;
	}
}
