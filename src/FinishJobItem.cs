/*
 * Shows a finished task: the title texture at index id from taskName, plus the given description
 * text.
 */
using UnityEngine;

public class FinishJobItem : MonoBehaviour
{

    public Texture[] taskName;
    public UITexture m_tex;

    public UILabel m_des;

    // Use this for initialization
    void Start()
    {

    }

    public void showInfo(int id, string info)
    {
        m_tex.mainTexture = taskName[id];

        m_des.text = info;

    }


}
