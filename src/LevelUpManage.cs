/*
 * Plays the level-up popup. showInfo fills in the level and the reward for that level, plays a
 * sound and starts a frame counter that Update advances. The second Update after showInfo snaps
 * every element to its hidden start pose through initInfo, and the third starts the animation. The
 * animation chains through tween callbacks and coroutines and subscribes to touch only at its end.
 * The first touch then hides the popup, clears PlayerData.m_isLevelUp and runs the end callback.
 */
using UnityEngine;
using System.Collections;

public class LevelUpManage : MonoBehaviour {
	
	/// <summary>
	/// Set on dismissal so a later touch in the same showing runs the callback no second time.
	/// </summary>
	private bool isShow = false;
	
	public UILabel m_level;
	
	public UILabel m_moneyNum;
	
	public UITexture m_goods1;
	
	public UILabel m_level_bai;
	
	public delegate void endFunction();
	
	public endFunction m_endCallBack;
	
	public UIPlaySound m_sound;
	public GameObject m_di;
	public GameObject m_hz;
	public GameObject m_hzLiu;
	public GameObject m_levelObj;
	public GameObject m_levelbaiObj;
	public GameObject m_AchievementEffect;//成就左右边框
	public GameObject m_zuochibang;
	public GameObject m_youchibang;
	public GameObject m_gx;
	public GameObject m_good_1;
	public GameObject m_good_2;
	public GameObject m_huode;
	
	
	private Vector3 m_gxBasicPos;
	private Vector3 m_good_1BasicPos;
	private Vector3 m_good_2BasicPos;
	private bool m_isAnimationed = false;
	private bool m_isAnimation4ed = false;
	
	private float m_beginTime = 0.500f;
	private float m_endTime = 0.500f;
	
	/// <summary>
	/// Removing a handler that is not subscribed does nothing, so both hooks can call
	/// UnsubscribeEvent freely.
	/// </summary>
	void OnDisable(){
		UnsubscribeEvent();
	}
	
	void OnDestroy(){
		UnsubscribeEvent();
	}
	
	void subscribeEvent()
	{
		EasyTouch.On_TouchDown += On_TouchDown;
	}
	
	//unsubscribe event
	void UnsubscribeEvent()
	{
		EasyTouch.On_TouchDown -= On_TouchDown;
	}
	
	private void On_TouchDown (Gesture gesture)
	{
		if(!isShow)
		{
			isShow = true;
			
			// Deactivating calls OnDisable at once, which unsubscribes this handler.
			gameObject.SetActive(false);
			
			PlayerData.Instance.m_isLevelUp = false;
			if(m_endCallBack != null)
				m_endCallBack();
		}
	}
	
	/// <summary>
	/// -1 means idle. After showInfo sets it to 0, Updates go 0 to 1, then 1 runs initInfo and
	/// becomes 2, then 2 starts the animation and goes back to -1.
	/// </summary>
	int m_animationIsShow = -1;

	void Update(){
		if(m_animationIsShow != -1){
			if(m_animationIsShow == 1){
				initInfo();
			}else if(m_animationIsShow >= 2){
				m_animationIsShow = -1;
				StartCoroutine(stratAnimation());
				return;
			}
			m_animationIsShow++;
		}
	}
	
	public void showInfo()
	{
		gameObject.SetActive(true);
		// A new showing: its animation, its touch and its dismissal run again.
		isShow = m_isAnimationed = m_isAnimation4ed = false;
		
		int level = PlayerData.Instance.Level;
		
		m_level.text = ""+level;
		m_level_bai.text = ""+level;
		
		if(level==2||level==3)
		{
			m_moneyNum.text = "X5";
			m_goods1.mainTexture = GoodsList.getInstance.m_goodList[5];
		}
		else if(level==4)
		{
			m_moneyNum.text = "X5";
			m_goods1.mainTexture = GoodsList.getInstance.m_goodList[3];
		}
		else if(level==5)
		{
			m_moneyNum.text = "X2";
			m_goods1.mainTexture = GoodsList.getInstance.m_goodList[2];
		}
		else if(level==6)
		{
			m_moneyNum.text = "X2";
			m_goods1.mainTexture = GoodsList.getInstance.m_goodList[1];
		}
		else if(level==7)
		{
			m_moneyNum.text = "X1";
			m_goods1.mainTexture = GoodsList.getInstance.m_goodList[0];
		}
		else
		{
			m_moneyNum.text = "X3";
			m_goods1.mainTexture = GoodsList.getInstance.m_goodList[5];
		}
		// GetInt returns 0 for a missing key, so the sound also plays when "audioMusic" was never
		// stored.
		if(PlayerPrefs.GetInt("audioMusic")==0)
			m_sound.Play();
		
		
		m_animationIsShow = 0;
		
	}
	
	
	
	private Vector3 m_OneVec = Vector3.one;
	/// <summary>
	/// Zero-duration tweens set start values at once. Everything turns transparent, the badge is
	/// scaled to 1.4, gx sits below its home by its own height, the goods sit to the right, and the
	/// wings turn by plus or minus 15 degrees. Home positions are saved for the tweens back.
	/// </summary>
	private void initInfo(){
		TweenAlpha.Begin(m_di,0f,0f);
		
		TweenAlpha.Begin(m_hz,0f,0f);
		TweenScale.Begin(m_hz,0f,m_OneVec*1.4f);
		
		TweenAlpha.Begin(m_hzLiu,0f,0f);
		
		TweenAlpha.Begin(m_gx,0f,0f);
		m_gxBasicPos = m_gx.transform.localPosition;
		UITexture gxTex = m_gx.GetComponent<UITexture>();
		TweenPosition.Begin(m_gx,0f,m_gxBasicPos - new Vector3(0,gxTex.height,0));
		
		TweenAlpha.Begin(m_good_1,0f,0f);
		m_good_1BasicPos = m_good_1.transform.localPosition;
		// Both goods are offset by twice m_gx's texture width.
		UITexture gx_goodTex = m_gx.GetComponent<UITexture>();
		Vector3 gx_goodVec = new Vector3(gx_goodTex.width*2,0,0);
		TweenPosition.Begin(m_good_1,0f,m_good_1BasicPos + gx_goodVec);
		
		TweenAlpha.Begin(m_good_2,0f,0f);
		m_good_2BasicPos = m_good_2.transform.localPosition;
		TweenPosition.Begin(m_good_2,0f,m_good_2BasicPos +gx_goodVec);
		
		TweenAlpha.Begin(m_huode,0f,0f);
		
		TweenAlpha.Begin(m_AchievementEffect,0f,0f);
		TweenAlpha.Begin(m_zuochibang,0f,0f);
		TweenAlpha.Begin(m_youchibang,0f,0f);
		TweenRotation.Begin(m_zuochibang,0f,Quaternion.Euler(0,0,-15));
		TweenRotation.Begin(m_youchibang,0f,Quaternion.Euler(0,0,15));
		
		TweenAlpha.Begin(m_levelObj,0f,0f);
		
		TweenAlpha.Begin(m_levelbaiObj,0f,0f);
	}
	
	
	/// <summary>
	/// Each flag lets its stage start at most once per showing.
	/// </summary>
	IEnumerator stratAnimation(){
		if(!m_isAnimationed){
			m_isAnimationed = true;
			yield return new WaitForSeconds(0.1f);
			Animation_1();
		}
	}
	
	/// <summary>
	/// Fades in the backdrop over 0.3s, then Animation_2 fades the badge in while shrinking it to
	/// 0.9, and Animation_3 snaps it to full scale.
	/// </summary>
	private void Animation_1(){
		TweenAlpha.Begin(m_di,0.3f,1f).AddOnFinished(Animation_2);
	}
	private void Animation_2(){
		TweenAlpha.Begin(m_hz,0.1f,1f);
		TweenScale.Begin(m_hz,0.08f,m_OneVec*(0.9f)).AddOnFinished(Animation_3);
	}
	private void Animation_3(){
		TweenScale.Begin(m_hz,0.005f,m_OneVec);
		StartCoroutine(Animation_4());
	}
	IEnumerator Animation_4(){
		if(!m_isAnimation4ed){
			m_isAnimation4ed = true;
			
			// Timeline from here: after 0.1s gx slides home and the wings, labels and m_huode fade
			// in. After 0.1s more the goods slide home. After 0.3s the white label fades out and
			// the border fades in. After 0.1s m_hzLiu shows.
			yield return new WaitForSeconds(0.1f);
			
			TweenPosition.Begin(m_gx,0.1f,m_gxBasicPos);
			TweenAlpha.Begin(m_gx,0.05f,1f);
			TweenAlpha.Begin(m_zuochibang,0.05f,1f);
			TweenAlpha.Begin(m_youchibang,0.05f,1f);
			TweenRotation.Begin(m_zuochibang,0.15f,Quaternion.Euler(0,0,-0.01f));
			TweenRotation.Begin(m_youchibang,0.15f,Quaternion.Euler(0,0,0.01f));
			
			TweenAlpha.Begin(m_levelObj,0.2f,1f);
			
			TweenAlpha.Begin(m_levelbaiObj,0.15f,1f);
			
			TweenAlpha.Begin(m_huode,0.15f,1f);
			
			yield return new WaitForSeconds(0.1f);
			
			TweenAlpha.Begin(m_good_1,0.15f,1f);
			TweenAlpha.Begin(m_good_2,0.15f,1f);
			TweenPosition.Begin(m_good_1,0.2f,m_good_1BasicPos);
			TweenPosition.Begin(m_good_2,0.2f,m_good_2BasicPos);
			
			
			
			yield return new WaitForSeconds(0.3f);
			TweenAlpha.Begin(m_levelbaiObj,0.1f,0f);
			TweenAlpha.Begin(m_AchievementEffect,0.1f,1f);
			
			yield return new WaitForSeconds(0.1f);
			TweenAlpha.Begin(m_hzLiu,0f,1f);
			// Touch is enabled only here, so the popup cannot be dismissed before the whole
			// sequence has run.
			subscribeEvent();
		}
	}
}
