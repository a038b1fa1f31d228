using UnityEngine;

public class SnooperEffect : MonoBehaviour {
	public bool snooperEffect;
}
