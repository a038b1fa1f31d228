/*
 * Plays a kill effect in two phases. show stores the target, turns on m_efft and plays the start
 * sound, and Update calls run 0.5 real seconds later. run adds a looping 30 fps sprite animation,
 * then fades the object while moving it to the target over 0.5 s, and destroys it when it arrives.
 */
using UnityEngine;

public class KillShow : MonoBehaviour {
	public GameObject m_efft;
	private Vector3 m_endPosition;
	private float m_moveTime = 0.5f;
	public  UISprite m_ui;
	public AudioClip m_start_audio;
	public AudioClip m_run_audio;
	public UIPlaySound m_play;
    private float   m_RunTime = -1;

	void Update()
	{
        if (m_RunTime != -1 && m_RunTime < Time.realtimeSinceStartup)
        {
            m_RunTime = -1;
            run();
        }
	}

	public void show (Vector3 endPosition) {

		// With the parent hidden, the effect is destroyed at once instead of played.
		if(!transform.parent.gameObject.activeSelf)
		{
			destorySelf();
			return;
		}

		m_endPosition = endPosition;
		m_efft.SetActive(true);
		
		// Sounds play only while the saved audioMusic setting is 0.
		if(PlayerPrefs.GetInt("audioMusic") == 0)
		{
			m_play.audioClip = m_start_audio;
			m_play.Play();
		}
        m_RunTime = Time.realtimeSinceStartup + 0.5f;
	}
	
	public void run()
	{
		if(!transform.parent.gameObject.activeSelf)
		{
			destorySelf();
			return;
		}

		if(PlayerPrefs.GetInt("audioMusic") == 0)
		{
			m_play.audioClip = m_run_audio;
			m_play.Play();
		}
		
		m_efft.SetActive(false);
		gameObject.AddComponent("UISpriteAnimation");
		UISpriteAnimation anima = gameObject.GetComponent<UISpriteAnimation>();
		anima.framesPerSecond = 30;
		anima.loop = true;
		anima.Snap = false;

		TweenAlpha.Begin(gameObject,m_moveTime,0);
		TweenPosition.Begin (gameObject, m_moveTime, m_endPosition).AddOnFinished(new EventDelegate.Callback(destorySelf));
	}

	public void destorySelf()
	{
		Destroy (gameObject);
	}
}
