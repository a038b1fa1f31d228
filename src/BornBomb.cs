using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The air strike (Player.useFireInHome sets m_isBornSky): m_bombNum shells, one every m_bornTime
/// seconds, each dropped from m_height above a living enemy (a random one, not a civilian), give or
/// take m_range; a shell falls at m_fallSpeed and goes off as an EnemyBomb where it lands, so its
/// kills are bomb kills.
/// </summary>
// 空袭
public class BornBomb : MonoBehaviour {

	public bool m_isBornSky = false;	// 开始空袭
	public GameObject m_bomb;			// 炮弹(带EnemyBomb)
	public int m_bombNum = 5;			// 每次空袭炮弹数
	public float m_bornTime = 0.5f;		// 炮弹间隔
	public float m_height = 20f;		// 落下高度
	public float m_fallSpeed = 20f;		// 下落速度
	public float m_range = 2f;			// 落点偏移

	private int m_hasBornNum = 0;
	private float m_backTime = -1f;
	private List<Transform> m_shells = new List<Transform>();
	private List<Vector3> m_shellEnd = new List<Vector3>();

	private static BornBomb _instance;
	public static BornBomb getInstance {
		get {
			if (_instance == null) {
				_instance = (BornBomb) FindObjectOfType(typeof(BornBomb));
			}
			return _instance;
		}
	}

	void Update () {
		if (m_isBornSky) {
			if (GameControl.getInstance.GameStatus == GameControl.enGameStatus.gameover || m_hasBornNum >= m_bombNum) {
				m_isBornSky = false;
				m_hasBornNum = 0;
				m_backTime = -1f;
			} else if (m_backTime < 0f || Time.time - m_backTime >= m_bornTime) {
				m_backTime = Time.time;
				m_hasBornNum++;
				bornShell();
			}
		}
		doFall();
	}

	private void bornShell() {
		List<Enemy> targets = new List<Enemy>();
		foreach (Enemy enemy in EnemyController.getInstance.Enemies.Values) {
			if (enemy && enemy.m_enemyType != EnemyTypeEnum.Person && enemy.GetComponent<EnemyHealth>().Blood > 0) {
				targets.Add(enemy);
			}
		}
		Vector3 endPos = transform.position;
		if (targets.Count > 0) {
			endPos = targets[Random.Range(0, targets.Count)].transform.position;
		}
		endPos += new Vector3(Random.Range(-m_range, m_range), 0f, Random.Range(-m_range, m_range));
		GameObject shell = Instantiate(m_bomb, endPos + Vector3.up * m_height, Quaternion.identity) as GameObject;
		shell.transform.parent = transform;
		m_shells.Add(shell.transform);
		m_shellEnd.Add(endPos);
	}

	// 炮弹下落, 落地爆炸
	private void doFall() {
		for (int i = m_shells.Count - 1; i >= 0; i--) {
			Transform shell = m_shells[i];
			if (shell == null) {
				m_shells.RemoveAt(i);
				m_shellEnd.RemoveAt(i);
				continue;
			}
			shell.position = Vector3.MoveTowards(shell.position, m_shellEnd[i], m_fallSpeed * Time.deltaTime);
			if (shell.position == m_shellEnd[i]) {
				EnemyBomb bomb = shell.GetComponent<EnemyBomb>();
				bomb.m_deathType = EnumDeath.BombDeath;
				bomb.Explode(null, true);
				m_shells.RemoveAt(i);
				m_shellEnd.RemoveAt(i);
			}
		}
	}
}
