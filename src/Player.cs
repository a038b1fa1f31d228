/*
 * Runs the player side of a shooter scene: it forwards aim, fire and reload calls to the shared
 * Gun and runs five timed or counted props, which are piercing rounds, slow motion, a spotter that
 * marks enemies, the FireInHome bomb prop and a thermal snooper view. Prop counts are read from
 * PlayerData after each cast and shown as "X" plus the count. Enemy markers and health bars are UI
 * objects kept in dictionaries keyed by each enemy's m_count, and are moved every frame by
 * projecting through the main camera into the UI camera. Update drives each timer, the death
 * camera roll and the delayed game-over effect, and skips all of them while the game is paused or
 * after clean(). Start must run before any other call, because it caches the gun, both cameras and
 * the prop buttons.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家控制：道具（穿甲弹、慢动作、侦察、空袭、热成像）、敌人标记与血条、死亡镜头
/// </summary>
public class Player : MonoBehaviour {

    /// <summary>
    /// Cached in Start; the death roll rotates it and prop and death sounds play at its position.
    /// </summary>
    private Transform m_selfTransform;
    private Gun m_Gun;
    private Camera m_mainCamera;
    private Camera m_UICamera;
    /// <summary>
    /// Field of view at Start. Markers and bars scale by 1.025 raised to (default minus current
    /// FOV), so zooming from 60 to 30 makes them about 2.1 times larger.
    /// </summary>
    private float m_CameraDefault;

    #region 道具
    /// <summary>
    /// Piercing count as last read from PlayerData. Every change rereads the stored value, so this
    /// is never decremented locally.
    /// </summary>
    private int m_Prop_Piercing_Num;
    public UILabel m_Prop_Piercing_Label;
    public UISlider m_Prop_Piercing_Slider;
    public GameObject m_Prop_Piercing_Obj;
    private PropOpen m_Prop_Piercing_Open;

    private int m_Prop_Slow_Num;
    public UILabel m_Prop_Slow_Label;
    public UISlider m_Prop_Slow_Slider;
    public GameObject m_Prop_Slow_Obj;
    private PropOpen m_Prop_Slow_Open;

    private int m_Prop_Spotter_Num;
    public UILabel m_Prop_Spotter_Label;
    public UISlider m_Prop_Spotter_Slider;
    public GameObject m_Prop_Spotter_Obj;
    private PropOpen m_Prop_Spotter_Open;

    /// <summary>
    /// FireInHome has no slider, so its only visible state is the button opening and closing.
    /// </summary>
    private int m_Prop_FireInHome_Num;
    public UILabel m_Prop_FireInHome_Label;
    public GameObject m_Prop_FireInHome_Obj;
    private PropOpen m_Prop_FireInHome_Open;

    /// <summary>
    /// The snooper has no stored count; _isUseSnooper limits it to one use for each Player
    /// instance.
    /// </summary>
    public UISlider m_Prop_Snooper_Slider;
    private SnooperEffect m_Prop_Snooper;
    public GameObject m_Prop_Snooper_Obj;
    private PropOpen m_Prop_Snooper_Open;
    #endregion

    public GameObject m_EnemyShootEffect;
    public AudioClip m_SignAudio;
    public AudioClip m_DeadShootAudio;

    /// <summary>
    /// Filled lazily by getInstance and reset to null by clean().
    /// </summary>
    private static Player _instance;

    /// <summary>
    /// Uses real time, so slow motion does not shrink it. The first frame's value is the whole time
    /// since startup, because _timeAtLastFrame starts at 0.
    /// </summary>
    public float _deltaTime;
    private float _timeAtLastFrame;
    private bool _isCleanAll;
    private bool _isPiercing;
    /// <summary>
    /// When true, usePiercing refreshes the count without casting a bullet. PropInit sets it back
    /// to false.
    /// </summary>
    public bool _isUsePiercingFree;
    private bool _isSlow;
    /// <summary>
    /// The single guide target and its marker from addGuideSign. A later call replaces both
    /// references.
    /// </summary>
    private Transform boxTransform;
    private Transform boxSign;
    public GameObject m_SpotterSign;
    private bool _isSpotter;
    /// <summary>
    /// This flag is also what isFireInHome reports.
    /// </summary>
    private bool _isUseFireInHomeUpdate;
    /// <summary>
    /// A snooper request that arrived while the gun could not aim. SnooperUpdate retries it on each
    /// unpaused frame until aiming is possible.
    /// </summary>
    private bool _isUseSnooperUpdate;
    private bool _isSnooper;
    public GameObject m_BloodSign;
    private bool _isDead;
    /// <summary>
    /// Death screen amount passed to setDeadTexture. It grows by 0.005 on every unpaused frame
    /// after death.
    /// </summary>
    private float _DeadTexutre;
    private bool _isEnemyShootGameOver;
    private float _GameOverTime;

    public int m_Prop_Piercing_Damage = 100;
    /// <summary>
    /// Prop end times use -1 to mean no timer is running, and each update also checks for a value
    /// above 0. Slow runs on real time; spotter, FireInHome and snooper run on scaled Time.time.
    /// </summary>
    private float m_Prop_Slow_Time = -1f;
    private int m_Prop_Spotter_MaxTime = 25;
    private float m_Prop_Spotter_Time = -1f;
    private float m_Prop_FireInHome_Time = -1f;
    private float m_Prop_Snooper_Time = -1f;
    /// <summary>
    /// Each prop button is raised 22 units while active. Every start adds this and every normal end
    /// subtracts it, so the two must stay paired or the button drifts.
    /// </summary>
    private Vector3 propSubVec = new Vector3( 0f, 22f, 0f );
    /// <summary>
    /// The time scale and fixedDeltaTime saved by useSlow and restored when slow ends.
    /// </summary>
    private float _oldTimeScale = 1f;
    private float _oldDeltaTime = 1f;

    /// <summary>
    /// _signX holds addSignX markers keyed by m_count. _signXEnemy is keyed by insertion order
    /// 0..n-1 so SignXUpdate can walk it with an index. _sign holds spotter markers keyed by
    /// m_count.
    /// </summary>
    private Dictionary<int, GameObject> _signX = new Dictionary<int, GameObject>();
    private Dictionary<int, Enemy> _signXEnemy = new Dictionary<int, Enemy>();
    private Dictionary<int, GameObject> _sign = new Dictionary<int, GameObject>();
    private Vector3 _SpooterVec = new Vector3( 0.5f, 0.5f, 0.5f );
    private bool _isUseSnooper = true;

    private Vector3 _BloodVec = new Vector3( 0.1f, 0.1f, 1f );
    private Vector3 _SubBloodVec = new Vector3( 0f, 5f, 0f );
    /// <summary>
    /// Health bars use the same layout as the markers: bar objects keyed by m_count, and enemies
    /// keyed by insertion index for the per-frame loop.
    /// </summary>
    private Dictionary<int, GameObject> _bloodX = new Dictionary<int, GameObject>();
    private Dictionary<int, Enemy> _bloodEnemy = new Dictionary<int, Enemy>();
    public List<EventDelegate> onBloodShowFinished = new List<EventDelegate>();

    /// <summary>
    /// Phase flags for the death roll in DeadUpdate. Each one is cleared once the next phase
    /// begins.
    /// </summary>
    private bool _Dead_1 = true;
    private bool _Dead_2 = true;
    private bool _Dead_3 = true;
    private bool _Dead_4 = true;

    #region 初始化
    /// <summary>
    /// Gun.getInstance and UIInputControl must already exist, and PropInit needs every serialized
    /// prop label, slider and button to be assigned.
    /// </summary>
    private void Start() {
        m_selfTransform = transform;
        m_Gun = Gun.getInstance;
        m_mainCamera = m_Gun.m_MainCameraObj.camera;
        m_UICamera = UIInputControl.getInstance.UICamera;
        m_CameraDefault = m_mainCamera.fieldOfView;
        PropInit();
    }

    /// <summary>
    /// Searches the scene only while the cache is empty. If no Player is found it logs an error and
    /// returns null.
    /// </summary>
    public static Player getInstance {
        get {
            if ( _instance == null ) {
                _instance = (Player)FindObjectOfType( typeof( Player ) );
                if ( _instance == null ) {
                    Debug.LogError( "There needs to be one active UIInputControl script on a GameObject in your scene." );
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Sets the flag first so Update does nothing from then on. It drops references, empties every
    /// dictionary and resets the singleton, so the next getInstance searches the scene again.
    /// </summary>
    public void clean() {
        _isCleanAll = true;
        m_selfTransform = null;
        m_Gun = null;
        m_mainCamera = null;
        m_Prop_Piercing_Label = null;
        m_Prop_Piercing_Slider = null;
        m_Prop_Piercing_Obj = null;
        m_Prop_Piercing_Open = null;
        m_Prop_Slow_Label = null;
        m_Prop_Slow_Slider = null;
        m_Prop_Slow_Obj = null;
        m_Prop_Slow_Open = null;
        m_Prop_Spotter_Label = null;
        m_Prop_Spotter_Slider = null;
        m_Prop_Spotter_Obj = null;
        m_Prop_Spotter_Open = null;
        m_Prop_FireInHome_Label = null;
        m_Prop_FireInHome_Obj = null;
        m_Prop_FireInHome_Open = null;
        m_Prop_Snooper_Slider = null;
        m_Prop_Snooper_Obj = null;
        m_Prop_Snooper_Open = null;
        m_EnemyShootEffect = null;
        m_SignAudio = null;
        m_DeadShootAudio = null;
        _signX.Clear();
        _signXEnemy.Clear();
        _sign.Clear();
        m_SpotterSign = null;
        _bloodX.Clear();
        _bloodEnemy.Clear();
        onBloodShowFinished.Clear();
        _instance = null;
    }
    #endregion

    private void Update() {
        if ( _isCleanAll ) {
            return;
        }
        // Real-time delta between Update calls. It is computed even while paused, so the frame
        // after a pause gets the whole paused span.
        _deltaTime = Time.realtimeSinceStartup - _timeAtLastFrame;
        _timeAtLastFrame = Time.realtimeSinceStartup;

        // Death runs first, then the delayed game-over, then the prop timers, then marker and bar
        // positions, so each UI object follows the camera state of this frame.
        if ( GameControl.getInstance.GameStatus != GameControl.enGameStatus.pause ) {
            DeadUpdate();
            EnemyShootGameOver();
            SlowUpdate();
            SpotterUpdate();
            SnooperUpdate();
            FireInHomeUpdate();
            SignXUpdate();
            BloodShowUpdate();
        }
    }

    /// <summary>
    /// Loads the four stored counts into their labels, hides the timer sliders and caches each
    /// button's PropOpen. The snooper effect is taken from this same GameObject.
    /// </summary>
    private void PropInit() {
        _isUsePiercingFree = false;

        m_Prop_Piercing_Num = PlayerData.Instance.getSpecilalBullet();
        m_Prop_Piercing_Label.text = "X" + m_Prop_Piercing_Num.ToString();
        m_Prop_Piercing_Slider.gameObject.SetActive( false );
        m_Prop_Piercing_Open = m_Prop_Piercing_Obj.GetComponent<PropOpen>();

        m_Prop_Slow_Num = PlayerData.Instance.getSlowTime();
        m_Prop_Slow_Label.text = "X" + m_Prop_Slow_Num.ToString();
        m_Prop_Slow_Slider.gameObject.SetActive( false );
        m_Prop_Slow_Open = m_Prop_Slow_Obj.GetComponent<PropOpen>();

        m_Prop_Spotter_Num = PlayerData.Instance.getTargetFind();
        m_Prop_Spotter_Label.text = "X" + m_Prop_Spotter_Num.ToString();
        m_Prop_Spotter_Slider.gameObject.SetActive( false );
        m_Prop_Spotter_Open = m_Prop_Spotter_Obj.GetComponent<PropOpen>();

        m_Prop_FireInHome_Num = PlayerData.Instance.getBombNum();
        m_Prop_FireInHome_Label.text = "X" + m_Prop_FireInHome_Num.ToString();
        m_Prop_FireInHome_Open = m_Prop_FireInHome_Obj.GetComponent<PropOpen>();

        m_Prop_Snooper = GetComponent<SnooperEffect>();
        m_Prop_Snooper_Slider.gameObject.SetActive( false );
        m_Prop_Snooper_Open = m_Prop_Snooper_Obj.GetComponent<PropOpen>();
    }

    #region 枪械
    public float aimScale {
        get {
            return m_Gun.getAimScale;
        }
    }

    public bool GunAim {
        get {
            return m_Gun.isAim;
        }
        set {
            m_Gun.isAim = value;
        }
    }

    public void SetGunAimSlider( float _value ) {
        m_Gun.AimSliderValue = _value;
    }

    public string getAimDistanceStr() {
        return m_Gun.getAimDistanceStr();
    }

    public Color getShootNameColor() {
        return m_Gun.getShootNameColor();
    }

    public string getShootNameStr() {
        return m_Gun.getShootNameStr();
    }

    public float getShootNamePercent() {
        return m_Gun.getShootNamePercent;
    }

    public bool GunShoot() {
        return m_Gun.shoot_CallBack();
    }

    public void GunShootOver() {
        m_Gun.shootOver_CallBack( false );
    }

    /// <summary>
    /// When the gun reports a successful change, piercing mode is turned off so it does not carry
    /// over.
    /// </summary>
    public void GunChange() {
        if ( m_Gun.change_CallBack() ) {
            closePiercing();
        }
    }

    public void GunMagazines() {
        m_Gun.magazines_CallBack();
    }

    public void GunCartridge() {
        m_Gun.cartridge_CallBack();
    }
    #endregion

    #region 穿甲弹
    public bool isPiercing {
        get {
            return _isPiercing;
        }
        set {
            _isPiercing = value;
        }
    }

    /// <summary>
    /// Acts as a toggle. When off with a count above 0 it turns on and returns true; when off with
    /// 0 left it returns false; when on it turns off and returns true. Turning on spends nothing,
    /// because usePiercing does the spending.
    /// </summary>
    public bool openPiercing() {
        if ( !isPiercing ) {
            if ( m_Prop_Piercing_Num > 0 ) {
                isPiercing = true;
                m_Prop_Piercing_Open.openPorp();
                UIInputControl.getInstance.setPropEffect( true, 1 );
                return true;
            }
            return false;
        }
        closePiercing();
        return true;
    }

    public void closePiercing() {
        if ( isPiercing ) {
            isPiercing = false;
            m_Prop_Piercing_Open.closePorp();
            UIInputControl.getInstance.setPropEffect( false, 1 );
        }
    }

    public void usePiercing() {
        // In free mode castSpecilalBullet is never called, because of short-circuiting. Otherwise
        // a bullet is cast only while piercing is on, and the block runs only if the cast
        // succeeds.
        if ( _isUsePiercingFree || ( isPiercing && PlayerData.Instance.castSpecilalBullet( 1 ) ) ) {
            m_Prop_Piercing_Num = PlayerData.Instance.getSpecilalBullet();
            m_Prop_Piercing_Label.text = "X" + m_Prop_Piercing_Num.ToString();
            // Running out turns the mode off, so the button and effect cannot stay on with 0
            // bullets.
            if ( m_Prop_Piercing_Num <= 0 ) {
                closePiercing();
            }
        }
    }
    #endregion

    #region 慢动作
    /// <summary>
    /// Starts only if slow is not already running and a charge is cast. It returns _isSlow, so a
    /// call made while slow is active returns true without casting.
    /// </summary>
    public bool useSlow() {
        if ( !_isSlow && PlayerData.Instance.castSlowTime( 1 ) ) {
            m_Prop_Slow_Num = PlayerData.Instance.getSlowTime();
            m_Prop_Slow_Label.text = "X" + m_Prop_Slow_Num.ToString();

            _oldTimeScale = Time.timeScale;
            // fixedDeltaTime becomes 0.02 × 0.05 = 0.001, so physics steps shrink in step with the
            // 5% time scale.
            Time.timeScale = 0.05f;
            _oldDeltaTime = Time.fixedDeltaTime;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            m_Gun.Slow_AnimatorSpeed = 0.95f;

            // Real time is needed because Time.time runs at 5% speed here. The slow lasts 20 real
            // seconds.
            m_Prop_Slow_Time = Time.realtimeSinceStartup + 20f;
            _isSlow = true;
            m_Prop_Slow_Slider.gameObject.SetActive( true );
            m_Prop_Slow_Obj.transform.localPosition = m_Prop_Slow_Obj.transform.localPosition + propSubVec;
            m_Prop_Slow_Open.openPorp();
            UIInputControl.getInstance.setPropEffect( true, 2 );
        }
        return _isSlow;
    }

    private void SlowUpdate() {
        if ( _isSlow ) {
            if ( m_Prop_Slow_Time > 0f && m_Prop_Slow_Time < Time.realtimeSinceStartup ) {
                _isSlow = false;
                m_Prop_Slow_Time = -1f;
                // Restores the saved values rather than 1, so a time scale set before slow started
                // comes back.
                Time.timeScale = _oldTimeScale;
                Time.fixedDeltaTime = _oldDeltaTime;
                m_Gun.Slow_AnimatorSpeed = 1.01f;
                setSlowValue( 0f );
                m_Prop_Slow_Slider.gameObject.SetActive( false );
                m_Prop_Slow_Obj.transform.localPosition = m_Prop_Slow_Obj.transform.localPosition - propSubVec;
                m_Prop_Slow_Open.closePorp();
                UIInputControl.getInstance.setPropEffect( false, 2 );
            }
            else {
                // Fraction left: 20 seconds × 0.05 = 1 at the start, and 0.5 with 10 seconds left.
                setSlowValue( ( m_Prop_Slow_Time - Time.realtimeSinceStartup ) * 0.05f );
            }
        }
    }

    public void setSlowValue( float _value ) {
        m_Prop_Slow_Slider.value = _value;
    }

    public bool isSlow {
        get {
            return _isSlow;
        }
    }
    #endregion

    #region 标记
    /// <summary>
    /// Needs a child named "sign" and health above 0. A spotter marker for the same enemy is hidden
    /// so two markers do not overlap. Adding the same m_count twice makes Dictionary.Add throw.
    /// </summary>
    public void addSignX( Enemy t_enemy ) {
        Transform signTransform = t_enemy.transform.FindChild( "sign" );
        if ( signTransform && t_enemy.m_enemyHealth.Blood > 0f ) {
            if ( _sign.Count > 0 && _sign.ContainsKey( t_enemy.m_count ) ) {
                _sign[t_enemy.m_count].SetActive( false );
            }
            GameObject signObj = Instantiate( m_SpotterSign, WorldToUI( signTransform.position ), Quaternion.identity ) as GameObject;
            signObj.transform.parent = UIInputControl.getInstance.m_UISignsParent;
            signObj.transform.localScale = _SpooterVec * Mathf.Pow( 1.025f, m_CameraDefault - m_mainCamera.fieldOfView );
            _signX.Add( t_enemy.m_count, signObj );
            // Key is the current count, so keys stay 0..n-1 for SignXUpdate's index loop.
            _signXEnemy.Add( _signXEnemy.Count, t_enemy );
            signObj.GetComponent<SpotterSign>().setSignColor( t_enemy.m_signLevel );

            // PlayerPrefs.GetInt returns 0 for a missing key, so the sound plays unless
            // "audioMusic" holds a nonzero value.
            if ( PlayerPrefs.GetInt( "audioMusic" ) == 0 ) {
                AudioSource.PlayClipAtPoint( m_SignAudio, m_selfTransform.position );
            }
        }
    }

    /// <summary>
    /// Id 1 looks up tag "bomb_youtong" and id 2 looks up "techbox"; any other id, or no tagged
    /// object, creates no marker. Only the first object with the tag is used.
    /// </summary>
    public void addGuideSign( int nId ) {
        GameObject target = null;
        if ( nId == 1 ) {
            target = GameObject.FindGameObjectWithTag( "bomb_youtong" );
        }
        else if ( nId == 2 ) {
            target = GameObject.FindGameObjectWithTag( "techbox" );
        }

        if ( target != null ) {
            GameObject signObj = Instantiate( m_SpotterSign, WorldToUI( target.transform.position ), Quaternion.identity ) as GameObject;
            signObj.transform.parent = UIInputControl.getInstance.m_UISignsParent;
            signObj.transform.localScale = _SpooterVec * Mathf.Pow( 1.025f, m_CameraDefault - m_mainCamera.fieldOfView );
            boxSign = signObj.transform;
            boxTransform = target.transform;
            signObj.GetComponent<SpotterSign>().setSignColor( 2 );
        }
    }

    /// <summary>
    /// Destroyed enemies compare equal to null in Unity and are skipped. Markers hidden by
    /// DestroySign are still moved while the enemy exists.
    /// </summary>
    public void SignXUpdate() {
        for ( int i = 0; i < _signXEnemy.Count; i++ ) {
            if ( _signXEnemy[i] != null ) {
                Transform signTransform = _signXEnemy[i].transform.FindChild( "sign" );
                Transform uiSign = _signX[_signXEnemy[i].m_count].transform;
                uiSign.position = WorldToUI( signTransform.position );
                uiSign.localScale = _SpooterVec * Mathf.Pow( 1.025f, m_CameraDefault - m_mainCamera.fieldOfView );
            }
        }

        if ( boxSign != null ) {
            // If the guide target is gone or inactive, the marker stays at its last position.
            if ( boxTransform == null || !boxTransform.gameObject.activeSelf ) {
                return;
            }
            // Placed 1.3 units above the target's origin.
            boxSign.position = WorldToUI( boxTransform.position + Vector3.up * 1.3f );
            boxSign.localScale = _SpooterVec * Mathf.Pow( 1.025f, m_CameraDefault - m_mainCamera.fieldOfView );
        }
    }
    #endregion

    #region 侦察
    /// <summary>
    /// Marks every living enemy that is not already signed and has a "sign" child. The slider
    /// appears only if at least one marker was made. It returns _isSpotter, so a call while the
    /// spotter runs returns true without casting.
    /// </summary>
    public bool useSpotter() {
        if ( !_isSpotter && PlayerData.Instance.castTargetFind( 1 ) ) {
            m_Prop_Spotter_Num = PlayerData.Instance.getTargetFind();
            m_Prop_Spotter_Label.text = "X" + m_Prop_Spotter_Num.ToString();

            foreach ( Enemy enemy in EnemyController.getInstance.Enemies.Values ) {
                if ( enemy.m_isSigned || enemy.m_enemyHealth.Blood <= 0f ) {
                    continue;
                }
                Transform signTransform = enemy.transform.FindChild( "sign" );
                if ( signTransform ) {
                    GameObject signObj = Instantiate( m_SpotterSign, WorldToUI( signTransform.position ), Quaternion.identity ) as GameObject;
                    signObj.transform.parent = UIInputControl.getInstance.m_UISignsParent;
                    signObj.transform.localScale = _SpooterVec * Mathf.Pow( 1.025f, m_CameraDefault - m_mainCamera.fieldOfView );
                    _sign.Add( enemy.m_count, signObj );
                    signObj.GetComponent<SpotterSign>().setSignColor( enemy.m_signLevel );
                    m_Prop_Spotter_Slider.gameObject.SetActive( true );
                }
            }

            m_Prop_Spotter_Obj.transform.localPosition = m_Prop_Spotter_Obj.transform.localPosition + propSubVec;
            m_Prop_Spotter_Open.openPorp();
            // 25 seconds of scaled game time, so slow motion stretches it.
            m_Prop_Spotter_Time = Time.time + m_Prop_Spotter_MaxTime;
            _isSpotter = true;
        }
        return _isSpotter;
    }

    private void SpotterUpdate() {
        if ( _isSpotter ) {
            if ( m_Prop_Spotter_Time > 0f && m_Prop_Spotter_Time < Time.time ) {
                _isSpotter = false;
                m_Prop_Spotter_Time = -1f;
                m_Prop_Spotter_Obj.transform.localPosition = m_Prop_Spotter_Obj.transform.localPosition - propSubVec;
                setSpotterValue( 0f );
                // At the end every spotter marker is destroyed, not just hidden, and the map is
                // emptied for the next use.
                foreach ( GameObject signObj in _sign.Values ) {
                    Destroy( signObj );
                }
                _sign.Clear();
                m_Prop_Spotter_Slider.gameObject.SetActive( false );
                m_Prop_Spotter_Open.closePorp();
            }
            else {
                // The value falls from 1 to 0 over the spotter's 25 seconds.
                setSpotterValue( ( m_Prop_Spotter_Time - Time.time ) / m_Prop_Spotter_MaxTime );
                foreach ( Enemy enemy in EnemyController.getInstance.Enemies.Values ) {
                    if ( enemy ) {
                        // Enemies signed after the spotter started are skipped, because addSignX
                        // hid their spotter marker and tracks its own.
                        if ( enemy.m_isSigned || enemy.m_enemyHealth.Blood <= 0f ) {
                            continue;
                        }
                        Transform signTransform = enemy.transform.FindChild( "sign" );
                        if ( signTransform && _sign.ContainsKey( enemy.m_count ) ) {
                            _sign[enemy.m_count].transform.position = WorldToUI( signTransform.position );
                            _sign[enemy.m_count].transform.localScale = _SpooterVec * Mathf.Pow( 1.025f, m_CameraDefault - m_mainCamera.fieldOfView );
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Projects the point to screen pixels with the main camera, then back into world space with
    /// the UI camera. z is set to 0 so the result lies in the UI plane.
    /// </summary>
    private Vector3 WorldToUI( Vector3 point ) {
        Vector3 screenPos = m_mainCamera.WorldToScreenPoint( point );
        Vector3 uiPos = m_UICamera.ScreenToWorldPoint( screenPos );
        uiPos.z = 0f;
        return uiPos;
    }

    public void setSpotterValue( float _value ) {
        m_Prop_Spotter_Slider.value = _value;
    }

    /// <summary>
    /// Hides the marker and does not destroy it: the addSignX marker for signed enemies, the
    /// spotter marker otherwise. An enemy with neither marker is ignored.
    /// </summary>
    public void DestroySign( Enemy _enemy ) {
        if ( _enemy.m_isSigned ) {
            if ( _signX.Count > 0 && _signX.ContainsKey( _enemy.m_count ) ) {
                _signX[_enemy.m_count].SetActive( false );
            }
        }
        else if ( _sign.Count > 0 && _sign.ContainsKey( _enemy.m_count ) ) {
            _sign[_enemy.m_count].SetActive( false );
        }
    }
    #endregion

    #region 空袭
    /// <summary>
    /// The bomb prop lasts 10 seconds of Time.time. It sets BornBomb's m_isBornSky flag;
    /// FireInHomeUpdate later clears only this class's flag and button.
    /// </summary>
    public bool useFireInHome() {
        if ( !isFireInHome && PlayerData.Instance.castBombNum( 1 ) ) {
            m_Prop_FireInHome_Num = PlayerData.Instance.getBombNum();
            m_Prop_FireInHome_Label.text = "X" + m_Prop_FireInHome_Num.ToString();
            m_Prop_FireInHome_Time = Time.time + 10f;
            BornBomb.getInstance.m_isBornSky = true;
            _isUseFireInHomeUpdate = true;
            m_Prop_FireInHome_Open.openPorp();
        }
        return isFireInHome;
    }

    private void FireInHomeUpdate() {
        if ( _isUseFireInHomeUpdate && m_Prop_FireInHome_Time > 0f && m_Prop_FireInHome_Time < Time.time ) {
            _isUseFireInHomeUpdate = false;
            m_Prop_FireInHome_Time = -1f;
            m_Prop_FireInHome_Open.closePorp();
        }
    }

    public bool isFireInHome {
        get {
            return _isUseFireInHomeUpdate;
        }
    }
    #endregion

    #region 热成像
    /// <summary>
    /// Works once per Player, because _isUseSnooper is then cleared. If the gun cannot aim yet, the
    /// request is stored for SnooperUpdate. Starting forces the aim on and runs for the gun's
    /// Snooper_ThermalTime.
    /// </summary>
    public void useSnooper() {
        if ( _isUseSnooper && m_Gun.isCanAim ) {
            _isUseSnooper = false;
            GunAim = true;
            m_Prop_Snooper_Time = Time.time + m_Gun.Snooper_ThermalTime;
            setSnooperValue( 1f );
            m_Prop_Snooper.snooperEffect = true;
            GameControl.getInstance.CameraSnooperEffect = true;
            m_Prop_Snooper_Slider.gameObject.SetActive( true );
            _isSnooper = true;
            m_Prop_Snooper_Obj.transform.localPosition = m_Prop_Snooper_Obj.transform.localPosition + propSubVec;
            m_Prop_Snooper_Open.openPorp();
        }
        else if ( _isUseSnooper ) {
            _isUseSnooperUpdate = true;
        }
    }

    public bool isSnooper {
        get {
            return _isSnooper;
        }
    }

    private void SnooperUpdate() {
        // The stored request calls useSnooper again as soon as aiming is possible.
        if ( _isUseSnooperUpdate && m_Gun.isCanAim ) {
            _isUseSnooperUpdate = false;
            useSnooper();
        }

        if ( _isSnooper ) {
            if ( m_Prop_Snooper_Time > 0f && m_Prop_Snooper_Time > Time.time ) {
                // Fraction left, for example 4 seconds left of 10 gives 0.4.
                setSnooperValue( ( m_Prop_Snooper_Time - Time.time ) / m_Gun.Snooper_ThermalTime );
            }
            else {
                _isSnooper = false;
                m_Prop_Snooper_Time = -1f;
                setSnooperValue( 0f );
                m_Prop_Snooper.snooperEffect = false;
                m_Prop_Snooper_Slider.gameObject.SetActive( false );
                GameControl.getInstance.CameraSnooperEffect = false;
                m_Prop_Snooper_Obj.transform.localPosition = m_Prop_Snooper_Obj.transform.localPosition - propSubVec;
                m_Prop_Snooper_Open.closePorp();
                // The button is disabled and dimmed to 0.3 alpha because the snooper cannot be
                // used again.
                m_Prop_Snooper_Obj.GetComponent<UIButton>().enabled = false;
                m_Prop_Snooper_Obj.GetComponent<UISprite>().alpha = 0.3f;
            }
        }
    }

    private void setSnooperValue( float _value ) {
        m_Prop_Snooper_Slider.value = _value;
    }

    /// <summary>
    /// Setter only, and it has an effect only while the snooper is active. true switches the
    /// visuals off and false switches them back on. The timer keeps running either way.
    /// </summary>
    public bool isPauseSnooper {
        set {
            if ( _isSnooper ) {
                if ( value ) {
                    m_Prop_Snooper.snooperEffect = false;
                    GameControl.getInstance.CameraSnooperEffect = false;
                    m_Prop_Snooper_Open.closePorp();
                }
                else if ( _isSnooper ) {
                    m_Prop_Snooper.snooperEffect = true;
                    GameControl.getInstance.CameraSnooperEffect = true;
                    m_Prop_Snooper_Open.openPorp();
                }
            }
        }
    }
    #endregion

    #region 血条
    /// <summary>
    /// If the enemy's flag is already set, nothing is created. If an existing bar is found for this
    /// enemy, only the flag is set again. Otherwise a bar is made for a living enemy with a "sign"
    /// child. The flag ends up true even when no bar was created.
    /// </summary>
    public void addBloodShow( Enemy t_enemy ) {
        if ( !t_enemy.m_isBloodShow ) {
            for ( int i = 0; i < _bloodEnemy.Count; i++ ) {
                if ( _bloodEnemy[i] == t_enemy ) {
                    _bloodEnemy[i].m_isBloodShow = true;
                    return;
                }
            }

            Transform signTransform = t_enemy.transform.FindChild( "sign" );
            if ( signTransform && t_enemy.m_enemyHealth.Blood > 0f ) {
                GameObject bloodObj = Instantiate( m_BloodSign, WorldToUI( signTransform.position ), Quaternion.identity ) as GameObject;
                bloodObj.transform.parent = UIInputControl.getInstance.m_UISignsParent;
                // Bars sit 5 units below the marker point, and the same offset is applied again on
                // every update.
                bloodObj.transform.localPosition -= _SubBloodVec;
                bloodObj.transform.localScale = _BloodVec * Mathf.Pow( 1.025f, m_CameraDefault - m_mainCamera.fieldOfView );
                _bloodX.Add( t_enemy.m_count, bloodObj );
                _bloodEnemy.Add( _bloodEnemy.Count, t_enemy );
                // Health fraction, for example 30 of a 120 maximum gives 0.25.
                bloodObj.GetComponent<UISlider>().value = t_enemy.m_enemyHealth.Blood / t_enemy.m_enemyHealth.m_bloodMax;
            }
        }
        t_enemy.m_isBloodShow = true;
    }

    private void BloodShowUpdate() {
        for ( int i = 0; i < _bloodEnemy.Count; i++ ) {
            if ( _bloodEnemy[i] != null ) {
                Transform signTransform = _bloodEnemy[i].transform.FindChild( "sign" );
                Transform bloodBar = _bloodX[_bloodEnemy[i].m_count].transform;

                // A dead enemy's bar is hidden. Hidden bars are skipped afterwards, so a
                // DestroyBlood hide is never undone here.
                if ( _bloodEnemy[i].m_enemyHealth.Blood <= 0f && bloodBar.gameObject.activeSelf ) {
                    bloodBar.gameObject.SetActive( false );
                }
                else {
                    if ( !bloodBar.gameObject.activeSelf ) {
                        continue;
                    }
                    bloodBar.position = WorldToUI( signTransform.position );
                    bloodBar.localPosition -= _SubBloodVec;
                    bloodBar.localScale = _BloodVec * Mathf.Pow( 1.025f, m_CameraDefault - m_mainCamera.fieldOfView );
                    bloodBar.GetComponent<UISlider>().value = _bloodEnemy[i].m_enemyHealth.Blood / _bloodEnemy[i].m_enemyHealth.m_bloodMax;

                    if ( _bloodEnemy[i].m_isBloodShow ) {
                        // When m_isBloodTime is false the show flag is cleared and the bar fades
                        // to alpha 0 over 1 second. When it is true and the bar is not fully
                        // opaque, alpha is set to 1 with zero duration.
                        if ( !_bloodEnemy[i].m_isBloodTime ) {
                            TweenAlpha tween = bloodBar.GetComponent<TweenAlpha>();
                            _bloodEnemy[i].m_isBloodShow = false;
                            // Any existing TweenAlpha is removed first so the new tween is the
                            // only one on the bar.
                            if ( tween != null ) {
                                Destroy( tween );
                            }
                            TweenAlpha.Begin( bloodBar.gameObject, 1f, 0f );
                        }
                        else if ( bloodBar.GetComponent<UISprite>().alpha != 1f ) {
                            TweenAlpha tween = bloodBar.GetComponent<TweenAlpha>();
                            if ( tween != null ) {
                                Destroy( tween );
                            }
                            TweenAlpha.Begin( bloodBar.gameObject, 0f, 1f );
                        }
                    }
                }
            }
        }
    }

    public void DestroyBlood( Enemy _enemy ) {
        GameObject bloodObj;
        // Hides the bar only while the show flag is set and a bar exists for this enemy.
        if ( _enemy.m_isBloodShow && _bloodX.TryGetValue( _enemy.m_count, out bloodObj ) && bloodObj != null ) {
            bloodObj.SetActive( false );
        }
    }
    #endregion

    public enGunInfoType getGunType() {
        return m_Gun.mainGunType;
    }

    #region 死亡
    public void GameOver() {
        m_Gun.gameOver();
    }

    /// <summary>
    /// Runs only once. Later calls do nothing.
    /// </summary>
    public void Dead() {
        if ( !_isDead ) {
            _isDead = true;
            m_Gun.Dead();
        }
    }

    /// <summary>
    /// Edits quaternion components directly, frame by frame, so the speed depends on frame rate. x
    /// falls by 0.02 until below -0.1, then rises back. Then z falls by 0.04 past -0.7, rises by
    /// 0.02 until no longer below -0.65, and falls by 0.02 to -0.7, where it stops.
    /// </summary>
    private void DeadUpdate() {
        if ( _isDead ) {
            Quaternion rot = m_selfTransform.localRotation;

            if ( _Dead_1 && rot.x > -0.1f ) {
                m_selfTransform.localRotation = new Quaternion( rot.x - 0.02f, rot.y, rot.z, rot.w );
            }
            else if ( _Dead_2 && rot.x < -0.1f ) {
                if ( _Dead_1 ) {
                    _Dead_1 = false;
                }
                m_selfTransform.localRotation = new Quaternion( rot.x + 0.02f, rot.y, rot.z, rot.w );
            }
            else if ( _Dead_3 && rot.z > -0.7f ) {
                if ( _Dead_2 ) {
                    _Dead_2 = false;
                }
                m_selfTransform.localRotation = new Quaternion( rot.x, rot.y, rot.z - 0.04f, rot.w );
            }
            else if ( _Dead_4 && rot.z < -0.65f ) {
                if ( _Dead_3 ) {
                    _Dead_3 = false;
                }
                m_selfTransform.localRotation = new Quaternion( rot.x, rot.y, rot.z + 0.02f, rot.w );
            }
            else if ( rot.z > -0.7f ) {
                if ( _Dead_4 ) {
                    _Dead_4 = false;
                }
                m_selfTransform.localRotation = new Quaternion( rot.x, rot.y, rot.z - 0.02f, rot.w );
            }

            // At 0.005 per frame it takes 200 unpaused frames to reach 1.
            _DeadTexutre += 0.005f;
            UIInputControl.getInstance.setDeadTexture( _DeadTexutre );
        }
    }

    /// <summary>
    /// Schedules the death camera effect 0.5 seconds later and plays the death sound. A hit effect
    /// is shown only for angle types 1, 3 and 4 from Tools.GetTargetAngle.
    /// </summary>
    public void EnemyShootEffect( Transform enemyTranform ) {
        _isEnemyShootGameOver = true;
        _GameOverTime = Time.time + 0.5f;
        UIInputControl.getInstance.StopPlay( 0 );

        int angleType = Tools.GetTargetAngle( transform, enemyTranform );
        if ( angleType == 1 || angleType == 3 || angleType == 4 ) {
            Vector3 enemyPos = enemyTranform.position;
            float distance = GameFunc.getInstance.GameDistance( enemyPos, m_mainCamera.transform.position );
            float scale = 1f;
            if ( distance > 60f ) {
                scale = 0.4f;
            }
            else if ( distance < 10f ) {
                scale = 0.9f;
            }
            else {
                // Linear between the clamps: 0.9 at 10 units, 0.4 at 60, and 0.65 at 35.
                scale = 0.4f + ( 0.5f - ( distance - 10f ) * 0.01f );
            }
            // Multiplied by 4 minus the aim scale, so an aim scale of 2 doubles the size.
            scale *= 4f - m_Gun.getAimScale;

            Vector3 uiPos = WorldToUI( enemyPos );
            // z is set to 1 after WorldToUI zeroed it. The effect is destroyed after 3 seconds.
            uiPos.z = 1f;
            GameObject effect = (GameObject)Instantiate( m_EnemyShootEffect, uiPos, Quaternion.identity );
            Destroy( effect, 3f );
            effect.transform.localScale = scale * Vector3.one;
            effect.transform.parent = UIInputControl.getInstance.m_UISignsParent;
            BulletEffect bulletEffect = effect.GetComponent<BulletEffect>();
            bulletEffect.m_StartFadeSpeed = 1f;
            bulletEffect.Shoot();
        }

        if ( PlayerPrefs.GetInt( "audioMusic" ) == 0 ) {
            AudioSource.PlayClipAtPoint( m_DeadShootAudio, m_selfTransform.position );
        }
    }

    private void EnemyShootGameOver() {
        // Uses Time.time, so slow motion stretches the 0.5-second delay.
        if ( _isEnemyShootGameOver && _GameOverTime <= Time.time ) {
            _isEnemyShootGameOver = false;
            GameControl.getInstance.CameraDeadEffect = true;
        }
    }
    #endregion

    /// <summary>
    /// Pauses the snooper visuals but only clears the slow and spotter flags. Their update end
    /// branches are then skipped, so time scale, sliders, buttons and spotter markers are not reset
    /// here.
    /// </summary>
    public void BulletCameraRun() {
        isPauseSnooper = true;
        _isSlow = false;
        _isSpotter = false;
    }

    /// <summary>
    /// Rereads the four stored counts into their labels; the snooper has no count.
    /// </summary>
    public void UpdatePropsNum() {
        m_Prop_Piercing_Num = PlayerData.Instance.getSpecilalBullet();
        m_Prop_Piercing_Label.text = "X" + m_Prop_Piercing_Num.ToString();
        m_Prop_Slow_Num = PlayerData.Instance.getSlowTime();
        m_Prop_Slow_Label.text = "X" + m_Prop_Slow_Num.ToString();
        m_Prop_Spotter_Num = PlayerData.Instance.getTargetFind();
        m_Prop_Spotter_Label.text = "X" + m_Prop_Spotter_Num.ToString();
        m_Prop_FireInHome_Num = PlayerData.Instance.getBombNum();
        m_Prop_FireInHome_Label.text = "X" + m_Prop_FireInHome_Num.ToString();
    }
}
