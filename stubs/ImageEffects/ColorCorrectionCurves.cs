// Stand-in for the color correction curves camera image effect (Unity Standard Assets). Nothing is
// rendered here; scripts only switch it on and off (enabled).
using UnityEngine;

public class ColorCorrectionCurves : MonoBehaviour
{
}
