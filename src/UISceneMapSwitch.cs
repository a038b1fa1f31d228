using UnityEngine;

public class UISceneMapSwitch : MonoBehaviour {
	public int unit = 1;
	public void SwtichMove(int region) {}
}
