/*
 * Shows a kill-type badge that pops in, holds, then slides away. createNew clones this object as a
 * sibling at (-330,0,0) and calls show on the clone, which sets texture m_img[id-1] and scales it
 * to 1.2 over 0.02 s. When that tween ends, callBack1 waits 0.5 s, callBack2 fades the clone out
 * and moves it 15 units left over 0.2 s, and callBack3 destroys it.
 */
using UnityEngine;
using System.Collections;

public class GameKillTypeShow : MonoBehaviour {

	public Texture[] m_img;
	private UITexture m_tex;
	private TweenScale tmpScale;
	private TweenAlpha tmpAlpa2;
	private Vector3 m_oldPosition;
	private bool _isSlow;

	private float m_beginTime = 0.02f;
	private float m_endTime = 0.2f;
	private float m_callBack1Time = -1;
	void Start () 
	{
		// The template hides itself on its first frame, but a clone has already set m_tex in show
		// before its Start runs, so the clone stays visible.
		if(m_tex == null)
		{
			gameObject.SetActive(false);
			m_tex = gameObject.GetComponent<UITexture>();
			m_oldPosition = new Vector3 (gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
			TweenScale.Begin (this.gameObject, 0,new Vector3 (0.7f, 0.7f, 1));
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A value of -1 means no hold is pending, and realtimeSinceStartup keeps counting when the
		// time scale is changed.
		if (m_callBack1Time != -1 && m_callBack1Time < Time.realtimeSinceStartup) {
			m_callBack1Time = -1;
			callBack2 ();
		}

	}

	public void show(int id)
	{
		gameObject.SetActive(true);
		if(m_tex == null)
		{
			m_tex = gameObject.GetComponent<UITexture>();
			m_oldPosition = new Vector3 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		}
		// Ids start at 1, so id 1 uses m_img[0]; createNew ignores id 0.
		m_tex.mainTexture = m_img[id - 1];
		tmpScale = TweenScale.Begin (this.gameObject,m_beginTime,new Vector3 (1.2f, 1.2f, 1));
		tmpScale.AddOnFinished(new EventDelegate.Callback(callBack1));
	}


	public void createNew(int id,bool isSlow = false)
	{
		if (id == 0) {
			return;
		}
		GameObject createNewTex = Instantiate(gameObject) as GameObject;
		createNewTex.GetComponent<GameKillTypeShow>()._isSlow = isSlow;
		createNewTex.transform.parent = gameObject.transform.parent.transform;
		createNewTex.transform.localPosition = new Vector3 (-330, 0, 0);
		createNewTex.transform.localScale = new Vector3 (1, 1, 1);
		createNewTex.GetComponent<GameKillTypeShow>().show(id);
	}

	void callBack1()
	{
		if (_isSlow) {
			// WaitForSeconds counts scaled game time, so with Time.timeScale at 0.5 this 0.5 s
			// hold lasts one real second.
			StartCoroutine(ShowObject(0.5f));
		} else {
			m_callBack1Time = Time.realtimeSinceStartup + 0.5f;
		}

	}

	IEnumerator ShowObject(float timeInSeconds)
	{
		yield return new WaitForSeconds(timeInSeconds);
		callBack2();
	}

	void callBack2()
	{
		tmpAlpa2 = TweenAlpha.Begin(this.gameObject,m_endTime,0);
		tmpAlpa2.AddOnFinished(new EventDelegate.Callback(callBack3));

		TweenPosition.Begin(this.gameObject,m_endTime,m_oldPosition - new Vector3(15,0,0));
	}

	void callBack3()
	{
		Destroy (gameObject);
	}
}
