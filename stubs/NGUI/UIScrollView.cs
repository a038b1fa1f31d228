// Stand-in for NGUI's UIScrollView: a panel whose content is scrolled by moving the panel (see
// UIPanel). Dragging needs a pointer and does not happen here; scripts scroll it with SetDragAmount.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
	}

	public Movement movement = Movement.Horizontal;

	/// <summary>
	/// Scrolls so the view is centred on the point at fraction x (0 left .. 1 right) and y (0 top ..
	/// 1 bottom) across the content, the content being the widgets under this object. Only the axes
	/// the view moves along change. updateScrollbars: there are no scroll bars here.
	/// </summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel == null)
		{
			return;
		}

		bool any = false;
		Vector2 min = Vector2.zero;
		Vector2 max = Vector2.zero;
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
		{
			if (!w.gameObject.activeInHierarchy)
			{
				continue;
			}
			Vector3 p = panel.transform.InverseTransformPoint(w.transform.position);
			Vector2 lo = new Vector2(p.x - w.width * 0.5f, p.y - w.height * 0.5f);
			Vector2 hi = new Vector2(p.x + w.width * 0.5f, p.y + w.height * 0.5f);
			if (!any)
			{
				min = lo;
				max = hi;
				any = true;
			}
			else
			{
				min = new Vector2(Mathf.Min(min.x, lo.x), Mathf.Min(min.y, lo.y));
				max = new Vector2(Mathf.Max(max.x, hi.x), Mathf.Max(max.y, hi.y));
			}
		}
		if (!any)
		{
			return;
		}

		Vector2 centre = panel.clipOffset;
		if (movement != Movement.Vertical)
		{
			centre.x = Mathf.Lerp(min.x, max.x, x);
		}
		if (movement != Movement.Horizontal)
		{
			centre.y = Mathf.Lerp(max.y, min.y, y);
		}
		Vector2 shift = panel.clipOffset - centre;
		panel.MoveRelative(new Vector3(shift.x, shift.y, 0f));
	}
}
