// Stand-in for the FxPro bloom image effect on a camera: a component that is switched on or off; nothing is
// rendered here.
using UnityEngine;

public class FxPro : MonoBehaviour
{
}
