/*
 * Plays the object's tk2dSpriteAnimator on start and destroys the object when the clip completes;
 * the animator is required.
 */
using UnityEngine;

public class EffectDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		tk2dSpriteAnimator tempAni = GetComponent<tk2dSpriteAnimator>();
		tempAni.AnimationCompleted = OnAnimationComplete;
		tempAni.Play();
	}

    private void OnAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        Destroy(gameObject);
    }
}
