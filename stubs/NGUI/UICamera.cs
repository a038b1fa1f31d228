// Stand-in for NGUI's UICamera: marks a camera as the one that sees the UI. currentCamera is the
// camera of the UICamera that was enabled last and is still enabled; hoveredObject is the UI object
// under the pointer, which the host sets when it passes a tap on an object (null otherwise).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;

	private static readonly List<UICamera> s_enabled = new List<UICamera>();

	public static Camera currentCamera
	{
		get
		{
			for (int i = s_enabled.Count - 1; i >= 0; i--)
			{
				UICamera c = s_enabled[i];
				if (c == null)
				{
					s_enabled.RemoveAt(i);
					continue;
				}
				Camera cam = c.GetComponent<Camera>();
				if (cam != null)
				{
					return cam;
				}
			}
			return null;
		}
	}

	protected virtual void OnEnable()
	{
		s_enabled.Remove(this);
		s_enabled.Add(this);
	}

	protected virtual void OnDisable()
	{
		s_enabled.Remove(this);
	}
}
