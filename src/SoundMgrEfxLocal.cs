/*
 * Plays and pools one-shot FX and UI sounds, and loads clips by pid in the background at one clip
 * per fixed-update step. playOnce takes a SoundPlayOnce from the unused queue or creates one, adds
 * it to the FX or UI playing list and plays it. When it finishes, its callback moves it back to
 * the unused queue. An FX marked exclusive fades every other playing sound down to its volume
 * times _exclusiveVolumeRate and fires the start callback. When that FX finishes, the other sounds
 * fade back in and the done callback may fire. Create must be used, since it runs init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SoundMgrEfxLocal : CachingMonoBehaviour
{
	//---------------------------------------------
	private Queue<int>			_queLocalLoading = new Queue<int>();
	/// <summary>
	/// Loaded clips keyed by pid; only co_LoadLocalClips adds entries and GetRuntimeSound reads
	/// them.
	/// </summary>
	private Dictionary<int, Info_Sound.Runtime_Audio>
								_dicClipLocal	= new Dictionary<int, Info_Sound.Runtime_Audio>();
										
	/// <summary>
	/// A playing sound sits in the UI or the FX list until onPlayDone removes it and queues it in
	/// _lstUnused for reuse.
	/// </summary>
	private List<SoundPlayOnce>	_lstPlayingUI	= new List<SoundPlayOnce>();					
	private List<SoundPlayOnce>	_lstPlayingFX	= new List<SoundPlayOnce>();					

	private Queue<SoundPlayOnce>
								_lstUnused		= new Queue<SoundPlayOnce>();
		
	//-- Exclusive Sound.
	private SoundPlayOnce		_exclusiveSound	= null;
	/// <summary>
	/// While this is non-null, every other sound is held at its normal volume times
	/// _exclusiveVolumeRate.
	/// </summary>
	public SoundPlayOnce		exclusiveSound	{ get { return _exclusiveSound; } }

	public delegate void OnExclusiveSoundPlay();
	
	private OnExclusiveSoundPlay				_funcExcSoundPlayStart = null;
	private OnExclusiveSoundPlay				_funcExcSoundPlayDone = null;
	/// <summary>
	/// Decides whether RestoreFromExclusiveSound calls the done callback; it is reset to true after
	/// each restore.
	/// </summary>
	private bool								_isNotifyExcSoundPlayDone = true;

	
	//--param.
	private float								_volumeFX = 1f;
	private float								_volumeUI = 1f;	

	private float								_fadeInSpeed = 1f;
	private float								_fadeOutSpeed = 1f;
	/// <summary>
	/// Ducking multiplier: with _volumeFX 0.8 and a rate of 0.5, a ducked FX plays at 0.4.
	/// </summary>
	private float								_exclusiveVolumeRate = 1f;
		
	/// <summary>
	/// Keeps EnqueueLocalLoading from starting a second loader coroutine while one is still
	/// draining the queue.
	/// </summary>
	private bool								_isLoadingCoroutineRun = false;
	
	//---------------------------------------------
	
	public static SoundMgrEfxLocal Create(
		Transform trParent,
		float volFX, float volUI,
		float fadeInSpeed, float fadeOutSpeed, float excVolRate,
		OnExclusiveSoundPlay funcStart, OnExclusiveSoundPlay funcDone)
	{
		// The new object is parented under trParent with an identity local transform, so pooled
		// sounds created under it sit at that parent's position.
		GameObject goParent = new GameObject("__SoundPlayEfxLocal__");
		SoundMgrEfxLocal sm = goParent.AddComponent<SoundMgrEfxLocal>();
		Transform tr = sm.cachingTR;
		tr.parent = trParent;
		tr.localPosition = Vector3.zero;
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;

		sm.init(volFX, volUI, fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone);
		
		return sm;
	}
	
	private void init(
		float volFX, float volUI,
		float fadeInSpeed, float fadeOutSpeed, float excVolRate,
		OnExclusiveSoundPlay funcStart, OnExclusiveSoundPlay funcDone)
	{
		_volumeFX = volFX;
		_volumeUI = volUI;
		_fadeInSpeed = fadeInSpeed;
		_fadeOutSpeed = fadeOutSpeed;
		_exclusiveVolumeRate = excVolRate;
		_funcExcSoundPlayStart = funcStart;
		_funcExcSoundPlayDone = funcDone;
	}

	/// <summary>
	/// Loads one pid per fixed-update wait to spread the cost across frames. A pid that is already
	/// cached is skipped. The flag clears only once the queue is empty.
	/// </summary>
	private IEnumerator co_LoadLocalClips()
	{
		_isLoadingCoroutineRun = true;
		
		while(	_queLocalLoading.Count > 0 )
		{
			int pid = _queLocalLoading.Dequeue();
			if( !_dicClipLocal.ContainsKey(pid) )
			{
				Info_Sound.Runtime_Audio audio = 
					MonoSingleton<Info_Manager>.instance.Sound.LoadAudioClip(pid);
				_dicClipLocal.Add(pid, audio);
			}
			yield return new WaitForFixedUpdate();
		}
		_isLoadingCoroutineRun = false;
	}
	
	/// <summary>
	/// Drops pending pids and clears the flag so that the next EnqueueLocalLoading starts a fresh
	/// loader.
	/// </summary>
	private void OnDisable()
	{
		_queLocalLoading.Clear();
		_isLoadingCoroutineRun = false;
	}
	
	public void ForceDestroy()
	{
		Destroy(cachingGO);
	}
	
	protected override void OnDestroy()
	{
		_queLocalLoading.Clear();
		_queLocalLoading = null;

		_dicClipLocal.Clear();
		_dicClipLocal = null;

		_lstPlayingUI.Clear();
		_lstPlayingUI = null;
		_lstPlayingFX.Clear();
		_lstPlayingFX = null;
		
		_lstUnused.Clear();
		_lstUnused = null;

		_exclusiveSound = null;
		
		_funcExcSoundPlayStart = null;
		_funcExcSoundPlayDone = null;
		
		base.OnDestroy();
	}
	
	/// <summary>
	/// A pid that is already loaded or already waiting is ignored, so requesting pid 5 twice before
	/// it loads queues it once.
	/// </summary>
	public void EnqueueLocalLoading(int pid)
	{
		if(!_dicClipLocal.ContainsKey(pid) && !_queLocalLoading.Contains(pid))
		{
			_queLocalLoading.Enqueue(pid);
			if(!_isLoadingCoroutineRun)
			{
				StartCoroutine(co_LoadLocalClips());
			}
		}
	}
	
	/// <summary>
	/// Returns false until the loader has reached this pid.
	/// </summary>
	public bool GetRuntimeSound(int pid, out Info_Sound.Runtime_Audio audio)
	{
		return _dicClipLocal.TryGetValue(pid, out audio);
	}
	
	/// <summary>
	/// Plays on the caller's own AudioSource, outside the pool and the playing lists. Its volume is
	/// ducked only at start: 0.8 × 1 × 0.5 gives 0.4 while an exclusive sound plays. Later volume
	/// changes and restores do not reach it.
	/// </summary>
	public void PlayNcFX(GameObject goNc, AudioClip clip, int priority, bool bLoop, float fVolume, float fPitch)
	{
		AudioSource audioSource = goNc.GetComponent<AudioSource>();
		if(audioSource == null)
			audioSource = goNc.AddComponent<AudioSource>();
		
		float finalVolume = _volumeFX * fVolume;
		if(_exclusiveSound != null)
		{
			//-- Exclusive Sound是发动报告的情况下消减volume.
			finalVolume *= _exclusiveVolumeRate;
		}			
		
		audioSource.clip = clip;
		audioSource.priority = priority;
		audioSource.loop = bLoop;
		audioSource.volume = finalVolume;
		audioSource.pitch = fPitch;
		audioSource.playOnAwake = false;
		
		audioSource.Play();
	}

	public SoundPlayOnce PlayFX(int pid, Info_Sound.Runtime_Audio audio,
		bool isExclusiveSound, bool isNotifyExcSoundPlayDone,
		Transform tr, bool bIgnoreTimeScale)
	{
		return PlayFX(pid, audio, isExclusiveSound, isNotifyExcSoundPlayDone, tr.position, bIgnoreTimeScale);
	}
	
	public SoundPlayOnce PlayFX(int pid, Info_Sound.Runtime_Audio audio, 
		bool isExclusiveSound, bool isNotifyExcSoundPlayDone,
		Vector3 pos, bool bIgnoreTimeScale)
	{
		return PlayFX(pid, audio, isExclusiveSound, isNotifyExcSoundPlayDone, ref pos, bIgnoreTimeScale);
	}
	
	/// <summary>
	/// A non-exclusive FX starts ducked if an exclusive sound is active, while an exclusive FX
	/// starts at full volume. bIgnoreTimeScale selects FX_ETC, whose pitch ignores time scale, over
	/// FX_BATTLE.
	/// </summary>
	public SoundPlayOnce PlayFX(int pid, Info_Sound.Runtime_Audio audio, 
		bool isExclusiveSound, bool isNotifyExcSoundPlayDone, 
		ref Vector3 pos, bool bIgnoreTimeScale)
	{
		float vol = _volumeFX;
		
		if(!isExclusiveSound && _exclusiveSound != null)
		{
			//-- Exclusive Sound是发动报告的情况下消减volume.
			vol *= _exclusiveVolumeRate;
		}			
		
		SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND kind =  bIgnoreTimeScale ?
			SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.FX_ETC : SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.FX_BATTLE ;
		
		SoundPlayOnce spo = playOnce(kind, pid, audio, vol,
			ref pos, ref _lstPlayingFX, OnPlayDoneFX);
		
		//-- Exclusive Sound인 경우 Exclusive 상황(현재 UI가 Exclusive Sound임) 돌입 여부 판단.
		if(spo != null && isExclusiveSound)
		{
			bool bDoVolumeDownSoundPlay = false;
			
			// A new exclusive sound replaces the current one. The old one is dropped to the ducked
			// volume like the rest, and since the others are already faded down, the start
			// callback and fade are not repeated.
			if(_exclusiveSound != null)
			{
				bDoVolumeDownSoundPlay = true;
				
				float vol2 = getPlayOnceSoundVolume(_exclusiveSound.soundKind) * _exclusiveVolumeRate;
				_exclusiveSound.ChangeVolume(vol2);

				_exclusiveSound = null;
				
				//-- 직전 Notify() 가 Cancel 된 상황.
				if(!_isNotifyExcSoundPlayDone)
				{
					isNotifyExcSoundPlayDone = false;
				}
			}
			
			_exclusiveSound = spo;			
			_isNotifyExcSoundPlayDone = isNotifyExcSoundPlayDone;	
			Debug.LogFormat("------------ PlayFX() {0} is ExclusiveSound!", _exclusiveSound.name);
			
			if(!bDoVolumeDownSoundPlay)
			{
				volumeDownSoundPlay();
			}
		}
		
		return spo;
	}

	/// <summary>
	/// Stops only the first match. ForceStop reports completion, which removes the entry from
	/// _lstPlayingFX during the loop, so the loop must break at once.
	/// </summary>
	public void StopPlayFX(int pid)
	{
		for(int i = 0; i < _lstPlayingFX.Count; ++i)
		{
			if(_lstPlayingFX[i].soundPID == pid)
			{
				_lstPlayingFX[i].ForceStop(true);
				break;  //-- Stop() 关在刷下 for() 就不行
			}
		}
	}
	
	/// <summary>
	/// 재생중인지 확인.
	/// 필요하면 isNotifyExcSoundPlayDone 값을 변경해줌.
	/// </summary>
	/// <returns></returns>
	/// <param name="pid"></param>
	/// <param name="bExclusiveSound"></param>
	/// <param name="isNotifyExcSoundPlayDone"></param>
	public bool IsPlayingFX(int pid, bool bExclusiveSound = false, bool isNotifyExcSoundPlayDone = false)
	{
		bool bFind = false;
		foreach(SoundPlayOnce spo in _lstPlayingFX)
		{
			if(spo.soundPID == pid)
			{
				bFind = true;
				if(bExclusiveSound && !isNotifyExcSoundPlayDone)
				{
					//-- 생성, 종료 시 Notify() 처리하는 flag 인데,
					//   직전 Notify() 가 Cancel 된 상황.
					if(spo == _exclusiveSound)
					{
						_isNotifyExcSoundPlayDone = false;
					}
				}
				break;
			}
		}
		return bFind;
	}
	
	/// <summary>
	/// UI sounds are never exclusive and start at the plain UI volume, without ducking, even while
	/// an exclusive FX plays.
	/// </summary>
	public void PlayUI(int pid, Info_Sound.Runtime_Audio audio)
	{
		Vector3 pos = Vector3.zero;
		SoundPlayOnce spo = playOnce(SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.UI, pid, audio, _volumeUI,
			ref pos, ref _lstPlayingUI, OnPlayDoneUI);
	}
	
	private SoundPlayOnce getUnusedSoundPlay()
	{
		SoundPlayOnce spo = null;
		if( _lstUnused.Count > 0)
		{
			spo = _lstUnused.Dequeue();
		}
		else
		{
			spo = SoundPlayOnce.Create(cachingTR);
		}
		return spo;
	}
	
	/// <summary>
	/// Null or invalid audio returns null without touching the pool. The sound is listed before
	/// Play, because a failed Play reports completion at once, and that report must find it in the
	/// list to return it to the pool.
	/// </summary>
	private SoundPlayOnce playOnce(
		SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND kind,
		int pid, Info_Sound.Runtime_Audio audio,
		float volume, 
		ref Vector3 pos, ref List<SoundPlayOnce> lstPlaying, SoundPlayOnce.OnPlayDoneDelegate func)
	{
		SoundPlayOnce spo = null;
		if(audio != null && audio.IsValid() )
		{
			spo = getUnusedSoundPlay();
			if( spo != null)
			{
				lstPlaying.Add(spo);
				spo.Play(kind, pid, audio, volume, ref pos, func);
				// Battle FX pitch is matched to the current time scale at start.
				if(kind == SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.FX_BATTLE)
				{
					spo.NotifyTimeScaleChanged(TimeUtil.timeScale);
				}
			}				
		}
		return spo;
	}
	
	private void OnPlayDoneUI(SoundPlayOnce spo)
	{
		onPlayDone(_lstPlayingUI, spo);
	}
	
	private void OnPlayDoneFX(SoundPlayOnce spo)
	{
		onPlayDone(_lstPlayingFX, spo);
	}
	
	/// <summary>
	/// Remove returns false for a sound not in the list, which keeps a sound from being queued for
	/// reuse twice.
	/// </summary>
	private void onPlayDone(List<SoundPlayOnce> list, SoundPlayOnce spo)
	{
		if(list.Remove(spo))
		{
			_lstUnused.Enqueue(spo);
		}
		
		//-- Exclusive Sound인 경우, 체크.
		if(_exclusiveSound == spo)
		{
			RestoreFromExclusiveSound();
		}
	}
	
	public bool IsMute()
	{
		return (_volumeFX <= 0f && _volumeUI <= 0f);
	}
	
	public void SetVolume(float volFX, float volUI)
	{
		SetVolumeFX(volFX);
		SetVolumeUI(volUI);
	}

	public void SetVolumeFX(float vol)
	{
		_volumeFX = vol;
		
		setVolumeAllSoundPlayOnce(_lstPlayingFX, vol);
	}
	
	public void SetVolumeUI(float vol)
	{
		_volumeUI = vol;
		
		setVolumeAllSoundPlayOnce(_lstPlayingUI, vol);
	}

	/// <summary>
	/// Unknown maps to 0.
	/// </summary>
	private float getPlayOnceSoundVolume(SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND kind)
	{
		float vol = 0f;
		
		switch(kind)
		{
		case SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.FX_BATTLE:
		case SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.FX_ETC:
			vol = _volumeFX;
			break;
			
		case SoundPlayOnce.E_PLAY_ONCE_SOUND_KIND.UI:
			vol = _volumeUI;
			break;
		}
		
		return vol;
	}
	
	/// <summary>
	/// The exclusive sound receives the plain volume and every other sound receives the ducked one;
	/// with vol 1 and a rate of 0.3, the others get 0.3.
	/// </summary>
	private void setVolumeAllSoundPlayOnce(List<SoundPlayOnce> list, float vol)
	{
		float vol2 = vol;
		
		if(_exclusiveSound != null)
		{
			//-- Exclusive Sound是发动报告的情况下消减volume.
			vol *= _exclusiveVolumeRate;
		}			

		foreach(SoundPlayOnce spo in list)
		{
			if(spo == _exclusiveSound)
			{
				spo.ChangeVolume(vol2);
			}
			else
			{
				spo.ChangeVolume(vol);
			}
		}
	}
	
	/// <summary>
	/// 發動报告到Exclusive Sound的Queue時，安排各種設置。
	/// </summary>
	private void volumeDownSoundPlay()
	{
		// Entering exclusive mode: the start callback runs first, then both lists fade down to
		// their own volume times the rate.
		if(_funcExcSoundPlayStart != null)
		{
			_funcExcSoundPlayStart();
		}
		
		volumeDownPlayOnceSound(_lstPlayingFX, _volumeFX);
		volumeDownPlayOnceSound(_lstPlayingUI, _volumeUI);
	}

	/// <summary>
	/// Exclusive Sound가 끝났으면 원래대로 돌아가기.
	/// </summary>
	private void RestoreFromExclusiveSound()
	{
		if(_exclusiveSound == null)
		{
			return;
		}

		Debug.LogFormat("------------ ExclusiveSound {0} is Play Done!", _exclusiveSound.name);
				
		// The flag is read before it is reset, so a notification cancelled for this sound still
		// suppresses the callback once.
		bool bNotify = _isNotifyExcSoundPlayDone;
		_exclusiveSound = null;
		_isNotifyExcSoundPlayDone = true; //-- Stop, Release 안하는 중지경로가 있으므로 초기화!!

		if(bNotify && _funcExcSoundPlayDone != null)
		{
			_funcExcSoundPlayDone();
		}
		
		volumeRestorePlayOnceSound(_lstPlayingFX, _volumeFX);
		volumeRestorePlayOnceSound(_lstPlayingUI, _volumeUI);
	}
		
	/// <summary>
	/// Fades toward vol times the rate at _fadeOutSpeed without stopping; the exclusive sound is
	/// left alone.
	/// </summary>
	private void volumeDownPlayOnceSound(List<SoundPlayOnce> list, float vol)
	{
		if(list.Count > 0)
		{
			vol *= _exclusiveVolumeRate;
			foreach(SoundPlayOnce spo in list)
			{
				if(spo != _exclusiveSound)
				{
					spo.SetVolumeFadeOut(vol, _fadeOutSpeed, false);
				}
			}
		}
	}
	
	/// <summary>
	/// Fades from each sound's current volume back to vol at _fadeInSpeed.
	/// </summary>
	private void volumeRestorePlayOnceSound(List<SoundPlayOnce> list, float vol)
	{
		if(list.Count > 0)
		{
			foreach(SoundPlayOnce spo in list)
			{
				if(spo != _exclusiveSound)
				{
					spo.SetVolumeFadeIn(vol, _fadeInSpeed);
				}
			}
		}
	}
	
	/// <summary>
	/// Each sound decides for itself; only FX_BATTLE ones change pitch.
	/// </summary>
	public void NotifyTimeScaleChanged(float fTimeScale)
	{
		if(null != _lstPlayingFX)
		{
			foreach(SoundPlayOnce spo in _lstPlayingFX)
			{
				spo.NotifyTimeScaleChanged(fTimeScale);
			}
		}
	}
	
	/// <summary>
	/// 시네마틱 배틀크라이 효과 강제 종료.
	/// </summary>
	public void OnCineBattleCryEfxForceQuit()
	{
		// Runs backwards because each ForceStop removes its sound from the list through the done
		// callback.
		if(null != _lstPlayingFX)
		{		
			for(int i = _lstPlayingFX.Count-1; i >= 0; --i)
			{
				_lstPlayingFX[i].ForceStop(true);
			}
		}
	}
}
