/*
 * A component whose only state is an inspector-assigned UI atlas.
 */
using UnityEngine;

public class GuideDailyTaskActive : MonoBehaviour
{
    public UIAtlas m_atlas;

    void Start()
    {
    }
}
