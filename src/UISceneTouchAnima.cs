/*
 * Turns drags of a scroll panel into paging between three pages of a UIGrid. Update compares the
 * panel's x with the x recorded at the last rest. Once the drag passes 20% of a cell width, it
 * steps the page index and sends SpringPanel to that page. Further swipes are ignored until the
 * spring's onFinished calls CellCallBack.
 */
using UnityEngine;

public class UISceneTouchAnima : MonoBehaviour {

	public GameObject m_TargetPanel;

	//
	//要移动的物体
	//
	private Transform m_TargetTransform;
	private SpringPanel m_TargetSpringPanel;
	private float m_TargetStartX;//记录初始的X坐标

	//
	//关于滑动相应
	//
	private bool _isTouch=true;
	private float m_SelfCellWidth;//Cell的宽度
	private int _IndexNum;
	private UIGrid m_SelfGrid;
	private Vector3 _TargetVec;

	void Start () 
	{
		m_TargetTransform=m_TargetPanel.transform;
		m_TargetStartX=m_TargetTransform.localPosition.x;
		m_TargetSpringPanel=m_TargetPanel.GetComponent<SpringPanel>();

		//记录展示区域第二张图片就是第二页
		_IndexNum=1;

		//记录自身的宽度
		m_SelfGrid=GetComponent<UIGrid>();
		m_SelfCellWidth=m_SelfGrid.cellWidth;
	}
	
	// Update is called once per frame
	void Update () 
	{
		touchMove();
	}

	//滑动相应
	private void touchMove()
	{
		if(_isTouch)
		{
			// With a cell width of 500, the panel must move more than 100 units from its resting
			// x.
			if(Mathf.Abs(m_TargetStartX-m_TargetTransform.localPosition.x)>m_SelfCellWidth*0.2f)
			{
				Debug.Log("EEEEEEEEEEEEEE"+_IndexNum+"==="+m_TargetStartX+"===="+m_TargetTransform.localPosition.x);
				// A larger x means a drag to the right, which goes back a page. At page 1 or page
				// 3 the matching branch is skipped and _isTouch stays true.
				if(m_TargetStartX<m_TargetTransform.localPosition.x && _IndexNum>1)
				{
					_isTouch=false;
					_IndexNum=_IndexNum-1;
					CellsMoveTo();
				}
				else if(m_TargetStartX>m_TargetTransform.localPosition.x && _IndexNum<3)
				{
					_isTouch=false;
					_IndexNum=_IndexNum+1;
					CellsMoveTo();
				}
				Debug.Log("HHHHHHHHHHHHHHHHHHHHHEnd"+_IndexNum);
			}
		}
	}

	//控制目标移动到哪里
	private void CellsMoveTo ()
	{
		_TargetVec=m_TargetSpringPanel.target;
		// Page 2 with a cell width of 500 sets the spring target x to -1000; y and z stay at the
		// spring's current target.
		_TargetVec.x=_IndexNum*m_SelfCellWidth*-1;

		m_TargetSpringPanel.target=_TargetVec;
		m_TargetSpringPanel.strength=1f;
		// The callback is set before enabling the spring, so the swipe lock is released only when
		// the motion finishes.
		m_TargetSpringPanel.onFinished=CellCallBack;

		m_TargetSpringPanel.enabled=true;
	}

	//回调
	public void CellCallBack()
	{
		// The new rest position becomes the base for the next 20% threshold test.
		m_TargetStartX=m_TargetTransform.localPosition.x;
		_isTouch=true;
	}

}
