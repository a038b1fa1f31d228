/*
 * After play is called, pulses the local scale back and forth between (1,1,1) and (1.02,1.4,1)
 * indefinitely. Update drives a lerp factor that grows by 0.01 per frame, so each half of the
 * pulse takes about 100 frames. A direction flips once GameDistance reports the scale within 0.02
 * of its target.
 */
using UnityEngine;

public class UISceneTableEffect : MonoBehaviour
{
	private Transform m_selfTransform;
	private bool _isPlay = false;
	private bool _isToStartScale = false;
	private bool _isToScale = true;
	private float _ScaleNum = 0;
	private Vector3 m_ScaleVec=new Vector3(1.02f,1.4f,1f);
	private Vector3 m_ScaleStartVec=new Vector3(1f,1f,1f);
	// Use this for initialization
	void Start () 
	{
		m_selfTransform=transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isPlay)
		{
			playScaleAnima();
		}
	}
	
	//开始动作
	public void play()
	{
		_isPlay=true;
	}

	//播放缩放动画
	private void playScaleAnima()
	{
		Vector3 m_nowVec=m_selfTransform.localScale;

		if(_isToScale)
		{
			// m_nowVec is read before any change this frame, so the flip happens one frame after
			// the scale comes close enough.
			if(GameFunc.getInstance.GameDistance(m_nowVec,m_ScaleVec)<0.02f)
			{
				_isToScale=false;
				_isToStartScale=true;
				// Resetting the factor makes the other direction start from its own beginning.
				// That block runs on this same frame and sets the scale to m_ScaleVec with factor
				// 0.
				_ScaleNum=0;
			}
			else
			{
				m_selfTransform.localScale=Vector3.Lerp(m_ScaleStartVec,m_ScaleVec,_ScaleNum);
			}
		}

		if(_isToStartScale)
		{
			if(GameFunc.getInstance.GameDistance(m_nowVec,m_ScaleStartVec)<0.02f)
			{
				_isToStartScale=false;
				_isToScale=true;
				_ScaleNum=0;
			}
			else
			{
				m_selfTransform.localScale=Vector3.Lerp(m_ScaleVec,m_ScaleStartVec,_ScaleNum);
			}
		}

		// Vector3.Lerp clamps the factor to 1, so growth past 1 holds the scale at its target
		// until the distance test flips the direction.
		_ScaleNum+=0.01f;
	}

}
