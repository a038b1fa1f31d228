/*
 * Shows a gun model that the player can spin by dragging. showGun clones a prefab under
 * m_GunPosTransform, and Update then writes m_GunStartVec to the clone's local rotation each
 * frame. While a touch is held, TouchUpdate turns the yaw by the horizontal drag. After release
 * the spin glides on with decaying speed. When neither is active, the yaw creeps forward at a
 * fixed rate. disGun destroys the clone, and the next Update deactivates this object.
 */
using UnityEngine;

public class DailyGun : MonoBehaviour {
    public Transform m_GunPosTransform;
    private GameObject m_GunObj;
    private Transform m_GunTransform;
    
    public LayerMask m_maskTouchLayer;
    private Vector3 m_GunStartVec;
    /// <summary>
    /// Per-frame yaw added when no drag or glide is active, giving a slow idle spin.
    /// </summary>
    private Vector3 m_GunAddVec = new Vector3(0, 0.5f, 0) ;
    
    private bool _isShow;
    /// <summary>
    /// Index of the touch driving the rotation, or -1 when no touch is captured.
    /// </summary>
    private int _GetMoveTouchNum = -1;
    private float _speed = 0;

	void Update () 
    {
        if (_isShow)
        {
            if (!TouchUpdate())
            {
                m_GunStartVec += m_GunAddVec;
            }
			m_GunTransform.localEulerAngles = m_GunStartVec;
        }
		else if(gameObject.activeSelf){
			gameObject.SetActive(false);
		}
	}

    public void showGun( GameObject gunObj)
    {
		if(!_isShow){
			gameObject.SetActive(true);
			m_GunObj = (GameObject)Instantiate(gunObj, m_GunPosTransform.position, m_GunPosTransform.rotation);
	        m_GunTransform = m_GunObj.transform;
	        m_GunTransform.parent = m_GunPosTransform;
	        m_GunStartVec = m_GunTransform.localEulerAngles;
	        _isShow = true;
		}
        
    }

    bool TouchUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            if (_GetMoveTouchNum == -1)
            {
                // Captures the first newly begun touch whose ray hits nothing on m_maskTouchLayer,
                // so touches on those layers don't turn the gun.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        Ray touchRay = UICamera.currentCamera.ScreenPointToRay(Input.GetTouch(i).position);
                        RaycastHit[] mRayHit = Physics.RaycastAll(touchRay, 100, m_maskTouchLayer);
                        if (mRayHit.Length == 0)
                        {
                            _GetMoveTouchNum = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Clamps the stored index to the last current touch so GetTouch stays in range.
                if ((Input.touchCount == 0) || (Input.GetTouch(Mathf.Min(_GetMoveTouchNum, Input.touchCount - 1)).phase == TouchPhase.Ended))
                {
                    _GetMoveTouchNum = -1;
                        
                }
                else
                {
                    Touch getMoveTouch;
                    if (Input.touchCount > 1)
                    {
                        getMoveTouch = Input.GetTouch(Mathf.Min(_GetMoveTouchNum, Input.touchCount - 1));
                    }
                    else
                    {
                        getMoveTouch = Input.GetTouch(0);
                    }
                    // A horizontal drag of 10 pixels in a frame gives a speed of 1 degree per
                    // frame.
                    _speed = getMoveTouch.deltaPosition.x * 0.1f;
                }
            }
            m_GunStartVec.y -= _speed;
            return true;
        }
        else if (Mathf.Abs(_speed) > 0.6f)
        {
            _speed -= _speed * 0.03f;
            m_GunStartVec.y -= _speed;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clearing _isShow makes the next Update deactivate this object.
    /// </summary>
    public void disGun()
    {
        Destroy(m_GunObj);
        _isShow = false;
    }
}
