// Stand-in for NGUI's UIRect: the common base of widgets and panels, as far as the scripts use it
// (its alpha).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}
