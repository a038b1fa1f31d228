/*
 * Each frame moves this object's local position by m_AddVec and snaps it back to m_StartVec once
 * its x passes m_EndVec.x. Only x is tested, and the step is per frame, so the speed depends on
 * frame rate.
 */
using UnityEngine;

/// <summary>
/// 贴图的移动
/// </summary>

public class TextureMove : MonoBehaviour 
{
	private Transform m_selfTransform;
	//
	//移动方向和速度
	//
	public Vector3 m_AddVec;

	//开始位置
	public Vector3 m_StartVec;

	//结束位置
	public Vector3 m_EndVec;

	void Start () 
	{
		m_selfTransform=transform;
	}
	
	void Update () 
	{
		//得到当前的坐标
		m_selfTransform.localPosition=m_selfTransform.localPosition+m_AddVec;

		//超过x最大值则回到起点
		if(m_selfTransform.localPosition.x>m_EndVec.x)
		{
			m_selfTransform.localPosition=m_StartVec;
		}
	}
}
