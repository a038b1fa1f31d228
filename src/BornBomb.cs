using UnityEngine;

public class BornBomb : MonoBehaviour {
	public bool m_isBornSky;
	private static BornBomb _instance;
	public static BornBomb getInstance {
		get {
			if (_instance == null) {
				_instance = (BornBomb) FindObjectOfType(typeof(BornBomb));
			}
			return _instance;
		}
	}
}
