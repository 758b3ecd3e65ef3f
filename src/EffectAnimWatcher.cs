/*
 * Reports when an effect has finished playing. Create attaches or reuses a watcher, and Init wraps
 * every non-looping Animation, Animator, Effect2D_Animation, ParticleSystem, NcEffectAniBehaviour
 * and NcEffectBehaviour on the object and its children in a checker. If there is nothing to watch
 * and no time limit, the watcher is removed and null is returned. CheckStart polls the checkers
 * each frame in a coroutine while an optional Invoke runs a timeout. Whichever finishes first
 * cancels the other and calls onPlayDone, which fires the callback once with false or deactivates
 * the object if no callback is set. Disabling mid-play fires the callback with true.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 이펙트 재생이 끝났는지 체크하는 컴포넌트
/// </summary>
public class EffectAnimWatcher : CachingMonoBehaviour
{
	#region [멤버 변수들]
	/// <summary>
	/// Time limit in seconds; 0 or less means no timeout.
	/// </summary>
	private float _playTimeLimit = 0f;
	/// <summary>
	/// Cleared before each call so the callback fires at most once per start.
	/// </summary>
	private PlayDoneDelegate _funcOnPlayDone = null;
	private List<AnimChecker> _animCheckers = new List<AnimChecker>();
	/// <summary>
	/// Indices into _animCheckers for parts still playing. Each index is removed when its part
	/// reports done, and an empty list ends the wait.
	/// </summary>
	private List<int> _playingIndices = new List<int>();
	#endregion

	#region [내부에서만 쓰이는 이펙트 애니별 체크용 클래스]
	/// <summary>
	/// Wraps one component behind IChecker, so the watcher can ask any supported type whether it
	/// loops and whether it is done.
	/// </summary>
	private class AnimChecker
	{
		private interface IChecker
		{
			System.Boolean IsLoopAnimation();
			System.Boolean IsPlayDone();
			System.Boolean IsCompNull();
		}

		#region [명시적으로 전개해 둔 제네릭...아 툴이 1.6인지라 제네릭 기능을 다 못 쓰네..-_-;]
		private class Checker<T> where T : Component
		{
			protected T _aniComp = null;

			protected Checker(T comp)
			{
				this._aniComp = comp;
				// OnInit runs from the base constructor, so a subclass override runs before the
				// subclass constructor body.
				this.OnInit();
			}

			protected virtual void OnInit()	{}

			public Boolean IsCompNull()
			{
				return this._aniComp == null;
			}
		}
		#endregion

		#region [Animation (대상 .. Animation, Legacy animation)]
		private class Checker_Animation : Checker<UnityEngine.Animation>, IChecker
		{
			public Checker_Animation(UnityEngine.Animation anim) : base(anim)
			{}

			public System.Boolean IsLoopAnimation()
			{
				// Only WrapMode.Loop counts as looping.
				return (this._aniComp.wrapMode == WrapMode.Loop);
			}

			public System.Boolean IsPlayDone()
			{
				return !(this._aniComp.isPlaying);
			}

			Boolean IChecker.IsCompNull()
			{
				return IsCompNull();
			}
		}
		#endregion

		#region [Animator (대상 .. Animation GameObject)]
		private class Checker_Animator : Checker<UnityEngine.Animator>, IChecker
		{
			public Checker_Animator(UnityEngine.Animator anim) : base(anim)
			{}

			public System.Boolean IsLoopAnimation()
			{
				System.Boolean bIsLoop = false;
				Int32 cntLayer = this._aniComp.layerCount;
				UnityEngine.AnimatorStateInfo animInfo;
				// The animator counts as looping if the current state of any layer loops.
				for (Int32 idxLayer = 0; idxLayer < cntLayer; idxLayer++)
				{
					animInfo = this._aniComp.GetCurrentAnimatorStateInfo(idxLayer);
					if (animInfo.loop)
					{
						bIsLoop = true;
						break;
					}
				}

				return bIsLoop;
			}

			public System.Boolean IsPlayDone()
			{
				Int32 cntLayer = this._aniComp.layerCount;
				Int32 cntDone = 0;
				// Done only when every layer's current state is non-looping and has reached
				// normalizedTime 1. With two layers at 1.2 and 0.6, cntDone is 1, so it is not
				// done. With zero layers, 0 equals 0 and it is done at once.
				for (Int32 idxLayer = 0; idxLayer < cntLayer; idxLayer++)
				{
					UnityEngine.AnimatorStateInfo animInfo = this._aniComp.GetCurrentAnimatorStateInfo(idxLayer);
					if (!animInfo.loop && (animInfo.normalizedTime >= 1f))
					{
						cntDone += 1;
					}
				}
				return (cntLayer == cntDone);
			}

			Boolean IChecker.IsCompNull()
			{
				return IsCompNull();
			}
		}
		#endregion

		#region [Effect2D_Animation (대상 .. 2D Effect .. tk2dSpriteAnimator)]
		private class Checker_Effect2D_Animation : Checker<Effect2D_Animation>, IChecker
		{
			public Checker_Effect2D_Animation(Effect2D_Animation anim) : base(anim)
			{}

			public System.Boolean IsLoopAnimation()
			{
				return this._aniComp.IsLoopAnimation();
			}

			protected override void OnInit()
			{
				// Prepares the 2D animation before it is watched.
				this._aniComp.MakeResusable();
			}

			public System.Boolean IsPlayDone()
			{
				return !(this._aniComp.isPlaying);
			}

			Boolean IChecker.IsCompNull()
			{
				return IsCompNull();
			}
		}
		#endregion

		#region [UnityEngine.ParticleSystem]
		private class Checker_ParticleSystem : Checker<ParticleSystem>, IChecker
		{
			public Checker_ParticleSystem(ParticleSystem ps) : base(ps)
			{}

			public System.Boolean IsLoopAnimation()
			{
				return this._aniComp.loop;
			}

			public System.Boolean IsPlayDone()
			{
				return !(this._aniComp.isPlaying);
			}

			Boolean IChecker.IsCompNull()
			{
				return IsCompNull();
			}
		}
		#endregion

		#region [NcEffectAniBehaviour]
		private class Checker_NcEffectAni : Checker<NcEffectAniBehaviour>, IChecker
		{
			public Checker_NcEffectAni(NcEffectAniBehaviour ncEfxAni) : base(ncEfxAni)
			{}

			public System.Boolean IsLoopAnimation()
			{
				// Only the NcUvAnimation subtype can report looping, through m_bRepeat. Every
				// other NcEffectAniBehaviour is treated as non-looping.
				NcUvAnimation ncUvAni = (this._aniComp as NcUvAnimation);
				if (null != ncUvAni)
				{
					return ncUvAni.m_bRepeat;
				}
				return false;
			}

			public System.Boolean IsPlayDone()
			{
				return this._aniComp.IsEndAnimation();
			}

			Boolean IChecker.IsCompNull()
			{
				return IsCompNull();
			}
		}
		#endregion

		#region [NcEffectBehaviour]
		private class Checker_NcEffect : Checker<NcEffectBehaviour>, IChecker
		{
			public Checker_NcEffect(NcEffectBehaviour ncEfx) : base(ncEfx)
			{}

			public System.Boolean IsLoopAnimation()
			{
				// NcEffectBehaviour에는 Loop 처리 기능이 없다!
				// NcEfx_Loop 컴포넌트를 보면 거시기 무시기하게 루프를 구현하니
				// 그런식으로 사용하셈~
				return false;
			}

			// NcEffectBehaviour에서는 0이면 완료!
			public System.Boolean IsPlayDone()
			{
				return (this._aniComp.GetAnimationState() == 0);
			}

			Boolean IChecker.IsCompNull()
			{
				return IsCompNull();
			}
		}
		#endregion

		private IChecker _checker = null;
		
		private AnimChecker(UnityEngine.Animation anim)
		{
			this._checker = new Checker_Animation(anim);
		}

		private AnimChecker(UnityEngine.Animator ani)
		{
			this._checker = new Checker_Animator(ani);
		}

		private AnimChecker(Effect2D_Animation anim2D)
		{
			this._checker = new Checker_Effect2D_Animation(anim2D);
		}

		private AnimChecker(UnityEngine.ParticleSystem ps)
		{
			this._checker = new Checker_ParticleSystem(ps);
		}

		private AnimChecker(NcEffectAniBehaviour nca)
		{
			this._checker = new Checker_NcEffectAni(nca);
		}

		private AnimChecker(NcEffectBehaviour nc)
		{
			this._checker = new Checker_NcEffect(nc);
		}

		#region [Static 함수들]
		public static void GatherAnimComponents(GameObject goEffect, ref List<AnimChecker> listChecker)
		{
			// Components are gathered type by type in this order, and inactive children are
			// included.
			GatherAnimComponents<UnityEngine.Animation>(goEffect, ref listChecker);
			GatherAnimComponents<UnityEngine.Animator>(goEffect, ref listChecker);
			GatherAnimComponents<Effect2D_Animation>(goEffect, ref listChecker);
			GatherAnimComponents<UnityEngine.ParticleSystem>(goEffect, ref listChecker);

			// 프로젝트 386에서 사용되는 놈들!
			GatherAnimComponents<NcEffectAniBehaviour>(goEffect, ref listChecker);
			GatherAnimComponents<NcEffectBehaviour>(goEffect, ref listChecker);
		}

		private static void GatherAnimComponents<T>(GameObject goEffect, ref List<AnimChecker> listChecker) where T : Component
		{
			AddCompsToList<T>(goEffect.GetComponents<T>(), ref listChecker);
			// GetComponentsInChildren also returns the root's own components, so those get a
			// second checker that gives the same answer.
			AddCompsToList<T>(goEffect.GetComponentsInChildren<T>(true), ref listChecker);
		}

		private static void AddCompsToList<T>(T[] comps, ref List<AnimChecker> listChecker) where T : Component
		{
			if (null != comps)
			{
				System.Collections.IEnumerator en = comps.GetEnumerator(); // 중복체크 방지용 코드..ㅠㅠ
				while ( en.MoveNext() )
				{
					AnimChecker animChecker = AnimChecker.Create(en.Current as T);
					if (null != animChecker)
					{
						// Looping parts never report done, so they are not waited on. Only the
						// time limit or a force stop ends an effect made only of them.
						if (!animChecker.IsLoopAnimation())
						{
							listChecker.Add(animChecker);
						}
						else
						{
							animChecker = null; // 루프 체크 대상은 버려요!
						}
					}
				}
			}
		}

		public static AnimChecker Create(Component comp)
		{
			// The first matching type wins, and an unsupported component yields null.
			UnityEngine.Animation anim = (comp as UnityEngine.Animation);
			if (null != anim)
			{
				return new AnimChecker(anim);
			}

			UnityEngine.Animator ani = (comp as UnityEngine.Animator);
			if (null != ani)
			{
				return new AnimChecker(ani);
			}

			Effect2D_Animation anim2D = (comp as Effect2D_Animation);
			if (null != anim2D)
			{
				return new AnimChecker(anim2D);
			}

			UnityEngine.ParticleSystem ps = (comp as UnityEngine.ParticleSystem);
			if (null != ps)
			{
				return new AnimChecker(ps);
			}
			
			// 프로젝트 386에서 사용되는 놈들!
			NcEffectAniBehaviour ncEfxAni = (comp as NcEffectAniBehaviour);
			if (null != ncEfxAni)
			{
				return new AnimChecker(ncEfxAni);
			}

			NcEffectBehaviour ncEfx = (comp as NcEffectBehaviour);
			if (null != ncEfx)
			{
				return new AnimChecker(ncEfx);
			}

			return null;
		}
		#endregion

		public Boolean IsLoopAnimation()
		{
			return this._checker.IsLoopAnimation();
		}

		public System.Boolean IsPlayDone()
		{
			// A component that is gone counts as finished, so removing a part cannot stall the
			// wait.
			return (this._checker.IsCompNull()) || (this._checker.IsPlayDone());
		}
	}
	/// <summary>
	/// bPlayCanceledByDisable is true only when the effect was switched off before it finished.
	/// </summary>
	public delegate void PlayDoneDelegate(EffectAnimWatcher playDoneWatcher, Boolean bPlayCanceledByDisable);
	#endregion

	#region [MonoBehaviour 전개]
	public static EffectAnimWatcher Create(GameObject goEffect, Single playTimeLimit = 0f)
	{
		EffectAnimWatcher efxAniWatcher = goEffect.GetComponent<EffectAnimWatcher>();
		if (null == efxAniWatcher)
		{
			efxAniWatcher = goEffect.AddComponent<EffectAnimWatcher>();
		}

		// On failure the watcher component is destroyed and null is returned, so callers must
		// check the result.
		if (!efxAniWatcher.Init(goEffect, playTimeLimit))
		{
			Destroy(efxAniWatcher);
			efxAniWatcher = null;
		}

		return efxAniWatcher;
	}

	private System.Boolean Init(GameObject goEffect, Single playTimeLimit)
	{
		// Checkers are appended to the existing list.
		AnimChecker.GatherAnimComponents(goEffect, ref this._animCheckers);
		this._playTimeLimit = playTimeLimit;

		// Example: an effect with only a looping particle system and a limit of 0 returns false.
		return ( (this._animCheckers.Count > 0) || (0f < this._playTimeLimit) );
	}

	protected override void OnDestroy()
	{
		this._animCheckers = null;
		this._playingIndices = null;
		this._funcOnPlayDone = null;

		base.OnDestroy();
	}

	private void OnDisable()
	{
		// 플레이 중이었던 놈이 강제로 꺼지는 경우에 대한...방어로직..
		if (null != this._funcOnPlayDone)
		{
			SR_SceneManager sceneMgr = MonoSingleton<SR_SceneManager>.instance;
			// The scene manager must exist and not be loading, and something must still be
			// playing. The callback is cleared either way, so a later start needs a new callback.
			if ( (null != sceneMgr) && !sceneMgr.IsSceneLoading && (null != this._playingIndices) && (0 < this._playingIndices.Count) )
			{
				// 만약 Scene이 변환되서 꺼진게 아니고 강제로 Stop시킨 경우가 아니라면..콜백을 호출 & null 입력
				this._funcOnPlayDone(this, true);
			}
			this._funcOnPlayDone = null;
		}
		this._playingIndices.Clear();
	}

	private void OnApplicationQuit()
	{
		// Dropping the callback keeps the disable during shutdown from reporting a cancel.
		this._funcOnPlayDone = null;
	}
	#endregion

	public void NotifyForceStop()
	{
		// Clearing the callback first means the next OnDisable reports no cancellation. The
		// timeout Invoke and the polling coroutine are both stopped.
		this._playingIndices.Clear();
		this._funcOnPlayDone = null;

		CancelInvoke();
		StopAllCoroutines();
	}

	/// <summary>
	/// 체크 시작!
	/// </summary>
	/// <param name="playDoneRecvFunc">플레이 완료시 콜백 함수</param>
	public void CheckStart(PlayDoneDelegate playDoneRecvFunc)
	{
		this._funcOnPlayDone = playDoneRecvFunc;
		this.checkStart();
	}

	public void Restart()
	{
		// The callback is held aside while the object is deactivated so OnDisable does not report
		// a cancel. It is then restored and checking restarts.
		PlayDoneDelegate funcOnPlayDone = this._funcOnPlayDone;
		this._funcOnPlayDone = null;

		SetActive(false);

		this._funcOnPlayDone = funcOnPlayDone;

		this.checkStart();
	}

	private void checkStart()
	{
		SetActive(true);
		// Coroutines cannot start while inactive in the hierarchy, for example under an inactive
		// parent, so checking is abandoned here.
		if (!activeInHierarchy)
		{
			Debug.LogWarning("Effect GameObject is NOT activeInHierarchy! EfxAnimWatcher cannot checkStart!");
			return;
		}

		if (0f < this._playTimeLimit)
		{
			// Any pending timeout is dropped so a restart gets a full new limit.
			CancelInvoke("iv_forcePlayDoneByTimeLimit");
			Invoke("iv_forcePlayDoneByTimeLimit", this._playTimeLimit);
		}

		this._playingIndices.Clear();
		// With no checkers, only the timeout can end the wait.
		if ((null != this._animCheckers) && (0 < this._animCheckers.Count))
		{
			Int32 cntChecker = this._animCheckers.Count;
			for (Int32 idx = 0; idx < cntChecker; idx++)
			{
				this._playingIndices.Add(idx);
			}
			StartCoroutine( co_checkPlayDone() );
		}
	}

	private IEnumerator co_checkPlayDone()
	{
		do
		{
			// Waits one frame first so the components have started before they are polled.
			yield return null;

			Int32 cntPlaying = this._playingIndices.Count;
			// Walking backwards keeps RemoveAt from shifting entries not yet checked. For [0,1,2]
			// with 2 and 0 done, 2 is removed first and 0 is still at position 0.
			for (Int32 iter = cntPlaying - 1; 0 <= iter; iter--)
			{
				Int32 idx = this._playingIndices[iter];
				if (this._animCheckers[idx].IsPlayDone())
				{
					this._playingIndices.RemoveAt(iter);
				}
			}
		} while (0 < this._playingIndices.Count);

		// CancelInvoke with no name cancels every Invoke on this component, including the timeout.
		CancelInvoke(); // Time Limit 에 대한 Invoke는 취소!!!
		onPlayDone();
	}

	private void iv_forcePlayDoneByTimeLimit()
	{
		// Stops the polling coroutine so completion is not reported twice.
		StopAllCoroutines(); // CheckPlayDone에 대한 코루틴은 취소!!!
		onPlayDone();
	}

	private void onPlayDone()
	{
		if (null != this._funcOnPlayDone)
		{
			// The callback is cleared before it is called, so a disable or restart triggered
			// inside it does not fire it again.
			PlayDoneDelegate funcOnPlayDone = this._funcOnPlayDone;
			this._funcOnPlayDone = null;
			funcOnPlayDone(this, false);
		}
		else
		{
			SetActive(false);
		}
	}
}
