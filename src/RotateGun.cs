/*
 * Spins a gun model about the world up axis each frame while it is active. During an EasyTouch
 * swipe the spin follows horizontal finger movement, and after the swipe it decays toward a slow
 * idle spin. activeGun subscribes to the swipe events. disableGun unsubscribes, clears the spin
 * and restores the rotation captured in Start.
 */
using UnityEngine;

public class RotateGun : MonoBehaviour
{
    /// <summary>
    /// 用来校验的值
    /// </summary>
    private float axisX;
    /// <summary>
    /// Degrees of spin per unit of horizontal finger movement in one frame.
    /// </summary>
    private float speed = 1; 
    /// <summary>
    /// 转动的弹力
    /// </summary>
    private float tempSpeed;
    private bool isActive = false;
    private TweenPosition[] twPosion;
    private Transform m_transform;
    private Vector3 oldRotate;

    void Start()
    {
        m_transform = transform;
        oldRotate = new Vector3(m_transform.eulerAngles.x, m_transform.eulerAngles.y, m_transform.eulerAngles.z);
    }
    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    private bool isSwipeed = false;
    private float m_AxisPos;
    private bool RoationOnly = true;
    /// <summary>
    /// -1 marks that there is no previous finger position yet; getRigid then seeds it with the
    /// current one, so the first frame adds no spin.
    /// </summary>
    private float m_AxisPos_2 = -1.0f;
    void subscribeEvent()
    {
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }
    void UnsubscribeEvent()
    {
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }

    void On_Swipe(Gesture gesture)
    {
        m_AxisPos = gesture.position.x;
        // Set by On_SwipeStart so the first move of a new swipe resyncs the previous position,
        // avoiding a jump from where the last swipe ended.
        if (isSwipeed)
        {
            isSwipeed = false;
            m_AxisPos_2 = m_AxisPos;
        }
    }
    void On_SwipeStart(Gesture gesture)
    {
        RoationOnly = false;
        isSwipeed = true;
    }
    void On_SwipeEnd(Gesture gesture)
    {
        RoationOnly = true;
    }


    void Update()
    {
        Roation();
    }
    public float getAnglesY()
    {
        return gameObject.transform.eulerAngles.y;
    }

    void Roation()
    {
        if (!isActive)
        {
            return;
        }
        m_transform.Rotate(Vector3.up * getRigid(),Space.World);
    }

    float getRigid()
    {
        if (!isActive)
        {
            return 0.0f;
        }
        float idleSpeed = 0.0f;
        if (!RoationOnly)
        {
            if (m_AxisPos_2 == -1)
            {
                m_AxisPos_2 = m_AxisPos;
            }
            // Example: the finger moving from x 300 to 290 in one frame gives (300 - 290) * 1 = 10
            // degrees that frame; moving right gives a negative spin.
            tempSpeed = (m_AxisPos_2 - m_AxisPos)*speed;
            m_AxisPos_2 = m_AxisPos;
        }
        else
        {
            // After a swipe the spin loses 10% each frame, e.g. 50, 45, 40.5, until its magnitude
            // is 0.3 or less and it snaps to zero; 0.5 degrees of idle spin is added in this mode.
            if (Mathf.Abs(tempSpeed) > 0.3f)
            {
                tempSpeed = tempSpeed - tempSpeed*0.1f;
            }
            else
            {
                tempSpeed = 0.0f;
            }
            idleSpeed = 0.5f;
        }
        return tempSpeed + idleSpeed;
    }

    /// <summary>
    /// 激活枪的可操作性
    /// </summary>
    public void activeGun()
    {
        isActive = true;
        subscribeEvent();
    }
    /// <summary>
    /// 枪的不可操作
    /// </summary>
    public void disableGun()
    {
        tempSpeed = 0.0f;
        m_transform.eulerAngles = oldRotate;
        isActive = false;
        UnsubscribeEvent();
    }
    /// <summary>
    /// 枪
    /// </summary>
    public void round()
    {
        tempSpeed = 50;
    }
}
