/*
 * Whenever the object is enabled, plays every child tk2dSpriteAnimator's default clip and counts
 * completion events. Once the count reaches the number of animators, it clears isPlaying and,
 * unless made reusable, destroys or deactivates the object.
 */
using UnityEngine;

public class Effect2D_Animation : MonoBehaviour {
	#region inspector_variable
	[SerializeField] private bool	_isSelfDestroy = false;
	#endregion inspector_variable

	private bool	_isResuable = false;
	private tk2dSpriteAnimator[]	_animators = null;
	private int _cntAniCompleted = 0;
	private bool _isPlaying		= false;
	
	public bool isPlaying{	get { return _isPlaying; }}

	private void Awake()
	{
		// The handlers are subscribed once here, so each later enable reuses them without adding
		// more.
		_animators = transform.GetComponentsInChildren<tk2dSpriteAnimator>();
		if(_animators != null){
			foreach(tk2dSpriteAnimator anim in _animators){
				anim.AnimationCompleted += AnimationCompleteDelegate;
			}
		}
	}

	private void OnEnable()
	{
		if(_animators == null)
			return;

		_cntAniCompleted	= 0;
		_isPlaying		= true;

		foreach(tk2dSpriteAnimator anim in _animators){
			anim.Play(anim.DefaultClip);
		}
	}

	public void	MakeResusable()
	{
		_isSelfDestroy 		= false;
		_isResuable = true;
	}

	/// <summary>
	/// Checks every clip in each animator's library, not only the default clip, and stops at the
	/// first Loop clip.
	/// </summary>
	public bool	IsLoopAnimation()
	{
		bool isLoop =false;

		foreach(tk2dSpriteAnimator anim in _animators){
			if(isLoop == true)
				break;
			tk2dSpriteAnimation	lib = anim.Library;
			if(lib.clips != null)
			{
				foreach (tk2dSpriteAnimationClip	clip in lib.clips)
				{
					if(clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop)
					{
						isLoop = true;
						break;
					}
				}
			}
		}
		
		return isLoop;
	}

	public void AnimationCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
		_cntAniCompleted++;
		// This counts events, not distinct animators: with 3 animators, the third completion event
		// ends playback.
		if(_cntAniCompleted >= _animators.Length)
		{
			_isPlaying	= false;

			if(_isResuable == false)
			{
				if(_isSelfDestroy)
				{
					Destroy(gameObject);
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
		}
    }
}
