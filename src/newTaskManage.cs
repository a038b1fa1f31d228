/*
 * Shows a task icon and description. On close it clears PlayerData.m_showNewTask, hides itself and
 * then runs m_endCallBack.
 */
using UnityEngine;


public class newTaskManage : MonoBehaviour {
    public Texture[] taskIco;
    public UITexture m_task;

    public UILabel m_des;
	public delegate void endFunction();
	public endFunction m_endCallBack;

	public void showInfo( int id,string des ) {
        // id must be a valid index into taskIco.
        m_task.mainTexture = taskIco[id];
        m_des.text = des;
	}

	public void closeShow() {
		PlayerData.Instance.m_showNewTask = false;
		this.gameObject.SetActive(false);
		if (m_endCallBack != null) {
			m_endCallBack();
		}
	}
}
