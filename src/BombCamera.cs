/*
 * Plays a slow-motion fly-by around a target point with a second camera, counting rendered frames
 * rather than game time. BombCameraRun slows time, places this camera 2 units above and 10 behind
 * the target along the main camera's view, and arms Update. Update waits 10 frames, drifts
 * sideways for 80 and eases out for 60. It calls UIInputControl.BulletCameraOver at frame 150 or
 * after 4.5 real seconds, whichever comes first.
 */
using UnityEngine;

public class BombCamera : MonoBehaviour {
    public GameObject m_UIRoot;

    private Transform m_selfTransform;
    private Camera m_selfCamera;

    private bool _isBombCameraRun = false;
    private int _moveNum;
    private Vector3 m_TargetPos;

    /// <summary>
    /// Exponent of the per-frame step. It climbs by 0.02 from -1 to 0.6 at frame 89, so the step
    /// grows from about 0.015 to 0.045 units.
    /// </summary>
    private float m_add = -1.0f;

    private float m_OverTime = 4.5f;

    // Use this for initialization
    void Start () {
        m_selfTransform = transform;
        m_selfCamera = GetComponent<Camera>();
    }
	
	// Update is called once per frame
	void Update () {
        if (_isBombCameraRun) {
            if(_moveNum < 10) {
                if(_moveNum == 0) {
                    Time.timeScale = 1;
                    // realtimeSinceStartup ignores timeScale, so turning the 4.5 set in
                    // BombCameraRun into an absolute deadline keeps the timeout running through
                    // slow motion.
                    m_OverTime += Time.realtimeSinceStartup;
                } else if(_moveNum == 9) {
                    Time.timeScale = 0.05f;
                    // The physics step follows the slowed clock: 0.05 × 0.05 = 0.0025 s.
                    Time.fixedDeltaTime = 0.05f * Time.timeScale;
                }
            } else if (_moveNum < 90) {
                m_add += 0.02f;
                m_selfTransform.localPosition -= (m_selfTransform.right - m_selfTransform.forward * 0.3f) * Mathf.Pow(2, m_add) * 0.03f;
                m_selfTransform.LookAt(m_TargetPos);
            } else if (_moveNum < 150) {
                if (m_add > -1.0f) {
                    // Winds the exponent back by 0.06 per frame until it passes -1, so the drift
                    // shrinks.
                    m_add -= 0.06f;
                }
                m_selfTransform.localPosition -= (m_selfTransform.right - m_selfTransform.forward * 0.03f) * Mathf.Pow(2, m_add) * 0.02f;
                m_selfTransform.LookAt(m_TargetPos);
                if (Time.timeScale != 1) {
                    Time.timeScale = 1;
                    Time.fixedDeltaTime = 0.02f * Time.timeScale;
                }
            } else {
                _isBombCameraRun = false;
                UIInputControl.getInstance.BulletCameraOver();
                return;
            }
            if(m_OverTime < Time.realtimeSinceStartup) {
                if(Time.timeScale != 1) {
                    Time.timeScale = 1;
                    Time.fixedDeltaTime = 0.02f * Time.timeScale;
                }
                _isBombCameraRun = false;
                UIInputControl.getInstance.BulletCameraOver();
                return;
            }
            _moveNum++;
        } 
	}

    public void BombCameraRun(Vector3 targetPos, Transform mainCameraTransform) { // 调用立即停止
        Time.timeScale = 0.02f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;

        m_TargetPos = targetPos;
        mainCameraTransform.LookAt(m_TargetPos);
        m_selfTransform.position = m_TargetPos + Vector3.up * 2 - mainCameraTransform.forward * 10;
        m_selfTransform.LookAt(m_TargetPos);
        m_selfCamera.enabled = true;
        _moveNum = 0;
        m_add = -1.0f;
        m_OverTime = 4.5f;
        _isBombCameraRun = true;
    }
}
