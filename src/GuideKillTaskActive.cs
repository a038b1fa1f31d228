/*
 * On start, swaps the sprite's atlas to m_atlas in region 1 below primary map 12; it needs a
 * UISprite on the same object.
 */
using UnityEngine;


public class GuideKillTaskActive : MonoBehaviour
{
    public UIAtlas m_atlas;

    void Start()
    {
        if (PlayerData.Instance.MapRegion==1 && PlayerData.Instance.MapPrimary <12)
        {
            gameObject.GetComponent<UISprite>().atlas = m_atlas;
        }
    }

}
