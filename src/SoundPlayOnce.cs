/*
 * Plays pooled one-shot sounds. Play records kind and pid and plays once without loop or fade. A
 * coroutine then polls until the source stops and reports through the delegate, which the owner
 * uses to recycle the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 일회성 소리 재생 처리.
/// </summary>
public class SoundPlayOnce : SoundPlay
{
	/// <summary>
	/// Only FX_BATTLE pitch follows time scale.
	/// </summary>
	public enum E_PLAY_ONCE_SOUND_KIND
	{
		Unknown = 0,

		FX_BATTLE,
		FX_ETC,
		
		UI
	}
	
	public delegate void OnPlayDoneDelegate(SoundPlayOnce spo);
	
	//--
	private E_PLAY_ONCE_SOUND_KIND		_soundKind = E_PLAY_ONCE_SOUND_KIND.Unknown;
	public E_PLAY_ONCE_SOUND_KIND		soundKind	{ get { return _soundKind;} }
	
	/// <summary>
	/// -1 until the first Play; it keeps the last pid after the sound finishes.
	/// </summary>
	private int							_soundPID = -1;
	public int							soundPID	{ get { return _soundPID;} }
	
	private OnPlayDoneDelegate			_onPlayDone = null;
	
	//--
	public static SoundPlayOnce Create(Transform trParent)
	{
		GameObject goParent = new GameObject("Empty_SoundPlayOnce");
		SoundPlayOnce spo = goParent.AddComponent<SoundPlayOnce>();
		
		spo.Init(trParent);
		
		return spo;
	}

	protected override void OnDestroy()
	{
		_onPlayDone = null;

		base.OnDestroy();
	}
	
	/// <summary>
	/// The delegate is cleared before it is invoked, so several stop paths report only once. With
	/// false it is dropped unreported, leaving the owner's lists unchanged.
	/// </summary>
	protected override void onPlayDone(bool bReportPlayDone = true)
	{
		base.onPlayDone(bReportPlayDone);
		
		if(bReportPlayDone)
		{
			if(_onPlayDone != null)
			{
				OnPlayDoneDelegate dFunc = _onPlayDone;
				_onPlayDone = null;
				dFunc(this);
			}
		}
		else
		{
			_onPlayDone = null;
		}
	}
	
	//--
	public void Play(E_PLAY_ONCE_SOUND_KIND kind, int pid, Info_Sound.Runtime_Audio audio,
		float volume, ref Vector3 pos, OnPlayDoneDelegate func)
	{
		_soundKind = kind;
		_soundPID = pid;
		// On failure the callback is set and fired at once, so the owner still reclaims the
		// object.
		if(!Play(audio, volume, false, false, 1f))
		{
			_onPlayDone = func;
			onPlayDone();
			return;
		}

		// The position is local to the parent transform.
		cachingTR.localPosition = pos;

		_onPlayDone = func;
		// Without a callback nothing watches for the end, so the object stays active after the
		// clip ends.
		if(_onPlayDone != null)
		{
			StartCoroutine( Co_PlayDoneCheck() );
		}
	}
	
	private IEnumerator Co_PlayDoneCheck()
	{
		// Polled once per frame.
		while(_audioSource.isPlaying)
		{
			yield return null;
		}
		
		onPlayDone();
	}
	
	public override void NotifyTimeScaleChanged(float fTimeScale)
	{
		//-- battle fx sound 의 경우 sound시간 감속조절 되어야 한다.
		if(_soundKind == E_PLAY_ONCE_SOUND_KIND.FX_BATTLE)
		{
			base.NotifyTimeScaleChanged(fTimeScale);
		}
	}
}
