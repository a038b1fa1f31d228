// Stand-in for the night vision camera post-process effect. Nothing is rendered here; scripts only
// switch it on and off (enabled).
using UnityEngine;

public class PP_NightVisionV2 : MonoBehaviour
{
}
