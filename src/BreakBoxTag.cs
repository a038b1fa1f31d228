using UnityEngine;

public class BreakBoxTag : MonoBehaviour {
	public bool isBreak;
}
