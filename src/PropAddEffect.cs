/*
 * Animates a prop refill. showAnima lowers the "X" count label by the added amount and fades in
 * the background. ShowNum then fades the background out while the "+num" label rises 80 units,
 * stopTime holds the label for 0.5 s, and hideNum fades it. endEffect writes back the full total,
 * resets the label, and fades out and deactivates m_self if it started hidden. aphBegin_ stays
 * non-null while an effect runs, so a repeat call adds to the pending total and keeps the first
 * saved position and active state.
 */
using UnityEngine;

public class PropAddEffect : MonoBehaviour {

	private float m_apha = 0.8f;
	//阿尔法最大值
	private float m_aphaShowTime = 0.5f;
	//显示图片阿尔法时间
	private float m_aphahideTime = 0.5f;
	//隐藏图片阿尔法时间
	private float m_moveUpTime = 0.5f;
	//数字向上移动时间
	private float m_stopTime = 0.5f;
	//数字停止变大时间
	private float m_numHideTime = 0.5f;
	//数字隐藏时间
	private float m_selfDisTime = 0.5f;
	//设置自己隐藏时间
	private bool m_isBig = false;
	//a阿尔法消失是否比数字慢
	public UITexture m_tex;
	//背景特效
	public UILabel m_num;
	//补充数量
	public UILabel m_showNum;
	//显示总量

	private Vector3 m_movePosition = new Vector3(0,80,0);
	//数字移动距离
	private Vector3 m_oldPosition = new Vector3(0,0,0);
	//数字初始位置
	private int m_oldNum = 0;

	public GameObject m_self;
	bool m_selfActive = false;
	//是否处于激活状态
	private TweenAlpha aphBegin_ = null;



	//显示积分
	public void showAnima(int num)
	{ 
		//刷新显示数量
		string numShow = m_showNum.text;
		numShow = numShow.Replace ("X", string.Empty);
		// While an effect still plays the label shows its reduced count: the total it restores
		// grows by num instead.
		try{
			// Example: with label "X5" and num 3, m_oldNum becomes 5 and the label shows "X2". A
			// second call with 2 during play gives m_oldNum 7 and label "X5". Text that doesn't
			// parse counts as 0.
			m_oldNum = aphBegin_ != null ? m_oldNum + num : int.Parse (numShow);
		}catch(System.Exception)
		{
			m_oldNum = 0;
		}
		m_showNum.text = "X" + (m_oldNum - num);

		//记录当前激活状态
		if (aphBegin_ == null)
			m_selfActive = m_self.activeSelf;
		//初始化激活状态
		if (!m_selfActive) {
			// endEffect fades m_self to alpha 0 before disabling it, so a hidden object is reset
			// to full alpha here.
			m_self.GetComponent<UISprite> ().alpha =1;
		}

		//激活自己
		m_self.SetActive (true);
		//设置积分
		m_num.text = "+" + num;

		//激活背景特效
		m_tex.gameObject.SetActive(true);
		//记录位置
		if (aphBegin_ == null)
			m_oldPosition = new Vector3(m_num.transform.localPosition.x,m_num.transform.localPosition.y,m_num.transform.localPosition.z);
		//显示背景
		aphBegin_ = TweenAlpha.Begin(m_tex.gameObject,m_aphaShowTime,m_apha);
		aphBegin_.AddOnFinished(new EventDelegate.Callback(ShowNum));
	}

	//显示数字
	public void ShowNum()
	{
		// TweenAlpha.Begin on the same object reuses its tween, so without this removal ShowNum
		// would run again when the fade-out finishes.
		aphBegin_.RemoveOnFinished (new EventDelegate (new EventDelegate.Callback (ShowNum)));
		//隐藏背景
		aphBegin_ = TweenAlpha.Begin(m_tex.gameObject,m_aphahideTime,0);

		//显示数字
		m_num.gameObject.SetActive(true);
		m_num.alpha = 1;

		//添加逻辑：判断背景阿尔法消失是否比数字上移慢
		TweenPosition  moveUp = TweenPosition.Begin(m_num.gameObject,m_moveUpTime,m_oldPosition + m_movePosition);
		//添加停止动画完成后执行函数
		moveUp.SetOnFinished(new EventDelegate.Callback(stopTime));

		// With every duration at 0.5, the test 0.5 >= 1.5 fails, so m_isBig is true and endEffect
		// is triggered by hideNum's fade, not the background's.
		if(m_aphahideTime >= (m_moveUpTime + m_numHideTime + m_stopTime))
		{
			//背景更慢
			m_isBig = false;
			//将完成函数替换为隐藏结束
			aphBegin_.SetOnFinished(new EventDelegate.Callback(endEffect));
		}
		else
		{
			//数字更慢
			m_isBig = true;
		}
	}
	//执行停止动画
	public void stopTime()
	{
		// Tweening to the current scale changes nothing and only serves as a 0.5 s pause before
		// the fade.
		TweenScale hold = TweenScale.Begin(m_num.gameObject,m_stopTime,m_num.transform.localScale);
		//添加停止动画完成后执行函数
		hold.SetOnFinished(new EventDelegate.Callback(hideNum));
	}
	
	//隐藏数字
	public void hideNum()
	{
		TweenAlpha fadeOut = TweenAlpha.Begin(m_num.gameObject,m_numHideTime,0);
		if(m_isBig)
		{
			//数字更慢
			fadeOut.SetOnFinished(new EventDelegate.Callback(endEffect));
		}
	}
	//结束特效刷新状态
	public void endEffect()
	{
		//刷新数字
		m_showNum.text = "X" + m_oldNum;
		//初始化背景数字位置特效
		m_num.transform.localPosition = m_oldPosition;
		//隐藏数字
		m_num.gameObject.SetActive(false);
		//隐藏并等待最后显示
		m_tex.gameObject.SetActive(false);
		aphBegin_ = null;

		// Only an object that was hidden before the first call is faded and deactivated; one
		// already shown stays.
		if(!m_selfActive)
		{
			//所有工作处理完成设置激活状态
			TweenAlpha.Begin(m_self,m_selfDisTime,0).SetOnFinished(new EventDelegate.Callback(setDisable));
		}

	}

	public void setDisable()
	{
		m_self.SetActive (false);
	}
}
