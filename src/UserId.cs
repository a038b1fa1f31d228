using UnityEngine;

public class UserId : MonoBehaviour {

	public UILabel m_userId;
	// Use this for initialization
	void Start () 
	{
		// Label starts empty; nothing in this class fills it.
		m_userId.text = string.Empty;
	}
}
