using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays a sprite's motions on its legacy Animation and keeps the motion clock itself: the clip's
/// loop section and count, its linked follow-up clip, speed, pauses and timed pauses. Each Update
/// fires the clip's events at the listener and reports the end of a motion.
/// </summary>
public class SpriteAnimator
{
	private SpriteInfo _spriteInfo;
	private Animation _anim;
	private SpriteChar _listener;
	private Dictionary<SpriteAniName.E_TYPE, List<string>> _dicMotion = new Dictionary<SpriteAniName.E_TYPE, List<string>>();
	private Dictionary<string, SpriteAniEventClip> _dicEventClip;

	private string _clipName;
	private SpriteAniEventClip _eventClip;
	private float _clipLength;
	private float _time;				// 현재 클립 내 시간.
	private int _cntLoopLeft;			// 루프 구간 남은 반복.
	private bool _isLoopClip;			// 끝없이 도는 클립 (Idle, Walk ...).
	private bool _isLinkedPlaying;
	private bool _playing;
	private bool _paused;
	private float _timedPauseLeft;
	private float _speed = 1f;

	public bool isAniPlaying { get { return _playing; } }
	public bool isAniPaused { get { return _paused || _timedPauseLeft > 0f; } }

	/// <summary>
	/// Null when the sprite has no motion table or no clip of it exists on the Animation.
	/// </summary>
	public static SpriteAnimator CreateSpriteAnimator(SpriteInfo si, SpriteLinker spriteLinker, Animation anim)
	{
		if (si == null || anim == null || si.motionTable == null)
			return null;

		SpriteAnimator sa = new SpriteAnimator();
		sa._spriteInfo = si;
		sa._anim = anim;
		sa._dicEventClip = si.GetSpriteAniEventDic() ?? new Dictionary<string, SpriteAniEventClip>();
		foreach (SpriteInfo.MOTION_DATA motion in si.motionTable)
		{
			if (motion == null || motion.aniNameList == null)
				continue;
			List<string> lstName = motion.aniNameList.FindAll(name => anim.GetClip(name) != null);
			if (lstName.Count > 0)
				sa._dicMotion[motion.motionType] = lstName;
		}
		anim.playAutomatically = false;
		return sa._dicMotion.Count > 0 ? sa : null;
	}

	public void Destroy()
	{
		if (_anim != null)
			_anim.Stop();
		_listener = null;
		_anim = null;
		_spriteInfo = null;
		_eventClip = null;
		_playing = false;
	}

	public void SetAniEventListener(SpriteChar listener)
	{
		_listener = listener;
	}

	public bool IsValid(SpriteAniName.E_TYPE eAniName)
	{
		return _dicMotion.ContainsKey(eAniName);
	}

	/// <summary>
	/// Starts one of the motion's clips (a random one when it has several); false when the sprite
	/// has no such motion. A motion cut off by another reports its end as canceled.
	/// </summary>
	public bool Play(SpriteAniName.E_TYPE eAniName, bool bCrossFade, bool isDamageOrHitPieceMotion)
	{
		List<string> lstName;
		if (_anim == null || !_dicMotion.TryGetValue(eAniName, out lstName))
			return false;

		bool bWasPlaying = _playing && !_isLoopClip;
		startClip(lstName[Random.Range(0, lstName.Count)]);
		_isLinkedPlaying = false;
		if (bWasPlaying && _listener != null && !isDamageOrHitPieceMotion)
			_listener.OnAnimationComplete(true);
		return true;
	}

	private void startClip(string clipName)
	{
		_clipName = clipName;
		AnimationClip clip = _anim.GetClip(clipName);
		_clipLength = clip == null ? 0f : clip.length;
		_isLoopClip = clip != null && (clip.wrapMode == WrapMode.Loop || clip.wrapMode == WrapMode.PingPong);
		_dicEventClip.TryGetValue(clipName, out _eventClip);
		_cntLoopLeft = _eventClip == null ? 0 : _eventClip.PlayStart();
		_time = 0f;
		_playing = true;
		_paused = false;
		_timedPauseLeft = 0f;

		_anim.Play(clipName);
		applyStateSpeed();
	}

	private void applyStateSpeed()
	{
		AnimationState state = (_anim == null || _clipName == null) ? null : _anim[_clipName];
		if (state == null)
			return;
		state.speed = isAniPaused ? 0f : _speed;
		state.time = _time;
	}

	public bool IsLinkedPlaying()
	{
		return _playing && _isLinkedPlaying;
	}

	/// <summary>
	/// Skips the rest of the current clip and its loops to its linked clip; returns how long that
	/// clip runs (0 when there is none, and the motion ends here).
	/// </summary>
	public float PlayLinkedMotionEnd()
	{
		if (!_playing || _eventClip == null || string.IsNullOrEmpty(_eventClip.linkedAniName) || _anim.GetClip(_eventClip.linkedAniName) == null)
		{
			finish(false);
			return 0f;
		}
		startClip(_eventClip.linkedAniName);
		_isLinkedPlaying = true;
		return _clipLength;
	}

	private float adjDirX
	{
		get { return (_anim != null && _anim.transform.lossyScale.x < 0f) ? -1f : 1f; }
	}

	public void Update()
	{
		if (!_playing || _anim == null)
			return;

		if (_timedPauseLeft > 0f)
		{
			_timedPauseLeft -= Time.deltaTime;
			if (_timedPauseLeft > 0f)
				return;
			_timedPauseLeft = 0f;
			applyStateSpeed();
		}
		if (_paused)
			return;

		float prevTime = _time;
		_time += Time.deltaTime * _speed;

		// The loop section repeats while loops are left.
		if (_eventClip != null && _cntLoopLeft > 0 && _eventClip.loopTimeSecE > _eventClip.loopTimeSecS && _time >= _eventClip.loopTimeSecE && prevTime < _eventClip.loopTimeSecE)
		{
			--_cntLoopLeft;
			_time = _eventClip.loopTimeSecS + (_time - _eventClip.loopTimeSecE);
			applyStateSpeed();
		}

		if (_isLoopClip && _clipLength > 0f && _time >= _clipLength)
		{
			_time -= _clipLength;
			applyStateSpeed();
		}

		if (_eventClip != null && _listener != null)
			_eventClip.Update(_listener, Mathf.Min(_time, _clipLength), _isLoopClip, adjDirX);

		if (!_isLoopClip && _time >= _clipLength)
		{
			// A clip with a follow-up goes on into it; the listener hears of the end after that.
			if (!_isLinkedPlaying && _eventClip != null && !string.IsNullOrEmpty(_eventClip.linkedAniName) && _anim.GetClip(_eventClip.linkedAniName) != null)
			{
				startClip(_eventClip.linkedAniName);
				_isLinkedPlaying = true;
			}
			else
			{
				finish(false);
			}
		}
	}

	private void finish(bool bCanceled)
	{
		_playing = false;
		_isLinkedPlaying = false;
		if (_listener != null)
			_listener.OnAnimationComplete(bCanceled);
	}

	public void SetSpeed(float speed)
	{
		_speed = speed;
		applyStateSpeed();
	}

	public void ResetSpeed()
	{
		SetSpeed(1f);
	}

	public void Pause()
	{
		_paused = true;
		applyStateSpeed();
	}

	public void Resume()
	{
		_paused = false;
		applyStateSpeed();
	}

	public void Stop()
	{
		_playing = false;
		_isLinkedPlaying = false;
		if (_anim != null)
			_anim.Stop();
	}

	public void StopAndResetFrame()
	{
		_time = 0f;
		applyStateSpeed();
		Stop();
	}

	// Holds the motion still for a while (a hit stop), then it goes on by itself.
	public void SetTimedPause(float timePaused)
	{
		_timedPauseLeft = Mathf.Max(0f, timePaused);
		applyStateSpeed();
	}

	public void CancelTimedPause()
	{
		_timedPauseLeft = 0f;
		applyStateSpeed();
	}

	private float loopSectionTime
	{
		get
		{
			if (_eventClip == null || _eventClip.loopTimeSecE <= _eventClip.loopTimeSecS)
				return 0f;
			return (_eventClip.loopTimeSecE - _eventClip.loopTimeSecS) * _eventClip.cntLoop;
		}
	}

	/// <summary>
	/// Time from the clip's start at which a skill's fade-out ends (the clip's mark, else its
	/// length), with the loop section's repeats when asked.
	/// </summary>
	public float GetSkillFadeOutEndTime(bool bAddLoopTime)
	{
		float fTime = (_eventClip != null && _eventClip.timeEndOfSkillFadeOut >= 0f) ? _eventClip.timeEndOfSkillFadeOut : _clipLength;
		return bAddLoopTime ? fTime + loopSectionTime : fTime;
	}

	// Running time of the current clip, its loops included.
	public float GetTotalTime()
	{
		return _clipLength + loopSectionTime;
	}

	public float GetTotalTime(SpriteAniName.E_TYPE eAniName)
	{
		List<string> lstName;
		if (_anim == null || !_dicMotion.TryGetValue(eAniName, out lstName))
			return 0f;

		AnimationClip clip = _anim.GetClip(lstName[0]);
		float fTime = clip == null ? 0f : clip.length;
		SpriteAniEventClip eventClip;
		if (_dicEventClip.TryGetValue(lstName[0], out eventClip) && eventClip.loopTimeSecE > eventClip.loopTimeSecS)
			fTime += (eventClip.loopTimeSecE - eventClip.loopTimeSecS) * eventClip.cntLoop;
		return fTime;
	}

	public float GetRemainTime()
	{
		if (!_playing)
			return 0f;
		float fLoopLeft = (_eventClip == null || _eventClip.loopTimeSecE <= _eventClip.loopTimeSecS) ? 0f : (_eventClip.loopTimeSecE - _eventClip.loopTimeSecS) * _cntLoopLeft;
		return Mathf.Max(0f, _clipLength - _time) + fLoopLeft;
	}

	/// <summary>
	/// The cinematic was skipped: the attack events not yet fired go off now and the motion ends.
	/// </summary>
	public void OnCineBattleCryEfxForceQuitByUI()
	{
		if (_eventClip != null && _listener != null)
			_eventClip.UpdateAniEventOnCineBattleCryEfxForceQuitByUI(_listener, _clipLength, adjDirX);
		_time = _clipLength;
		_cntLoopLeft = 0;
		finish(false);
	}
}
