/*
 * On start, deactivates the object tagged Scene and the assigned camera.
 */
using UnityEngine;

public class TestEnable : MonoBehaviour {
	
	private GameObject m_sceneObj;
	
	public GameObject m_camera;

	// Use this for initialization
	void Start () {
		
		m_sceneObj = GameObject.FindGameObjectWithTag("Scene");
		m_sceneObj.SetActive(false);
		
		m_camera.SetActive(false);
	}
}
