using UnityEngine;

public class BreakBox : MonoBehaviour {
	public void setMaterials(Material material) {}
}
