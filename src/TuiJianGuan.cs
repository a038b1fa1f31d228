/*
 * Shows the daily gun offer. setInfo switches to the gun camera and shows the gun model, name and
 * coin prices. Update then reads the centered gun's rotation to show one of eight attributes per
 * 45° sector and fades its icon at sector edges. buyGun tries a coin purchase and reports the
 * result, and btnCal closes the view and restores the main camera. The end callback runs on close,
 * or after a successful purchase is handed to GetGunManage instead.
 */
using UnityEngine;

public class TuiJianGuan : MonoBehaviour
{
    public delegate void endFunction();
    public GameObject m_mainCam;
    public GameObject m_Cam;
    public GameObject m_showGunObj;
    public GameObject m_centerGun;

    public GoodsList m_goodsList;
    public UILabel m_name;
    public GetGunManage m_gunman;

    public UITexture m_ico;
    public UILabel m_attrName;
    public UILabel m_attrValue;
    public UISwitchInputControl m_control;

    private GunStruct m_dailyGun;
    public ShowGunControl m_showGun;

    public UIPlaySound m_sound;

    public UILabel m_write_1;
    public UILabel m_write_2;
    public GuideManage m_guide;

    public endFunction m_endCallBack;
    bool m_showCallBack = true;

    bool gunshow;
    int oldId = -1;

    /// <summary>
    /// F1 gives one decimal and #0 a rounded whole number, e.g. damage 12.34 shows as 12.3 and a
    /// zoom of 4.6 as X 5.
    /// </summary>
    string m_formt_damage = "{0:F1}";
    string m_formt_acc = "{0:F1} %";
    string m_formt_zoom = "X {0:#0}";
    string m_formt_clip = "{0:#0}";
    string m_formt_ther = "{0:#0} sec";
    string m_formt_reload = "{0:F1} sec";
    string m_formt_fir = "{0:F1} /s";

    float alph;

    float oldAlph;

    string m_showTex;
    void Update()
    {
        if (gunshow && m_centerGun != null)
        {
            float _angleY = m_centerGun.GetComponent<RotateGun>().getAnglesY();
            // Each 45° of rotation is one attribute sector, and sector 8 or above is folded back
            // to 0.
            int _sector = (int)(_angleY / 45f);
            if (_sector >= 8)
            {
                _sector = 0;
            }

            // Example: at 92°, sector 2 with _offset = 2, so alpha is 0.4. At 130°, _offset = 40, so alpha
            // is 1.
            float _offset = _angleY - (_sector * 45f);
            if (_offset >= 0 && _offset < 5)
            {
                alph = _offset / 5f;
            }
            else if (_offset >= 5 && _offset < 40)
            {
                alph = 1f;
            }
            else
            {
                // The last 5° of a sector fade back out, e.g. an offset of 43 gives 0.4.
                alph = (45f - _offset) / 5f;
            }
            // Text, name and icon change only when the sector changes. The icon alpha restarts at
            // 0 so the fade below drives it from there.
            if (_sector != oldId)
            {
                oldId = _sector;
                switch (oldId)
                {
                    case 0:
                        m_showTex = string.Format(m_formt_damage, m_dailyGun.getMaxDamage());
                        break;
                    case 1:
                        m_showTex = string.Format(m_formt_acc, PlayerData.Instance.getDailyGunMaxAcc());
                        break;
                    case 2:
                        m_showTex = string.Format(m_formt_zoom, PlayerData.Instance.getDailyGunMaxZoom());
                        break;
                    case 3:
                        m_showTex = string.Format(m_formt_clip, PlayerData.Instance.getDailyGunMaxClip());
                        break;
                    case 4:
                        m_showTex = string.Format(m_formt_ther, PlayerData.Instance.getDailyGunMaxTheram());
                        break;
                    case 5:
                        m_showTex = string.Format(m_formt_damage, m_dailyGun.getMaxDamage());
                        break;
                    case 6:
                        m_showTex = string.Format(m_formt_reload, m_dailyGun.getReload());
                        break;
                    case 7:
                        m_showTex = string.Format(m_formt_fir, m_dailyGun.getFireRate());
                        break;
                }
                m_attrValue.text = m_showTex;
                m_attrName.text = m_goodsList.m_AllAttrName[oldId];
                m_ico.mainTexture = m_goodsList.m_AllAttrList[oldId];
                oldAlph = 0f;
                m_ico.alpha = oldAlph;
            }

            // The sound plays each time the alpha reaches exactly 1, that is on entering the
            // middle 35° of a sector, and only if the audioMusic preference is 0.
            if (oldAlph != alph)
            {

                oldAlph = alph;
                m_ico.alpha = oldAlph;
                if (PlayerPrefs.GetInt("audioMusic") == 0 && oldAlph == 1)
                {
                    m_sound.Play();
                }
            }
        }
    }
    public void setInfo()
    {

        // Daily gun type and id are 1-based in PlayerData and passed 0-based to choseGun.
        int _tp = PlayerData.Instance.getDailyGunType() - 1;
        int _id = PlayerData.Instance.getDailyGunId() - 1;
        m_showGunObj.SetActive(true);
        m_showGun.choseGun(_tp, _id);
        m_mainCam.SetActive(false);
        m_Cam.SetActive(true);

        m_dailyGun = PlayerData.Instance.getDailyGun();
        m_name.text = m_dailyGun.m_gunName;

        m_write_1.text = m_dailyGun.getOldCoin().ToString();
        m_write_2.text = m_dailyGun.getNeedCoin().ToString();
        gunshow = true;
        // The guide's m_hasShow is set here and cleared again in callback.
        m_guide.m_hasShow = true;


    }

    public void btnCal()
    {
        m_mainCam.SetActive(true);
        m_Cam.SetActive(false);
        this.gameObject.SetActive(false);
        PlayerData.Instance.m_showDailyBuy = false;
        if (m_showCallBack)
        {
            callback();
        }

    }

    public void callback()
    {
       
        m_guide.m_hasShow = false;
        if (m_endCallBack != null)
        {
            m_endCallBack();
        }
    }

    public void buyGun()
    {
        // buyGunByCoin takes the 1-based type and id. A result of 1 is a purchase, -1 and -3 show
        // an error, -2 reinitialises the switch control and reselects the gun model, and any other
        // value shows a not-enough-money message.
        int _buyResult = PlayerData.Instance.buyGunByCoin((enGunInfoType)PlayerData.Instance.getDailyGunType(), PlayerData.Instance.getDailyGunId());
        if (_buyResult == 1)
        {
            m_showCallBack = false;
            m_gunman.m_endCallBack = callback;
            
        }
        switch (_buyResult)
        {
            case -1:
                m_control.ShowMessage(1, StringManage.str_alert_errData);
                break;
            case -2:
                m_control.UIS_Init();
                int _tp = PlayerData.Instance.getDailyGunType() - 1;
                int _id = PlayerData.Instance.getDailyGunId() - 1;
                m_showGun.choseGun(_tp, _id);
                break;
            case -3:
                m_control.ShowMessage(1, StringManage.str_alert_errData);
                break;
            case 1:
                m_gunman.showInfo();
                break;
            default:
                m_control.ShowMessage(2, StringManage.str_alert_moneyNotEnoughToBuy);
                break;

        }
        // The view closes whatever the result. After a purchase, btnCal skips the callback because
        // m_showCallBack is false.
        btnCal();
    }
}
