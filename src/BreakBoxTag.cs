using UnityEngine;

/// <summary>
/// Marks a wooden (SceneMu) box that a bullet can break. Gun clears isBreak when it breaks the box,
/// so each box breaks once.
/// </summary>
// 可打碎的木箱
public class BreakBoxTag : MonoBehaviour {
	// 还能打碎
	public bool isBreak = true;
}
