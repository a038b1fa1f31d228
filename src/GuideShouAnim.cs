/*
 * Starts NGUI position tweens on this hint, taking its current local position as the start.
 * runAnim and runCount ping-pong 60 units down over 0.5 s, and runRLAnim does the same 60 units
 * left. runRLMove ping-pongs 400 units right over 2 s. runUDMove loops 300 units down over 2 s,
 * jumping back each cycle.
 */
using UnityEngine;

public class GuideShouAnim : MonoBehaviour {
    private TweenPosition m_twp;
    private float m_time = 0.5f;
    private Vector3 m_offset = new Vector3(0, 60, 0);
    private Vector3 m_oldVe;
    private Vector3 m_offsetRL = new Vector3(60, 0, 0);
    private Vector3 m_offsetRLMove = new Vector3(400, 0, 0);
    private float m_RLMoveTime = 2f;
    private Vector3 m_offsetUDMove = new Vector3(0, 300, 0);
    private float m_UDMoveTime = 2f;
    
    public void runAnim() { 
        // Because the position is read now, a call made mid-tween starts from the half-moved spot,
        // not the resting one.
        m_oldVe.Set(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        m_twp = TweenPosition.Begin(gameObject, m_time, m_oldVe - m_offset);
        m_twp.style = UITweener.Style.PingPong;
    }

    public void runRLAnim() {
        m_oldVe.Set(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        m_twp = TweenPosition.Begin(gameObject, m_time, m_oldVe - m_offsetRL);
        m_twp.style = UITweener.Style.PingPong;
    }

    public void runRLMove() {
        m_oldVe.Set(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        m_twp = TweenPosition.Begin(gameObject, m_RLMoveTime, m_oldVe + m_offsetRLMove);
        m_twp.style = UITweener.Style.PingPong;
    }

    public void runUDMove() {
        m_oldVe.Set(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        m_twp = TweenPosition.Begin(gameObject, m_UDMoveTime, m_oldVe - m_offsetUDMove);
        m_twp.style = UITweener.Style.Loop;
    }

    public void runCount() {
        m_oldVe.Set(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        m_twp = TweenPosition.Begin(gameObject, m_time, m_oldVe - m_offset);
        m_twp.style = UITweener.Style.PingPong;
    }
}
