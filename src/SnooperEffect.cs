using UnityEngine;

/// <summary>
/// The thermal sight's effect on the Player object: while it is on, every living enemy wears the
/// see-through material (EnemySet.setSnooper); enemies spawned meanwhile get it from
/// EnemySet.setEquip.
/// </summary>
// 热成像效果
public class SnooperEffect : MonoBehaviour {

	public bool snooperEffect {
		set {
			if (EnemyController.getInstance == null || EnemyController.getInstance.Enemies == null) {
				return;
			}
			foreach (Enemy enemy in EnemyController.getInstance.Enemies.Values) {
				if (!enemy) {
					continue;
				}
				EnemyHealth health = enemy.GetComponent<EnemyHealth>();
				EnemySet enemySet = enemy.GetComponent<EnemySet>();
				// Dead enemies are put back to the basic material by EnemySet.DeadDel.
				if (enemySet != null && health != null && health.Blood > 0) {
					enemySet.setSnooper(value);
				}
			}
		}
	}
}
