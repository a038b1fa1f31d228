/*
 * A component that holds a scene number and a scene name.
 */
using UnityEngine;

public class SceneInfo : MonoBehaviour {
    public int m_Scene_Id = 0; // 场景编号
    public string m_Scene_Name; // 场景名称
}
