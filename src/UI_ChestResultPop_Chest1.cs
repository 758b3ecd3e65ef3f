/*
 * Shows the reward of a single chest opening, as either a card or an item. Only the first entry of
 * the pack is used. It marks itself as animating when enabled and reports to UI_ChestResultPopMain
 * when the reveal animation finishes.
 */
using UnityEngine;

public class UI_ChestResultPop_Chest1 : UI_ChestResultPop_ChestBase
{
	[SerializeField] GameObject	aniGO;
	[SerializeField]  UI_ChestResult_Card		_cardObject;
	[SerializeField]  UI_ChestResult_Item		_itemObject;

	protected override void OnDestroy()
	{
		aniGO		= null;
		_cardObject = null;
		_itemObject = null;

		base.OnDestroy();
	}

	protected override bool SetData(RewardItemDataPack dataList)
	{
		RewardItemData data = dataList[0];
		
		UI_ChestResult_RewardBase slot = null;
		// A card is shown for character rewards and for items that were turned into a card through
		// a summon stone. A plain item uses the item slot.
		_cardObject.SetActive(!data.IsItem || data.bGetCardFromItem);
		_itemObject.SetActive( data.IsItem && !data.bGetCardFromItem);

		if (data.IsItem && !data.bGetCardFromItem)
		{
			slot = _itemObject;
		}
		else
		{
			slot = _cardObject;
		}

		IsFromSummonStone(dataList.ContainFromCard_SummonStone());

		bool bResult = SetSlotData(data,slot);
		return bResult;
	}

	void OnEnable()
	{
		// A watcher on the reveal animation calls back when it ends. bAniPlay stays true until
		// then, and IsResultAniPlay reads it.
		EffectAnimWatcher awatcher = EffectAnimWatcher.Create(aniGO, 0f);
		awatcher.CheckStart(onRewardAniPlayeDone);

		bAniPlay = true;
	}

	void onRewardAniPlayeDone(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		// If the animation stopped because the object was disabled, nothing is reported and
		// bAniPlay stays as it was.
		if (!bPlayCanceledByDisable)
		{
			NotifyAllRewardItemVisible();

			bAniPlay = false;
		}
	}
}
