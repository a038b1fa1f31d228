/*
 * Drives the start scene. Awake detects the phone type from the Android activity, sets up
 * analytics and billing, settles the music settings and records the first launch. Start picks the
 * analytics channel, reads the network state and shows the logo. After 3 seconds loadLogo shows
 * either the CG intro on a first launch or the start panel, and Update reveals the start button
 * 1.5 seconds later. ChangeSc moves from the intro to the start panel, and Start_Item loads the
 * next scene only once.
 */
using UnityEngine;
using System.Collections;

public class GameStart : MonoBehaviour
{
    private int m_bgMusic = 0;
    private int m_audioMusic = 0;
    private int m_first = 0;
    public AudioSource m_source_vs;
    public AudioSource m_source_horns;

    public GameObject m_CGPamel; //CG
    public GameObject m_StartPanel;

    private bool m_isNewUser = true; //新手
    public AudioClip m_horns;
    public AudioClip m_CGbg;
    public GameObject m_FireObj;

    public GameObject m_StartBtnObj;
    public GameObject m_StartWriteObj;
    public GameObject m_logoObj;
    private float m_waitTime = -1f;

    private void Awake()
    {
        try
        {
            // Outside Android, or when the call or the parse fails, the phone type falls back to
            // 1.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            PlayerData.Instance.PhoneType = int.Parse(jo.Call<string>("getPhoneType"));
        }
        catch (System.Exception)
        {
            PlayerData.Instance.PhoneType = 1;
        }

        if (PlayerData.Instance.PhoneType == 1)
        {
            PlayerData.Instance.SwitchYD = FileManage.getPayId();
        }

        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "TXYYB");
        Umeng.Analytics.UpdateOnlineConfig();
        Umeng.Analytics.SetLogEnabled(false);

        // For phone type 1 with pay id 2 the billing setup runs and CheckGameBackgroundMusic takes
        // the music settings from it, so the saved values are not read below.
        if (PlayerData.Instance.PhoneType == 1 && PlayerData.Instance.SwitchYD == 2)
        {
            CmBillingAndroid.Instance.InitializeApp();
            CheckGameBackgroundMusic();
        }

        Application.targetFrameRate = 45;
        try
        {
            // 背景音乐、声音
            if (!m_hasSetBgm)
            {
                m_bgMusic = PlayerPrefs.GetInt("bgMusic");
                m_audioMusic = PlayerPrefs.GetInt("audioMusic");
            }
        }
        catch (System.Exception)
        {
            m_bgMusic = 0;
            m_audioMusic = 0;
        }

        // 保存音乐设置
        PlayerPrefs.SetInt("bgMusic", m_bgMusic);
        PlayerPrefs.SetInt("audioMusic", m_audioMusic);


        if (m_bgMusic == 1)
        {
            m_source_vs.mute = true;
            m_source_horns.mute = true;
        }
        else
        {
            m_source_vs.mute = false;
            m_source_horns.mute = false;
        }

        try
        {
            // 新手引导完成
            m_first = PlayerPrefs.GetInt("firstUser");
        }
        catch (System.Exception)
        {
            m_first = 0;
        }


        // Set right after reading, so only the very first launch sees 0 and counts as a new user.
        PlayerPrefs.SetInt("firstUser", 1);
    }

    // Use this for initialization
    void Start()
    {
        if (m_first == 0)
        {
            m_isNewUser = true;
            m_first = 1;
        }
        else
        {
            m_isNewUser = false;
        }

        if (m_isNewUser)
        {
            // 音效
            PlayerPrefs.SetInt("effect", 1);
        }

        string strExTalking = "YiDongMM";

        //付费渠道
        switch (PlayerData.Instance.PhoneType)
        {
            case 1:
                // The pay id value 2 only serves the billing setup in Awake and is turned into 1
                // here.
                if (PlayerData.Instance.SwitchYD == 2)
                {
                    PlayerData.Instance.SwitchYD = 1;
                }
                break;
            // Phone types 2 and 3 pick their own channel names, and any other type keeps the
            // default.
            case 2: strExTalking = "LianTong"; break;
            case 3: strExTalking = "DianXin"; break;
        }
        strExTalking = "TXYingYongBao_" + strExTalking;

        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", strExTalking);

        PlayerData.Instance.getMac();

        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            bool netState = jo.Call<bool>("getNetWork");
            // Network state as reported by the activity, or false when the call fails.
            PlayerData.Instance.m_isTestAdd = netState;
        }
        catch (System.Exception)
        {
            PlayerData.Instance.m_isTestAdd = false;
        }

        ///// Init
        m_FireObj.SetActive(false);

        m_StartPanel.SetActive(false);
        m_logoObj.SetActive(true);
        StartCoroutine(loadLogo());
    }

    IEnumerator loadLogo()
    {
        yield return new WaitForSeconds(3f);
        m_logoObj.SetActive(false);

        if (m_isNewUser)
        {
            m_FireObj.SetActive(false);
            // CG
            GameObject CGPamel = Instantiate(m_CGPamel, Vector3.zero, Quaternion.identity) as GameObject;
            // Setting parent keeps the world transform, so the local scale and position are reset
            // afterwards to sit at the parent's origin. The panel gets this component as m_start.
            CGPamel.transform.parent = m_StartPanel.transform.parent;
            CGPamel.transform.localScale = Vector3.one;
            CGPamel.transform.localPosition = Vector3.zero;
            CGManage t_cg = CGPamel.GetComponent<CGManage>();
            t_cg.m_start = this;
            t_cg.stratCGAnima();
            m_StartPanel.SetActive(false);

            m_source_horns.clip = m_CGbg;
            m_source_horns.Play();
            m_source_horns.volume = 1f;

            System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
            dic.Add("CG", "CG动画");
            TalkingDataGA.OnEvent("InStartSence", dic);
        }
        else
        {
            m_StartPanel.SetActive(true);
            m_FireObj.SetActive(true);

            System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
            dic.Add("Start", "Start界面");
            TalkingDataGA.OnEvent("InStartSence", dic);
        }

        // Both branches hide the start button and text and schedule them for 1.5 seconds later,
        // and Update reveals them.
        m_StartBtnObj.SetActive(false);
        m_StartWriteObj.SetActive(false);
        m_waitTime = Time.time + 1.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // -1 means no reveal is pending. When loadLogo ends at time 3.2, the button shows on the
        // first frame after 4.7 and the timer resets.
        if (m_waitTime < Time.time && m_waitTime != -1f)
        {
            m_waitTime = -1f;
            m_StartBtnObj.SetActive(true);
            m_StartWriteObj.SetActive(true);
        }
    }

    public void ChangeSc()
    {
        m_StartPanel.SetActive(true);

        m_source_horns.clip = m_horns;
        m_source_horns.volume = 0.39f;
        m_source_horns.Play();

        // Clears only the in-memory flag; the saved firstUser value was already set in Awake.
        m_isNewUser = false;
        m_FireObj.SetActive(true);
        {
            System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
            dic.Add("CGToStart", "播放完CG");
            TalkingDataGA.OnEvent("InStartSence", dic);
        }
    }

    private bool _isLoadStart = false;

    public void Start_Item()
    {
        // Guards against repeated taps so the loading scene is requested only once. The target
        // scene name is left in g_LoadName beforehand.
        if (_isLoadStart == false)
        {
            _isLoadStart = true;
            g_LoadName._LoadName = "SwitchUIScene";
            Application.LoadLevel("LoadingScene");
        }
    }


    private bool m_hasSetBgm = false;
    public void CheckGameBackgroundMusic()
    {
        m_hasSetBgm = true;

        // The billing class's music flag sets both settings at once: enabled gives 0 and anything
        // else gives 1.
        if (CmBillingAndroid.Instance.IsMusicEnabled())
        {
            m_bgMusic = 0;
            m_audioMusic = 0;
        }
        else
        {
            m_bgMusic = 1;
            m_audioMusic = 1;
        }
    }
}
