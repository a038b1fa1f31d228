// Stand-in for the Bloom and lens flares camera image effect (Unity Standard Assets). Nothing is
// rendered here; scripts only switch it on and off (enabled).
using UnityEngine;

public class BloomAndLensFlares : MonoBehaviour
{
}
