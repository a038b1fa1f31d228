using UnityEngine;

/// <summary>
/// 延时销毁自身
/// </summary>
public class DestroySelf : MonoBehaviour
{
    //time to destroy self
    public float DestroyTime;

    // Use this for initialization
    void Start()
    {
        // DestroyTime is measured in seconds from Start.
        Destroy(gameObject, DestroyTime);
    }
}
