/*
 * Wraps a SpriteDataPack so a character component can play, pause, stop and query sprite
 * animations. It keeps the type of the last accepted animation in _currPlayInfo, and every
 * "current" and SortOf query reads that type. InitBase must run first: it stores the pack and
 * passes this component to Anim_SetListener, and until then most calls do nothing or return false
 * or 0. OnAnimationComplete and the empty OnAniEvent_ hooks are public entry points for completion
 * and event notices, which subclasses override. Update pumps the pack's animation events each
 * frame, LateUpdate recomputes ground culling, and OnDestroy destroys the pack.
 */
using UnityEngine;

public class SpriteChar : CachingMonoBehaviour
{
	/// <summary>
	/// Holds only the current animation type; since it is a struct, Get_CurrPlayInfo hands out a
	/// copy and callers cannot change the stored value through it.
	/// </summary>
	public struct PLAY_ANI_INFO
	{
		public SpriteAniName.E_TYPE aniType;

		public void Set(SpriteAniName.E_TYPE eAniName)
		{
			aniType = eAniName;
		}
	}

	protected int _charPID;

	/// <summary>
	/// Receives completion callbacks and decides whether animation events may be processed; while
	/// it is null, OnAnimationComplete forwards nothing and IsEnableAniEventProcess returns false.
	/// </summary>
	protected ICharAniCtrl _charAniCtrl;

	protected SpriteDataPack _spriteDataPack;

	/// <summary>
	/// Changes only when Ani_Play succeeds or Ani_PlayForCineBattleCryReady runs, and Stop or Pause
	/// leave it as is, so it can still name a clip that has already ended.
	/// </summary>
	private PLAY_ANI_INFO _currPlayInfo;

	/// <summary>
	/// These hooks run before the pack null check in their callers, so they fire even when no pack
	/// is attached.
	/// </summary>
	protected virtual void OnAniPlay()
	{
	}

	protected virtual void OnAniPause()
	{
	}

	protected virtual void OnAniResume()
	{
	}

	protected virtual void OnAniStop()
	{
	}

	/// <summary>
	/// Marks BattleCryCine as current while the pack actually plays Idle without crossfade; the
	/// guard keeps a repeat call from restarting Idle.
	/// </summary>
	protected void Ani_PlayForCineBattleCryReady()
	{
		if (_currPlayInfo.aniType != SpriteAniName.E_TYPE.BattleCryCine)
		{
			_currPlayInfo.Set(SpriteAniName.E_TYPE.BattleCryCine);
			_spriteDataPack.Anim_Play(SpriteAniName.E_TYPE.Idle, false, false);
		}
	}

	/// <summary>
	/// The recorded type changes only when the pack accepts the clip, so a failed play keeps the
	/// old one: after Walk, a rejected Dead leaves Ani_GetCurrentAniType at Walk. OnAniPlay fires
	/// even when the result is false.
	/// </summary>
	public virtual bool Ani_Play(SpriteAniName.E_TYPE eAniName, bool bCrossFade = true, bool isDamageOrHitPieceMotion = false, bool bCallFromCineBattleCryEfxStart = false)
	{
		OnAniPlay();
		if (_spriteDataPack == null)
		{
			return false;
		}
		bool flag = _spriteDataPack.Anim_Play(eAniName, bCrossFade, isDamageOrHitPieceMotion);
		if (flag)
		{
			_currPlayInfo.Set(eAniName);
		}
		return flag;
	}

	/// <summary>
	/// Plays with no crossfade and with the damage or hit piece-motion flag set.
	/// </summary>
	public bool Ani_PlayDamageOrHitPieceMotion(SpriteAniName.E_TYPE eAniName)
	{
		return Ani_Play(eAniName, false, true);
	}

	/// <summary>
	/// Prefers Dead and falls back to Dead_LieDown as a piece motion when Dead is not a valid clip;
	/// with no pack, Ani_IsValidClip is false and the fallback play also returns false.
	/// </summary>
	public bool Ani_PlayDeadMotion()
	{
		SpriteAniName.E_TYPE eAniName = SpriteAniName.E_TYPE.Dead;
		bool bPieceMotion = false;
		if (!Ani_IsValidClip(eAniName))
		{
			eAniName = SpriteAniName.E_TYPE.Dead_LieDown;
			bPieceMotion = true;
		}
		return Ani_PlayDeadMotion(eAniName, bPieceMotion);
	}

	/// <summary>
	/// Only on a successful play is the ground cull normalized Y reset to 0.
	/// </summary>
	private bool Ani_PlayDeadMotion(SpriteAniName.E_TYPE eAniName, bool bPieceMotion)
	{
		bool flag = Ani_Play(eAniName, false, bPieceMotion);
		if (flag)
		{
			SetGroundCullNormalizedY(0f);
		}
		return flag;
	}

	/// <summary>
	/// Unlike Ani_PlayDeadMotion(), the next two methods skip the clip validity check and force one
	/// motion.
	/// </summary>
	public bool Ani_PlayDead()
	{
		return Ani_PlayDeadMotion(SpriteAniName.E_TYPE.Dead, false);
	}

	public bool Ani_PlayDeadLieDown()
	{
		return Ani_PlayDeadMotion(SpriteAniName.E_TYPE.Dead_LieDown, true);
	}

	public bool Ani_PlayIdle()
	{
		return Ani_Play(SpriteAniName.E_TYPE.Idle);
	}

	public bool Ani_PlayWalk()
	{
		return Ani_Play(SpriteAniName.E_TYPE.Walk);
	}

	/// <summary>
	/// Social and BattleCry start without crossfade; the other shortcuts here use the crossfade
	/// default of true.
	/// </summary>
	public bool Ani_PlaySocial()
	{
		return Ani_Play(SpriteAniName.E_TYPE.Social, false);
	}

	public bool Ani_PlayBattleCryStart()
	{
		return Ani_Play(SpriteAniName.E_TYPE.BattleCry, false);
	}

	public bool Ani_PlayCastStart()
	{
		return Ani_Play(SpriteAniName.E_TYPE.Cast_Start);
	}

	public bool Ani_PlayCastLoop()
	{
		return Ani_Play(SpriteAniName.E_TYPE.Cast_Loop);
	}

	public bool Ani_PlayCardSpawn()
	{
		return Ani_Play(SpriteAniName.E_TYPE.CardSpawn);
	}

	public void Ani_Pause()
	{
		OnAniPause();
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Anim_Pause();
		}
	}

	public void Ani_Resume()
	{
		OnAniResume();
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Anim_Resume();
		}
	}

	public void Ani_Stop()
	{
		OnAniStop();
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Anim_Stop();
		}
	}

	/// <summary>
	/// Fires the same OnAniStop hook as Ani_Stop, then also resets the frame.
	/// </summary>
	public void Ani_StopAndResetFrame()
	{
		OnAniStop();
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Anim_StopAndResetFrame();
		}
	}

	public void Ani_SetPlaySpeed(float fMoveSpeedRate)
	{
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Anim_SetSpeed(fMoveSpeedRate);
		}
	}

	public void Ani_ResetPlaySpeed()
	{
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Anim_ResetSpeed();
		}
	}

	public void Ani_SetTimedPause(float timePaused)
	{
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Anim_SetTimedPause(timePaused);
		}
	}

	public bool Ani_IsValidClip(SpriteAniName.E_TYPE eAniName)
	{
		return _spriteDataPack != null && _spriteDataPack.Anim_IsValid(eAniName);
	}

	public bool Ani_IsCurrentName(SpriteAniName.E_TYPE eAniName)
	{
		return _currPlayInfo.aniType == eAniName;
	}

	public bool Ani_IsPlaying()
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPlaying;
	}

	/// <summary>
	/// Checks both that the pack is playing and that the recorded type matches, because the
	/// recorded type outlives the clip.
	/// </summary>
	public bool Ani_IsPlaying(SpriteAniName.E_TYPE eAniName)
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPlaying && Ani_IsCurrentName(eAniName);
	}

	/// <summary>
	/// Each SortOf query uses the same pattern: it classifies the recorded type with SpriteAniName,
	/// and only while the pack reports that it is playing.
	/// </summary>
	public bool Ani_IsPlayingSortOfMove()
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfMove(_currPlayInfo.aniType);
	}

	public bool Ani_IsPlayingSortOfSkill()
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfSkill(_currPlayInfo.aniType);
	}

	public bool Ani_IsPlayingSortOfAttackOrSkill()
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfAttackOrSkill(_currPlayInfo.aniType);
	}

	public bool Ani_IsPlayingSortOfCasting()
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfCasting(_currPlayInfo.aniType);
	}

	public bool Ani_IsPlayingSortOfBattleCry()
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfBattleCry(_currPlayInfo.aniType);
	}

	public bool Ani_IsPlayingSortOfDamage()
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfDamage(_currPlayInfo.aniType);
	}

	public bool Ani_IsPlayingSortOfDead()
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPlaying && SpriteAniName.IsSortOfDead(_currPlayInfo.aniType);
	}

	public bool Ani_IsLinkedMotionPlaying()
	{
		return _spriteDataPack != null && _spriteDataPack.Ani_IsLinkedMotionPlaying();
	}

	/// <summary>
	/// Returns 0 when no pack is attached.
	/// </summary>
	public float Ani_PlayLinkedMotionEnd()
	{
		return (_spriteDataPack != null) ? _spriteDataPack.Ani_PlayLinkedMotionEnd() : 0f;
	}

	public bool Ani_IsPaused()
	{
		return _spriteDataPack != null && _spriteDataPack.isAniPaused;
	}

	public SpriteAniName.E_TYPE Ani_GetCurrentAniType()
	{
		return _currPlayInfo.aniType;
	}

	/// <summary>
	/// The time getters return 0 without a pack, which callers cannot tell apart from a zero-length
	/// time.
	/// </summary>
	public float Ani_GetSkillFadeOutEndTime(bool bAddLoopTime)
	{
		return (_spriteDataPack != null) ? _spriteDataPack.Anim_GetSkillFadeOutEndTime(bAddLoopTime) : 0f;
	}

	public float Ani_GetClipTotalTimeSecond()
	{
		return (_spriteDataPack != null) ? _spriteDataPack.Anim_GetTotalTime() : 0f;
	}

	public float Ani_GetClipTotalTimeSecond(SpriteAniName.E_TYPE aniType)
	{
		return (_spriteDataPack != null) ? _spriteDataPack.Anim_GetTotalTime(aniType) : 0f;
	}

	public float Ani_GetClipRemainTimeSecond()
	{
		return (_spriteDataPack != null) ? _spriteDataPack.Anim_GetRemainTime() : 0f;
	}

	/// <summary>
	/// The base allows every completion; overrides return false to stop it reaching _charAniCtrl.
	/// </summary>
	protected virtual bool PrecheckOnAnimCompleted(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled)
	{
		return true;
	}

	/// <summary>
	/// Both the precheck and the controller get the recorded type, i.e. the last accepted
	/// animation, together with the cancel flag.
	/// </summary>
	public void OnAnimationComplete(bool bPlayCancel)
	{
		if (PrecheckOnAnimCompleted(_currPlayInfo.aniType, bPlayCancel) && _charAniCtrl != null)
		{
			_charAniCtrl.OnAnimationComplete(_currPlayInfo.aniType, bPlayCancel);
		}
	}

	public PLAY_ANI_INFO Get_CurrPlayInfo()
	{
		return _currPlayInfo;
	}

	public virtual void OnAniEvent_CharShakeX(int dx, float lifetime)
	{
	}

	public virtual void OnAniEvent_CameraShakeY(int dy, float lifetime)
	{
	}

	public virtual void OnAniEvent_CameraShakeXY(int dxy, float lifetime)
	{
	}

	public virtual void OnAniEvent_FlashBack()
	{
	}

	public virtual void OnAniEvent_SoundUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound)
	{
	}

	public virtual void OnAniEvent_SoundBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound)
	{
	}

	public virtual void OnAniEvent_SoundBattleSkill(int pidUnit, int idxSkill, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound)
	{
	}

	public virtual void OnAniEvent_SoundBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound)
	{
	}

	public virtual void OnAniEvent_SoundFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound)
	{
	}

	public virtual void OnAniEvent_AttackNormal(float attackLocalPosX, float attackLocalPosY)
	{
	}

	public virtual void OnAniEvent_AttackBattleCry(float attackLocalPosX, float attackLocalPosY)
	{
	}

	public virtual void OnAniEvent_AttackSkill(int idSkill, float attackLocalPosX, float attackLocalPosY)
	{
	}

	public virtual void OnAniEvent_SummonerSpawn()
	{
	}

	public bool IsEnableAniEventProcess()
	{
		return _charAniCtrl != null && _charAniCtrl.IsEnableAniEventProcess();
	}

	public SpriteAniName.E_TYPE currentAniNameType
	{
		get
		{
			return _currPlayInfo.aniType;
		}
	}

	protected virtual void OnInitBase()
	{
	}

	/// <summary>
	/// A null sdp leaves the component inert: no listener is set and OnInitBase is not called.
	/// </summary>
	protected void InitBase(int iPID, SpriteDataPack sdp)
	{
		_charPID = iPID;
		_spriteDataPack = sdp;
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Anim_SetListener(this);
			OnInitBase();
		}
	}

	/// <summary>
	/// Clears the controller before destroying the pack, and nulls the field so later calls take
	/// the null paths.
	/// </summary>
	protected override void OnDestroy()
	{
		_charAniCtrl = null;
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Destroy();
			_spriteDataPack = null;
		}
		base.OnDestroy();
	}

	private void Update()
	{
		if (_spriteDataPack != null)
		{
			_spriteDataPack.Anim_UpdateEvent();
		}
	}

	private void LateUpdate()
	{
		OnLateUpdate();
	}

	/// <summary>
	/// Overrides should call base, or ground culling stops being recomputed each frame.
	/// </summary>
	protected virtual void OnLateUpdate()
	{
		CalcGroundCullY();
	}

	/// <summary>
	/// The base version does nothing; subclasses use the offset to apply culling.
	/// </summary>
	protected virtual void CalcGroundCullY(float fGroundCullOffsetY)
	{
	}

	/// <summary>
	/// Calls the virtual overload only when the pack reports an offset through
	/// GetGroundCullOffsetY.
	/// </summary>
	protected void CalcGroundCullY()
	{
		if (_spriteDataPack != null)
		{
			float fGroundCullOffsetY;
			if (_spriteDataPack.GetGroundCullOffsetY(out fGroundCullOffsetY))
			{
				CalcGroundCullY(fGroundCullOffsetY);
			}
		}
	}

	protected void SetGroundCullNormalizedY(float cullY)
	{
		if (_spriteDataPack != null)
		{
			_spriteDataPack.SetGroundCullNormalizedY(cullY);
		}
	}

	public void SetZombieMode(bool bZombie)
	{
		if (_spriteDataPack != null)
		{
			_spriteDataPack.SetZombieMode(bZombie);
		}
	}

	public void SpriteColorSet(Color color)
	{
		if (_spriteDataPack != null)
		{
			// Passes a local copy by ref, so any change the pack makes to it does not reach the
			// caller.
			_spriteDataPack.SetSpriteColor(ref color);
		}
	}

	public void AdditiveColorSet(Color color)
	{
		if (_spriteDataPack != null)
		{
			_spriteDataPack.SetAdditiveColor(ref color);
		}
	}

	public virtual void SetRendererSortingOrder(int sortOrder)
	{
		if (_spriteDataPack != null)
		{
			_spriteDataPack.SetRendererSortingOrder(sortOrder);
		}
	}

	/// <summary>
	/// Each sound helper plays through the SoundManager singleton, positioned at cachingTR.
	/// </summary>
	protected void Sound_PlayFxUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound)
	{
		MonoSingleton<SoundManager>.instance.PlayFxUnit(eType, efxFixedPID, bExclusiveSound, cachingTR);
	}

	protected void Sound_PlayFxBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound)
	{
		MonoSingleton<SoundManager>.instance.PlayFxBattleAtk(eType, efxFixedPID, bExclusiveSound, cachingTR);
	}

	protected void Sound_PlayFxBattleSkill(int pidUnit, int idxSkill, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound)
	{
		MonoSingleton<SoundManager>.instance.PlayFxBattleSkill(pidUnit, idxSkill, eSubType, bExclusiveSound, cachingTR);
	}

	protected void Sound_PlayFxBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound)
	{
		MonoSingleton<SoundManager>.instance.PlayFxBattleHit(eType, efxFixedPID, bExclusiveSound, cachingTR);
	}

	protected void Sound_PlayFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound)
	{
		MonoSingleton<SoundManager>.instance.PlayFxEtc(eType, bExclusiveSound, cachingTR);
	}
}
