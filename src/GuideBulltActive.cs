/*
 * Hides this object on start while the player is in map region 1 below primary map 11.
 */
using UnityEngine;


public class GuideBulltActive : MonoBehaviour
{
    /// <summary>
    /// Runs once on start, so later map progress does not re-show the object.
    /// </summary>
    void Start()
    {
        if (PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.MapPrimary < 11)
        {
            gameObject.SetActive(false);
        }
    }
}
