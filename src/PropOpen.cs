/*
 * Loops a privilege card opening animation. openPorp starts m_baidi1 growing from scale 1 to 2.3
 * while it fades out over 2 s, and the tween's finish callback restarts it. One real second later
 * Update starts the same loop on m_baidi2, so the two images pulse one second apart.
 */
using UnityEngine;

public class PropOpen : MonoBehaviour {

	public GameObject m_baidi1;
	public GameObject m_baidi2;
	private int _nAnimation;
	private float _Animation2Time;
	// Use this for initialization
	void Start () 
	{
		m_baidi1.transform.localScale = Vector3.one;
		m_baidi2.transform.localScale = Vector3.one;
		m_baidi1.SetActive (false);
		m_baidi2.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// _nAnimation is 0 when idle, 1 while only the first loop runs, and 2 once both run.
		// openPorp acts only from 0, so repeated calls don't stack.
		if (_nAnimation == 1 && _Animation2Time < Time.realtimeSinceStartup) {
			_Animation2Time = -1;
			_nAnimation = 2;
			onFinish2();
		}
	}
	/// <summary>
	/// 开启特权卡
	/// </summary>
	public void openPorp()
	{
		if (_nAnimation == 0) {
			_nAnimation = 1;
			_Animation2Time = Time.realtimeSinceStartup + 1;
			onFinish1();	
		}
	}
	/// <summary>
	/// 完成回调.对一个开启特权卡放大缩小
	/// </summary>
	void onFinish1(){
		if (!m_baidi1.activeSelf) {
			m_baidi1.SetActive(true);
		}
		 m_baidi1.transform.localScale = Vector3.one;
		// A zero-length tween sets full alpha at once, and the 2 s fade on the next lines starts
		// from it.
		TweenAlpha.Begin(m_baidi1,0,1);
		TweenScale ts_ = TweenScale.Begin(m_baidi1,2,new Vector3(2.3f,2.3f,0));
		TweenAlpha.Begin(m_baidi1,2,0);
		ts_.AddOnFinished(new EventDelegate.Callback(onFinish1));
	}

	/// <summary>
	/// 完成回调.对二个开启特权卡放大缩小
	/// </summary>
	void onFinish2(){
		if (!m_baidi2.activeSelf) {
			m_baidi2.SetActive(true);
		}
		m_baidi2.transform.localScale = Vector3.one;
		TweenAlpha.Begin(m_baidi2,0,1);
		TweenScale ts_ = TweenScale.Begin(m_baidi2,2,new Vector3(2.3f,2.3f,0));
		TweenAlpha.Begin(m_baidi2,2,0);
		ts_.AddOnFinished(new EventDelegate.Callback(onFinish2));
	}
	/// <summary>
	/// 关闭特权卡
	/// </summary>
	public void closePorp()
	{
		// Resetting _nAnimation to 0 lets openPorp start the sequence again.
		_nAnimation = 0;
		m_baidi1.SetActive (false);
		m_baidi2.SetActive (false);
	}
}
