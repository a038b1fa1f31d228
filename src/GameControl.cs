/*
 * Sets up a level's lighting and camera effects and drives the switch into game over. Start reads
 * the map time from PlayerPrefs, where 1 selects day and 2 night, and loads the matching
 * lightmaps, gun light and skybox. It then tells the UI to start and turns all camera effects off,
 * turning the fire effect back on when the effect setting is 0. Changes to GameStatus are passed
 * to UIInputControl. CameraDeadEffect starts a frame counter that Update advances while the game
 * is not paused, and the counter switches the status to gameover; clean drops all references and
 * the cached instance.
 */
using UnityEngine;

/// <summary>
/// 游戏控制
/// </summary>
public class GameControl : MonoBehaviour {
    public enum enGameStatus
    {
        play = 1,
        pause = 2,
        resume = 3,
        gameover = 4,
    };

    public  GameObject m_MainCameraObj;
    private BloomAndLensFlares m_Effect_1;
    private ColorCorrectionCurves m_Effect_2;
    private PP_NightVisionV2 m_Snooper_Effect_1;
    private PP_Emboss m_Snooper_Effect_2;
    public  GameObject m_CameraFireEffect;

    // Use this for initialization
    void Start () {
        int nMapTime = PlayerPrefs.GetInt("_MapTime");
        LightMapInit(nMapTime);
        GunLightInit(nMapTime);
        SkyInit(nMapTime);

        //游戏开始
        UIInputControl.getInstance.StartShow();

        m_Effect_1 = m_MainCameraObj.GetComponent<BloomAndLensFlares>();
        m_Effect_2 = m_MainCameraObj.GetComponent<ColorCorrectionCurves>();

        m_Effect_1.enabled = false;
        m_Effect_2.enabled = false;
        m_CameraFireEffect.SetActive(false);

        m_Snooper_Effect_1 = m_MainCameraObj.GetComponent<PP_NightVisionV2>();
        m_Snooper_Effect_2 = m_MainCameraObj.GetComponent<PP_Emboss>();
        m_Snooper_Effect_1.enabled = false;
        m_Snooper_Effect_2.enabled = false;

        // PlayerPrefs returns 0 for a missing key, so the fire effect is on by default.
        if (PlayerPrefs.GetInt("effect") == 0) {
            CameraEffect = true;
        }
    }
    
    // Update is called once per frame
    void Update () {
        // After clean the references are null, so Update returns before touching them.
        if(_isCleanAll) {
            return;
        }
        // Paused frames do not advance the death counter, so a pause delays game over.
        if (_gameStatus != enGameStatus.pause) {
            DeadEffectUpdate ();
        }
    }
    
    private enGameStatus _gameStatus = enGameStatus.play;
    private static GameControl _instance;

    public static GameControl getInstance
    {
        get
        {
            if(_instance == null) {
                _instance = (GameControl) FindObjectOfType(typeof(GameControl));
                if(_instance == null) {
                    Debug.LogError ("There needs to be one active GameControl script on a GameObject in your scene.");
                }
            }
            return _instance;
        }
    }
    private bool _isCleanAll;
    public void clean() 
    {
        _isCleanAll = true;

        m_MainCameraObj = null;
        m_Effect_1 = null;
        m_Effect_2 = null;
        m_Snooper_Effect_1 = null;
        m_Snooper_Effect_2 = null;
        m_Snooper_Effect_2 = null;
        m_CameraFireEffect = null;

        // The next getInstance call searches the scene again.
        _instance = null;
    }
    private bool _isPersonOrBombGameOver;//代表人物已经通知失败
    public void PersonOrBombGameOver()
    {
        // Only the first call reaches the UI; later calls do nothing.
        if(!_isPersonOrBombGameOver) {
            _isPersonOrBombGameOver = true;
            UIInputControl.getInstance.StopPlay(1);
        }
    }
    public enGameStatus GameStatus
    {
        get
        {
            return _gameStatus;
        }
        set
        {
            // Assigning the current value does nothing, so the repeated gameover assignments from
            // DeadEffectUpdate notify the UI only once.
            if(value != _gameStatus) {
                _gameStatus = value;
                if (value == enGameStatus.play) {
                    UIInputControl.getInstance.ResumeGame();
                } else if (value == enGameStatus.pause) {
                    UIInputControl.getInstance.PauseGame();
                } else if (value == enGameStatus.gameover) {
                    // In Entertainment mode the status still becomes gameover, but the game-over
                    // UI is not shown.
                    if (GameDataControl.getInstance.m_gameType != (int)GameTypeEnum.Entertainment)
                    {
                        UIInputControl.getInstance.GameOver();
                    }
                }
            }
        }
    }

    public bool CameraEffect
    {
        get
        {
            // Reports the fire effect object's state, which the setter keeps in step with both
            // image effects.
            return m_CameraFireEffect.activeSelf;
        }
        set
        {
            if (!value) {
                m_Effect_1.enabled = false;
                m_Effect_2.enabled = false;
                m_CameraFireEffect.SetActive(false);
            } else {
                m_Effect_1.enabled = true;
                m_Effect_2.enabled = true;
                m_CameraFireEffect.SetActive(true);
            }
        }
    }
    
    public bool CameraSnooperEffect
    {
        set
        {
            if (!value) {
                m_Snooper_Effect_1.enabled = false;
                m_Snooper_Effect_2.enabled = false;
                // Bloom follows the scope state only while CameraEffect is off; while it is on,
                // bloom stays enabled.
                if (!CameraEffect)
                    m_Effect_1.enabled = false;
            } else {
                m_Snooper_Effect_1.enabled = true;
                m_Snooper_Effect_2.enabled = true;
                if (!CameraEffect)
                    m_Effect_1.enabled = true;
            }
        }
    }
    private int _nDeadEffectEnd=0;
    private void DeadEffectUpdate()
    {
        // Counts unpaused frames from 1. The 150th update after the start takes the counter to 151
        // and sets gameover, later frames assign it again with no effect, and at 261 the counter
        // resets to 0 and stops.
        if (_nDeadEffectEnd > 0) {
            ++_nDeadEffectEnd;
            if (_nDeadEffectEnd > 260) {
                _nDeadEffectEnd = 0;
            } else if (_nDeadEffectEnd > 150) {
                GameStatus = enGameStatus.gameover;
            }
        }

    }
    public bool CameraDeadEffect
    {
        set
        {
            if (!value) {
                // Turning it off cancels a pending game over if the counter has not yet passed
                // 150.
                _nDeadEffectEnd = 0;
            } else {
                // The UI death display starts in the same call that starts the counter.
                UIInputControl.getInstance.Dead();
                _nDeadEffectEnd = 1;//开始dead clip 动画
            }
        }
    }

    /// <summary>
    /// 烘培灯光图加载
    /// </summary>
    /// <param name="nMapTime"></param>
    private void LightMapInit(int nMapTime) {
        //加载烘培图
        //已知地图最多Lightmap数量为32，无法获取Lightmap个数，只能这样写
        Texture2D[] lightMaps = new Texture2D[35];
        UnityEngine.Object lightMap = null;
        int nLightMapIndex = 0;
        string mapName = Application.loadedLevelName;
        //在Daily使用KillMap的烘培图
        if (mapName.CompareTo("Scene_Daily") == 0) {
            mapName = "Scene_KillMap";
        }

        // Loads LightmapFar-0, LightmapFar-1 and so on until one is missing; with files 0 to 2
        // present, the loop stops at index 3 and three lightmaps are used.
        while (true) {
            lightMap = Resources.Load("LightMap/" + mapName + "/" + nMapTime.ToString() + "/LightmapFar-" + nLightMapIndex.ToString(), typeof(Texture2D));
            lightMaps[nLightMapIndex] = lightMap as Texture2D;
            if (lightMap == null) {//如果加载不到烘培图，停止加载
                break;
            }
            ++nLightMapIndex;//索引计数
        }
            
        // Unused slots of the 35-element buffer are dropped, and each loaded texture is moved into
        // its own LightmapData.
        LightmapData[] datas = new LightmapData[nLightMapIndex];
        for (int i = 0; i < nLightMapIndex; i++) {
            datas[i] = new LightmapData();
        }
        for (int i = 0; i < nLightMapIndex; i++) {
            datas[i].lightmapFar = lightMaps[i];
            lightMaps[i] = null;
        }
        // Replaces the scene's lightmaps, and UnloadUnusedAssets then frees the textures that are
        // no longer referenced.
        LightmapSettings.lightmaps = datas;

        //释放之前贴图
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 枪支灯光
    /// </summary>
    /// <param name="nMapTime"></param>
    private void GunLightInit(int nMapTime) {
        // A map time other than 1 or 2 leaves both gun lights as they are in the scene.
        if (nMapTime == 1) {    //白天
            m_NightGunLightObj.SetActive(false);
            m_DayGunLightObj.SetActive(true);
        } else if (nMapTime == 2) { //夜晚
            m_DayGunLightObj.SetActive(false);
            m_NightGunLightObj.SetActive(true);
        }
    }
    public  GameObject          m_DayGunLightObj;
    public  GameObject          m_NightGunLightObj;

    /// <summary>
    /// 天空盒
    /// </summary>
    /// <param name="nMapTime"></param>
    private void SkyInit(int nMapTime) {
        if (nMapTime == 1) {    //白天
            // The level number picks a skybox modulo the array size: level "7" with three day
            // materials uses index 1.
            RenderSettings.skybox = m_SkyDayMaterial[int.Parse(PlayerPrefs.GetString("_level")) % m_SkyDayMaterial.Length];
        } else if (nMapTime == 2) { //夜晚
            RenderSettings.skybox = m_SkyNightMaterial[int.Parse(PlayerPrefs.GetString("_level")) % m_SkyNightMaterial.Length];
        }
    }
    public Material[] m_SkyDayMaterial;
    public Material[] m_SkyNightMaterial;

}
