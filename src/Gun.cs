/*
 * Runs the player's weapons each frame: zoom easing, trigger handling, recoil, scope sway, and
 * resolving what each shot hits. A shot enters through shoot_CallBack, or through repeated type 3
 * fire in shootUpdate, and reaches BulletShoot. BulletShoot casts from the screen centre and
 * ejects a shell. isFinalShoot then runs a test damage pass and asks GameDataControl whether this
 * is the final shot. The answer routes the hits to BulletCameraRun or to BulletRun, which applies
 * damage, spawns effects and reports kills. The active gun's GunInfo (m_main_Info) is shared by
 * nearly every member, so Start must fill it before anything else runs, and clean() stops all
 * further updates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Used as one scene instance reached through getInstance. Inspector fields supply the cameras,
/// bullet and effect prefabs, and cast layers.
/// </summary>
public class Gun : MonoBehaviour
{

    /// <summary>
    /// Recoil and sway rotate this object's transform directly. Each gun init moves it to the gun's
    /// start marker. Its camera provides the centre-screen ray and the field of view that aiming
    /// changes.
    /// </summary>
    public GameObject m_MainCameraObj;
    private Camera m_mainCamera;
    /// <summary>
    /// Disabled while a type 1 gun is aimed and re-enabled when aim closes. Dead also disables it.
    /// </summary>
    public Camera m_GunCamera;
    private Transform m_selfTransform;
    /// <summary>
    /// Parent for spawned shells, type 3 tails and scene impact effects. Enemy impact effects are
    /// parented to the struck collider instead, so they move with the enemy.
    /// </summary>
    public Transform m_BulletParent;

    /// <summary>
    /// Current field of view divided by the default one, refreshed by aimUpdate. For example, 30 /
    /// 60 gives 0.5, which halves the type 3 shake angles.
    /// </summary>
    float aimScale = 1;

    /// <summary>
    /// Target field of view while aimed. aimControl_CallBack writes it, and aimUpdate eases the
    /// camera toward it.
    /// </summary>
    private float ZoomScale;
    // The default field of view of the attached camera.
    private float	m_aimDefault;
    /// <summary>
    /// Aim slider position. It is the Lerp factor for the zoom camera value, where Mathf.Lerp
    /// clamps it to 0–1. It is used unclamped in the lens readout.
    /// </summary>
    private float   m_AimSliderValue;
    // 射击用
    private GameObject m_main_gun;
    private GameObject m_secondary_gun;
    public Transform m_GunsTransform;
    /// <summary>
    /// Children of m_GunsTransform in hierarchy order. Only the first two are ever turned into the
    /// main and secondary gun.
    /// </summary>
    private List<Transform> Guns = new List<Transform>();

    /// <summary>
    /// GunInfo of the gun currently in hand. It supplies type, damage, zoom, clip and animation
    /// states, and it changes on every swap.
    /// </summary>
    private GunInfo m_main_Info;

    public GameObject m_Bullet;
    public GameObject m_Bullet_wei;
    /// <summary>
    /// Every ray, sphere cast and distance probe in this class filters through this mask.
    /// </summary>
    public LayerMask m_maskLayer;
    public LayerMask m_nameMaskLayer;
    public BulletCamera m_BulletCamera;
    /// <summary>
    /// 当前枪射击动作是否在执行
    /// </summary>
    private bool m_isGun_1_Shooting = false;
    /// <summary>
    /// shootUpdate checks the three flags in order 1, 2, 3, so at most one recoil pattern runs per
    /// frame.
    /// </summary>
    private bool m_isGun_2_Shooting = false;
    private bool m_isGun_3_Shooting = false;
    /// <summary>
    /// Set when type 3 fire starts. shootOver_CallBack reads it to choose a delayed stop over an
    /// immediate one.
    /// </summary>
    private bool m_isGun_3_ShootingStart = false;


    // 效果
    public GameObject m_Bullet_Hit;
    public GameObject m_Bullet_Tu_Hit;
    public GameObject m_Bullet_Di_Hit;
    public GameObject m_Bullet_Jin_Hit;
    public GameObject m_Bullet_Mu_Hit;
    public GameObject m_Bullet_Shi_Hit;
    public GameObject m_Bullet_Blood_Hit;
    public GameObject m_BoxHit;
    public GameObject m_Bullet_End;
    public GameObject m_KillShow;

    public Camera m_nguiCamera;

    /// <summary>
    /// Lifetime in seconds of the bullet trail objects spawned for the bullet camera. It is also a
    /// factor of every cast range: 5 × 5 = 25 units with the defaults.
    /// </summary>
    public int m_BulletLifeTime = 5;
    /// <summary>
    /// Only used as the second factor of the cast range.
    /// </summary>
    public int m_bulletSpread = 5;


    private static Gun _instance;

    /// <summary>
    /// Set by clean(). Update returns at once while it is true.
    /// </summary>
    private bool _isCleanAll = false;

    /// <summary>
    /// Finds the instance lazily on first use. If no active Gun exists, it logs an error and
    /// returns null, so callers get null rather than an exception here.
    /// </summary>
    public static Gun getInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (Gun)FindObjectOfType(typeof(Gun));
                if (_instance == null)
                {
                    Debug.LogError("There needs to be one active UIInputControl script on a GameObject in your scene.");
                }
            }

            return _instance;
        }
    }


    /// <summary>
    /// Tears the component down. It drops scene references, empties the lists and sets the flag
    /// that stops Update. Members other than Update still read the nulled fields, so they must not
    /// be called afterwards.
    /// </summary>
    public void clean()
    {
        _isCleanAll = true;
        this.m_MainCameraObj = null;
        this.m_mainCamera = null;
        this.m_GunCamera = null;
        this.m_selfTransform = null;
        this.m_BulletParent = null;
        this.m_main_gun = null;
        this.m_secondary_gun = null;
        this.Guns.Clear();
        this.m_GunsTransform = null;
        this.m_main_Info = null;
        this.m_Bullet = null;
        this.m_Bullet_wei = null;
        this.m_BulletCamera = null;
        this.m_Bullet_Hit = null;
        this.m_Bullet_Tu_Hit = null;
        this.m_Bullet_Di_Hit = null;
        this.m_Bullet_Jin_Hit = null;
        this.m_Bullet_Mu_Hit = null;
        this.m_Bullet_Shi_Hit = null;
        this.m_Bullet_Blood_Hit = null;
        this.m_BoxHit = null;
        this.m_Bullet_End = null;
        this.m_KillShow = null;
        this.m_nguiCamera = null;

        this.EnemyHealthList.Clear();
        this.EnemyNumList.Clear();

        // Clearing the cached instance makes the next getInstance search the scene again instead
        // of returning this torn-down component.
        _instance = null;
    }

    /// <summary>
    /// Prepares whichever object is in m_main_gun, so it must be set first. Both Start and
    /// change_CallBack call this after choosing the gun. It places the gun from its GunInfo pose,
    /// plays the reload animation and moves the camera to the gun's start marker. It then pushes
    /// the sight type and clip label to the UI.
    /// </summary>
    private void mainGunInit()
    {
        m_main_Info = m_main_gun.GetComponent<GunInfo>();
        m_main_gun.transform.localPosition = m_main_Info.m_GunInfo_Position;
        m_main_gun.transform.localEulerAngles = m_main_Info.m_GunInfo_EulerAngles;
        // The reload animation plays on every init, including after every swap.
        m_main_Info.PlayAnima("cartridge");
        this.m_MainCameraObj.transform.position = m_main_Info.m_GunInfo_StartPosition.position;
        // 瞄具初始化
        UIInputControl.getInstance.setGunInfoType(m_main_Info);
        setCartridgeLabel();
    }

    /// <summary>
    /// Builds Guns from the children of m_GunsTransform. The first child becomes the main gun and
    /// the optional second one the hidden secondary gun. The slot number 1 or 2 is passed to each
    /// GunInfo.
    /// </summary>
    private void GunInit()
    {
        foreach (Transform trans in this.m_GunsTransform)
        {
            Guns.Add(trans);
        }
        // Requires at least one child. Guns[0] on an empty list throws.
        m_main_gun = Guns[0].gameObject;
        m_main_gun.GetComponent<GunInfo>().Init(1);
        if (Guns.Count > 1)
        {
            m_secondary_gun = Guns[1].gameObject;
            // The secondary gun stays inactive until change_CallBack swaps it in.
            m_secondary_gun.SetActive(false);
            m_secondary_gun.GetComponent<GunInfo>().Init(2);
        }
    }

    /// <summary>
    /// Order matters here. The default field of view is read before any zoom, and the guns must
    /// exist before mainGunInit reads m_main_gun.
    /// </summary>
    void Start()
    {
        this.m_selfTransform = this.transform;
        this.m_mainCamera = this.m_MainCameraObj.camera;
        // Unzoomed field of view. aimUpdate returns to it when aim closes, and aimScale is
        // measured against it.
        this.m_aimDefault = this.m_mainCamera.fieldOfView;
        this.GunInit();

        mainGunInit();
    }

    /// <summary>
    /// Per frame, after the clean, bullet camera and pause or game over gates, this eases zoom,
    /// runs recoil and auto-fire, then applies scope sway.
    /// </summary>
    void Update()
    {
        if (_isCleanAll)
        {
            return;
        }

        // While the bullet camera sequence runs, aiming, recoil and firing are frozen.
        if (UIInputControl.getInstance.isBulletCameraRun)
        {
            return;
        }

        if (GameControl.getInstance.GameStatus == GameControl.enGameStatus.pause
            || GameControl.getInstance.GameStatus == GameControl.enGameStatus.gameover)
        {
            return;
        }

        /// 瞄准控制
        aimUpdate();
        // Runs after the zoom step, so the type 3 shake uses this frame's aimScale.
        shootUpdate();
        // 准度控制
        if (UIInputControl.getInstance.m_techShouldMove)
        {
            // Sway runs only when the UI flag is on. AccuracyUpdate itself also requires
            // _isAccuracyUpdate, which only a type 1 openAim sets.
            AccuracyUpdate();
        }
    }

    // 是否瞄准
    private bool _isAim = false;
    /// <summary>
    /// The setter never assigns the field directly. openAim and closeAim apply their own
    /// conditions, so setting true can leave isAim false when the gun is not in its aim state.
    /// </summary>
    public bool isAim
    {
        get
        {
            return this._isAim;
        }
        set
        {
            if (value)
            {
                openAim();
            }
            else
            {
                closeAim();
            }
        }
    }

    /// <summary>
    /// True only while the gun's animator reports the "aim" state, which is how GunInfo.isAnimaing
    /// gates every action here.
    /// </summary>
    public bool isCanAim
    {
        get
        {
            return this.m_main_Info.isAnimaing("aim");
        }
    }

    /// <summary>
    /// Opens aim once per closed state. The zoom target is computed first so aimUpdate has a valid
    /// goal on the next frame. A type 1 gun also switches to the scope view and enables sway. Every
    /// gun type gets the aim button state.
    /// </summary>
    private void openAim()
    {
        if (this.isCanAim && !this._isAim)
        {
            this._isAim = true;
            aimControl_CallBack();
            if (this.mainGunType == enGunInfoType.Gun_Type_1)
            {
                // Type 1 aiming hides the gun camera, unpauses the snooper, shows the scope UI and
                // lets AccuracyUpdate sway the view. closeAim reverses each of these.
                this.m_GunCamera.enabled = false;
                Player.getInstance.isPauseSnooper = false;
                UIInputControl.getInstance.setAimActive(true);
                _isAccuracyUpdate = true;
            }
            UIInputControl.getInstance.setAimBtnObj(true);
        }
    }

    /// <summary>
    /// Mirror of openAim. It does nothing unless aim is open, so it is safe to call repeatedly, as
    /// Dead and several callbacks do.
    /// </summary>
    private void closeAim()
    {
        if (this._isAim)
        {
            this._isAim = false;
            if (this.mainGunType == enGunInfoType.Gun_Type_1)
            {
                this.m_GunCamera.enabled = true;
                Player.getInstance.isPauseSnooper = true;
                UIInputControl.getInstance.setAimActive(false);
                _isAccuracyUpdate = false;
            }
            UIInputControl.getInstance.setAimBtnObj(false);
        }
    }

    /// <summary>
    /// Eases the field of view one fifth of the remaining gap per frame and stops within 0.01. For
    /// example, going from 60 toward 10 gives 50, then 42, then 35.6. aimScale follows each step.
    /// The easing is per frame, not per second, so its speed depends on frame rate.
    /// </summary>
    private void aimUpdate()
    {
        if (this._isAim)
        {
            if (Mathf.Abs(this.m_mainCamera.fieldOfView - ZoomScale) > 0.01f)
            {
                this.m_mainCamera.fieldOfView += (ZoomScale - this.m_mainCamera.fieldOfView) / 5.0f;
                aimScale = m_mainCamera.fieldOfView / m_aimDefault;
            }
        }
        else
        {
            if (Mathf.Abs(this.m_mainCamera.fieldOfView - m_aimDefault) > 0.01f)
            {
                this.m_mainCamera.fieldOfView += (m_aimDefault - this.m_mainCamera.fieldOfView) / 5.0f;
                aimScale = m_mainCamera.fieldOfView / m_aimDefault;
            }
        }
    }

    /// <summary>
    /// Sets the zoom target from the slider. For a type 1 gun with StartZoom 4, MaxZoom 12 and
    /// slider 0.5, the readout is 4 + 0.5 × 8 = "8.0". ZoomScale lies halfway between the min and
    /// max zoom camera values. Types 2 and 3 always use MaxZoomCamera. Other types leave ZoomScale
    /// unchanged.
    /// </summary>
    private void aimControl_CallBack()
    {
        if (this.mainGunType == enGunInfoType.Gun_Type_1)
        {
            float lensValue = m_main_Info.m_GunInfo_StartZoom + this.m_AimSliderValue * (this.m_main_Info.m_GunInfo_MaxZoom - this.m_main_Info.m_GunInfo_StartZoom);
            UIInputControl.getInstance.setAimPress(lensValue.ToString("f1"));
            this.ZoomScale = Mathf.Lerp(this.m_main_Info.m_GunInfo_MinZoomCamera, this.m_main_Info.m_GunInfo_MaxZoomCamera, this.m_AimSliderValue);
        }
        else if (this.mainGunType == enGunInfoType.Gun_Type_2 || this.mainGunType == enGunInfoType.Gun_Type_3)
        {
            this.ZoomScale = m_main_Info.m_GunInfo_MaxZoomCamera;
        }
    }

    /// <summary>
    /// Probes a single ray from the screen centre against m_maskLayer within the cast range and
    /// returns the first hit's distance scaled by 10, or -1 with no hit. BulletRun and BulletShoot
    /// call it again for each damage or bomb record, so one shot may raycast several times.
    /// </summary>
    public float getAimDistance()
    {
        // 射线跟踪
        Ray ray = this.m_mainCamera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        RaycastHit hit;
        float distance = 0;
        if (Physics.Raycast(ray, out hit, (m_bulletSpread * m_BulletLifeTime), this.m_maskLayer)) // 带Layer的Physics.Raycast()
        {
            // The scaled figure is what the UI shows in metres and what BulletShoot compares with
            // _Type3OutDistance.
            distance = GameFunc.getInstance.GameDistance(hit.point, this.m_selfTransform.position) * 10;
        }
        else
        {
            distance = -1;
        }

        return distance;
    }

    /// <summary>
    /// Formats the scaled distance with ".#", for example 123.45 gives "123.5 m". Both -1 and
    /// exactly 0 fall to the fixed out-of-range label.
    /// </summary>
    public string getAimDistanceStr()
    {
        float distance = this.getAimDistance();
        string distanceStr;
        if (distance > 0)
        {
            distanceStr = distance.ToString(".#") + " m";
        }
        else
        {
            distanceStr = "2000+ m";
        }
        return distanceStr;
    }

    // 瞄准时名称显示
    private Enemy tmpShootNameEnemy = null;

    /// <summary>
    /// Maps the tracked enemy's m_signLevel to a label colour. 0 gives red, 1 gives orange
    /// (255,130,17) and 2 gives yellow-green (135,255,0). Any other level logs and falls back to
    /// white, as does having no tracked enemy.
    /// </summary>
    public Color getShootNameColor()
    {
        if (tmpShootNameEnemy != null)
        {
            int signLevel = tmpShootNameEnemy.m_signLevel;
            Color shootnamecolor;
            switch (signLevel)
            {
                case 0:
                    shootnamecolor = new Color(255 / 255.0f, 0 / 255.0f, 0 / 255.0f);
                    break;
                case 1:
                    shootnamecolor = new Color(255 / 255.0f, 130 / 255.0f, 17 / 255.0f);
                    break;
                case 2:
                    shootnamecolor = new Color(135 / 255.0f, 255 / 255.0f, 0 / 255.0f);
                    break;
                default:
                    shootnamecolor = Color.white;
                    Debug.Log("getShootNameColor Error!");
                    break;
            }
            return shootnamecolor;
        }
        return Color.white;
    }

    /// <summary>
    /// Polled by the UI to name what the crosshair is on while aiming. It also maintains
    /// tmpShootNameEnemy and that enemy's m_isSignOn flag, which the colour and percent getters
    /// rely on. Every path that stops tracking an enemy clears its flag first, so at most one enemy
    /// is marked at a time.
    /// </summary>
    public string getShootNameStr()
    {
        string result = string.Empty;
        // 准心射线跟踪
        if (!this.isAim)
        {
            // Leaving aim releases the marked enemy and returns an empty label.
            if (tmpShootNameEnemy != null)
            {
                tmpShootNameEnemy.m_isSignOn = false;
                tmpShootNameEnemy = null;
            }
            return result;
        }
        // Uses the same centre ray, mask and range as firing, so the label describes the first
        // collider a plain shot would meet.
        Ray ray = this.m_mainCamera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        RaycastHit hit;
        // All enemy collider tags count here, including the FD ones that piercing shots ignore.
        // The label can therefore name an enemy that a piercing shot passes through.
        if (Physics.Raycast(ray, out hit, (m_bulletSpread * m_BulletLifeTime), this.m_maskLayer)) // 带Layer的Physics.Raycast()
        {
            GameObject gameobj = hit.collider.gameObject;
            string tag = gameobj.tag;
            if (tag.CompareTo("Enemy_head") == 0
            || tag.CompareTo("Enemy_body") == 0
            || tag.CompareTo("Enemy_FD_1") == 0
            || tag.CompareTo("Enemy_FD_2") == 0
            || tag.CompareTo("Enemy_head2") == 0)
            {
                Enemy enemy = gameobj.GetComponentInParent<Enemy>();
                // Unity's object-to-bool conversion is false for null and for destroyed objects,
                // so colliders without a live parent Enemy are ignored.
                if (!!enemy)
                {
                    // When the crosshair moves to a different enemy, the previous one's marker is
                    // switched off before the new one is tracked.
                    if (tmpShootNameEnemy != null && tmpShootNameEnemy != enemy)
                    {
                        tmpShootNameEnemy.m_isSignOn = false;
                    }
                    tmpShootNameEnemy = enemy;
                    // The label is fixed per enemy type, with sub-cases for snipers (m_enemyLevel
                    // 2 or 3), officers (m_isBossLevel_Liu) and Person (m_signLevel 1). Type None
                    // gives an empty label, and unlisted types get the generic soldier label.
                    switch (tmpShootNameEnemy.m_enemyType)
                    {
                        case EnemyTypeEnum.NormalEnemy:
                            result = "敌人士兵";
                            break;
                        case EnemyTypeEnum.TechnologyEnemy:
                            result = "工程兵";
                            break;
                        case EnemyTypeEnum.MedicEnemy:
                            result = "医疗兵";
                            break;
                        case EnemyTypeEnum.SnipeEnemy:
                            if (enemy.m_enemyLevel == 2)
                            {
                                result = "高级狙击手";
                            }
                            else if (enemy.m_enemyLevel == 3)
                            {
                                result = "精英狙击手";
                            }
                            else
                            {
                                result = "狙击手";
                            }
                            break;
                        case EnemyTypeEnum.ZombieEnemy:
                            result = "僵尸兵";
                            break;
                        case EnemyTypeEnum.JunGuan:
                            if (enemy.m_isBossLevel_Liu)
                            {
                                result = "伪军治安官";
                            }
                            else
                            {
                                result = "敌人军官";
                            }
                            break;
                        case EnemyTypeEnum.BombEnemy:
                            result = "自杀炸弹兵";
                            break;
                        case EnemyTypeEnum.BombWithEnemy:
                            result = "手雷爆炸兵";
                            break;
                        case EnemyTypeEnum.HeavyEnemy:
                            result = "重机枪兵";
                            break;
                        case EnemyTypeEnum.Person:
                            if (enemy.m_signLevel == 1)
                            {
                                result = "敌人士兵";
                            }
                            else
                            {
                                result = "群众";
                            }
                            break;
                        case EnemyTypeEnum.DogrobberEnemy:
                            result = "通讯兵";
                            break;
                        case EnemyTypeEnum.None:
                            result = string.Empty;
                            break;
                        default:
                            result = "敌人士兵";
                            break;
                    }
                    // Set after every enemy match, including type None, so the marker shows even
                    // when the label is empty.
                    tmpShootNameEnemy.m_isSignOn = true;
                }
            }
            else if (tag.CompareTo("bomb_youtong") == 0)
            {
                // Barrels, grenades and the radio box get fixed labels and release any tracked
                // enemy.
                result = "油桶";
                if (tmpShootNameEnemy != null)
                {
                    tmpShootNameEnemy.m_isSignOn = false;
                    tmpShootNameEnemy = null;
                }
            }
            else if (tag.CompareTo("bomb_shoulei") == 0)
            {
                result = "手雷";
                if (tmpShootNameEnemy != null)
                {
                    tmpShootNameEnemy.m_isSignOn = false;
                    tmpShootNameEnemy = null;
                }
            }
            else if (tag.CompareTo("techbox") == 0)
            {
                result = "电台";
                if (tmpShootNameEnemy != null)
                {
                    tmpShootNameEnemy.m_isSignOn = false;
                    tmpShootNameEnemy = null;
                }
            }
            else
            {
                // Any other surface, like a ray miss below, clears the tracked enemy and returns
                // an empty label.
                if (tmpShootNameEnemy != null)
                {
                    tmpShootNameEnemy.m_isSignOn = false;
                    tmpShootNameEnemy = null;
                }
            }
        }
        else
        {
            if (tmpShootNameEnemy != null)
            {
                tmpShootNameEnemy.m_isSignOn = false;
                tmpShootNameEnemy = null;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns -1 as the "nothing tracked" value. Otherwise it returns the tracked enemy's
    /// m_signPercent.
    /// </summary>
    public float getShootNamePercent
    {
        get
        {
            if (tmpShootNameEnemy != null)
            {
                return tmpShootNameEnemy.m_signPercent;
            }
            return -1;
        }
    }

    /// <summary>
    /// Swaps main and secondary guns, but only while the animator is in its "change" state. It
    /// returns whether the swap happened. A secondary gun must exist, since SetActive is called on
    /// it unguarded.
    /// </summary>
    public bool change_CallBack()
    {
        if (m_main_Info.isAnimaing("change"))
        {
            CollectData.Instance.m_collect.changeClip();
            this.isAim = false;
            // The animator speed is read from the outgoing gun, which is reset to 1 before it is
            // stowed. The speed is then applied to the incoming gun, so a slow-motion speed
            // carries over to the new gun.
            float animSpeed = this.Slow_AnimatorSpeed;
            this.Slow_AnimatorSpeed = 1;
            GameObject tmpObj = this.m_main_gun;
            this.m_main_gun = this.m_secondary_gun;
            this.m_secondary_gun = tmpObj;
            this.m_secondary_gun.SetActive(false);
            this.m_main_gun.SetActive(true);
            this.m_main_Info = this.m_main_gun.GetComponent<GunInfo>();
            this.Slow_AnimatorSpeed = animSpeed;
            // mainGunInit reloads, repositions and relabels for the new gun.
            mainGunInit();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Fires one shot if the animator allows it ("iscanShoot") and returns whether it did. It first
    /// arms the type's recoil or auto-fire flag so shootUpdate reacts from the next frame.
    /// </summary>
    public bool shoot_CallBack()
    {
        if (m_main_Info.isAnimaing("iscanShoot"))
        {
            switch (this.mainGunType)
            {
                case enGunInfoType.Gun_Type_1:
                    this.m_isGun_1_Shooting = true;
                    break;
                case enGunInfoType.Gun_Type_2:
                    this.m_isGun_2_Shooting = true;
                    // Type 2 guns with ShootTime above 1 schedule a second shell and shoot
                    // animation 0.1 s later, which shootUpdate performs. No second cast is made.
                    if (m_main_Info.m_GunInfo_ShootTime > 1)
                    {
                        this.tmpType2ShootTime = Time.time + 0.1f;
                    }
                    break;
                case enGunInfoType.Gun_Type_3:
                    this.m_isGun_3_ShootingStart = true;
                    this.m_isGun_3_Shooting = true;
                    break;
            }
            // 子弹射出代码....
            this.BulletShoot();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Decides which collider tags count as enemy hits. Piercing shots drop the FD tags, which
    /// sends them to the non-enemy branches, where piercing lets them pass without stopping the
    /// shot.
    /// </summary>
    private bool isCompareToEnemy(string tag)
    {
        if (Player.getInstance.isPiercing)
        {
            if (tag.CompareTo("Enemy_head") == 0
            || tag.CompareTo("Enemy_body") == 0
            || tag.CompareTo("Enemy_head2") == 0)
            {
                return true;
            }
        }
        else
        {
            if (tag.CompareTo("Enemy_head") == 0
                || tag.CompareTo("Enemy_body") == 0
                || tag.CompareTo("Enemy_FD_1") == 0
                || tag.CompareTo("Enemy_FD_2") == 0
                || tag.CompareTo("Enemy_head2") == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Test pass over the same hits as the real shot. It applies TestCastBlood with the same
    /// per-enemy de-duplication and damage rules, then asks GameDataControl whether this would be
    /// the final gun shot. It stops at bombs and blocking surfaces as the real pass does. Unlike
    /// BulletRun, it also stops at any untagged or unknown surface.
    /// </summary>
    private bool isFinalShoot(RaycastHit[] hits)
    {
        if (hits != null && hits.Length > 0)
        {
            // 排序
            GameFunc.getInstance.RaySort(hits);
            // 遍历数组，查看碰撞到了什么  
            foreach (RaycastHit hit in hits)
            {
                Transform hitTransform = hit.collider.gameObject.transform;
                if (isCompareToEnemy(hitTransform.tag))
                {
                    // m_count identifies the enemy owning the collider. Without piercing, each
                    // enemy is hit once per shot, and any later collider of the same enemy in this
                    // cast is skipped.
                    int tmpCount = hitTransform.GetComponentInParent<Enemy>().m_count;
                    bool isHaveCount = false;
                    if (!Player.getInstance.isPiercing)
                    {
                        // For type 2 and 3 guns, FD colliders are neither checked against nor
                        // recorded in the list. They always take their small hit and never block a
                        // later head or body hit on that enemy.
                        if (!((mainGunType == enGunInfoType.Gun_Type_2 || mainGunType == enGunInfoType.Gun_Type_3)
                            && (hitTransform.tag.CompareTo("Enemy_FD_1") == 0
                            || hitTransform.tag.CompareTo("Enemy_FD_2") == 0)))
                        {
                            foreach (int num in this.EnemyNumList)
                            {
                                if (num == tmpCount)
                                {
                                    isHaveCount = true;
                                    break;
                                }
                            }
                            if (!isHaveCount)
                            {
                                this.EnemyNumList.Add(tmpCount);
                            }
                        }
                    }
                    if (!isHaveCount)
                    {
                        // Type 3 shots beyond _Type3OutDistance deal a flat 10, whatever collider
                        // of the enemy was struck.
                        if (this._isType3Out)
                        {
                            hitTransform.GetComponentInParent<EnemyHealth>().TestCastBlood(10);
                        }
                        else
                        {
                            if (hitTransform.tag.CompareTo("Enemy_FD_1") == 0)
                            {
                                hitTransform.GetComponentInParent<EnemyHealth>().TestCastBlood(0.1f);
                            }
                            else if (hitTransform.tag.CompareTo("Enemy_FD_2") == 0)
                            {
                                hitTransform.GetComponentInParent<EnemyHealth>().TestCastBlood(0.1f);
                            }
                            else if (hitTransform.tag.CompareTo("Enemy_head") == 0)
                            {
                                if (Player.getInstance.isPiercing)
                                {
                                    // Head hits use full gun damage, ×1.2 when piercing, and pass
                                    // the extra argument 2 that body and head2 hits omit.
                                    hitTransform.GetComponentInParent<EnemyHealth>().TestCastBlood(m_main_Info.m_GunInfo_Damage * 1.2f, 2);
                                }
                                else
                                {
                                    hitTransform.GetComponentInParent<EnemyHealth>().TestCastBlood(m_main_Info.m_GunInfo_Damage, 2);
                                }
                            }
                            else if (hitTransform.tag.CompareTo("Enemy_head2") == 0)
                            {
                                if (Player.getInstance.isPiercing)
                                {
                                    hitTransform.GetComponentInParent<EnemyHealth>().TestCastBlood(m_main_Info.m_GunInfo_Damage * 1.2f);
                                }
                                else
                                {
                                    hitTransform.GetComponentInParent<EnemyHealth>().TestCastBlood(m_main_Info.m_GunInfo_Damage);
                                }
                            }
                            else if (hitTransform.tag.CompareTo("Enemy_body") == 0)
                            {
                                if (Player.getInstance.isPiercing)
                                {
                                    // Body hits take half damage, for example 100 gives 50, or 60
                                    // with the 1.2 piercing factor.
                                    hitTransform.GetComponentInParent<EnemyHealth>().TestCastBlood(m_main_Info.m_GunInfo_Damage * 0.5f * 1.2f);
                                }
                                else
                                {
                                    hitTransform.GetComponentInParent<EnemyHealth>().TestCastBlood(m_main_Info.m_GunInfo_Damage * 0.5f);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (hitTransform.tag.CompareTo("bomb_youtong") == 0
                    || hitTransform.tag.CompareTo("bomb_shoulei") == 0)
                    {
                        // A barrel or grenade triggers its test and ends the pass, so nothing
                        // behind it is tested.
                        hitTransform.GetComponentInParent<EnemyBomb>().testBomb();
                        break;
                    }
                    else
                    {
                        // Piercing passes through FD and wood colliders. Without piercing, only
                        // wood ("SceneMu") lets the pass continue.
                        if (Player.getInstance.isPiercing)
                        {
                            if (hitTransform.tag.CompareTo("Enemy_FD_2") != 0
                                && hitTransform.tag.CompareTo("Enemy_FD_1") != 0
                                && hitTransform.tag.CompareTo("SceneMu") != 0)
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (hitTransform.tag.CompareTo("SceneMu") != 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            // Cleared here so BulletRun's de-duplication starts empty for the same shot.
            this.EnemyNumList.Clear();
        }
        GameDataControl.getInstance.TestKill();
        // TestKill evaluates the test damage. An empty hit array can never be the final shot.
        return GameDataControl.getInstance.m_isFinalGun && hits.Length > 0;
    }

    /// <summary>
    /// Final-shot path. It ends type 3 fire, blocks input and hands the enemy hits to the bullet
    /// camera. Re-entry is refused while the camera already runs. If no enemy collider was hit, it
    /// falls back to an ordinary BulletRun.
    /// </summary>
    private void BulletCameraRun(Ray ray, RaycastHit[] hits)
    {
        if (UIInputControl.getInstance.isBulletCameraRun)
        {
            return;
        }
        GameDataControl.getInstance.m_isShoot = true;
        // Passing true makes a type 3 gun stop at once instead of using the 0.5 s delayed stop.
        this.shootOver_CallBack(true);
        Player.getInstance.isPauseSnooper = true;
        UIInputControl.getInstance.StopTouch();

        m_main_Info.PlayAnima("shootcamera");
        // Counts enemy colliders with the same piercing-aware test that the damage passes use.
        int enemyHitCount = 0;
        foreach (RaycastHit hit in hits)
        {
            string tag = hit.collider.gameObject.tag;
            if (this.isCompareToEnemy(tag))
            {
                enemyHitCount++;
            }
        }
        // A final shot that hits no enemy collider (an explosive ends the level) is a plain shot;
        // the explosion's camera ends play.
        if (enemyHitCount == 0)
        {
            BulletRun(ray, hits);
            return;
        }
        // A counting pass sizes the array, and a second pass fills it with enemy hits only.
        RaycastHit[] FinalHits = new RaycastHit[enemyHitCount];
        int finalCount = 0;
        foreach (RaycastHit hit in hits)
        {
            string tag = hit.collider.gameObject.tag;
            if (this.isCompareToEnemy(tag))
            {
                FinalHits[finalCount] = hit;
                finalCount++;
            }
        }

        // FinalHits keeps the cast order, so the gun turns toward the first enemy collider in it.
        m_main_gun.transform.LookAt(FinalHits[0].point);
        // 子弹轨迹
        GameObject[] lines = new GameObject[3];
        // The array has room for three trails. A type 1 gun fills only index 0, type 2 fills 0 and
        // 1, and type 3 fills all three. Each trail is destroyed after m_BulletLifeTime seconds.
        GameObject newBullet1 = (GameObject)Instantiate(m_Bullet, m_main_Info.m_GunInfo_StartPosition.position, m_MainCameraObj.transform.rotation);
        Destroy(newBullet1, (float)m_BulletLifeTime);
        lines[0] = newBullet1;
        int typeInt = 0;
        if (mainGunType == enGunInfoType.Gun_Type_1)
        {
            typeInt = 1;
        }
        else if (mainGunType == enGunInfoType.Gun_Type_2)
        {
            typeInt = 2;
            GameObject newBullet2 = (GameObject)Instantiate(m_Bullet, ray.origin, m_MainCameraObj.transform.rotation);
            Destroy(newBullet2, (float)m_BulletLifeTime);
            // Extra trails are offset from the first one along its own axes, 0.25 forward and 0.15
            // right here, so they do not overlap.
            newBullet2.transform.position = lines[0].transform.position + lines[0].transform.forward * 0.25f + lines[0].transform.right * 0.15f;
            lines[1] = newBullet2;
            Bullet newBullet2Script = newBullet2.GetComponent<Bullet>();
            newBullet2Script.CameraRun();
        }
        else if (mainGunType == enGunInfoType.Gun_Type_3)
        {
            typeInt = 3;
            for (int i = 0; i < 2; i++)
            {
                GameObject newBullet3 = (GameObject)Instantiate(m_Bullet, ray.origin, m_MainCameraObj.transform.rotation);
                Destroy(newBullet3, (float)m_BulletLifeTime);
                if (i == 0)
                {
                    newBullet3.transform.position = lines[0].transform.position + lines[0].transform.forward * 0.25f + lines[0].transform.right * 0.15f - lines[0].transform.up * 0.03f;
                }
                else
                {
                    newBullet3.transform.position = lines[0].transform.position + lines[0].transform.forward * 0.30f + lines[0].transform.right * 0.10f - lines[0].transform.up * 0.05f;
                }
                lines[i + 1] = newBullet3;
                Bullet newBullet3Script = newBullet3.GetComponent<Bullet>();
                newBullet3Script.CameraRun();
            }
        }


        Transform[] newtransforms = this.m_main_gun.GetComponentsInChildren<Transform>();
        foreach (Transform newtransform in newtransforms)
        {
            // Moves the whole gun hierarchy onto this object's layer for the duration of the
            // camera sequence.
            newtransform.gameObject.layer = gameObject.layer;
        }
        // Every registered enemy that has an EnemySet is told the bullet camera is starting.
        foreach (Enemy enemy in EnemyController.getInstance.Enemies.Values)
        {
            EnemySet enemyset = enemy.transform.GetComponent<EnemySet>();
            if (!!enemyset)
            {
                enemyset.BulletCameraRun();
            }
        }

        // typeInt is 1, 2 or 3 for the matching gun type. It stays 0 for any other type.
        this.m_BulletCamera.shoot(lines, ray, FinalHits, typeInt);

    }

    /// <summary>
    /// Enemies damaged by the current BulletRun that were alive before the hit. After the cast loop
    /// they are checked for new deaths, and the list is cleared.
    /// </summary>
    private List<EnemyHealth> EnemyHealthList = new List<EnemyHealth>();
    /// <summary>
    /// Owners (m_count) already hit in the current pass. isFinalShoot and BulletRun share it, and
    /// each clears it when done.
    /// </summary>
    private List<int> EnemyNumList = new List<int>();
    /// <summary>
    /// Kill result for the UI: 0 none, 1 kill, 2 head kill (Enemy_head), 3 two or more kills. A
    /// later hit overwrites an earlier value, and the multi-kill check overrides all of them.
    /// </summary>
    private int _enemyDeathType = 0;
    /// <summary>
    /// Real shot resolution. It plays the shot feedback, then walks the hits, applying damage and
    /// impact effects and stopping at the first blocking surface. Afterwards it counts new deaths
    /// and reports the kill type. Dead enemies (Blood 0 or less) take no hit and do not stop the
    /// bullet.
    /// </summary>
    private void BulletRun(Ray ray, RaycastHit[] hits)
    {
        _enemyDeathType = 0;
        m_main_Info.PlayAnima("shoot");
        UIInputControl.getInstance.alsoFire();
        // Type 3 shots spawn a tail effect at the ray origin whether or not anything is hit.
        if (mainGunType == enGunInfoType.Gun_Type_3)
        {
            GameObject bulletTail = (GameObject)Instantiate(m_Bullet_wei, ray.origin, m_MainCameraObj.transform.rotation);
            bulletTail.transform.parent = this.m_BulletParent;
        }
        if (hits != null && hits.Length > 0)
        {
            // 排序
            GameFunc.getInstance.RaySort(hits);
            // 遍历数组，查看碰撞到了什么  
            foreach (RaycastHit hit in hits)
            {
                Transform hitTransform = hit.collider.gameObject.transform;
                if (isCompareToEnemy(hitTransform.tag))
                {
                    int tmpCount = hitTransform.GetComponentInParent<Enemy>().m_count;
                    bool isHaveCount = false;
                    if (!Player.getInstance.isPiercing)
                    {
                        if (!((mainGunType == enGunInfoType.Gun_Type_2 || mainGunType == enGunInfoType.Gun_Type_3)
                            && (hitTransform.tag.CompareTo("Enemy_FD_1") == 0
                            || hitTransform.tag.CompareTo("Enemy_FD_2") == 0)))
                        {
                            foreach (int num in this.EnemyNumList)
                            {
                                if (num == tmpCount)
                                {
                                    isHaveCount = true;
                                    break;
                                }
                            }
                            if (!isHaveCount)
                            {
                                this.EnemyNumList.Add(tmpCount);
                            }
                        }
                    }
                    if (!isHaveCount)
                    {
                        EnemyHealth enemyHealth = hitTransform.GetComponentInParent<EnemyHealth>();
                        // Only living enemies are recorded and damaged. This keeps corpses from
                        // adding to the kill count or swallowing the shot.
                        if (enemyHealth.Blood > 0)
                        {
                            this.EnemyHealthList.Add(enemyHealth);
                            // With piercing, isCompareToEnemy rejects FD tags before reaching
                            // here, so the inner piercing check passes on every FD_1 hit that gets
                            // this far.
                            if (hitTransform.tag.CompareTo("Enemy_FD_1") == 0)
                            {
                                if (!Player.getInstance.isPiercing)
                                {
                                    enemyHealth.CastBlood(0.1f, EnumDeath.CastBlood, this.getAimDistance(), Player.getInstance.isSnooper, Player.getInstance.isPiercing);
                                    if (enemyHealth.Blood <= 0)
                                    {
                                        _enemyDeathType = 1;
                                    }
                                }
                            }
                            else if (hitTransform.tag.CompareTo("Enemy_FD_2") == 0)
                            {
                                enemyHealth.CastBlood(0.1f, EnumDeath.CastBlood, this.getAimDistance(), Player.getInstance.isSnooper, Player.getInstance.isPiercing);
                                // FD_2 hits add a metal spark, parented to the collider so it
                                // follows the enemy.
                                GameObject hitobj = Instantiate(m_Bullet_Jin_Hit, hit.point, hitTransform.rotation) as GameObject;
                                hitobj.transform.forward = hit.normal;
                                hitobj.transform.parent = hitTransform;
                                if (enemyHealth.Blood <= 0)
                                {
                                    _enemyDeathType = 1;
                                }
                            }
                            else
                            if (this._isType3Out)
                            {
                                // Long-range type 3 hits use a flat 10 with CastBlood death type,
                                // so they never count as head kills.
                                enemyHealth.CastBlood(10, EnumDeath.CastBlood, this.getAimDistance(), Player.getInstance.isSnooper, Player.getInstance.isPiercing);
                                GameObject hitobj = Instantiate(m_Bullet_Hit, hit.point, hitTransform.rotation) as GameObject;
                                hitobj.transform.forward = hit.normal;
                                hitobj.transform.parent = hitTransform;
                                hitobj = Instantiate(m_Bullet_Blood_Hit, hit.point, hitTransform.rotation) as GameObject;
                                hitobj.transform.forward = hit.normal;
                                hitobj.transform.parent = hitTransform;
                                if (enemyHealth.Blood <= 0)
                                {
                                    _enemyDeathType = 1;
                                }
                            }
                            else
                            {
                                // Only Enemy_head uses KillHeadDeath and sets death type 2. A
                                // non-lethal head hit triggers the one-time weak-gun message.
                                if (hitTransform.tag.CompareTo("Enemy_head") == 0)
                                {
                                    if (Player.getInstance.isPiercing)
                                    {
                                        enemyHealth.CastBlood(m_main_Info.m_GunInfo_Damage * 1.2f, EnumDeath.KillHeadDeath, this.getAimDistance(), Player.getInstance.isSnooper, Player.getInstance.isPiercing);
                                    }
                                    else
                                    {
                                        enemyHealth.CastBlood(m_main_Info.m_GunInfo_Damage, EnumDeath.KillHeadDeath, this.getAimDistance(), Player.getInstance.isSnooper, Player.getInstance.isPiercing);
                                    }
                                    GameObject hitobj = Instantiate(m_Bullet_Hit, hit.point, hitTransform.rotation) as GameObject;
                                    hitobj.transform.forward = hit.normal;
                                    hitobj.transform.parent = hitTransform;
                                    hitobj = Instantiate(m_Bullet_Blood_Hit, hit.point, hitTransform.rotation) as GameObject;
                                    hitobj.transform.forward = hit.normal;
                                    hitobj.transform.parent = hitTransform;
                                    if (enemyHealth.Blood <= 0)
                                    {
                                        _enemyDeathType = 2;
                                    }
                                    else
                                    {
                                        this.MessageFireNotEnough();
                                    }
                                }
                                else if (hitTransform.tag.CompareTo("Enemy_head2") == 0)
                                {
                                    if (Player.getInstance.isPiercing)
                                    {
                                        enemyHealth.CastBlood(m_main_Info.m_GunInfo_Damage * 1.2f, EnumDeath.CastBlood, this.getAimDistance(), Player.getInstance.isSnooper, Player.getInstance.isPiercing);
                                    }
                                    else
                                    {
                                        enemyHealth.CastBlood(m_main_Info.m_GunInfo_Damage, EnumDeath.CastBlood, this.getAimDistance(), Player.getInstance.isSnooper, Player.getInstance.isPiercing);
                                    }
                                    GameObject hitobj = Instantiate(m_Bullet_Hit, hit.point, hitTransform.rotation) as GameObject;
                                    hitobj.transform.forward = hit.normal;
                                    hitobj.transform.parent = hitTransform;
                                    hitobj = Instantiate(m_Bullet_Blood_Hit, hit.point, hitTransform.rotation) as GameObject;
                                    hitobj.transform.forward = hit.normal;
                                    hitobj.transform.parent = hitTransform;
                                    if (enemyHealth.Blood <= 0)
                                    {
                                        _enemyDeathType = 1;
                                    }
                                    else
                                    {
                                        this.MessageFireNotEnough();
                                    }
                                }
                                else if (hitTransform.tag.CompareTo("Enemy_body") == 0)
                                {
                                    if (Player.getInstance.isPiercing)
                                    {
                                        enemyHealth.CastBlood(m_main_Info.m_GunInfo_Damage * 0.5f * 1.2f, EnumDeath.CastBlood, this.getAimDistance(), Player.getInstance.isSnooper, Player.getInstance.isPiercing);
                                    }
                                    else
                                    {
                                        enemyHealth.CastBlood(m_main_Info.m_GunInfo_Damage * 0.5f, EnumDeath.CastBlood, this.getAimDistance(), Player.getInstance.isSnooper, Player.getInstance.isPiercing);
                                    }
                                    GameObject hitobj = Instantiate(m_Bullet_Hit, hit.point, hitTransform.rotation) as GameObject;
                                    hitobj.transform.forward = hit.normal;
                                    hitobj.transform.parent = hitTransform;
                                    // The body blood effect is spawned half a unit below the hit
                                    // point.
                                    hitobj = Instantiate(m_Bullet_Blood_Hit, hit.point + new Vector3(0, -0.5f, 0), hitTransform.rotation) as GameObject;
                                    hitobj.transform.forward = hit.normal;
                                    hitobj.transform.parent = hitTransform;
                                    if (enemyHealth.Blood <= 0)
                                    {
                                        _enemyDeathType = 1;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A barrel or grenade explodes at once. Distance and death type are then
                    // stored on it, and the bomb hit is recorded. The loop ends, so colliders
                    // behind the bomb are untouched.
                    if (hitTransform.tag.CompareTo("bomb_youtong") == 0
                    || hitTransform.tag.CompareTo("bomb_shoulei") == 0)
                    {
                        EnemyBomb hitBomb = hitTransform.GetComponentInParent<EnemyBomb>();
                        hitBomb.Explode(null, true);
                        hitBomb.m_fireDistance = this.getAimDistance();
                        hitBomb.m_deathType = EnumDeath.BombDeath;
                        CollectData.Instance.m_collect.setBomb(this.getAimDistance());
                        break;
                    }
                    else if (hitTransform.tag.CompareTo("techbox") == 0)
                    {
                        // Shooting the radio box spawns sparks and calls doCallToEnemy. The shot
                        // stops there.
                        GameObject hitobj = (GameObject)Instantiate(m_Bullet_Jin_Hit, hit.point, hitTransform.rotation);
                        hitobj.transform.forward = hit.normal;
                        hitobj.transform.parent = this.m_BulletParent;
                        EnemyTechBox tmpTeach = hitTransform.GetComponent<EnemyTechBox>();
                        tmpTeach.doCallToEnemy();
                        break;
                    }
                    else
                    {
                        // Wood does not stop the shot. A breakable box shatters once: its isBreak
                        // flag is cleared and it is swapped for a BreakBox copy using its
                        // material. Plain wood gets a wood impact.
                        if (hitTransform.tag.CompareTo("SceneMu") == 0)
                        {
                            GameObject hitobj = null;
                            BreakBoxTag breakBoxTag = hitTransform.GetComponent<BreakBoxTag>();
                            if (breakBoxTag != null)
                            {
                                if (breakBoxTag.isBreak)
                                {
                                    breakBoxTag.isBreak = false;
                                    hitobj = Instantiate(m_BoxHit, hitTransform.position, hitTransform.rotation) as GameObject;
                                    hitobj.transform.parent = this.m_BulletParent;
                                    hitobj.GetComponent<BreakBox>().setMaterials(hitTransform.renderer.material);
                                    hitTransform.gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                hitobj = Instantiate(m_Bullet_Mu_Hit, hit.point, hitTransform.rotation) as GameObject;
                                hitobj.transform.forward = hit.normal;
                                hitobj.transform.parent = this.m_BulletParent;
                            }
                        }
                        else if (hitTransform.tag.CompareTo("SceneShi") == 0)
                        {
                            // Stone, soil, ground and metal each spawn their own impact and stop
                            // the shot.
                            GameObject hitobj = (GameObject)Instantiate(m_Bullet_Shi_Hit, hit.point, hitTransform.rotation);
                            hitobj.transform.forward = hit.normal;
                            hitobj.transform.parent = this.m_BulletParent;
                            break;
                        }
                        else if (hitTransform.tag.CompareTo("SceneTu") == 0)
                        {
                            GameObject hitobj = (GameObject)Instantiate(m_Bullet_Tu_Hit, hit.point, hitTransform.rotation);
                            hitobj.transform.forward = hit.normal;
                            hitobj.transform.parent = this.m_BulletParent;
                            break;
                        }
                        else if (hitTransform.tag.CompareTo("SceneDi") == 0)
                        {
                            GameObject hitobj = (GameObject)Instantiate(m_Bullet_Di_Hit, hit.point, hitTransform.rotation);
                            hitobj.transform.forward = hit.normal;
                            hitobj.transform.parent = this.m_BulletParent;
                            break;
                        }
                        else if (hitTransform.tag.CompareTo("SceneJin") == 0)
                        {
                            GameObject hitobj = (GameObject)Instantiate(m_Bullet_Jin_Hit, hit.point, hitTransform.rotation);
                            hitobj.transform.forward = hit.normal;
                            hitobj.transform.parent = this.m_BulletParent;
                            break;
                        }
                    }
                }
            }

            // Counts enemies this shot killed. m_isDeadSet ensures each death is counted and shown
            // once, even when piercing adds the same enemy to the list more than once.
            int tmpDeathCount = 0;
            foreach (EnemyHealth enemy in this.EnemyHealthList)
            {
                if (enemy.Blood <= 0 && !enemy.m_isDeadSet)
                {
                    enemy.m_isDeadSet = true;
                    tmpDeathCount++;
                    if (!Player.getInstance.isSlow)
                    {
                        // In slow motion the kill popup delay shrinks from 0.3 s to 0.03 s.
                        StartCoroutine(ShowObject(0.3f));
                    }
                    else
                    {
                        StartCoroutine(ShowObject(0.03f));
                    }
                }
            }
            // Two or more kills in one shot override the single-kill type with 3.
            if (tmpDeathCount >= 2)
            {
                _enemyDeathType = 3;
            }
            UIInputControl.getInstance.KillTypeShow(_enemyDeathType, false);
            this.EnemyNumList.Clear();
            this.EnemyHealthList.Clear();
        }
    }

    /// <summary>
    /// Shows a kill popup after waitTime, only on KillMap games with the prefab assigned. The popup
    /// is placed at a fixed local position under the UI signs parent and sent toward x 507 at a
    /// random height between 72 and 160.
    /// </summary>
    IEnumerator ShowObject(float waitTime)
    {
        if ((m_KillShow != null) && PlayerData.Instance.getStartGameType() == MapType.KillMap)
        {
            yield return new WaitForSeconds(waitTime); //等待waitTime秒

            GameObject t_killShow = (GameObject)Instantiate(m_KillShow);
            t_killShow.transform.parent = UIInputControl.getInstance.m_UISignsParent;
            t_killShow.transform.localPosition = new Vector3(124f, 74, 0);
            t_killShow.transform.localScale = new Vector3(1, 1, 1);
            t_killShow.GetComponent<KillShow>().show(new Vector3(507f, Random.Range(72f, 160f), 0));
        }
    }

    /// <summary>
    /// Core of one shot. It records the bullet, casts along the centre ray, ejects a shell, then
    /// routes hits to the bullet camera or normal resolution. Finally it consumes piercing and
    /// stops type 3 fire on an empty clip. shoot_CallBack calls it, and shootUpdate calls it
    /// repeatedly for type 3.
    /// </summary>
    private void BulletShoot()
    {
        // Without a bullet prefab the whole shot, including stats, is skipped.
        if ((bool)this.m_Bullet)
        {
            // 数据收集
            CollectData.Instance.m_collect.addBullet();
            // 射线跟踪
            Ray ray = this.m_mainCamera.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
            // Reset on every shot. Only a type 3 shot whose aim distance is beyond the threshold
            // sets it again.
            _isType3Out = false;
            RaycastHit[] hits;
            if (m_main_Info.m_GunInfo_Type == enGunInfoType.Gun_Type_3)
            {
                float tmpDistance = getAimDistance();
                // The scaled distance is compared with 800. A ray miss returns -1, so a miss never
                // counts as long range.
                if (tmpDistance > this._Type3OutDistance)
                {
                    _isType3Out = true;
                }
                // Types 2 and 3 sweep a sphere of the gun's fire radius, so near misses still
                // connect. Other types use a thin ray.
                hits = Physics.SphereCastAll(ray, m_main_Info.m_GunInfo_FireRadius, (m_bulletSpread * m_BulletLifeTime), this.m_maskLayer);
            }
            else if (m_main_Info.m_GunInfo_Type == enGunInfoType.Gun_Type_2)
            {
                hits = Physics.SphereCastAll(ray, m_main_Info.m_GunInfo_FireRadius, (m_bulletSpread * m_BulletLifeTime), this.m_maskLayer);
            }
            else
            {
                hits = Physics.RaycastAll(ray, (m_bulletSpread * m_BulletLifeTime), this.m_maskLayer);
            }

            // 弹壳 & 轨迹
            if (this.Slow_AnimatorSpeed < 1 && mainGunType == enGunInfoType.Gun_Type_3)
            {
                // In slow motion a type 3 gun ejects a shell only on every second shot: shots 1,
                // 2, 3, 4 give shells on 2 and 4. Any other shot resets the counter.
                this._nBulletEndNum++;
                if (this._nBulletEndNum % 2 == 0)
                {
                    GameObject newObj = (GameObject)Instantiate(m_Bullet_End, m_main_Info.m_GunInfo_EndPosition.position, m_main_Info.m_GunInfo_EndPosition.rotation);
                    newObj.transform.parent = this.m_BulletParent;
                    if (!!newObj.rigidbody)
                    {
                        // Shells get a 0.2 impulse along (1,1,1) in this object's local space.
                        Vector3 tmpForce = this.transform.TransformDirection(ShellEjectDirection) * 0.2f;
                        newObj.rigidbody.AddForce(tmpForce, ForceMode.Impulse);
                    }
                }
            }
            else
            {
                if (this._nBulletEndNum != 0)
                {
                    this._nBulletEndNum = 0;
                }
                GameObject newObj = (GameObject)Instantiate(m_Bullet_End, m_main_Info.m_GunInfo_EndPosition.position, m_main_Info.m_GunInfo_EndPosition.rotation);
                newObj.transform.parent = this.m_BulletParent;
                if (!!newObj.rigidbody)
                {
                    Vector3 tmpForce = this.transform.TransformDirection(ShellEjectDirection) * 0.2f;
                    newObj.rigidbody.AddForce(tmpForce, ForceMode.Impulse);
                }
            }

            // 轨迹
            if (isFinalShoot(hits))
            {
                // isFinalShoot has already applied test damage to these hits. The routes below
                // apply the real damage.
                BulletCameraRun(ray, hits);
            }
            else
            {
                BulletRun(ray, hits);
            }

            // Piercing is consumed once per shot, after the hits are resolved with it.
            Player.getInstance.usePiercing();
            // An empty type 3 clip ends auto-fire even if the trigger is still held.
            if (m_main_Info.m_GunInfo_NowClipSize <= 0 && this.mainGunType == enGunInfoType.Gun_Type_3)
            {
                m_isGun_3_Shooting = false;
            }
        }
    }


    /// <summary>
    /// Local-space direction for shell impulses, converted through this transform each time.
    /// </summary>
    private Vector3 ShellEjectDirection = new Vector3(1, 1, 1);
    /// <summary>
    /// Compared against getAimDistance's ×10 figure, not raw world units.
    /// </summary>
    private int _Type3OutDistance = 800;
    private int _nBulletEndNum = 0;
    private bool _isType3Out = false;
    private Vector3 tmpCameraRot;
    /// <summary>
    /// Recoil frame budgets: 2 frames up, then 14 frames back. Both reset when a kick finishes.
    /// </summary>
    private int tmpnUpTime = 2;
    private int tmpnDownTime = 14;

    /// <summary>
    /// Toggles every frame of type 3 fire, so each shake is undone on the next frame.
    /// </summary>
    private bool tmpShootMove = true;
    /// <summary>
    /// Time of the pending type 2 follow-up shell. -1 means none pending.
    /// </summary>
    private float tmpType2ShootTime = -1;

    /// <summary>
    /// Drives the aim-then-release sequence in shootUpdate. tmpAimShootNum counts its frames.
    /// </summary>
    private bool tmpIsAimShoot = false;
    private int tmpAimShootNum = 0;

    /// <summary>
    /// Only starts or stops the sequence while aimed and only on a real change. Setting it while
    /// not aimed does nothing.
    /// </summary>
    public bool shootAimShoot
    {
        set
        {
            if (this.tmpIsAimShoot != value && this.isAim)
            {
                this.tmpIsAimShoot = value;
            }
        }
    }

    /// <summary>
    /// Per-frame firing work. It plays one recoil pattern, handles type 3 auto-fire, fires the type
    /// 2 follow-up and finishes delayed type 3 stops. It also steps the aim-shoot sequence.
    /// </summary>
    private void shootUpdate()
    {
        if (m_isGun_1_Shooting)
        {
            tmpCameraRot = m_MainCameraObj.transform.eulerAngles;
            if (tmpnUpTime > 0)
            {
                tmpnUpTime--;
                // The integer count is decremented first, so the kick is 1 / 1.64995 ≈ 0.606° and
                // then 0. The 14 down frames add (13+…+0) / 150 = 91 / 150 ≈ 0.607°, which returns
                // the pitch to about where it started.
                tmpCameraRot.x -= tmpnUpTime / 1.64995f;
                m_MainCameraObj.transform.eulerAngles = tmpCameraRot;
            }
            else if (tmpnDownTime > 0)
            {
                tmpnDownTime--;
                tmpCameraRot.x += tmpnDownTime / 15.0f * 0.1f;
                m_MainCameraObj.transform.eulerAngles = tmpCameraRot;
            }
            else
            {
                m_isGun_1_Shooting = false;
                tmpnUpTime = 2;
                tmpnDownTime = 14;
            }
        }
        else if (m_isGun_2_Shooting)
        {
            tmpCameraRot = m_MainCameraObj.transform.eulerAngles;
            if (tmpnUpTime > 0)
            {
                tmpnUpTime--;
                // Same shape as type 1 with a larger kick. The rise is 1 / 0.32999 ≈ 3.03°, and
                // the return is 91 / 30 ≈ 3.03°.
                tmpCameraRot.x -= tmpnUpTime / 0.32999f;
                m_MainCameraObj.transform.eulerAngles = tmpCameraRot;
            }
            else if (tmpnDownTime > 0)
            {
                tmpnDownTime--;
                tmpCameraRot.x += tmpnDownTime / 3.0f * 0.1f;
                m_MainCameraObj.transform.eulerAngles = tmpCameraRot;
            }
            else
            {
                m_isGun_2_Shooting = false;
                tmpnUpTime = 2;
                tmpnDownTime = 14;
            }
        }
        else if (m_isGun_3_Shooting)
        {
            tmpCameraRot = m_MainCameraObj.transform.eulerAngles;
            // Alternates each frame between raising pitch 0.4° with a random yaw of 0.1–0.5°, and
            // the reverse. Both are scaled by aimScale. Pitch cancels exactly, while the two yaw
            // values are drawn separately and leave a small drift.
            if (tmpShootMove)
            {
                tmpShootMove = false;
                tmpCameraRot.x -= 0.4f * getAimScale;
                tmpCameraRot.y += UnityEngine.Random.Range(0.1f, 0.5f) * getAimScale;
            }
            else
            {
                tmpShootMove = true;
                tmpCameraRot.x += 0.4f * getAimScale;
                tmpCameraRot.y -= UnityEngine.Random.Range(0.1f, 0.5f) * getAimScale;
            }

            m_MainCameraObj.transform.eulerAngles = tmpCameraRot;

            // Type 3 fires again on every frame the animator reports "iscanType3Shoot", so the
            // fire rate comes from the animation.
            if (m_main_Info.isAnimaing("iscanType3Shoot"))
            {
                this.BulletShoot();
            }
        }
        if (!Player.getInstance.isSlow)
        {
            // At normal speed the follow-up fires once Time.time passes the scheduled time, then
            // clears it to -1.
            if (tmpType2ShootTime > 0 && tmpType2ShootTime < Time.time)
            {
                tmpType2ShootTime = -1;

                GameObject newObj = (GameObject)Instantiate(m_Bullet_End, m_main_Info.m_GunInfo_EndPosition.position, m_main_Info.m_GunInfo_EndPosition.rotation);
                newObj.transform.parent = this.m_BulletParent;
                if (!!newObj.rigidbody)
                {
                    Vector3 tmpForce = this.transform.TransformDirection(ShellEjectDirection) * 0.2f;
                    newObj.rigidbody.AddForce(tmpForce, ForceMode.Impulse);
                }
                m_main_Info.PlayAnima("shoot");
                UIInputControl.getInstance.alsoFire();
            }
        }
        else
        {
            if (tmpType2ShootTime > 0)
            {
                // In slow motion the scheduled time is first pulled earlier by the gun's
                // _deltaTime each frame, then compared with Time.time.
                tmpType2ShootTime -= m_main_Info._deltaTime;
                if (tmpType2ShootTime < Time.time)
                {
                    tmpType2ShootTime = -1;
                    GameObject newObj = (GameObject)Instantiate(m_Bullet_End, m_main_Info.m_GunInfo_EndPosition.position, m_main_Info.m_GunInfo_EndPosition.rotation);
                    newObj.transform.parent = this.m_BulletParent;
                    if (!!newObj.rigidbody)
                    {
                        Vector3 tmpForce = this.transform.TransformDirection(ShellEjectDirection) * 0.2f;
                        newObj.rigidbody.AddForce(tmpForce, ForceMode.Impulse);
                    }
                    m_main_Info.PlayAnima("shoot");
                    UIInputControl.getInstance.alsoFire();
                }
            }
        }
        Gun_3_End_Update();
        // Sequence trace: the first frame disables the aim slider and ends with the counter at 2.
        // Each later frame adds 1. On the 41st frame the counter reads 41 and aim closes. The
        // sequence then waits for "isShootCartridge" to restore the slider and reopen aim.
        if (tmpIsAimShoot)
        {
            if (this.tmpAimShootNum == 0)
            {
                this.tmpAimShootNum++;
                UIInputControl.getInstance.setAimSlider = false;
            }
            if (this.tmpAimShootNum <= 40)
            {
                this.tmpAimShootNum++;
            }
            else if (this.tmpAimShootNum == 41)
            {
                this.isAim = false;
                this.tmpAimShootNum++;
            }
            else
            {
                if (m_main_Info.isAnimaing("isShootCartridge"))
                {
                    tmpIsAimShoot = false;
                    tmpAimShootNum = 0;
                    UIInputControl.getInstance.setAimSlider = true;
                    UIInputControl.getInstance.openAim_Item();
                }
            }
        }
    }

    /// <summary>
    /// Ends type 3 fire. A started burst outside the bullet camera keeps firing 0.5 s longer
    /// through Gun_3_End_Update. Otherwise it stops and plays "shootover" at once. Other gun types
    /// are unaffected.
    /// </summary>
    public void shootOver_CallBack(bool isCameraRun = false)
    {
        if (mainGunType == enGunInfoType.Gun_Type_3)
        {
            if (m_isGun_3_ShootingStart && !isCameraRun)
            {
                this._Gun_3_Shooting_Update = Time.time + 0.5f;
            }
            else
            {
                this.m_isGun_3_Shooting = false;
                m_main_Info.PlayAnima("shootover");
            }
        }
    }

    /// <summary>
    /// Time when delayed type 3 fire ends. -1 means nothing pending.
    /// </summary>
    private float _Gun_3_Shooting_Update = -1;
    /// <summary>
    /// Completes the stop scheduled by shootOver_CallBack, using the same normal and slow-motion
    /// timing rules as the type 2 follow-up.
    /// </summary>
    private void Gun_3_End_Update()
    {
        if (this._Gun_3_Shooting_Update == -1)
        {
            return;
        }
        if (!Player.getInstance.isSlow)
        {
            if (this._Gun_3_Shooting_Update > 0 && this._Gun_3_Shooting_Update < Time.time)
            {
                this._Gun_3_Shooting_Update = -1;
                this.m_isGun_3_Shooting = false;
                m_main_Info.PlayAnima("shootover");
            }
        }
        else
        {
            if (this._Gun_3_Shooting_Update > 0)
            {
                this._Gun_3_Shooting_Update -= m_main_Info._deltaTime;
                if (this._Gun_3_Shooting_Update < Time.time)
                {
                    this._Gun_3_Shooting_Update = -1;
                    this.m_isGun_3_Shooting = false;
                    m_main_Info.PlayAnima("shootover");
                }
            }
        }
    }

    /// <summary>
    /// Starts the magazine animation only when the animator allows it, dropping aim first.
    /// </summary>
    public void magazines_CallBack()
    {
        if (m_main_Info.isAnimaing("iscanMagazines"))
        {
            this.isAim = false;
            m_main_Info.PlayAnima("magazines");
        }
    }
    /// <summary>
    /// Unlike magazines_CallBack this has no animation gate. It always records a clip change, drops
    /// aim and plays the reload.
    /// </summary>
    public void cartridge_CallBack()
    {
        CollectData.Instance.m_collect.changeClip();
        this.isAim = false;
        m_main_Info.PlayAnima("cartridge");
    }

    /// <summary>
    /// Starts at 200 so the first AccuracyUpdate call, at 201, captures the current view as the
    /// sway start.
    /// </summary>
    private float tmpAccuracyTime = 200;
    private bool _isAccuracyUpdate = false;
    /// <summary>
    /// Selects which of five offset patterns the next sway target uses. It cycles 0 to 4 and back
    /// to 0.
    /// </summary>
    private int tmpIsAccuracy = 0;
    private Vector3 tmpAccuracyRot_1;
    private Vector3 tmpAccuracyRot_2;
    private Vector3 tmpAccuracyRot_3;
    private Vector3 tmpAccuracyLastRot = new Vector3();
    private Vector3 tmpAccuracyLastRot2 = new Vector3();
    /// <summary>
    /// Scope sway for type 1 aiming. Every 200 frames it captures the view and picks a new target
    /// offset, cycling five direction patterns scaled by the gun's accuracy. Between picks it eases
    /// toward the target and shifts the camera a little each frame.
    /// </summary>
    private void AccuracyUpdate()
    {
        if (_isAccuracyUpdate)
        {
            tmpAccuracyTime++;
            // The ease factor is |sin(0.015 t)| × 0.005. At t = 100 that is about 0.005, and near
            // t = 0 it is almost 0, so the drift starts and stops gently.
            tmpAccuracyRot_1 = Vector3.Slerp(tmpAccuracyRot_1, tmpAccuracyRot_3, Mathf.Abs(Mathf.Sin(0.015f * tmpAccuracyTime)) * 0.005f);
            tmpAccuracyLastRot = Vector3.Slerp(tmpAccuracyRot_2, tmpAccuracyRot_1, Mathf.Abs(Mathf.Sin(0.015f * tmpAccuracyTime)) * 0.005f);

            // The shift is applied every frame, not once, so the camera keeps moving as long as
            // the eased point sits away from the captured start.
            m_MainCameraObj.transform.eulerAngles += tmpAccuracyLastRot2 - tmpAccuracyLastRot;
            // The capture resets the start, the eased point and the target together, so the new
            // offset is measured from where the camera is now.
            if (tmpAccuracyTime >= 200)
            {
                tmpAccuracyRot_2 = m_MainCameraObj.transform.eulerAngles;
                tmpAccuracyLastRot2 = tmpAccuracyRot_2;
                tmpAccuracyRot_1 = tmpAccuracyRot_2;
                tmpAccuracyRot_3 = tmpAccuracyRot_2;

                if (tmpIsAccuracy == 0)
                {
                    tmpIsAccuracy++;
                    // Pattern 0 raises the target pitch by 2–5 and moves yaw by -1 to 1, each
                    // multiplied by m_GunInfo_Accuracy. An accuracy of 0 therefore disables sway.
                    tmpAccuracyRot_3.x += UnityEngine.Random.Range(2f, 5f) * m_main_Info.m_GunInfo_Accuracy;
                    tmpAccuracyRot_3.y += UnityEngine.Random.Range(-1.0f, 1) * m_main_Info.m_GunInfo_Accuracy;
                }
                else if (tmpIsAccuracy == 1)
                {
                    tmpIsAccuracy++;
                    tmpAccuracyRot_3.x += UnityEngine.Random.Range(-5f, -2f) * m_main_Info.m_GunInfo_Accuracy;
                    tmpAccuracyRot_3.y += UnityEngine.Random.Range(-2.5f, -1) * m_main_Info.m_GunInfo_Accuracy;
                }
                else if (tmpIsAccuracy == 2)
                {
                    tmpIsAccuracy++;
                    tmpAccuracyRot_3.x += UnityEngine.Random.Range(1f, 2.5f) * m_main_Info.m_GunInfo_Accuracy;
                    tmpAccuracyRot_3.y += UnityEngine.Random.Range(2f, 5) * m_main_Info.m_GunInfo_Accuracy;
                }
                else if (tmpIsAccuracy == 3)
                {
                    tmpIsAccuracy++;
                    tmpAccuracyRot_3.x += UnityEngine.Random.Range(1f, 2.5f) * m_main_Info.m_GunInfo_Accuracy;
                    tmpAccuracyRot_3.y += UnityEngine.Random.Range(-5f, -2) * m_main_Info.m_GunInfo_Accuracy;
                }
                else if (tmpIsAccuracy == 4)
                {
                    tmpIsAccuracy = 0;
                    tmpAccuracyRot_3.x += UnityEngine.Random.Range(-5f, -2f) * m_main_Info.m_GunInfo_Accuracy;
                    tmpAccuracyRot_3.y += UnityEngine.Random.Range(1f, 2.5f) * m_main_Info.m_GunInfo_Accuracy;
                }
                tmpAccuracyTime = 0;
            }
        }
    }

    public float getAimScale
    {
        get
        {
            return this.aimScale;
        }
    }

    /// <summary>
    /// Setting the slider recomputes the zoom target and lens readout immediately, even when not
    /// aimed.
    /// </summary>
    public float AimSliderValue
    {
        get
        {
            return m_AimSliderValue;
        }
        set
        {
            m_AimSliderValue = value;
            aimControl_CallBack();
        }
    }

    public float Snooper_ThermalTime
    {
        get
        {
            return m_main_Info.m_GunInfo_ThermalTime;
        }
    }

    /// <summary>
    /// Reads and writes the active gun's damage. A change stays on that GunInfo and does not follow
    /// a swap.
    /// </summary>
    public float Piercing_Damage
    {
        get
        {
            return m_main_Info.m_GunInfo_Damage;
        }
        set
        {
            m_main_Info.m_GunInfo_Damage = value;
        }
    }

    /// <summary>
    /// Proxies the active gun's animator speed. Values below 1 switch on the slow-motion shell and
    /// timing paths.
    /// </summary>
    public float Slow_AnimatorSpeed
    {
        get
        {
            return m_main_Info.AnimatorSpeed;
        }
        set
        {
            m_main_Info.AnimatorSpeed = value;
        }
    }

    /// <summary>
    /// Reflects m_main_Info, so it changes on every swap.
    /// </summary>
    public enGunInfoType mainGunType
    {
        get
        {
            return m_main_Info.m_GunInfo_Type;
        }
    }

    /// <summary>
    /// Only hides the main gun. Flags and timers are left as they are.
    /// </summary>
    public void gameOver()
    {
        this.m_main_gun.SetActive(false);
    }

    /// <summary>
    /// Closes aim and hides the gun camera. It then ends type 3 fire through the delayed path when
    /// a burst had started.
    /// </summary>
    public void Dead()
    {
        closeAim();
        this.m_GunCamera.enabled = false;
        shootOver_CallBack();
    }

    /// <summary>
    /// Shows the clip as "current/capacity", for example "3/5".
    /// </summary>
    void setCartridgeLabel()
    {
        UIInputControl.getInstance.CartridgeLabel = m_main_Info.m_GunInfo_NowClipSize.ToString() + "/" + m_main_Info.m_GunInfo_ClipSize.ToString();
    }


    /// <summary>
    /// Casts a ray from the screen centre and returns true if any head collider lies anywhere along
    /// it within range. The check does not stop at walls or other colliders in front.
    /// </summary>
    public bool techAimToEnemy()
    {
        if (UIInputControl.getInstance.isBulletCameraRun)
        {
            return false;
        }
        // 射线跟踪
        Ray ray = this.m_mainCamera.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
        RaycastHit[] hits = Physics.RaycastAll(ray, (m_bulletSpread * m_BulletLifeTime), this.m_maskLayer);
        if (hits != null && hits.Length > 0)
        {
            // 排序
            GameFunc.getInstance.RaySort(hits);
            // 遍历数组，查看碰撞到了什么  
            foreach (RaycastHit hit in hits)
            {
                Transform hitTransform = hit.collider.gameObject.transform;
                string tag = hitTransform.tag;
                if (tag.CompareTo("Enemy_head") == 0 || tag.CompareTo("Enemy_head2") == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Allows the message check to run only once per Gun instance.
    /// </summary>
    private bool _isMessageFireNotEnough = true;
    /// <summary>
    /// Runs on the first non-lethal head shot. The one-time flag is consumed even when the
    /// early-map check then returns without showing anything.
    /// </summary>
    private void MessageFireNotEnough()
    {
        if (_isMessageFireNotEnough)
        {
            _isMessageFireNotEnough = false;
            // Region 1 maps up to 11 never show the message.
            if (PlayerData.Instance.MapPrimary <= 11
            && PlayerData.Instance.MapRegion == 1)
            {
                return;
            }
            // The count persists in PlayerPrefs across sessions, so the message is shown at most
            // twice in total.
            int shownTimes = PlayerPrefs.GetInt("_showFireMessage");
            if (shownTimes < 2)
            {
                PlayerPrefs.SetInt("_showFireMessage", ++shownTimes);
                UIInputControl.getInstance.ShowMessage("火力不足，不能一枪毙命，三哥记着升级武器。", 1);
            }
        }
    }
}
