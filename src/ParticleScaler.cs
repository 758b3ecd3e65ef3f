/*
 * Holds a particle scale factor and an object-scaling flag, and also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleScaler : MonoBehaviour {

	public float particleScale = 1;

	public bool alsoScaleGameobject = true;
}
