/*
 * Runs one tutorial overlay at a time. ShowSphere copies a target object under m_cloneParentsObj,
 * hides the original and frames the copy with the GuideSprite hole and a hand hint.
 * ShowOnlyMessage instead shows text, an image or another prompt over the background. hasShow
 * blocks a second show until exit, which fires the end callback, hides every part, restores the
 * original and destroys the copy. exit is triggered by a tap when anyClick was set, by teachMove
 * or techAimToEnemy reporting success, or by a cloned button.
 */
using UnityEngine;

public class GuideMaskLayer : MonoBehaviour {
    public GameObject m_bg;
    public GameObject m_sphere;
    public GameObject m_cloneParentsObj;
    public GameObject m_guideMessage;
    public GameObject m_shou;
    public UILabel m_showInfo; // 文字提示
    public GameObject m_guideImage;
    public GameObject m_guideImageBg;
    public GameObject m_guideLR;
    public GameObject m_aimZi;
    public GameObject m_xia;
    public UIInputControl m_inputControl;
    public Gun m_gun;

    private float m_timeoffset = 0.1f;
    private bool hasShow = false;
    private bool m_clickExit = false;
    public bool m_teachMove = false; // 开始移动
    public bool m_techgun = false; // 瞄准
    private GameObject m_cloneObj;
    private GameObject m_oldObj;
    private bool m_oldState;
    public delegate void endFunction();
    public endFunction m_endCallBack;
    public Vector3 m_posi;
    private float m_timeScl;
    private bool m_hasClick = false;
    /// <summary>
    /// Time of the registering touch; TimeExit follows m_timeoffset (0.1 s) later.
    /// </summary>
    private float m_backTime = 0; // 防止点第一下
    private bool m_culTime = false;

    private bool _isShouSet = false; // 为屁引导特殊设置手的位置
    private bool _isShouYSet = false;
    private float _shouAngle = 0;
    private Vector3 _shouOffset;

    private bool m_isAim = false;
    private float m_oldAph;

    /// <summary>
    /// Only setCalGun writes this here, setting it false. While it is false, exit hands movement
    /// back to the input control.
    /// </summary>
    private bool m_GunIsMove = false; // 到目标点 到时取消

    private bool m_clickTime = false;


    void Update () {
        // A touch only counts when the shown guide accepts any tap, and only its Began phase
        // starts the delay; m_hasClick stops later touches from restarting it until exit.
        if(m_clickExit && hasShow && Input.touchCount > 0) {
            if(Input.GetTouch(0).phase == TouchPhase.Began && !m_hasClick) {
                m_hasClick = true;
                m_clickTime = true;
                m_backTime = Time.timeSinceLevelLoad;
                m_culTime = true;
            }
        }
        // The delayed close goes through TimeExit, which checks m_clickTime, so a delay left over
        // from a guide already closed another way does nothing.
        if(m_culTime && Time.timeSinceLevelLoad - m_backTime >= m_timeoffset) {
            m_culTime = false;
            TimeExit();
        }
        if(m_teachMove && hasShow) {
            // With no input control the move guide closes at once; otherwise it stays until
            // teachMove returns true.
            if(m_inputControl != null) {
                if (m_inputControl.teachMove()) {
                    // 到目标位置停留
                    exit();
                }
            } else {
                exit();
            }
        }
        if(m_techgun && hasShow) {
            if(m_gun != null) {
                if(m_gun.techAimToEnemy()) { // 老引导
                    if(m_inputControl != null) {
                        m_inputControl.m_techShouldMove = false;
                    }
                    exit();
                }
            } else {
                if(m_inputControl != null) {
                    m_inputControl.m_techShouldMove = false;
                }
                exit();
            }
        }
        // Runs once, on the first Update with the hand active after ShowSphere asked for it. It
        // reads the copy's position at that point and re-centres the hole on it. Without
        // _isShouYSet only x comes from the copy, and y and z stay as ShowSphere set them.
        if(_isShouSet && m_shou.activeSelf) {
            _isShouSet = false;
            if (!_isShouYSet) {
                m_shou.transform.localPosition = new Vector3(m_cloneObj.transform.localPosition.x, m_shou.transform.localPosition.y, m_shou.transform.localPosition.z);
            } else {
                m_shou.transform.localPosition = m_cloneObj.transform.localPosition + _shouOffset;
            }
            m_sphere.GetComponent<GuideSprite>().setInfo(m_cloneObj.transform.localPosition);
            // Angle 0 or ±180 gets the vertical bob and ±90 the side-to-side one; any other angle
            // leaves the hand still.
            if (_shouAngle == 0 || Mathf.Abs(_shouAngle) == 180) {
                m_shou.GetComponent<GuideShouAnim>().runAnim();
            } else if (Mathf.Abs(_shouAngle) == 90) {
                m_shou.GetComponent<GuideShouAnim>().runRLAnim();
            }
        }
    }

    // 显示选中拖动物体
    public GameObject ShowSphere(Vector3 point, bool anyClick, GameObject cloneObj, bool objClickExit, float angle = 0, bool isUseSpherePoint= true, bool isUseShouPoint = true, bool isShouXSet = false, bool isShouYSet = false) {
        // Returns null without changing anything while a guide is shown.
        if (hasShow) { return null; }
        // Turned back on here because the aim prompt in ShowOnlyMessage switches this collider
        // off.
        if (!gameObject.GetComponent<BoxCollider>().enabled) {
            gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        m_cloneObj = null;
        if(cloneObj != null) {
            // The original and its active state are kept so exit can restore them.
            m_oldObj = cloneObj;
            m_oldState = cloneObj.activeSelf;
            m_cloneObj = Instantiate(cloneObj) as GameObject;
            m_cloneObj.transform.parent = m_cloneParentsObj.transform;
            m_cloneObj.transform.localPosition = cloneObj.transform.localPosition;
            m_cloneObj.transform.localScale = cloneObj.transform.localScale;
            m_cloneObj.tag = cloneObj.tag;

            // exit is added to the copy's own UIButton or, failing that, the first one in its
            // children. With no button, only the other triggers close the guide.
            if (objClickExit) { // 按钮型引导
                UIButton rdButton = m_cloneObj.GetComponent<UIButton>();
                if (rdButton == null) {
                    rdButton = m_cloneObj.GetComponentInChildren<UIButton>();
                }
                if (rdButton != null) {
                    rdButton.onClick.Add(new EventDelegate(exit));
                }
            }
            
            cloneObj.SetActive(false);
        }
        // Without a copy the hole and the hand stand by point alone.
        Vector3 t_clonePos = m_cloneObj != null ? m_cloneObj.transform.localPosition : Vector3.zero;
        m_clickExit = anyClick;
        gameObject.SetActive(true);
        hasShow = true;
        m_sphere.SetActive(true);
        m_bg.SetActive(false);
        // The hole takes point.x only, or nothing without isUseSpherePoint. For example, a copy at
        // (100, 50, 0) with point (20, -80, 0) puts the hole at (120, 50, 0). With isUseShouPoint
        // the hand goes to (120, -30, 0); without it, to (100, -30, 0).
        if (isUseSpherePoint) {
            m_sphere.GetComponent<GuideSprite>().setInfo(t_clonePos + new Vector3(point.x, 0, 0));
        } else {
            m_sphere.GetComponent<GuideSprite>().setInfo(t_clonePos);
        }
        m_guideMessage.SetActive(false);
        m_shou.SetActive(true);
        if (isUseShouPoint) {
            m_shou.transform.localPosition = t_clonePos + point;
        } else {
            m_shou.transform.localPosition = t_clonePos + new Vector3(0, point.y, point.z);
        }
        m_shou.transform.localEulerAngles = new Vector3(0, 0, angle);
        // With isShouXSet and a clone the hand is placed in Update; without isShouYSet only x
        // follows the clone.
        if (isShouXSet && m_cloneObj != null) {
            _isShouSet = true;
            _shouOffset = point;
            _isShouYSet = isShouYSet;
            _shouAngle = angle;
        } else if (angle == 0 || Mathf.Abs(angle) == 180) {
            m_shou.GetComponent<GuideShouAnim>().runAnim();
        } else if (Mathf.Abs(angle) == 90) {
            m_shou.GetComponent<GuideShouAnim>().runRLAnim();
        }

        return m_cloneObj;
    }
    // 提示信息
    public void ShowOnlyMessage(bool anyClick, string message = "", int type = 0) { // 0 -- 提示信息 1-- 引导图片 2-- 左右晃 3 -- 开那玩意 
        if (hasShow) { return; }
        if (!gameObject.GetComponent<BoxCollider>().enabled) {
            gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        m_clickExit = anyClick;
        // Type 0 shows the label only for a non-empty message. Type 1 shows the image and its
        // optional backing, type 2 the left-right hint and type 3 the aim prompt. Other values add
        // nothing beyond the background.
        switch (type) {
            case 0:
			{
				if(string.Empty.Equals(message))
				{
					m_guideMessage.SetActive(false);
				} else {
					m_guideMessage.SetActive(true);
					m_showInfo.text = message;
				}
				break;
			}
            case 1:
            {
                m_guideImage.SetActive(true);
                if(m_guideImageBg != null) {
                    m_guideImageBg.SetActive(true);
                }
                break;
            }
            case 2:
            {
                m_guideLR.SetActive(true);
                break;
            }
            case 3:
            {
                m_aimZi.SetActive(true);
                m_aimZi.GetComponent<UILabel>().text = "调整瞄准镜，瞄准敌人";
                m_isAim = true;
                // The aim prompt saves the background alpha before zeroing it, so exit can put it
                // back.
                m_oldAph = m_bg.GetComponent<UITexture>().alpha;
                gameObject.GetComponent<BoxCollider>().enabled = false;
                m_bg.GetComponent<UITexture>().alpha = 0;
                break;
            }
        }
        m_shou.SetActive(false);
        gameObject.SetActive(true);
        hasShow = true;
        m_sphere.SetActive(false);
        m_bg.SetActive(true);
    }

    public void setSphereActive(bool isActive) {
        m_sphere.SetActive(isActive);
    }

    public void setMovToTarget() {
        m_techgun = true;
    }

    public void setCalGun() { // 已经到了目标位置 可以设置graph
        m_GunIsMove = false;
    }

    private void TimeExit() {
        if (m_clickTime) {
            exit();
        }
    }

    public void exit() {
        if (hasShow) {
            // The callback is cleared right after it runs, so it fires at most once per guide.
            if(m_endCallBack != null) {
                m_endCallBack();
                m_endCallBack = null;
            }
            m_clickTime = false;
            m_guideMessage.SetActive(false);
            m_guideImage.SetActive(false);
            if(m_guideImageBg != null) {
                m_guideImageBg.SetActive(false);
            }
            m_guideLR.SetActive(false);
            m_aimZi.SetActive(false);
            m_hasClick = false;
            m_shou.SetActive(false);
            m_endCallBack = null;
            m_clickExit = false;
            hasShow = false;
            m_teachMove = false;
            m_techgun = false;
            if (!m_GunIsMove && m_inputControl != null) {
                m_inputControl.m_techShouldMove = true;
            }
            if(m_xia != null) {
                m_xia.SetActive(false);
            }
            if(m_isAim) {
                m_bg.GetComponent<UITexture>().alpha = m_oldAph;
                m_isAim = false;
            }
            // Puts the original back in the state saved by ShowSphere. The object named aimControl
            // also has its collider size reset to 66 × 305.
            if (m_oldObj != null) {
                m_oldObj.SetActive(m_oldState);
                if("aimControl".Equals(m_oldObj.name)) {
                    m_oldObj.GetComponent<BoxCollider>().size = new Vector3(66, 305, 0);
                }
                m_oldObj = null;
            }
            Destroy(m_cloneObj);
            gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Moves and scales the hole alone and leaves hasShow untouched, so it neither blocks nor ends
	/// a guide.
	/// </summary>
	public void ShowOnlySphere(Vector3 point, Vector3 scale) {
		m_bg.SetActive(false);
		m_sphere.SetActive(true);
		m_sphere.GetComponent<GuideSprite>().setInfo(point);
		m_sphere.transform.localScale = scale;
	}
}
