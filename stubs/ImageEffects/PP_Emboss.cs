// Stand-in for the emboss camera post-process effect. Nothing is rendered here; scripts only switch
// it on and off (enabled).
using UnityEngine;

public class PP_Emboss : MonoBehaviour
{
}
