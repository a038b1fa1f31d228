using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 子弹镜头: the level's final shot. The world slows down, this camera follows the tracer from the
/// gun to the first enemy it hits, the shot's damage is dealt there by the same rules as
/// Gun.BulletRun, the kill is shown, and after a short hold play ends through
/// UIInputControl.BulletCameraOver.
/// </summary>
public class BulletCamera : MonoBehaviour {

	/// <summary>
	/// Tracer speed in units per real second.
	/// </summary>
	public float m_bulletSpeed = 12f;
	/// <summary>
	/// Real seconds the camera stays on the target after the hit.
	/// </summary>
	public float m_holdTime = 1.5f;
	/// <summary>
	/// The camera sits this far behind the tracer and this far above it.
	/// </summary>
	public float m_backDistance = 0.6f;
	public float m_upDistance = 0.1f;

	private Transform m_selfTransform;
	private Camera m_selfCamera;

	private GameObject[] m_lines;
	private Ray m_ray;
	private RaycastHit[] m_hits;
	private int m_gunType;

	private float m_damage;
	private bool m_isPiercing;
	private bool m_isSnooper;
	private float m_distance;

	private bool _isBulletCameraRun = false;
	private bool _isHit = false;
	private float m_flyDistance;
	private float m_hitDistance;
	private float m_overTime;
	private float m_lastTime;

	private Vector3 m_bodyBloodOffset = new Vector3(0, -0.5f, 0);

	void Start () {
		m_selfTransform = transform;
		m_selfCamera = GetComponent<Camera>();
	}

	/// <summary>
	/// lines: the tracers made by the gun (1 to 3), ray: the shot, hits: the enemy colliders it
	/// hits, nearest first, gunType: 1, 2 or 3.
	/// </summary>
	public void shoot(GameObject[] lines, Ray ray, RaycastHit[] hits, int gunType) {
		if (m_selfTransform == null) {
			Start();
		}
		m_lines = lines;
		m_ray = ray;
		m_hits = hits;
		m_gunType = gunType;

		// The shot is taken as it is now: the piercing round and the thermal scope may be used up
		// before the tracer arrives.
		m_damage = Gun.getInstance.Piercing_Damage;
		m_isPiercing = Player.getInstance.isPiercing;
		m_isSnooper = Player.getInstance.isSnooper;
		m_distance = Gun.getInstance.getAimDistance();
		Player.getInstance.BulletCameraRun();

		m_hitDistance = 0;
		if (hits != null && hits.Length > 0) {
			m_hitDistance = hits[0].distance;
		}
		m_flyDistance = 0;
		foreach (GameObject line in m_lines) {
			if (line != null) {
				line.transform.position = m_ray.origin;
				line.transform.rotation = Quaternion.LookRotation(m_ray.direction);
				Bullet bullet = line.GetComponent<Bullet>();
				if (bullet != null) {
					bullet.CameraRun();
					bullet.setBulletSpeed(false);
				}
			}
		}

		// 慢动作
		Time.timeScale = 0.05f;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;

		followBullet();
		m_selfCamera.enabled = true;
		_isHit = false;
		_isBulletCameraRun = true;
		m_lastTime = Time.realtimeSinceStartup;
	}

	void Update () {
		if (!_isBulletCameraRun) {
			return;
		}
		float deltaTime = Time.realtimeSinceStartup - m_lastTime;
		m_lastTime = Time.realtimeSinceStartup;
		if (!_isHit) {
			m_flyDistance += m_bulletSpeed * deltaTime;
			if (m_flyDistance >= m_hitDistance) {
				m_flyDistance = m_hitDistance;
				followBullet();
				_isHit = true;
				Time.timeScale = 1;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
				BulletHit();
				m_overTime = Time.realtimeSinceStartup + m_holdTime;
			} else {
				followBullet();
			}
		} else if (m_overTime < Time.realtimeSinceStartup) {
			_isBulletCameraRun = false;
			m_selfCamera.enabled = false;
			foreach (GameObject line in m_lines) {
				if (line != null) {
					Destroy(line);
				}
			}
			UIInputControl.getInstance.BulletCameraOver();
		}
	}

	// The tracers fly along the ray; the camera rides just behind the first one.
	private void followBullet() {
		Vector3 position = m_ray.origin + m_ray.direction * m_flyDistance;
		for (int i = 0; i < m_lines.Length; i++) {
			if (m_lines[i] != null) {
				m_lines[i].transform.position = position;
			}
		}
		m_selfTransform.position = position - m_ray.direction * m_backDistance + Vector3.up * m_upDistance;
		m_selfTransform.LookAt(position + m_ray.direction);
	}

	/// <summary>
	/// The damage of Gun.BulletRun: head Damage (a headshot), head2 Damage, body half Damage, armour
	/// 0.1, all ×1.2 with a piercing round; an automatic gun beyond 800 m does 10; each
	/// enemy is hit once unless the round pierces (or a shotgun or automatic hits armour).
	/// </summary>
	private void BulletHit() {
		int enemyDeathType = 0;
		List<int> enemyNumList = new List<int>();
		List<EnemyHealth> enemyHealthList = new List<EnemyHealth>();
		float piercingScale = m_isPiercing ? 1.2f : 1f;
		bool isType3Out = m_gunType == 3 && m_distance > 800;
		Gun gun = Gun.getInstance;

		foreach (RaycastHit hit in m_hits) {
			if (hit.collider == null) {
				continue;
			}
			Transform hitTransform = hit.collider.gameObject.transform;
			string tag = hitTransform.tag;
			bool isFD = tag.CompareTo("Enemy_FD_1") == 0 || tag.CompareTo("Enemy_FD_2") == 0;
			Enemy enemy = hitTransform.GetComponentInParent<Enemy>();
			EnemyHealth enemyHealth = hitTransform.GetComponentInParent<EnemyHealth>();
			if (enemy == null || enemyHealth == null) {
				continue;
			}
			if (!m_isPiercing && !((m_gunType == 2 || m_gunType == 3) && isFD)) {
				if (enemyNumList.Contains(enemy.m_count)) {
					continue;
				}
				enemyNumList.Add(enemy.m_count);
			}
			if (enemyHealth.Blood <= 0) {
				continue;
			}
			enemyHealthList.Add(enemyHealth);
			// A kill by this hit: 2 a headshot, 1 any other.
			int killType = 1;
			if (isFD) {
				if (tag.CompareTo("Enemy_FD_2") == 0 || !m_isPiercing) {
					enemyHealth.CastBlood(0.1f, EnumDeath.CastBlood, m_distance, m_isSnooper, m_isPiercing);
				}
			} else if (isType3Out) {
				enemyHealth.CastBlood(10, EnumDeath.CastBlood, m_distance, m_isSnooper, m_isPiercing);
				showHit(gun, hit, hitTransform, Vector3.zero);
			} else if (tag.CompareTo("Enemy_head") == 0) {
				enemyHealth.CastBlood(m_damage * piercingScale, EnumDeath.KillHeadDeath, m_distance, m_isSnooper, m_isPiercing);
				showHit(gun, hit, hitTransform, Vector3.zero);
				killType = 2;
			} else if (tag.CompareTo("Enemy_head2") == 0) {
				enemyHealth.CastBlood(m_damage * piercingScale, EnumDeath.CastBlood, m_distance, m_isSnooper, m_isPiercing);
				showHit(gun, hit, hitTransform, Vector3.zero);
			} else if (tag.CompareTo("Enemy_body") == 0) {
				enemyHealth.CastBlood(m_damage * 0.5f * piercingScale, EnumDeath.CastBlood, m_distance, m_isSnooper, m_isPiercing);
				showHit(gun, hit, hitTransform, m_bodyBloodOffset);
			}
			if (enemyHealth.Blood <= 0) {
				enemyDeathType = killType;
			}
		}

		int deathCount = 0;
		foreach (EnemyHealth enemyHealth in enemyHealthList) {
			if (enemyHealth.Blood <= 0 && !enemyHealth.m_isDeadSet) {
				enemyHealth.m_isDeadSet = true;
				deathCount++;
			}
		}
		if (deathCount >= 2) {
			enemyDeathType = 3;
		}
		UIInputControl.getInstance.KillTypeShow(enemyDeathType, true);
	}

	// The bullet and blood marks of a hit, as the gun leaves them (blood below the point on the body).
	private void showHit(Gun gun, RaycastHit hit, Transform hitTransform, Vector3 bloodOffset) {
		if (gun.m_Bullet_Hit != null) {
			GameObject hitobj = Instantiate(gun.m_Bullet_Hit, hit.point, hitTransform.rotation) as GameObject;
			hitobj.transform.forward = hit.normal;
			hitobj.transform.parent = hitTransform;
		}
		if (gun.m_Bullet_Blood_Hit != null) {
			GameObject hitobj = Instantiate(gun.m_Bullet_Blood_Hit, hit.point + bloodOffset, hitTransform.rotation) as GameObject;
			hitobj.transform.forward = hit.normal;
			hitobj.transform.parent = hitTransform;
		}
	}
}
