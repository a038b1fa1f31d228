/*
 * Grows this item and starts two looping pulse effects while it is m_center's centered child and
 * its map type matches the switch control's current type. When it stops being centered, it shrinks
 * back and hides the effects. scl records the state last applied, 1.5 for enlarged and 1 for
 * normal, so each tween starts only on a change.
 */
using UnityEngine;

public class TaskItemShow : MonoBehaviour
{

    private float scl = 1;
    public UICenterOnChild m_center;
    public GameObject m_parent;
    private bool m_isEnd = true;
    private Vector3 m_vector;
    public MapType m_type;
    public UISwitchInputControl m_switch;
   
    public GameObject m_baidi1;
    public GameObject m_baidi2;
	// Use this for initialization
	void Start () {
        m_baidi1.transform.localScale = new Vector3(0.7f,0.7f,1f);
        m_baidi2.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        m_baidi1.SetActive(false);
        m_baidi2.SetActive(false);
        m_vector = new Vector3(0.9f, 0.9f, 0.9f);
        if (m_center.centeredObject == m_parent)
        {
            if (m_type == m_switch._type)
            {

                m_vector.Set(1.2f, 1.2f, 1f);
                m_isEnd = false;
                TweenScale.Begin(gameObject, 0.1f, m_vector);
                // scl is a state marker here, not the applied scale, which is 1.2.
                scl = 1.5f;
                runAnimation();
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (m_center.centeredObject == m_parent)
        {
            if (m_type == m_switch._type)
            {
                if (scl != 1.5f)
                {
                    m_vector.Set(1.2f, 1.2f, 1f);
                    TweenScale.Begin(gameObject, 0.1f, m_vector);
                    scl = 1.5f;
                    m_isEnd = false;
                    runAnimation();
                }
            }
            
        }
        else
        {
            if (scl != 1)
            {
                m_vector.Set(0.9f, 0.9f, 0.9f);
                TweenScale.Begin(gameObject, 0.1f, m_vector);
                scl = 1f;
                m_isEnd = true;
                m_baidi1.SetActive(false);
                m_baidi2.SetActive(false);
            }
        }
	}
    public void runAnimation()
    {
        m_baidi1.SetActive(true);
        m_baidi2.SetActive(true);
        runAnimation1();
        
        // This tween moves from the current position to the same position, so it only delays the
        // second pulse by 0.4 seconds, staggering it from the first.
        TweenPosition t = TweenPosition.Begin(m_baidi2, 0.4f, m_baidi2.transform.localPosition);
        t.AddOnFinished(runAnimation2);
    }


    void runAnimation1()
    {
        // Each pulse grows from 0.7 to 1.3 while fading out over one second, then resets and
        // restarts from its finish handler. m_isEnd, set when the item leaves the center, ends the
        // loop at the next restart.
        if (m_isEnd)
        {
            return;
        }
        TweenScale t = TweenScale.Begin(m_baidi1, 1.0f, new Vector3(1.3f, 1.3f, 0f));
        TweenAlpha.Begin(m_baidi1, 1f, 0f);
        t.AddOnFinished(onFinish1);
    }
    void onFinish1()
    {
        m_baidi1.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        TweenAlpha.Begin(m_baidi1, 0f, 1f);
        runAnimation1();
    }

    void runAnimation2()
    {
        if (m_isEnd)
        {
            return;
        }
        TweenScale t = TweenScale.Begin(m_baidi2, 1.0f, new Vector3(1.3f, 1.3f, 0f));
        TweenAlpha.Begin(m_baidi2, 1f, 0f);
        t.AddOnFinished(onFinish2);
    }
    void onFinish2()
    {
        m_baidi2.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        TweenAlpha.Begin(m_baidi2, 0f, 1f);
        runAnimation2();
    }
}
