// Stand-in for NGUI's UICenterOnClick: on an item of a centred scroll view, a click on the item
// centres the view on it (through the UICenterOnChild of its parent).
using UnityEngine;

public class UICenterOnClick : MonoBehaviour
{
	public void OnClick()
	{
		if (transform.parent == null)
		{
			return;
		}
		UICenterOnChild center = transform.parent.GetComponent<UICenterOnChild>();
		if (center != null && center.enabled)
		{
			center.CenterOn(transform);
		}
	}
}
