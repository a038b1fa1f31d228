/*
 * Plays one intro-image step: moves the object and fades it out, using two near-instant tweens as
 * timers for the callbacks. When the fade finishes, endCall runs the optional end callback and
 * destroys the object.
 */
using UnityEngine;

public class CGFImageAinm : MonoBehaviour {
	
	TweenAlpha m_twAph;
	
	TweenRotation m_twRo;
	
	TweenScale m_twSc1;
	
	EventDelegate.Callback m_endCall;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Example (8,5,3): the move lasts 8s and the fade runs from 5s to 8s. imageCallBack fires near
	/// 5s and wordsCallBack near 5+3*0.8=7.4s.
	/// </summary>
	public void RunAim(float moveTime,float daltAphTime,float aphTime,Vector3 moveVe3,EventDelegate.Callback wordsCallBack,EventDelegate.Callback imageCallBack,EventDelegate.Callback end=null)
	{
		m_endCall = end;
		TweenPosition.Begin(gameObject,moveTime,moveVe3);
		
		m_twAph = TweenAlpha.Begin(gameObject,aphTime,0);
		m_twAph.AddOnFinished(endCall);
		m_twAph.delay = daltAphTime;
		
		if(imageCallBack != null)
		{
			m_twSc1 = TweenScale.Begin(gameObject,0.01f,new Vector3(1,1,1));
			m_twSc1.delay = daltAphTime;
			m_twSc1.AddOnFinished(imageCallBack);
		}
		
		if(wordsCallBack != null)
		{
			m_twRo = TweenRotation.Begin(gameObject,0.01f,gameObject.transform.localRotation);
			m_twRo.AddOnFinished(wordsCallBack);
			m_twRo.delay = daltAphTime+aphTime*0.8f;
		}
	}
	
	public void endCall()
	{
		if(m_endCall != null)
		{
			m_endCall();
		}
		Destroy(gameObject);
	}
}
