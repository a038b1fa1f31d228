/*
 * Builds the level's enemy spawn setup and plays a delayed one-off sound. On start it reads the
 * level, game type and unit from PlayerPrefs and instantiates the matching placement, waypoint and
 * spawn-point prefabs from Resources. It then wires every object tagged bornPoint to its move and
 * patrol waypoints and registers it in Borns under keys 0, 1, 2 and so on. EnemyTechBox reads
 * Enemies through the scene-wide instance returned by getInstance, and getGameTime reads the timer
 * of the spawn point whose id is 0. Update turns a one-frame isPlay flag into a clip played two
 * seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyController : MonoBehaviour
{

    /// <summary>
    /// Filled in Start from all objects tagged bornPoint; the part of each name after the first
    /// underscore must be a 1-based number, so a name ending in _2 becomes bornId 1.
    /// </summary>
    public GameObject[] m_spawonPoints;

    private Dictionary<string, Enemy> m_enemies;
    public Dictionary<string, Enemy> Enemies {
        get {
            return m_enemies;
        }
    }

    /// <summary>
    /// Keyed 0, 1, 2 and so on in the order FindGameObjectsWithTag returned the spawn points, not
    /// by bornId; getGameTime indexes it by these keys, so they must stay contiguous from zero.
    /// </summary>
    private Dictionary<int, BornEnemy> m_borns;//所有敌人出生点
    public Dictionary<int, BornEnemy> Borns {
        get {
            return m_borns;
        }
    }

    private const int ENEMYNUM = 15;
    public int m_EnemyId;

    /// <summary>
    /// 敌人总个数
    /// </summary>
    private int m_enemyCount;

    private bool _enemyFindPlayer;
    /// <summary>
    /// The setter acts only on a change: going from false to true plays the shoot music once, and
    /// setting true again does nothing until the value has been set back to false.
    /// </summary>
    public bool m_enemyFindPlayer {
        get {
            return _enemyFindPlayer;
        }
        set {
            if (_enemyFindPlayer != value) {
                if (value) {
                    UIInputControl.getInstance.shootMusic();
                }
                _enemyFindPlayer = value;
            }
        }
    }

    /// <summary>
    /// Start creates a new array for each spawn point, so every BornEnemy keeps its own array and
    /// these fields end up holding the last spawn point's waypoints.
    /// </summary>
    public Transform[] p_transform;
    public Transform[] x_transform;

    /// <summary>
    /// -1 means no playback has been requested; Update stores Time.time here when isPlay is raised.
    /// </summary>
    private float m_backtime = -1;
    private float m_contime = 2;
    /// <summary>
    /// One-frame trigger: Update clears it straight away and starts the m_contime countdown.
    /// </summary>
    public bool isPlay = false;
    /// <summary>
    /// Set after the first delayed playback, even when sound is off, so the clip plays at most once
    /// per instance.
    /// </summary>
    private bool hasPlay = false;
    public Vector3 m_playPoint;
    public AudioClip m_clip;


    //single instance
    private static EnemyController instance;

    /// <summary>
    /// Looks up the scene object on first use and caches it; returns null if the scene has none.
    /// </summary>
    public static EnemyController getInstance {
        get {
            if (instance == null) {
                instance = (EnemyController)FindObjectOfType(typeof(EnemyController));
            }
            return instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        m_enemyCount = 0;
        // Created before any early return below, so Enemies and Borns are not null after Start
        // even when loading fails.
        m_enemies = new Dictionary<string, Enemy>();
        m_borns = new Dictionary<int, BornEnemy>();

        int key = 0;

        string levelStr = PlayerPrefs.GetString("_level");
        int g_type = PlayerPrefs.GetInt("_type");
        int unit = PlayerPrefs.GetInt("_unit");

        // PlayerPrefs.GetString returns an empty string for a missing key, so an unset level stops
        // setup here.
        if (levelStr == null || levelStr == string.Empty) {
            Debug.LogError("关卡错误");
            return;
        }
        GameObject points = null;
        GameObject wayPoints = null;
        GameObject spawnPoints = null;
        // Kill mode needs both the kill map scene and the kill game type. Daily missions load the
        // daily prefab set for gun type 3 and the first kill set for any other gun.
        if (Application.loadedLevelName.Equals("Scene_KillMap") && g_type == (int)GameTypeEnum.KillMode) {//杀敌
            points = Instantiate(Resources.Load("PlacePoints_Kill_" + levelStr)) as GameObject;
            wayPoints = Instantiate(Resources.Load("WayPoints_Kill_" + levelStr)) as GameObject;
            spawnPoints = Instantiate(Resources.Load("SpawnPoints_Kill_" + levelStr)) as GameObject;
        } else if (g_type == (int)GameTypeEnum.DailyMission) {
            if (PlayerData.Instance.getDailyGun().m_gunType == 3) {
                points = Instantiate(Resources.Load("PlacePoints_Daily_1")) as GameObject;
                wayPoints = Instantiate(Resources.Load("WayPoints_Daily_1")) as GameObject;
                spawnPoints = Instantiate(Resources.Load("SpawnPoints_Daily_1")) as GameObject;
            } else {
                points = Instantiate(Resources.Load("PlacePoints_Kill_1")) as GameObject;
                wayPoints = Instantiate(Resources.Load("WayPoints_Kill_1")) as GameObject;
                spawnPoints = Instantiate(Resources.Load("SpawnPoints_Kill_1")) as GameObject;
            }
        } else {
            // Other modes join unit, type and level: unit 2, type 1 and level "5" load
            // "PlacePoints_2_1_5".
            points = Instantiate(Resources.Load("PlacePoints_" + unit + "_" + g_type + "_" + levelStr)) as GameObject;
            wayPoints = Instantiate(Resources.Load("WayPoints_" + unit + "_" + g_type + "_" + levelStr)) as GameObject;
            spawnPoints = Instantiate(Resources.Load("SpawnPoints_" + unit + "_" + g_type + "_" + levelStr)) as GameObject;
        }
        // If any of the three instances is null, setup stops after logging and Borns stays empty.
        if (points == null) {
            Debug.LogError("PlacePoints 加载错误");
            return;
        }
        if (wayPoints == null) {
            Debug.LogError("WayPoints 加载错误");
            return;
        }
        if (spawnPoints == null) {
            Debug.LogError("SpawnPoints 加载错误");
            return;
        }
        // Searched only after the prefabs are instantiated, because the tagged spawn and waypoint
        // objects come from them.
        m_spawonPoints = GameObject.FindGameObjectsWithTag("bornPoint");
        for (int i = 0; i < m_spawonPoints.Length; ++i) {
            int bornId = int.Parse(m_spawonPoints[i].transform.name.Split('_')[1]) - 1;
            //获取指定对象
            GameObject[] wayPointObjects = GameObject.FindGameObjectsWithTag("enemyp" + (bornId + 1));//对应出生点上巡逻点
            // The array length is the number of tagged points, so their name numbers must run 1 to
            // N without gaps; among three points, one ending in _3 fills index 2.
            p_transform = new Transform[wayPointObjects.Length];
            for (int j = 0; j < wayPointObjects.Length; ++j) {
                int count = int.Parse(wayPointObjects[j].transform.name.Split('_')[1]) - 1;//如patrolWay2_3
                p_transform[count] = wayPointObjects[j].transform;
            }  
            // The points tagged enemyx use the same numbering and go to patrolWayPoints.
            wayPointObjects = GameObject.FindGameObjectsWithTag("enemyx" + (bornId + 1));
            x_transform = new Transform[wayPointObjects.Length];
            for (int j = 0; j < wayPointObjects.Length; ++j) {
                int count = int.Parse(wayPointObjects[j].transform.name.Split('_')[1]) - 1;
                x_transform[count] = wayPointObjects[j].transform;
            }

            BornEnemy born = m_spawonPoints[i].GetComponent<BornEnemy>();
            born.m_bornId = bornId;
            born.m_enemyController = this;
            born.moveWayPoints = p_transform;
            born.patrolWayPoints = x_transform;
            born.m_patrolWayName = "patrolWay" + (bornId + 1);
            born.m_fightWayName = "fightWay" + (bornId + 1);
            // m_enemyCount ends equal to the number of spawn points registered.
            m_borns.Add(key, born);
            key++;
            m_enemyCount++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isPlay) {
            isPlay = false;
            m_backtime = Time.time;
        }
        // If isPlay is raised at Time.time 10, m_backtime becomes 10 and the clip plays on the
        // first frame at or after 12.
        if (!hasPlay && m_backtime != -1 && Time.time - m_backtime >= m_contime) {
            //播音
            if (PlayerPrefs.GetInt("audioMusic") == 0) {
                // An audioMusic value of 0 means sound is on, and a missing key also reads as 0.
                if (m_clip) {
                    AudioSource.PlayClipAtPoint(m_clip, m_playPoint, 0.1f);
                }
            }
            hasPlay = true;
        }
    }

    /// <summary>
    /// 获取游戏计时时间
    /// </summary>
    /// <returns></returns>
    public float getGameTime()
    {
        if (m_borns != null) {
            for (int i = 0; i < m_borns.Count; i++) {
                // Returns the timer of the spawn point with bornId 0, the one whose name ends in
                // _1. Returns -1 when Borns is null or no such point was registered.
                if (m_borns[i].m_bornId == 0) {
                    return m_borns[i].m_notShootEnemyShootTime;
                }
            }
        }
        return -1;
    }

}
