/*
 * Runs the roulette result sequence. It fills the spinning slots with filler gifts and the real
 * gift, plays the animator until its watcher reports completion, and after a delay opens the
 * result popup and calls the caller's callback once. Init must run before any play: it creates the
 * watcher and records the slot groups' starting visibility, which ResetRouletteSlotStates restores
 * later.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_RouletteResultList : CachingMonoBehaviour
{
	[SerializeField] Animator _aniRoulettePlay = null;

	[SerializeField] GameObject _goAnim_Slots = null; // 플레이 시 사용하는 리스트
	[SerializeField] GameObject _goStart_Slots = null; // 준비 및 완료 상태에서 사용하는 리스트

	[SerializeField] List<UI_RouletteSlot> _dummyItemSlotList = null;
	[SerializeField] UI_RouletteSlot _rewardItemSlot = null;
	[SerializeField] UI_RouletteResultPopup _uiRouletteRewardPopup = null;

	/// <summary>
	/// Starting active states of the two slot groups, recorded in Init.
	/// </summary>
	bool _bInitRouletteAniSlotListActive = false;
	bool _bInitRouletteStartSlotActive = true;

	EffectAnimWatcher _animWatcher = null;
	Info_Roulette.RouletteGift_Master _recvGiftMaster = null;
	/// <summary>
	/// Set while the roulette animation is playing, and cleared when the animator is turned off.
	/// </summary>
	bool _isPlayingRoulette = false;

	/// <summary>
	/// Seconds to wait after the animation finishes before showing the result and calling back.
	/// </summary>
	[SerializeField] float _aniPlayDoneDelay = 2.5f;

	public void Init()
	{
		_animWatcher = EffectAnimWatcher.Create(_aniRoulettePlay.gameObject);
		// The slot groups' current visibility becomes the state that resets return to.
		_bInitRouletteAniSlotListActive = _goAnim_Slots.activeSelf;
		_bInitRouletteStartSlotActive = _goStart_Slots.activeSelf;

		setAniRoulettePlayDisable();

		if(_uiRouletteRewardPopup != null)
		{
			_uiRouletteRewardPopup.Init();
		}
	}

	protected override void OnDestroy()
	{
		_aniRoulettePlay = null;

		_goAnim_Slots = null;
		_goStart_Slots = null;

		_dummyItemSlotList = null;
		_rewardItemSlot = null;
		_uiRouletteRewardPopup = null;

		_animWatcher = null;
		_recvGiftMaster = null;

		_fnRoulettePlayDone = null;

		base.OnDestroy();
	}

	void OnDisable()
	{
		// Disabling drops the received gift. If that happens during the delay, the popup is
		// skipped, but the callback still runs.
		_recvGiftMaster = null;
	}

	public bool ESCCloseEvent()
	{
		// Returns true only when a result popup exists and it handled the close itself.
		return _uiRouletteRewardPopup == null ? false : _uiRouletteRewardPopup.ESCCloseEvent();
	}

	void setAniRoulettePlayDisable()
	{
		_isPlayingRoulette = false;
		// Rebind returns the animator to its default pose before it is disabled, so the next play
		// starts from the beginning.
		_aniRoulettePlay.Rebind();
		_aniRoulettePlay.enabled = false;
	}

	public void ResetRouletteSlotStates()
	{
		_recvGiftMaster = null;

		_goAnim_Slots.SetActive(_bInitRouletteAniSlotListActive);
		_goStart_Slots.SetActive(_bInitRouletteStartSlotActive);
	}

	void setRandomList(List<Info_Roulette.RouletteGift_Master> lstDummyData, Info_Roulette.RouletteGift_Master rewardData)
	{
		using (var dummyItem_enumerator = _dummyItemSlotList.GetEnumerator())
		using (var dummyData_enumerator = lstDummyData.GetEnumerator())
		{
			// Slots and filler gifts are paired until either one runs out. Extra slots keep
			// whatever data they had before.
			while (dummyItem_enumerator.MoveNext() && dummyData_enumerator.MoveNext())
			{
				var dummyItem = dummyItem_enumerator.Current;
				var dummyData = dummyData_enumerator.Current;

				dummyItem.SetData(dummyData, true);
			}
		}

		_rewardItemSlot.SetData(rewardData, true);
		// The filler list is cleared through Util after use.
		Util.ListDeleteAll(ref lstDummyData);
	}

	public void Recv_Rpy_Roulette_Gift_Play(int iGiftPID, FuncRoulettePlayDone func)
	{
		if (_dummyItemSlotList != null)
		{
			List<Info_Roulette.RouletteGift_Master> lstDummyData =
				MonoSingleton<Info_Manager>.instance.Roulette.GetGiftListForRouletteResult(_dummyItemSlotList.Count, iGiftPID, out _recvGiftMaster);
			setRandomList(lstDummyData, _recvGiftMaster);
			Debug.LogFormat("Recv_Rpy_Roulette_Gift_Play: Gift - itemPID({0}), Qty({1})", _recvGiftMaster.iItemPID, _recvGiftMaster.iRewardQty);
		}

		playRoulette(func);
	}

	FuncRoulettePlayDone _fnRoulettePlayDone = null;
	public delegate void FuncRoulettePlayDone();

	void playRoulette(FuncRoulettePlayDone func)
	{
		// Only one callback is held at a time. It is cleared after it runs.
		_fnRoulettePlayDone = func;
		_isPlayingRoulette = true;

		_aniRoulettePlay.enabled = true;
		_animWatcher.CheckStart(onRoulettePlayDone);
	}

	void onRoulettePlayDone(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		// The watcher's completion only starts the delay. The cancellation flag isn't checked, so
		// the same delayed step follows either way.
		Invoke("ink_onRoulettePlayDone", _aniPlayDoneDelay);
	}

	void ink_onRoulettePlayDone()
	{
		// The animator is reset before the popup opens and the callback runs.
		setAniRoulettePlayDisable();

		if (_uiRouletteRewardPopup != null && _recvGiftMaster != null)
		{
			_uiRouletteRewardPopup.Open(_recvGiftMaster);
		}

		if (_fnRoulettePlayDone != null)
		{
			_fnRoulettePlayDone();
			_fnRoulettePlayDone = null;
		}
	}
}
