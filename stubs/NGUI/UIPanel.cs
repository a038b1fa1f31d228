// Stand-in for NGUI's UIPanel: the container that clips and fades its widgets. Its alpha and clip
// offset are kept. A scroll view moves the panel's transform one way and its clip offset the other,
// so the clipped area stays put on screen (see UICenterOnChild, UIScrollView, SpringPanel).
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] private float m_alpha = 1f;
	[SerializeField] private Vector2 m_clipOffset = Vector2.zero;

	public override float alpha
	{
		get { return m_alpha; }
		set { m_alpha = value; }
	}

	public Vector2 clipOffset
	{
		get { return m_clipOffset; }
		set { m_clipOffset = value; }
	}

	/// <summary>
	/// Moves the panel by offset (in its parent's space) while keeping the clipped area in place.
	/// </summary>
	internal void MoveRelative(Vector3 offset)
	{
		transform.localPosition = transform.localPosition + offset;
		m_clipOffset = new Vector2(m_clipOffset.x - offset.x, m_clipOffset.y - offset.y);
	}
}
