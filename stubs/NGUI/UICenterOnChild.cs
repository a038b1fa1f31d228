// Stand-in for NGUI's UICenterOnChild: sits on the object whose children are the items of a scroll
// view (usually a UIGrid) and scrolls the view's panel so one child is in the middle of the clipped
// area. That child is centeredObject. When it is enabled it centres the child nearest the middle.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	private GameObject m_centered;

	public GameObject centeredObject
	{
		get { return m_centered; }
	}

	protected virtual void OnEnable()
	{
		Recenter();
	}

	protected virtual void Start()
	{
		if (m_centered == null)
		{
			Recenter();
		}
	}

	/// <summary>
	/// Centres the active child closest to the middle of the panel's clipped area.
	/// </summary>
	public void Recenter()
	{
		UIPanel panel = FindPanel();
		Transform best = null;
		float bestDistance = float.MaxValue;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			float d;
			if (panel != null)
			{
				Vector3 p = panel.transform.InverseTransformPoint(child.position);
				d = new Vector2(p.x - panel.clipOffset.x, p.y - panel.clipOffset.y).sqrMagnitude;
			}
			else
			{
				d = best == null ? 0f : float.MaxValue;
			}
			if (d < bestDistance)
			{
				bestDistance = d;
				best = child;
			}
		}
		if (best != null)
		{
			CenterOn(best);
		}
	}

	/// <summary>
	/// Makes target the centred object and moves the panel at once so target sits in the middle of
	/// the clipped area.
	/// </summary>
	public void CenterOn(Transform target)
	{
		if (target == null)
		{
			return;
		}
		m_centered = target.gameObject;

		UIPanel panel = FindPanel();
		if (panel == null)
		{
			return;
		}
		Vector3 p = panel.transform.InverseTransformPoint(target.position);
		Vector2 shift = new Vector2(panel.clipOffset.x - p.x, panel.clipOffset.y - p.y);
		UIScrollView view = panel.GetComponent<UIScrollView>();
		if (view != null)
		{
			if (view.movement == UIScrollView.Movement.Horizontal)
			{
				shift.y = 0f;
			}
			else if (view.movement == UIScrollView.Movement.Vertical)
			{
				shift.x = 0f;
			}
		}
		SpringPanel spring = panel.GetComponent<SpringPanel>();
		if (spring != null)
		{
			spring.enabled = false;
		}
		panel.MoveRelative(new Vector3(shift.x, shift.y, 0f));
	}

	private UIPanel FindPanel()
	{
		Transform t = transform.parent;
		while (t != null)
		{
			UIPanel panel = t.GetComponent<UIPanel>();
			if (panel != null)
			{
				return panel;
			}
			t = t.parent;
		}
		return null;
	}
}
