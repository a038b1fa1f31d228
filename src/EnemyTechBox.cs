/*
 * Animates two pairs of marker objects over a box until the box is used, then hands the box to one
 * enemy. Start turns the box toward the main camera and sets target points one unit to its left
 * and right and 1.5 units up. Each Update moves and grows both pairs from their start positions
 * toward those points in a repeating one-second cycle. doCallToEnemy takes effect once: it assigns
 * this box to the first living TechnologyEnemy in EnemyController.Enemies that is neither running
 * nor already wounded, hides the markers, shows the smoke object and stops the animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyTechBox : MonoBehaviour {

    private Transform m_selfTransform;
    /// <summary>
    /// Set by doCallToEnemy; it stops the marker animation and makes later calls return at once.
    /// </summary>
    private bool m_hasDestory = false;

    public GameObject m_smokeObj;

    public Transform m_signLeftTranform_1;
    public Transform m_signLeftTranform_2;

    public Transform m_signRightTranform_1;
    public Transform m_signRightTranform_2;

    private Vector3 m_startScale = Vector3.zero;
    /// <summary>
    /// On each cycle the markers grow from nothing to a scale of 0.6.
    /// </summary>
    private Vector3 m_endScale = new Vector3(0.6f, 0.6f, 0.6f);

    private Vector3 m_signLeft;
    private Vector3 m_signRight;

    private Vector3 m_startLeftPos;
    private Vector3 m_startRightPos;

    private float m_Time_1 = 0;
    /// <summary>
    /// The second pair starts 0.2 into its cycle, so it runs 0.2 seconds ahead of the first pair.
    /// </summary>
    private float m_Time_2 = 0.2f;

    Vector3 tmpScale;

    void Start () {
        m_selfTransform = transform;
        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        if (mainCamera != null) {
            m_selfTransform.LookAt(mainCamera.transform);
        }
        // Both pairs animate from the first pair's starting positions.
        m_startLeftPos = m_signLeftTranform_1.position;
        m_startRightPos = m_signRightTranform_1.position;
        // The targets use the box's axes after LookAt, so left and right are as seen from the
        // camera.
        m_signLeft = m_selfTransform.position - m_selfTransform.right + m_selfTransform.up * 1.5f;
        m_signRight = m_selfTransform.position + m_selfTransform.right + m_selfTransform.up * 1.5f;
    }

    void Update () {
        doCallSelf();
    }

    void doCallSelf() {
        if (!m_hasDestory) {
            // Vector3.Lerp clamps t to the range 0 to 1, and subtracting 1 wraps the timer: 0.98
            // plus a 0.03 frame gives 1.01, drawn at the end point, and the timer then continues
            // from 0.01.
            if (m_Time_1 < 1) {//主标识
                m_Time_1 += Time.deltaTime;
                tmpScale = Vector3.Lerp(m_startScale, m_endScale, m_Time_1);
                m_signLeftTranform_1.position = Vector3.Lerp(m_startLeftPos, m_signLeft, m_Time_1);
                m_signLeftTranform_1.localScale = tmpScale;
                m_signRightTranform_1.position = Vector3.Lerp(m_startRightPos, m_signRight, m_Time_1);
                m_signRightTranform_1.localScale = tmpScale;
                if (m_Time_1 >= 1) {
                    m_Time_1--;
                }
            }
            if (m_Time_2 < 1) {//副标识
                m_Time_2 += Time.deltaTime;
                tmpScale = Vector3.Lerp(m_startScale, m_endScale, m_Time_2);
                m_signLeftTranform_2.position = Vector3.Lerp(m_startLeftPos, m_signLeft, m_Time_2);
                m_signLeftTranform_2.localScale = tmpScale;
                m_signRightTranform_2.position = Vector3.Lerp(m_startRightPos, m_signRight, m_Time_2);
                m_signRightTranform_2.localScale = tmpScale;
                if (m_Time_2 >= 1) {
                    m_Time_2--;
                }
            }
        }
    }

    public void doCallToEnemy() {
        if (m_hasDestory) {
            return;
        }
        m_hasDestory = true;
        // Dictionary enumeration order decides which eligible enemy is chosen. The loop stops at
        // the first match, so one enemy at most gets this box, and none if no enemy qualifies.
        Dictionary<string, Enemy>.Enumerator enumerator = EnemyController.getInstance.Enemies.GetEnumerator();
        Enemy enemy;
        while (enumerator.MoveNext()) {
            enemy = enumerator.Current.Value;
            if (enemy && enemy.m_enemyType == EnemyTypeEnum.TechnologyEnemy && !enemy.m_enemyHealth.m_IsDeath && ((TechnologyEnemy)enemy).m_isRun == false && ((TechnologyEnemy)enemy).m_hasWounded == false) {
                ((TechnologyEnemy)enemy).m_woundedTransform = transform;
                ((TechnologyEnemy)enemy).m_hasWounded = true;
                break;
            }
        }
        // The markers are hidden and the smoke is shown even when no enemy was assigned.
        m_signLeftTranform_1.gameObject.SetActive(false);
        m_signLeftTranform_2.gameObject.SetActive(false);
        m_signRightTranform_1.gameObject.SetActive(false);
        m_signRightTranform_2.gameObject.SetActive(false);
        m_smokeObj.SetActive(true);
    }    
}
