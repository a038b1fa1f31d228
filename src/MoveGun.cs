/*
 * Moves a gun model between display slots by driving the TweenPosition components on its own
 * object, each tagged with a tweenGroup number. The animated methods restart the matching tween
 * and, when it finishes, tell RotateGun to enable or disable spinning. The Direct methods jump
 * straight to that tween's end position and toggle RotateGun at once. Every method reparents the
 * gun under the given slot transform, and caching runs lazily because a caller may move a gun
 * before its Start has run.
 */
using UnityEngine;

public class MoveGun : MonoBehaviour
{
    private TweenPosition[] twPosion;
    public Transform m_transform;
    private RotateGun rotateGun;
    /// <summary>
    /// Guards the one-time caching so Start and the lazy init in doLeft, doLeftDirect and
    /// doRightDirect run it only once.
    /// </summary>
    private bool m_isInit = false;

	// Use this for initialization
	void Start()
    {
        if (!m_isInit)
        {
            m_transform = transform;
            rotateGun = GetComponent<RotateGun>();
            twPosion = GetComponents<TweenPosition>();
            for (int i = 0; i < twPosion.Length; ++i)
            {
                // Group 0 tweens are rewound to their start and every tween is disabled, so none
                // plays until a move method enables one.
                if (twPosion[i].tweenGroup == 0)
                {
                     twPosion[i].ResetToBeginning();
                }
                twPosion[i].enabled = false;
            }
            m_isInit = true;
        }
	}

    public void doLeft(int group,Transform parent,bool activeOrDis)
    { 
        bool t_bFind = false;
        if (!m_isInit)
        {
            m_transform = transform;
            rotateGun = GetComponent<RotateGun>();
            twPosion = GetComponents<TweenPosition>();
            for (int i = 0; i < twPosion.Length; ++i)
            {
                if (twPosion[i].tweenGroup == 0)
                {
                    twPosion[i].ResetToBeginning();
                }
                twPosion[i].enabled = false;
            }
            m_isInit = true;
        }
        // Only the first tween whose group matches is used; with no match the gun is neither
        // animated nor reparented.
        for (int i = 0; i < twPosion.Length; ++i)
        {
            if (twPosion[i].tweenGroup == group)
            {
                twPosion[i].enabled = true;
                twPosion[i].ResetToBeginning();
                twPosion[i].Play(true);
                if (activeOrDis)
                {
                    // SetOnFinished replaces any callback left by an earlier move, so rotation is
                    // switched on or off only after this slide ends.
                    twPosion[i].SetOnFinished(rotateGun.activeGun);
                }
                else
                {
                    twPosion[i].SetOnFinished(rotateGun.disableGun);
                }
                t_bFind = true;
                break;
            }
        }
        if (t_bFind)
        {
            m_transform.parent = parent;
        }
    }
    /// <summary>
    /// Same slot change as doLeft without animation; its lazy init disables the tweens but does not
    /// rewind group 0.
    /// </summary>
    public void doLeftDirect(int group, Transform parent, bool activeOrDis)
    {
        bool t_bFind = false;
        if (!m_isInit)
        {
            m_transform = transform;
            rotateGun = GetComponent<RotateGun>();
            twPosion = GetComponents<TweenPosition>();
            for (int i = 0; i < twPosion.Length; ++i)
            {
                twPosion[i].enabled = false;
            }
            m_isInit = true;
        }
        Vector3 t_to = new Vector3(0.0f, 0.0f, 0.0f);
        for (int i = 0; i < twPosion.Length; ++i)
        {
            if (twPosion[i].tweenGroup == group)
            {
                // Only the matching tween's end value is read; the tween itself is never played
                // here.
                t_to = twPosion[i].to;
                t_bFind = true;
                break;
            }
        }
        if (t_bFind)
        { 
            // Every tween is disabled before the jump so one still running from an earlier move
            // cannot pull the gun away from the target position.
            for (int i = 0; i < twPosion.Length;++i )
            {
                twPosion[i].enabled = false;
            }
            m_transform.parent = parent;
            // The parent is set first, so the target taken from the tween's to value is applied as
            // a local position inside the new slot.
            transform.localPosition = t_to;
            if (activeOrDis)
            {
                rotateGun.activeGun();
            }
            else
            {
                rotateGun.disableGun();
            }
        }
    }
    /// <summary>
    /// Animated like doLeft but with no lazy init, so it relies on Start or an earlier move having
    /// cached twPosion and rotateGun.
    /// </summary>
    public void doRight(int group, Transform parent, bool activeOrDis)
    {
        bool t_bFind = false;
        for (int i = 0; i < twPosion.Length; ++i)
        {
            if (twPosion[i].tweenGroup == group)
            {
                twPosion[i].enabled = true;
                twPosion[i].ResetToBeginning();
                twPosion[i].Play(true);
                if (activeOrDis)
                {
                    twPosion[i].SetOnFinished(rotateGun.activeGun);
                }
                else
                {
                    twPosion[i].SetOnFinished(rotateGun.disableGun);
                }
                t_bFind = true;
                break;
            }
        }
        if (t_bFind)
        {
            m_transform.parent = parent;
        }
    }
    /// <summary>
    /// Same body as doLeftDirect; the two differ only in the group numbers callers pass.
    /// </summary>
    public void doRightDirect(int group, Transform parent, bool activeOrDis)
    {
        bool t_bFind = false;
        if (!m_isInit)
        {
            m_transform = transform;
            rotateGun = GetComponent<RotateGun>();
            twPosion = GetComponents<TweenPosition>();
            for (int i = 0; i < twPosion.Length; ++i)
            {
                twPosion[i].enabled = false;
            }
            m_isInit = true;
        }
        Vector3 t_to = new Vector3(0.0f, 0.0f, 0.0f);
        for (int i = 0; i < twPosion.Length; ++i)
        {
            if (twPosion[i].tweenGroup == group)
            {
                t_to = twPosion[i].to;
                t_bFind = true;
                break;
            }
        }
        if (t_bFind)
        {
            for (int i = 0; i < twPosion.Length; ++i)
            {
                twPosion[i].enabled = false;
            }
            m_transform.parent = parent;
            transform.localPosition = t_to;
            if (activeOrDis)
            {
                rotateGun.activeGun();
            }
            else
            {
                rotateGun.disableGun();
            }
        }
    }
}
