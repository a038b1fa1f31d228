// The level prefabs EnemyController loads (PlacePoints_…, WayPoints_…, SpawnPoints_…) and the
// enemy prefab its spawn points make, in their plainest working form, as the project's prefab files
// would hold them: spawn points with way points, and an enemy with tagged head and body colliders,
// the components BornEnemy, EnemySet and EnemyHealth look up, and an animator controller that leads
// the "states", "deathStates" and "isdeath" parameters to the states the enemy scripts wait for.
using System.Collections.Generic;
using SWS;
using UnityEngine;

namespace GameHost
{
	public static class LevelPrefabs
	{
		// ---- the enemies' animator controller ----

		// Base layer: the value of "states" (the numbers the enemy scripts set, HeavyEnemy's literal
		// ones and the PlayerState/SnipetState values) -> the state; layer 1 ("EnemyDeath"): a hurt
		// (deathStates 4 while alive) or a death pose (isdeath, by deathStates).
		public static RuntimeAnimatorController EnemyController()
		{
			Dictionary<int, string> states = new Dictionary<int, string>();
			states[0] = "Base Layer.idle";
			states[1] = "Base Layer.walk";
			states[2] = "Base Layer.yawn";
			states[3] = "Base Layer.turn";
			states[4] = "Base Layer.shootingstay";
			states[5] = "runToPoint.lookaround";
			states[6] = "runToPoint.staysitdown";
			states[7] = "runToPoint.run";
			states[8] = "shooting.stand";
			states[9] = "shooting.sit";
			states[13] = "shooting.gun";
			states[14] = "Base Layer.sit";
			states[17] = "runToPoint.castwalk";
			// The PlayerState and SnipetState values are these numbers, and two more.
			states[(int)SnipetState.OpenAim] = "shooting.openaim";
			states[(int)SnipetState.Shoot] = "shooting.shoot";

			RuntimeAnimatorController c = new RuntimeAnimatorController("EnemyController");
			c.LayerCount = 2;
			c.StateRule = delegate (Animator a, int layer)
			{
				if (layer == 0)
				{
					if (a.GetBool("isdeath"))
						return "Base Layer.dead";
					string name;
					return states.TryGetValue(a.GetInteger("states"), out name) ? name : null;
				}
				if (layer == 1)
				{
					int death = a.GetInteger("deathStates");
					if (a.GetBool("isdeath"))
						return "EnemyDeath.death" + death;
					return death == 4 ? "EnemyDeath.castBlood" : "EnemyDeath.empty";
				}
				return null;
			};
			c.StateLength = delegate (string state)
			{
				if (state == "EnemyDeath.castBlood")
					return 0.5f;
				if (state.StartsWith("EnemyDeath.death"))
					return 1.2f;
				return 1f;
			};
			return c;
		}

		// ---- the enemy ----

		// The common enemy: root (Animator, EnemyHealth, EnemySet, EnemyBoxDel, EnemyShoot with its
		// laser LineRenderer, navMove, NavMeshAgent, AudioSource) facing +z, feet at its origin;
		// children: Head (Enemy_head box, y 1.5-1.8), Body (Enemy_body box, y 0.5-1.5), sign (where
		// markers and blood bars sit), the headgear and weapons EnemySet shows by kind (a helmet with an
		// Enemy_FD_1 box, a mask with an Enemy_FD_2 box, a grenade with a bomb_shoulei box), Hand.
		public static GameObject Enemy(RuntimeAnimatorController controller, GameObject bombPrefab)
		{
			GameObject e = SceneKit.Prefab("Enemy", typeof(Animator), typeof(EnemyHealth), typeof(EnemySet),
				typeof(EnemyBoxDel), typeof(LineRenderer), typeof(EnemyShoot), typeof(navMove), typeof(NavMeshAgent), typeof(AudioSource));
			Transform t = e.transform;
			e.GetComponent<Animator>().runtimeAnimatorController = controller;
			e.GetComponent<LineRenderer>().enabled = false;

			BoxCollider head = Box("Head", t, "Enemy_head", new Vector3(0f, 1.65f, 0f), new Vector3(0.3f, 0.3f, 0.3f));
			BoxCollider body = Box("Body", t, "Enemy_body", new Vector3(0f, 1.0f, 0f), new Vector3(0.5f, 1.0f, 0.35f));
			Child("sign", t, new Vector3(0f, 2.0f, 0f));
			GameObject mesh = Child("Mesh", t, Vector3.zero, typeof(SkinnedMeshRenderer));

			EnemySet set = e.GetComponent<EnemySet>();
			set.m_BodyObj = mesh;
			set.m_EnemyMaterial = new Material(Shader.Find("Diffuse"));
			set.m_enemyArmoredHeadObj = SceneKit.Hidden(Box("Helmet", t, "Enemy_FD_1", new Vector3(0f, 1.7f, 0f), new Vector3(0.36f, 0.25f, 0.36f)).gameObject);
			set.m_enemyArmoredHeadObj.AddComponent<MeshRenderer>();
			set.m_enemyHatHeadObj = Child("Hat", t, new Vector3(0f, 1.8f, 0f), typeof(MeshRenderer));
			set.m_enemyCapHeadObj = SceneKit.Hidden(Child("Cap", t, new Vector3(0f, 1.8f, 0f), typeof(MeshRenderer)));
			set.m_enemyArmoredFaceObj = SceneKit.Hidden(Box("Mask", t, "Enemy_FD_2", new Vector3(0f, 1.62f, 0.12f), new Vector3(0.3f, 0.2f, 0.1f)).gameObject);
			set.m_enemyDogrobberObj = SceneKit.Hidden(Child("CowboyHat", t, new Vector3(0f, 1.8f, 0f), typeof(MeshRenderer)));
			set.m_enemyTechnologyObj = SceneKit.Hidden(Child("Radio", t, new Vector3(0f, 1.2f, -0.2f), typeof(MeshRenderer)));
			set.m_enemyGunObj = Child("Pistol", t, new Vector3(0.3f, 1.0f, 0.2f), typeof(MeshRenderer));
			set.m_enemySnipGunObj = SceneKit.Hidden(Child("Rifle", t, new Vector3(0.3f, 1.1f, 0.2f), typeof(MeshRenderer)));
			set.m_enemyBombGunObj = SceneKit.Hidden(Child("GrenadeGun", t, new Vector3(0.3f, 1.0f, 0.2f), typeof(MeshRenderer)));
			set.m_BombWith = SceneKit.Hidden(Box("Grenade", t, "bomb_shoulei", new Vector3(0.28f, 0.85f, 0.1f), new Vector3(0.12f, 0.15f, 0.12f)).gameObject);
			set.m_Gun_Dao = SceneKit.Hidden(Child("Knife", t, new Vector3(-0.3f, 1.0f, 0.2f), typeof(MeshRenderer)));
			GameObject hand = Child("Hand", t, new Vector3(0.3f, 1.2f, 0.3f), typeof(BoxCollider));
			set.m_HandBox = hand.GetComponent<BoxCollider>();
			set.m_HandBox.size = new Vector3(0.15f, 0.15f, 0.15f);
			// The knife's reach is for the melee kinds to switch on.
			set.m_HandBox.enabled = false;
			set.m_Bomb_Effect = SceneKit.Prefab("BombEffect");
			set.m_NomalEnemyController = controller;
			set.m_BombEnemyController = controller;
			set.m_BombwithEnemyController = controller;
			set.m_DoctorEnemyController = controller;
			set.m_HeavyEnemyController = controller;
			set.m_TechnologyEnemyController = controller;
			set.m_SnipeEnemyController = controller;
			SceneKit.Fill(set);

			EnemyBoxDel boxDel = e.GetComponent<EnemyBoxDel>();
			boxDel.selfBoxs = new BoxCollider[] {
				head, body,
				set.m_enemyArmoredHeadObj.GetComponent<BoxCollider>(),
				set.m_enemyArmoredFaceObj.GetComponent<BoxCollider>(),
				set.m_BombWith.GetComponent<BoxCollider>(),
			};

			EnemyHealth health = e.GetComponent<EnemyHealth>();
			health.m_selfBody = body.transform;
			health.m_audios = new AudioClip[] { (AudioClip)Resources.Load("EnemyDeath1", typeof(AudioClip)), (AudioClip)Resources.Load("EnemyDeath2", typeof(AudioClip)) };
			health.m_obj = SceneKit.Prefab("ZhiliaoTarget");
			health.m_bomb = bombPrefab;
			GameObject bombBox = Child("BombBox", t, new Vector3(0f, 0.5f, 0f), typeof(BoxCollider));
			health.m_BombBox = bombBox.GetComponent<BoxCollider>();
			health.m_BombBox.enabled = false;

			EnemyShoot shoot = e.GetComponent<EnemyShoot>();
			shoot.handTransform = hand.transform;
			shoot.gunShootEffect = Child("GunFlash", hand.transform, Vector3.zero, typeof(BulletEffect)).GetComponent<BulletEffect>();
			shoot.gunShootAudio = (AudioClip)Resources.Load("EnemyGunShoot", typeof(AudioClip));

			NavMeshAgent agent = e.GetComponent<NavMeshAgent>();
			agent.stoppingDistance = 0f;
			return e;
		}

		// The bomb an enemy carries (EnemyHealth.m_bomb): what explodes on a suicide bomber's death.
		public static GameObject Bomb()
		{
			GameObject b = SceneKit.Prefab("EnemyBombBlast", typeof(EnemyBomb), typeof(AudioSource));
			EnemyBomb bomb = b.GetComponent<EnemyBomb>();
			bomb.m_distance = 5f;
			bomb.m_effectTime = 2f;
			bomb.m_effect = SceneKit.Prefab("BombBlastEffect");
			return b;
		}

		internal static BoxCollider Box(string name, Transform parent, string tag, Vector3 center, Vector3 size)
		{
			GameObject go = EngineLoop.NewPrefabChild(parent.gameObject, name, typeof(BoxCollider));
			go.tag = tag;
			BoxCollider box = go.GetComponent<BoxCollider>();
			box.center = center;
			box.size = size;
			return box;
		}

		private static GameObject Child(string name, Transform parent, Vector3 localPosition, params System.Type[] components)
		{
			GameObject go = EngineLoop.NewPrefabChild(parent.gameObject, name, components);
			go.transform.localPosition = localPosition;
			return go;
		}

		// ---- the points ----

		// PlacePoints_…, WayPoints_…, SpawnPoints_… as prefabs, registered under their names: the
		// spawn points bornPoint_<k> (tag bornPoint, BornEnemy), the patrol way patrolWay<k> with its
		// points enemyx<k>_<i> (tag enemyx<k>) and the fight way fightWay<k> with its points
		// enemyp<k>_<i> (tag enemyp<k>), <k> and <i> counted from 1. The patrol way is walked to and
		// fro from its first point, where the enemy is born; the fight way is run once the player is
		// found, and its last point is where the enemy gets away (the first point after the alarm).
		public sealed class LevelPoints
		{
			public GameObject PlacePoints;
			public GameObject WayPoints;
			public GameObject SpawnPoints;
			public int Count;

			public LevelPoints(string suffix)
			{
				PlacePoints = SceneKit.Prefab("PlacePoints_" + suffix);
				WayPoints = SceneKit.Prefab("WayPoints_" + suffix);
				SpawnPoints = SceneKit.Prefab("SpawnPoints_" + suffix);
				EngineLoop.RegisterResource("PlacePoints_" + suffix, PlacePoints);
				EngineLoop.RegisterResource("WayPoints_" + suffix, WayPoints);
				EngineLoop.RegisterResource("SpawnPoints_" + suffix, SpawnPoints);
			}

			// A spawn point of that kind making enemy (a prefab), count enemies in all, one at a time.
			public BornEnemy AddSpawn(EnemyTypeEnum kind, Object enemy, int count, Vector3[] patrol, Vector3[] fight)
			{
				int k = ++Count;
				Path(WayPoints.transform, "patrolWay" + k, "enemyx" + k, patrol);
				Path(WayPoints.transform, "fightWay" + k, "enemyp" + k, fight);
				GameObject point = EngineLoop.NewPrefabChild(SpawnPoints, "bornPoint_" + k, typeof(BornEnemy));
				point.tag = "bornPoint";
				point.transform.localPosition = patrol[0];
				BornEnemy born = point.GetComponent<BornEnemy>();
				born.m_enemyType = kind;
				born.m_enemy = enemy;
				born.m_enemyNum = count;
				return born;
			}
		}

		private static void Path(Transform parent, string name, string tag, Vector3[] points)
		{
			GameObject way = EngineLoop.NewPrefabChild(parent.gameObject, name, typeof(PathManager));
			PathManager path = way.GetComponent<PathManager>();
			path.waypoints = new Transform[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				GameObject p = EngineLoop.NewPrefabChild(way, tag + "_" + (i + 1));
				p.transform.localPosition = points[i];
				p.tag = tag;
				path.waypoints[i] = p.transform;
			}
		}
	}
}
