/*
 * Wraps one AudioSource on its own GameObject, which stays inactive until Play. Play activates it,
 * sets the clip and loop, and sets the volume after Runtime_Audio.GetAdjustVolume, either at once
 * or through a fade-in coroutine. The fades change volume by fadeSpeed per second on frame time. A
 * fade-out can end by stopping, clearing the clip and running onPlayDone, which resets pitch and
 * deactivates the object for subclasses to extend.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundPlay : CachingMonoBehaviour
{
	//-- Audio.
	protected AudioSource				_audioSource = null;

	//--
	private Info_Sound.Runtime_Audio	_audioData = null;
	
	//--
	public static SoundPlay Create(Transform trParent)
	{
		GameObject goParent = new GameObject("Emtpy_SoundPlay");
		SoundPlay sp = goParent.AddComponent<SoundPlay>();
		
		sp.Init(trParent);
		
		return sp;
	}

	public bool isPlaying
	{
		// Reads false when no AudioSource exists.
		get { return (_audioSource == null) ? false : _audioSource.isPlaying; }
	}
	
	public AudioClip audioClip
	{
		get { return (_audioSource == null) ? null : _audioSource.clip; }
	}

	protected override void OnDestroy()
	{
		//-- Stop 하면 안댐 Stop 하게 되면 지우는 순서가 꼬여서 에러 난다..

		_audioSource = null;
		_audioData = null;
		
		base.OnDestroy();
	}
	
	/// <summary>
	/// Idle objects stay inactive until Play activates them.
	/// </summary>
	protected void Init(Transform trParent)
	{
		AttachTo(trParent);
		
		_audioSource = cachingGO.AddComponent<AudioSource>();
		SetActive(false);
	}

	public void AttachTo(Transform trParent)
	{
		Transform tr = cachingTR;
		tr.parent = trParent;
		tr.localPosition = Vector3.zero;
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;
	}

	//--
	public bool Play(Info_Sound.Runtime_Audio audio, float volume, bool bLoop, bool bFadeIn, float fadeSpeed)
	{
		// A clip left from an earlier play means fade coroutines may still be running, so they are
		// stopped before new values are set. Returns false without playing when there is no
		// AudioSource or the audio is invalid.
		if(_audioSource == null)
		{
			return false;
		}
			
		if(_audioSource.clip != null)
		{
			//-- 혹시 남아있을 이전 동작 꺼버리기.
			StopAllCoroutines();
		}	
			
		if( !audio.IsValid() )
		{
			return false;
		}
		
		SetActive(true);
		
		_audioData = audio;
		_audioSource.clip = _audioData.clip;
		_audioSource.loop = bLoop;
		volume = _audioData.GetAdjustVolume(volume);

		// A fade-in starts from silence, so the first frame plays at 0.
		if( bFadeIn )
		{
			StartCoroutine(co_FadeIn(0f, volume, fadeSpeed));
		}
		else
		{
			_audioSource.volume = volume;
		}
		
		_audioSource.Play();
		
		return true;
	}
	
	/// <summary>
	/// Applies at once; a fade coroutine still running keeps writing its own values and ends on its
	/// own target.
	/// </summary>
	public void ChangeVolume(float volume)
	{
		if(_audioSource != null && _audioData != null)
		{
			_audioSource.volume = _audioData.GetAdjustVolume(volume);
		}
	}
	
	/// <summary>
	/// Does nothing unless a sound is playing. If the target is not above the current volume, the
	/// loop is skipped and the volume jumps to the target.
	/// </summary>
	public void SetVolumeFadeIn(float targetVolume, float fadeSpeed)
	{
		if(_audioSource == null || !_audioSource.isPlaying || _audioData == null)
		{
			return;
		}

		targetVolume = _audioData.GetAdjustVolume(targetVolume);
		StartCoroutine(co_FadeIn(_audioSource.volume, targetVolume, fadeSpeed));
	}
	
	/// <summary>
	/// At fadeSpeed 1 and 60 frames per second, the volume rises about 0.017 per frame, so 0 to 0.6
	/// takes roughly 0.6 seconds.
	/// </summary>
	private IEnumerator co_FadeIn(float currVolume, float targetVolume, float fadeSpeed)
	{
		while(currVolume < targetVolume)
		{
			_audioSource.volume = currVolume;
			
			yield return null;
			
			currVolume += (fadeSpeed * Time.deltaTime);
		}
		
		_audioSource.volume = targetVolume;
	}
	
	public void SetVolumeFadeOut(float targetVolume, float fadeSpeed, bool bStopFinally = false)
	{
		if(_audioSource == null || !_audioSource.isPlaying || _audioData == null)
		{
			return;
		}

		targetVolume = _audioData.GetAdjustVolume(targetVolume);
		StartCoroutine(co_FadeOut(targetVolume, fadeSpeed, bStopFinally));
	}

	/// <summary>
	/// Waits one frame, then lowers the volume until the next step would reach the target, and
	/// finally sets the target exactly. A current volume already at or below the target is set
	/// straight to it.
	/// </summary>
	private IEnumerator co_FadeOut(float targetVolume, float fadeSpeed, bool bStopFinally)
	{
		float currVolume = _audioSource.volume;
		
		if(currVolume > targetVolume)
		{
			yield return null;
			while(true)
			{
				float nextVolume = currVolume - (fadeSpeed * Time.deltaTime);
				if(nextVolume <= targetVolume)
				{
					break;
				}
				
				currVolume = nextVolume;
				_audioSource.volume = currVolume;
				
				yield return null;
			}
		}
		
		_audioSource.volume = targetVolume;
		if(bStopFinally)
		{
			_audioSource.Stop();
			//-- clip이 null로 간 이후 SoundPlayOnce가 reuse로 되돌아가면 이전의 clip이 되어 버리는 버그가 있어서 강제로 삭제해준다.
			_audioSource.clip = null;
			
			//-- 완전 Finish이므로 Callback 및 정리.
			onPlayDone();
		}
	}
	
	//--
	protected virtual void onPlayDone(bool bReportPlayDone = true)
	{
		NotifyTimeScaleChanged(1f);
		SetActive(false);
	}	
	
	public void ForceStop(bool bReportPlayDone)
	{
		if(_audioSource != null)
		{
			_audioSource.Stop();
			//-- clip이 null로 간 이후 SoundPlayOnce가 reuse로 되돌아가면 이전의 clip이 되어 버리는 버그가 있어서 강제로 삭제해준다.
			_audioSource.clip = null;
		}
			
		// bReportPlayDone is passed on to the override, which decides whether the owner is told.
		onPlayDone(bReportPlayDone);
	}
	
	public virtual void NotifyTimeScaleChanged(float fTimeScale)
	{
		if(_audioSource != null)
		{
			_audioSource.pitch = fTimeScale;
		}
	}
}
