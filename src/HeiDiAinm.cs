/*
 * Pulses the object's scale toward 1.2 and back in one-second ping-pong loops.
 */
using UnityEngine;

public class HeiDiAinm : MonoBehaviour {
	
	private float m_time = 1.0f;

	void Start () {
		
		Vector3 t_v3 = new Vector3(1.2f,1.2f,1.2f);
		TweenScale.Begin(gameObject,m_time,t_v3).style = UITweener.Style.PingPong;
	}
	
}
