// The level's enemy kinds and props beyond the common enemy (the heavy gunner and his gun, the
// sniper and his bunker path, barrels, the radio box, wooden boxes...): LevelScenes calls Add once
// the common level exists (player, cameras, controllers, HUD, the level prefabs with the first
// spawn point registered), before anything in it has run. Add may change the spawn points in
// p.Spawns, add spawn points (p.Points.AddSpawn(kind, enemyPrefab, count, patrolWay, fightWay)),
// put props in the scene or under p.Points.PlacePoints, and set the prefabs the scripts use
// (p.Gun.m_BoxHit, p.BornBomb, p.BombCamera...). See LevelParts in LevelScenes.cs.
//
// What is added, in its plainest working form (the player at the origin looks along +z; spawn
// point 1, of the goal's kind, is born at (0,0,15)):
// - every level: an oil drum (tag bomb_youtong, EnemyBomb: a 5-unit blast of bomb kills) at
//   (-3,0,16.5), beside spawn point 1; a wooden box (tag SceneMu, BreakBoxTag) at (-1.5,0,10); the
//   pieces of a broken box (Gun.m_BoxHit); the air strike's shell (BornBomb.m_bomb), over the
//   enemies' ground at (0,0,15).
// - by the kind spawn point 1 makes (the kind the mission's goal names, GameDataControl.TaskInit):
//   the heavy gunner's helmet and his machine gun (m_item, EnemyHeavyGun) at (3,0,18), his
//   hostages hiding a minute at their first point once alarmed, so he can shoot them from the
//   gun; the sniper's bunker, the first point of his fight way, at (3,0,19), in range and in
//   sight; the engineer's radio box (m_item, EnemyTechBox, tag techbox) at (4,0,17); the suicide
//   bomber's bomb (m_hasBomb, m_autoBomb) with a common enemy beside him; for the medic, common
//   enemies whose bodies he goes to.
// - money missions (kill any n): a zombie soldier as well.
using UnityEngine;

namespace GameHost
{
	public static class LevelKinds
	{
		public static void Add(LevelParts p)
		{
			Transform place = p.Points.PlacePoints.transform;
			Barrel(place, new Vector3(-3f, 0f, 16.5f));
			WoodBox(place, new Vector3(-1.5f, 0f, 10f));
			BoxPieces(p.Gun.m_BoxHit);
			p.BornBomb.m_bomb = Shell();
			p.BornBomb.transform.position = new Vector3(0f, 0f, 15f);

			if (p.Spawns.Count == 0)
				return;
			BornEnemy first = p.Spawns[0];
			switch (first.m_enemyType)
			{
				case EnemyTypeEnum.HeavyEnemy:
					// 重甲: his helmet takes a shot at the head, unless the round pierces.
					first.m_enemyArmoredHead = true;
					first.m_item = HeavyGun();
					first.m_boxPosition = new Vector3(3f, 0f, 18f);
					first.m_rotate = new Vector3(0f, 180f, 0f);
					// His hostages: once alarmed, the civilians hide at the first point of their
					// way for a minute before they run on.
					foreach (BornEnemy spawn in p.Spawns)
					{
						if (spawn.m_enemyType == EnemyTypeEnum.Person)
							spawn.m_bunkerStandTime = 60f;
					}
					break;
				case EnemyTypeEnum.SnipeEnemy:
					// The sniper runs to the first point of its fight way and aims from there.
					Transform bunker = p.Points.WayPoints.transform.FindChild("fightWay1").FindChild("enemyp1_1");
					bunker.localPosition = new Vector3(3f, 0f, 19f);
					break;
				case EnemyTypeEnum.TechnologyEnemy:
					first.m_item = TechBox();
					first.m_boxPosition = new Vector3(4f, 0f, 17f);
					break;
				case EnemyTypeEnum.BombEnemy:
					first.m_hasBomb = true;
					first.m_autoBomb = true;
					Common(p, new Vector3[] { new Vector3(2f, 0f, 16f), new Vector3(2.5f, 0f, 16f) });
					break;
				case EnemyTypeEnum.MedicEnemy:
					Common(p, new Vector3[] { new Vector3(-2f, 0f, 14f), new Vector3(-2.5f, 0f, 14f) });
					break;
			}

			if (p.Type == 2)
			{
				BornEnemy zombie = p.Points.AddSpawn(EnemyTypeEnum.ZombieEnemy, p.Enemy, 1,
					new Vector3[] { new Vector3(5f, 0f, 20f), new Vector3(6f, 0f, 20f) },
					new Vector3[] { new Vector3(8f, 0f, 22f), new Vector3(12f, 0f, 24f) });
				zombie.m_isCanFindPlayer = false;
				zombie.m_findStates = FightMoveStates.Run;
				p.Spawns.Add(zombie);
			}
		}

		// Common enemies (three, one at a time) walking to and fro on patrol; they only find the
		// player when one is wounded.
		private static void Common(LevelParts p, Vector3[] patrol)
		{
			BornEnemy common = p.Points.AddSpawn(EnemyTypeEnum.NormalEnemy, p.Enemy, 3, patrol,
				new Vector3[] { patrol[0] + new Vector3(-1f, 0f, 3f), patrol[0] + new Vector3(-4f, 0f, 8f) });
			common.m_bornStandTime = 8f;
			common.m_patrolstandTime = 4f;
			common.m_isCanFindPlayer = false;
			common.m_findStates = FightMoveStates.Run;
			p.Spawns.Add(common);
		}

		// 油桶
		private static void Barrel(Transform place, Vector3 position)
		{
			GameObject barrel = LevelPrefabs.Box("Barrel", place, "bomb_youtong", new Vector3(0f, 0.5f, 0f), new Vector3(0.6f, 1f, 0.6f)).gameObject;
			barrel.transform.localPosition = position;
			barrel.AddComponent<MeshRenderer>();
			EnemyBomb bomb = barrel.AddComponent<EnemyBomb>();
			bomb.m_distance = 5f;
			bomb.m_effect = SceneKit.Prefab("BarrelBlastEffect");
			bomb.m_audioClip = (AudioClip)Resources.Load("BarrelBlast", typeof(AudioClip));
		}

		// 木箱
		private static void WoodBox(Transform place, Vector3 position)
		{
			GameObject wood = LevelPrefabs.Box("WoodBox", place, "SceneMu", new Vector3(0f, 0.4f, 0f), new Vector3(0.8f, 0.8f, 0.8f)).gameObject;
			wood.transform.localPosition = position;
			wood.AddComponent<MeshRenderer>();
			wood.AddComponent<BreakBoxTag>();
		}

		// The broken box: four pieces that fly apart.
		private static void BoxPieces(GameObject boxHit)
		{
			for (int i = 0; i < 4; i++)
			{
				GameObject piece = EngineLoop.NewPrefabChild(boxHit, "Piece" + (i + 1), typeof(MeshRenderer), typeof(Rigidbody));
				piece.transform.localPosition = new Vector3((i % 2) * 0.4f - 0.2f, 0.4f, (i / 2) * 0.4f - 0.2f);
			}
		}

		// 空袭炮弹
		private static GameObject Shell()
		{
			GameObject shell = SceneKit.Prefab("Shell", typeof(MeshRenderer), typeof(EnemyBomb));
			EnemyBomb bomb = shell.GetComponent<EnemyBomb>();
			bomb.m_distance = 4f;
			bomb.m_effect = SceneKit.Prefab("ShellBlastEffect");
			bomb.m_audioClip = (AudioClip)Resources.Load("ShellBlast", typeof(AudioClip));
			return shell;
		}

		// 重机枪: the gunner stands where it is and fires it; its flash shows while it fires.
		private static GameObject HeavyGun()
		{
			GameObject gun = SceneKit.Prefab("HeavyGun", typeof(MeshRenderer), typeof(AudioSource), typeof(EnemyHeavyGun));
			EnemyHeavyGun heavyGun = gun.GetComponent<EnemyHeavyGun>();
			heavyGun.m_fireEffect = EngineLoop.NewPrefabChild(gun, "Fire", typeof(MeshRenderer));
			heavyGun.m_fireEffect.transform.localPosition = new Vector3(0f, 1.2f, 0.8f);
			heavyGun.m_shootAudio = (AudioClip)Resources.Load("HeavyGunShoot", typeof(AudioClip));
			return gun;
		}

		// 电台: the radio box (its collider is what a shot hits), the two pairs of call signs above
		// it and the smoke of a shot-up radio.
		private static GameObject TechBox()
		{
			GameObject radio = SceneKit.Prefab("TechBox", typeof(BoxCollider), typeof(MeshRenderer), typeof(EnemyTechBox));
			radio.tag = "techbox";
			BoxCollider box = radio.GetComponent<BoxCollider>();
			box.center = new Vector3(0f, 0.4f, 0f);
			box.size = new Vector3(0.6f, 0.8f, 0.4f);
			EnemyTechBox techBox = radio.GetComponent<EnemyTechBox>();
			techBox.m_signLeftTranform_1 = Sign(radio, "SignLeft1");
			techBox.m_signLeftTranform_2 = Sign(radio, "SignLeft2");
			techBox.m_signRightTranform_1 = Sign(radio, "SignRight1");
			techBox.m_signRightTranform_2 = Sign(radio, "SignRight2");
			techBox.m_smokeObj = EngineLoop.NewPrefabChild(radio, "Smoke", typeof(MeshRenderer));
			techBox.m_smokeObj.SetActive(false);
			return radio;
		}

		private static Transform Sign(GameObject radio, string name)
		{
			GameObject sign = EngineLoop.NewPrefabChild(radio, name, typeof(MeshRenderer));
			sign.transform.localPosition = new Vector3(0f, 0.8f, 0f);
			return sign.transform;
		}
	}
}
