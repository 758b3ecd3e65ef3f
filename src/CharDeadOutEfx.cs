/*
 * Applies a death fade-out to a character object, using the animator controller and material held
 * on a preloaded prefab. Preload finds the prefab's component and keeps it in a static field;
 * until then SetDeadOutEfx does nothing, and Unload drops the reference again.
 */
using UnityEngine;

public class CharDeadOutEfx : MonoBehaviour {
	[SerializeField] private RuntimeAnimatorController controller;
	[SerializeField] private Material material;

	static CharDeadOutEfx _ThisPrefab = null;


	public static void Preload() {
		GameObject go = SR_Global.Resource_Load_Prefab( "Prefab/Effect/Char/CharDeadOut" , true ) as GameObject;
		if ( go != null ) {
			_ThisPrefab = go.GetComponent< CharDeadOutEfx >();
		}
	}

	public static void Unload() {
		_ThisPrefab = null;
	}

	public static bool IsValid() {
		return ( _ThisPrefab != null ) ? _ThisPrefab.isValid() : false;
	}

	public static void SetDeadOutEfx( GameObject go ) {
		if ( _ThisPrefab != null ) {
			_ThisPrefab.setDeadOutEfx( go );
		}
	}

	bool isValid() {
		return controller != null && material != null;
	}

	void setDeadOutEfx( GameObject go ) {
		Animator am = go.AddComponent< Animator >();
		am.runtimeAnimatorController = controller;

		SkinnedMeshRenderer smr = go.GetComponent< SkinnedMeshRenderer >();
		if ( smr != null ) {
			// Each renderer gets its own copy of the prefab material. When both shaders have the
			// ground-cull height, the value is carried over from the renderer's current material,
			// so the effect keeps clipping at the same floor line.
			Material mat = new Material( material );
			Material prevMaterial = smr.material;

			if ( mat.HasProperty( "_GroundCullNormalizedY" ) == true
			    && prevMaterial.HasProperty( "_GroundCullNormalizedY" ) ) {
				float floorNormY = prevMaterial.GetFloat( "_GroundCullNormalizedY" );
				mat.SetFloat( "_GroundCullNormalizedY" , floorNormY );
			}

			smr.material = mat;
		}
	}
}
