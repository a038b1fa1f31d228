/*
 * Tracks one enemy's health and runs its hit, death and removal sequence. CastBlood either
 * subtracts damage or kills outright, depending on the EnumDeath kind. A hit the enemy survives
 * plays the castBlood clip on animator layer 1 and pauses navMove; Update polls
 * doPlayEndCastBlood, which undoes both once the clip ends. A kill records statistics and calls
 * EnemyDying, which picks a death animation, may spawn a bomb and a marker for a medic enemy, and
 * arms m_deadTime. Update then calls EnemyDead, which frees the spawner slot after the layer-1
 * clip ends and destroys the object m_time seconds after dying.
 */
using UnityEngine;
using System.Collections.Generic;
public class EnemyHealth : MonoBehaviour
{
    /// <summary>
    /// Set on the first simulated kill in TestCastBlood, so every later test call returns at once.
    /// </summary>
    private bool m_hasTest;

    //最大血量
    public float m_bloodMax;

    /// <summary>
    /// Current health. CastBlood and TestCastBlood treat a value of zero or below as dead and
    /// ignore further hits.
    /// </summary>
    private float m_blood;

    public float Blood
    {
        get { return m_blood; }
        set { m_blood = value; }
    }

    private Animator m_animator;

    public bool m_isDeadSet;

    /// <summary>
    /// Set by EnemyDying. Together with m_deadTime, it gates the call to EnemyDead in Update.
    /// </summary>
    private bool m_dead;

    /// <summary>
    /// The last hit's EnumDeath kind stored as an int. It starts as CastBlood in Start, and
    /// EnemyDying uses it to choose the death animation branch.
    /// </summary>
    private int m_hitType;

    private Enemy m_enemy;

    public BornEnemy m_born;

    private SWS.navMove m_navMove;

    private EnemyShoot m_shoot;

    /// <summary>
    /// Time.time of the last hit reaction or of dying. EnemyDead destroys the object once m_time
    /// seconds have passed since this value.
    /// </summary>
    private float backTime;

    /// <summary>
    /// True while a castBlood reaction is waiting to finish. Update polls it each frame.
    /// </summary>
    private bool m_isPlayEndCastBlood;

    /// <summary>
    /// Makes the spawner release in EnemyDead happen only once.
    /// </summary>
    private bool m_isBorn;

    /// <summary>
    /// Becomes true when a hit drops health to zero. The medic search in other enemies' EnemyDying
    /// reads this flag to skip dead medics.
    /// </summary>
    public bool m_IsDeath;

    public bool m_isPlayingCast;

    public GameObject m_obj;

    public GameObject m_bomb;

    /// <summary>
    /// EnemyDying picks index 0 or 1 with Random.Range(0, 2), so at least two clips are needed.
    /// </summary>
    public AudioClip[] m_audios;

    private AudioSource m_as;

    public bool m_isCastBlood;

    private EnemyBoxDel m_boxDel;

    private EnemySet m_enemySet;

    /// <summary>
    /// Stays -1 until EnemyDying sets it to one second after death. Update will not call EnemyDead
    /// before that time.
    /// </summary>
    private float m_deadTime = -1;

    /// <summary>
    /// Seconds between dying and Destroy, counted from backTime.
    /// </summary>
    public float m_time = 10;

    public bool isDeadAudio = false; // 是否是人死亡音效

    /// <summary>
    /// The marker is spawned at this position, and Update keeps it there.
    /// </summary>
    public Transform m_selfBody;

    /// <summary>
    /// Enabled only on a bomb death, together with the Rigidbody that is added then.
    /// </summary>
    public BoxCollider m_BombBox;

    /// <summary>
    /// True once _zhiliao has been created. From then on Update keeps it following m_selfBody.
    /// </summary>
    private bool _isZhiliao;

    private GameObject _zhiliao;

    public int KillMapEnemyArmored
    {
        get { return m_enemy.m_KillMapEnemyArmored; }
    }

    void Start()
    {
        // Health comes from PlayerData and is copied into m_bloodMax, so any m_bloodMax set in the
        // Inspector is overwritten.
        Blood = PlayerData.Instance.getMapBlood();
        m_bloodMax = Blood;
        m_animator = GetComponent<Animator>();
        m_boxDel = GetComponent<EnemyBoxDel>();
        m_enemySet = GetComponent<EnemySet>();
        m_enemy = GetComponent<Enemy>();
        m_dead = false;
        m_hitType = (int)EnumDeath.CastBlood;
        m_navMove = GetComponent<SWS.navMove>();
        m_shoot = GetComponent<EnemyShoot>();
        backTime = Time.time;
        m_as = GetComponent<AudioSource>();
        // Resets the death parameters, so the animator starts in the alive state.
        m_animator.SetInteger("deathStates", 0);
        m_animator.SetBool("isdeath", false);
    }

    void Update()
    {
        if (m_dead && m_deadTime != -1 && m_deadTime < Time.time)
        {
            EnemyDead();
        }
        if (m_isPlayEndCastBlood)
        {
            // The reaction is only finished while the enemy is alive. If health reached zero in
            // the meantime, the flag is cleared and the death sequence takes over layer 1.
            if (Blood > 0)
            {
                doPlayEndCastBlood();
            }
            else
            {
                m_isPlayEndCastBlood = false;
            }
        }
        // Moves the marker only when it has drifted from the body, for example while the body is
        // falling or being thrown.
        if (_isZhiliao && _zhiliao.transform.position != m_selfBody.position)
        {
            _zhiliao.transform.position = m_selfBody.position;
        }
    }

    //播放受击动画
    private void doCastBlood()
    {
        // Restarting backTime on every hit keeps it current for the death delay measured in
        // EnemyDead.
        backTime = Time.time;
        doPlayCastBlood();
        m_isCastBlood = true;
    }

    //死亡
    private void EnemyDying()
    {
        // The isdeath parameter acts as a once-only flag, so the one-time setup below
        // (interrupting the sniper, the sound, removing shootPoint) runs once.
        if (m_animator.GetBool("isdeath") == false)
        {
            if (m_enemy && m_enemy.m_shoot)
            {
                m_enemy.m_shoot.m_snipInterrupt = true;
            }
            m_animator.SetInteger("states", -1);
            m_animator.SetBool("isdeath", true);
            // A weight of 1 lets layer 1 play over the base layer. EnemyDead reads layer 1 to know
            // when the death clip has finished.
            m_animator.SetLayerWeight(1, 1);
            stopNav();

            // The death sound plays only when the audioMusic pref is 0, an AudioSource exists and
            // isDeadAudio is false.
            if (PlayerPrefs.GetInt("audioMusic") == 0 && m_as && !isDeadAudio)
            {
                int clipIndex = Random.Range(0, 2);
                m_as.clip = m_audios[clipIndex];
                m_as.Play();
            }
            if (m_shoot)
            {
                if (m_shoot.shootPoint)
                {
                    Destroy(m_shoot.shootPoint);
                }
            }
            backTime = Time.time;
        }
        //不播放死亡动画
        if (m_enemy.m_DeadAnimation == 0)
        {
            m_animator.SetInteger("deathStates", 2);
        }
        else if (m_hitType == (int)EnumDeath.KillHeadDeath)
        {
            // Random.Range(0, 9) yields 0 to 8, so rand < 3 gives a 3-in-9 chance of deathStates
            // 2. Otherwise the state is picked from the angle returned by Tools.GetDeadAngle.
            int rand = UnityEngine.Random.Range(0, 9);
            if (rand < 3)
            {
                m_animator.SetInteger("deathStates", 2);
            }
            else
            {
                int deadAngle = Tools.GetDeadAngle(m_enemy.m_selfTransform, m_enemy.m_playerTransform);
                if (deadAngle == 1)
                {
                    m_animator.SetInteger("deathStates", 5);
                    m_animator.SetInteger("rand", 1);
                }
                else if (deadAngle == 3)
                {
                    m_animator.SetInteger("deathStates", 6);
                }
                else if (deadAngle == 4)
                {
                    m_animator.SetInteger("deathStates", 7);
                }
                else if (deadAngle == 2)
                {
                    m_animator.SetInteger("deathStates", 4);
                    m_animator.SetInteger("rand", 1);
                }
                else if (deadAngle == 0)
                {
                    m_animator.SetInteger("deathStates", 2);
                }
            }
        }
        else if (m_hitType == (int)EnumDeath.NormalDeath || m_hitType == (int)EnumDeath.CastBlood)
        {
            // Angles 1, 3, 4 and 2 map to deathStates 9, 10, 11 and 8, and angle 0 also gives 9.
            // Any other angle leaves deathStates unchanged.
            int deadAngle = Tools.GetDeadAngle(m_enemy.m_selfTransform, m_enemy.m_playerTransform);
            if (deadAngle == 1)
            {
                m_animator.SetInteger("deathStates", 9);
            }
            else if (deadAngle == 3)
            {
                m_animator.SetInteger("deathStates", 10);
            }
            else if (deadAngle == 4)
            {
                m_animator.SetInteger("deathStates", 11);
            }
            else if (deadAngle == 2)
            {
                m_animator.SetInteger("deathStates", 8);
            }
            else if (deadAngle == 0)
            {
                m_animator.SetInteger("deathStates", 9);
            }
            m_hitType = (int)EnumDeath.NormalDeath;
        }
        else if (m_hitType == (int)EnumDeath.BombDeath)
        {
            m_animator.SetInteger("deathStates", 3);
        }
        // The spawned EnemyBomb explodes at once with m_fireDistance 0, and its kills are tagged
        // BombEnemyDeath. The bomb object is destroyed after 10 seconds.
        if (m_enemy && m_enemy.m_isContainBomb && m_enemy.m_autoBomb)
        {
            if (m_bomb)
            {
                GameObject bomb = Instantiate(m_bomb, transform.position, transform.rotation) as GameObject;
                bomb.GetComponent<EnemyBomb>().Explode(null, true);
                bomb.GetComponent<EnemyBomb>().m_fireDistance = 0;
                bomb.GetComponent<EnemyBomb>().m_deathType = EnumDeath.BombEnemyDeath;
                Destroy(bomb, 10);
            }
            else
            {
                Debug.LogError("EnemyHealth 缺少 爆炸Object");
            }
        }
        //开启技术兵搜索范围
        foreach (KeyValuePair<string, Enemy> enemys in EnemyController.getInstance.Enemies)
        {
            Enemy enemy = enemys.Value;
            if (enemy && enemy.m_enemyType == EnemyTypeEnum.MedicEnemy && !enemy.m_enemyHealth.m_IsDeath && !((TechnologyEnemy)enemy).m_isRun && ((TechnologyEnemy)enemy).m_hasWounded == false)
            {
                if (m_obj)
                {
                    GameObject woundedParent = GameObject.FindGameObjectWithTag("zhiliaoPoint");
                    _zhiliao = Instantiate(m_obj, m_selfBody.position, m_selfBody.rotation) as GameObject;
                    ((TechnologyEnemy)enemy).m_woundedTransform = _zhiliao.transform;
                    ((TechnologyEnemy)enemy).m_hasWounded = true;
                    _zhiliao.transform.parent = woundedParent.transform;
                    _isZhiliao = true;
                    break;
                }
                else
                {
                    Debug.LogError("EnemyHealth 缺少 空Object");
                }
            }
        }
        m_dead = true;
        // Leaves one second before Update starts calling EnemyDead.
        m_deadTime = Time.time + 1;
        // Nulling m_boxDel makes BoxDel and DeadDel run only once for this enemy.
        if (m_boxDel != null)
        {
            m_boxDel.BoxDel();
            if (m_enemySet != null)
            {
                m_enemySet.DeadDel();
            }
            m_boxDel = null;
        }
    }

    private void EnemyDead()
    {
        AnimatorStateInfo infoLayer1 = m_animator.GetCurrentAnimatorStateInfo(1);
        // Waits until the base layer is not in a transition and the layer-1 clip has played to its
        // end (normalizedTime of 1 or more).
        if (!m_animator.IsInTransition(0) && infoLayer1.normalizedTime >= 1.0f)
        {

            if (m_born && !m_isBorn)
            {
                // The key is m_count as a string, the same key that the DestoryDeath path removes.
                EnemyController.getInstance.Enemies.Remove(m_enemy.m_count + "");
                m_born.m_canBorn = true;
                stopNav();
                m_isBorn = true;
                if (m_as)
                {
                    m_as.Stop();
                }
            }

            // hasPlayDeath makes the destroy happen once. For example, if the enemy dies at t=50
            // with m_time 10, it is destroyed on the first frame at or after t=60 in which the
            // layer-1 clip is also done.
            if (Time.time - backTime >= m_time && !hasPlayDeath)
            {
                stopNav();
                hasPlayDeath = true;
                Destroy(gameObject);
            }
        }
    }

    //播放受击动画
    private void doPlayCastBlood()
    {
        m_isPlayingCast = true;
        m_enemy.m_interrupt = true;
        // deathStates 4 on layer 1 is the hit reaction, and doPlayEndCastBlood looks for the
        // matching castBlood state.
        m_animator.SetInteger("deathStates", 4);
        m_animator.SetLayerWeight(1, 1);
        m_isPlayEndCastBlood = true;

        // Pauses only once per reaction. m_oldState remembers whether navMove was playing, and
        // m_isPauseState stops a second hit from overwriting it with the paused state.
        if (m_navMove && m_navMove.enabled && !m_isPauseState)
        {
            m_oldState = m_navMove.isPlaying;
            m_isPauseState = true;
            m_navMove.Pause();
        }
    }

    private bool hasPlayDeath;
    private bool m_oldState;
    private bool m_isPauseState;
    //播放受击动画结束
    private void doPlayEndCastBlood()
    {
        AnimatorStateInfo infoLayer1 = m_animator.GetCurrentAnimatorStateInfo(1);
        // Finishes only when layer 1 is in the castBlood state and that clip has reached its end.
        // Until then, Update calls this again on every frame.
        if (infoLayer1.nameHash == Animator.StringToHash("EnemyDeath.castBlood") && !m_animator.IsInTransition(0) && infoLayer1.normalizedTime >= 1.0f)
        {
            m_animator.SetInteger("deathStates", 0);
            m_animator.SetLayerWeight(1, 0);
            m_isPlayEndCastBlood = false;
            m_enemy.m_reStart = true;
            m_isPlayingCast = false;
            m_isCastBlood = false;

            if (m_navMove && m_navMove.enabled)
            {
                m_isPauseState = false;
                if (m_oldState)
                {
                    // Movement resumes only if it was playing before the hit.
                    m_navMove.Resume();
                }
            }
        }
    }

    //打中自己.伤勿
    /// <summary>
    /// 攻击伤息
    /// </summary>
    /// <param name="castNum">伤多少</param>
    /// <param name="t_hitType">死状态</param>
    /// <param name="distance">距离</param>
    /// <param name="opMater">操作类型</param>
    /// <param name="specialBullet">特殊子弹类型</param>
    public void CastBlood(float castNum, EnumDeath t_hitType, float distance = 0f, bool opMater = false, bool specialBullet = false)
    {
        // An enemy that is already dead ignores further damage.
        if (m_blood <= 0)
            return;
        int type = (int)t_hitType;
        //打身体
        if (type == (int)EnumDeath.CastBlood)
        {
            // For example, with 100 health a hit of 30 leaves 70 and plays the reaction, while
            // with 30 health a hit of 30 leaves 0 and counts as a kill.
            m_blood -= castNum;
            if (m_blood > 0)
            {
                doCastBlood();
            }
            else
            {
                if (TSingleton<CollectData>.Instance.m_collect != null)
                {
                    TSingleton<CollectData>.Instance.m_collect.addKillBody(1);
                }
                m_IsDeath = true;
            }
        }
        else if (type == (int)EnumDeath.DestoryDeath)
        {
            //直接秒杀
            EnemyController.getInstance.Enemies.Remove(m_enemy.m_count + "");
            // This kind removes the enemy at once and freezes the animator, with no death
            // animation. m_IsDeath stays false on this path, so the statistics and EnemyDying
            // below are skipped.
            if (m_born)
            {
                m_born.m_canBorn = true;
            }
            stopNav();
            m_animator.speed = 0;
            Player.getInstance.DestroySign(m_enemy);
            Player.getInstance.DestroyBlood(m_enemy);
            GameDataControl.getInstance.addData(m_enemy.m_enemyType, type);
            Destroy(gameObject);
        }
        //爆头
        else if (type == (int)EnumDeath.KillHeadDeath)
        {
            // Head shots subtract damage like body hits but do not call addKillBody.
            m_blood -= castNum;
            if (m_blood > 0)
            {
                doCastBlood();
            }
            else
            {
                m_IsDeath = true;
            }
        }
        else
        {
            //手刹
            m_blood = 0;
            // Every other kind (BombDeath, NormalDeath and so on) kills outright, whatever castNum
            // is.
            m_IsDeath = true;
            if (TSingleton<CollectData>.Instance.m_collect != null)
            {
                TSingleton<CollectData>.Instance.m_collect.addKillBody(1);
            }
        }
        // Stored so that EnemyDying can pick the matching death animation.
        m_hitType = type;
        if (m_IsDeath)
        {
            stopNav();
            GameDataControl.getInstance.addData(m_enemy.m_enemyType, m_hitType);
            if (m_hitType == (int)EnumDeath.BombDeath)
            {
                Rigidbody rigidbody = gameObject.AddComponent<Rigidbody>();
                rigidbody.mass = 0.5f;
                rigidbody.angularDrag = 1;
                rigidbody.useGravity = true;
                rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
                // The impulse is -forward plus 4 upward, so the body is thrown backward and up.
                rigidbody.AddForce(-transform.forward + new Vector3(0, 4, 0), ForceMode.Impulse);
                m_BombBox.enabled = true;
            }
            Player.getInstance.DestroySign(m_enemy);
            Player.getInstance.DestroyBlood(m_enemy);

            #region 统计
            // Kills from body hits are counted as NormalDeath in the statistics.
            if (t_hitType == EnumDeath.CastBlood)
            {
                t_hitType = EnumDeath.NormalDeath;
            }

            if (t_hitType == EnumDeath.DestoryDeath)
            {
                return;
            }

            if (TSingleton<CollectData>.Instance.m_collect != null)
            {
                // A sniper with m_isEndOfSecond set also marks setEndofSecond before its kill is
                // counted.
                if (m_enemy.m_enemyType == EnemyTypeEnum.SnipeEnemy && ((SnipeEnemy)m_enemy).m_isEndOfSecond)
                {
                    TSingleton<CollectData>.Instance.m_collect.setEndofSecond();
                }
                TSingleton<CollectData>.Instance.m_collect.addEnemyKill(m_enemy.m_enemyType, Player.getInstance.getGunType(), t_hitType, distance, opMater, specialBullet, Player.getInstance.GunAim);
            }
            #endregion

            EnemyDying();
        }
        else if (type != 4)
        {
            Player.getInstance.addBloodShow(m_enemy);
        }
    }

    public void stopNav()
    {
        // Runs only while navMove exists and is enabled. Because navMove is disabled here,
        // repeated calls do nothing.
        if (m_navMove && m_navMove.enabled)
        {
            m_navMove.Stop();
            m_navMove.enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
        }
    }

    /// <summary>
    /// Runs the CastBlood damage rules on a local copy of the health, so m_blood never changes. On
    /// the first simulated kill it records test data, and may set the stop position for a Person
    /// and spawn a test bomb. A DestoryDeath hit leaves death false, so nothing is recorded for it.
    /// </summary>
    public void TestCastBlood(float castNum, int hitType = 0)
    {
        if (m_hasTest)
        {
            return;
        }
        float blood = m_blood;

        if (blood <= 0)
        {
            return;
        }
        bool death = false;

        if (hitType == (int)EnumDeath.CastBlood)
        {
            blood -= castNum;
            if (blood <= 0)
            {
                death = true;
            }
        }
        else if (hitType == (int)EnumDeath.DestoryDeath)
        {
        }
        else if (hitType == (int)EnumDeath.KillHeadDeath)
        {
            blood -= castNum;
            if (blood <= 0)
            {
                death = true;
            }
        }
        else
        {
            // Any other kind counts as a kill, as in CastBlood.
            death = true;
            blood = 0;
        }
        
        if (death)
        {
            m_hasTest = true;
            if (m_enemy.m_enemyType == EnemyTypeEnum.Person)
            {
                UIInputControl.getInstance.SetStopPlayPos(transform.position, false);
            }
            GameDataControl.getInstance.testAddData(m_enemy.m_enemyType, hitType);
            if (m_enemy && m_enemy.m_isContainBomb && m_enemy.m_autoBomb)
            {//测试模式测试爆炸
                if (m_bomb)
                {
                    GameObject bomb = Instantiate(m_bomb, transform.position, transform.rotation) as GameObject;
                    bomb.GetComponent<EnemyBomb>().testBomb();
                }
                else
                {
                    Debug.LogError("EnemyHealth 缺少 爆炸Object");
                }
            }
        }
    }
}
