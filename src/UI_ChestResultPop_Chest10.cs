/*
 * Shows a multi-reward chest result as a set of flippable slots, one per effect anchor. Init
 * builds the slots once, and SetData shuffles the pack and fills them in order. Slots report flips
 * back through IsAllFlip and CheckSummonStone, and when every slot is flipped the result main's
 * button group is shown and the animation flag is cleared. FlipAllCard flips the slots one after
 * another from a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_ChestResultPop_Chest10 : UI_ChestResultPop_ChestBase
{
	[SerializeField] GameObject		btnAllGO;
	[SerializeField] GameObject		aniGO;
	[SerializeField] UI_ChestResult_RewardSlot _prefab;

	[SerializeField] List<Transform>		lstEffect;
	List<UI_ChestResult_RewardSlot>			lstRewardSlot = new List<UI_ChestResult_RewardSlot>();

	Coroutine routine;

	public override void Init()
	{
		CreateSlotList();

		base.Init();
	}

	void CreateSlotList()
	{
		// Slots are built only on the first Init, one per anchor in lstEffect, so the number of
		// anchors caps how many rewards can be shown.
		if (lstRewardSlot.Count == 0)
		{
			foreach (var effectTR in lstEffect)
			{
				var go = GameObject.Instantiate(_prefab.cachingGO) as GameObject;
				Transform trans = go.transform;
				trans.SetParent(effectTR);
				trans.localPosition = Vector3.zero;
				trans.localScale = Vector3.one;
				lstRewardSlot.Add(go.GetComponent<UI_ChestResult_RewardSlot>());
			}
			
			// The template is hidden after cloning so it is never shown as an extra slot.
			_prefab.SetActive(false);
		}

	}

	protected override void OnDestroy()
	{
		btnAllGO  = null;
		aniGO	  = null;
		_prefab   = null;

		Util.ListDeleteAll(lstEffect);
		Util.ListDeleteAll(lstRewardSlot);

		base.OnDestroy();
	}

	protected override bool SetData(RewardItemDataPack dataPack)
	{
		IsFromSummonStone(false);

		// The pack is shuffled in place before the slots are filled, so reward order on screen
		// differs from the pack's order.
		dataPack.Shuffle();

		int slotIndex = 0;
		foreach (var slot in lstRewardSlot)
		{
			// Slots past the pack's count are not filled and keep whatever they showed before.
			if (dataPack.Count > slotIndex)
			{
				slot.SetSlotData(this, dataPack[slotIndex]);
			}
			slotIndex++;
		}

		btnAllGO.SetActive(true);
		
		bAniPlay = true;

		return true;
	}

	public override void OnClosePopup()
	{
		base.OnClosePopup();
	}

	void OnEnable()
	{
		EffectAnimWatcher awatcher = EffectAnimWatcher.Create(aniGO, 0f);
		awatcher.CheckStart(onRewardAniPlayeDone);
	}

	public bool IsAllFlip()
	{
		// True only when no slot is unflipped. Then the flip-all button is hidden, the shared
		// buttons appear and the animation flag is cleared.
		bool bFlip = lstRewardSlot.FindIndex(item => !item.isFlip) == -1;

		if (bFlip)
		{
			btnAllGO.SetActive(false);
			_uiResultMain.SetBtnGroupActive(true);
			bAniPlay = false;
		}
		return bFlip;
	}

	public void FlipAllCard()
	{
		routine = StartCoroutine(PlayFlipAllCardAni());
	}

	IEnumerator PlayFlipAllCardAni()
	{
		var itr = lstRewardSlot.GetEnumerator();
		while (itr.MoveNext())
		{
			itr.Current.OnFlip();

			// Each flip waits 0.05 seconds before the next, so ten slots finish about 0.45 seconds
			// after the first flip.
			yield return new WaitForSeconds(0.05f);
		}

		base.StopCoroutine(routine);
	}

	/// <summary>
	/// 소환석이 포함된 뽑기인지 처리하는 함수이다.
	/// 결과창에서 모든 카드가 뒤집힌 이후에 표시가 되려면 UI_ChestResultPop_Chest10.IsAllFlip() 에서 체크를 해야한다.
	/// </summary>
	public void CheckSummonStone()
	{
		// Only flipped slots count, so the summon-stone label appears as cards are revealed and
		// never before.
		int iIndex = lstRewardSlot.FindIndex(item => item.isFlip && item.IsFromCard_SummonStoen() );
		IsFromSummonStone(iIndex != -1);
	}

	void onRewardAniPlayeDone(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		// Unlike the single view, bAniPlay is not cleared here. It stays true until every card is
		// flipped.
		if (!bPlayCanceledByDisable)
		{
			NotifyAllRewardItemVisible();
		}
	}
}
