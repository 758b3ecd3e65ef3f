/*
 * Plays a pop-in scale animation every time the object is enabled. Awake and close set the scale
 * to zero and deactivate the object. OnEnable starts a TweenScale toward full size after a short
 * delay, using a curve that overshoots before settling.
 */
using UnityEngine;

//--------------------------------------------
// TweenScale will make temper error, 
// so the animation will play repeatedly 
// when activeSelf = true

public class UIScaleAnimation : MonoBehaviour
{ 
    private float duration = 0.2f;
    private float startDelay = 0.2f;
    private Vector3 scaleTo = new Vector3(1, 1, 1);
    /// <summary>
    /// The curve rises from 0 to 1.2 at 70% of the duration and then settles at 1, giving a slight
    /// overshoot.
    /// </summary>
    private AnimationCurve animationCurve = new AnimationCurve( new Keyframe(0f,0f,0f,1f), new Keyframe(0.7f,1.2f,1f,1f), new Keyframe(1f,1f,1f,0f));

    //	================================================================
    //	Call chain
    //	OnEnable -> Open
    //	================================================================
    private void Awake()    {   setDisable();  }
    private void OnEnable() {  open();  }
    private void OnDisable(){  close(); }
    //	================================================================

    private void open()
    {
        init();
    }

    private void init()
    {
	    TweenScale tweenScale = TweenScale.Begin(gameObject, duration, scaleTo);
	    tweenScale.duration		= duration;
	    tweenScale.delay		= startDelay;
	    tweenScale.animationCurve = animationCurve;
    }

    public void close()
    {
        setDisable();
    }

	private void setDisable()
	{
		// The scale is zeroed before deactivating, so the next tween grows from nothing.
		transform.localScale = Vector3.zero;
		gameObject.SetActive(false);
	}
}
