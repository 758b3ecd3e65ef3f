/*
 * Shared base for the chest result views. OpenPopup stores the result main, lets the subclass fill
 * its slots through SetData, and shows the view only when that succeeds. SetSlotData fills one
 * slot: items go to UI_ChestResult_Item and cards to UI_ChestResult_Card, with summon-stone
 * rewards changed into the matching character. The bAniPlay flag, set by subclasses, is exposed as
 * IsPlayAni.
 */
using UnityEngine;
using System;

public abstract class UI_ChestResultPop_ChestBase : CachingMonoBehaviour
{
	
	[SerializeField] Transform		btnGroupTR;

	[SerializeField] GameObject		summonStoneLabelGO;

	protected UI_ChestResultPopMain		_uiResultMain;
	protected bool bAniPlay = false;

	/// <summary>
	/// Anchor under which UI_ChestResultPopMain places its shared button group.
	/// </summary>
	public Transform btnTR	{ get { return btnGroupTR; } }
	public bool IsPlayAni	{ get { return bAniPlay; } }

	protected abstract bool SetData(RewardItemDataPack dataList);
	
	public virtual void Init()
	{
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		_uiResultMain = null;
		btnGroupTR = null;
		summonStoneLabelGO = null;

		base.OnDestroy();
	}

	public void OpenPopup(UI_ChestResultPopMain uiResultMain, RewardItemDataPack dataList)
	{
		_uiResultMain = uiResultMain;

		// If SetData returns false, the view stays hidden but _uiResultMain is still set.
		if (SetData(dataList))
		{
			SetActive(true);
		}
	}

	public virtual void OnClosePopup()
	{
		_uiResultMain = null;

		SetActive(false);
	}

	public bool SetSlotData(RewardItemData data, UI_ChestResult_RewardBase slot)
	{
		if (data == null || slot == null)
		{
			return false;
		}

		// 진짜 아이템
		if (data.IsItem && !data.bGetCardFromItem)
		{
			var itemSlot = (UI_ChestResult_Item)slot;
			
			Info_Item.Master_Item masterItem = null;
			Info_Manager.instance.Item.TryGetItem(data.iPID, out masterItem);
			
			string strIcon = string.Empty;
			// When the shown quantity is larger than the real quantity received, the item text
			// gets a colour tag prefix.
			if(data.iDeltaQty > data.iRealDeltaQty)
				strIcon = "[FF0000]";

			// Rarity values above 2 are passed as true for the item's highlight flag.
			itemSlot.SetRewardItem(data.iPID, data.iDeltaQty, (byte)masterItem.ItemRarityType > 2, data.bGetCardFromItem, strIcon);
			itemSlot.SetCoverTexture(SRCardObject.ECARD_TYPE.ITEM, (byte)masterItem.ItemRarityType);
		}
		// 카드
		else
		{
			int cardPID = data.iPID;
			// Data for a card obtained through a summon stone holds the stone's PID, which is
			// turned into the character PID here.
			if (data.bGetCardFromItem)
			{
				// 소환석으로 인해 변환된 카드라면 소환석PID로 카드PID를 구해온다. 
				Info_Char.Master_Char	masterChar = Info_Manager.instance.Char.GetCharDataBySummonStonePID(data.iPID);
				cardPID = masterChar.PID;
			}

			var cardSlot = (UI_ChestResult_Card)slot;
			// The quantity is passed only for converted cards. A plain card gets 0, which
			// UI_ChestResult_Card shows as a new card.
			cardSlot.SetRewardCard(cardPID, data.byEvolution, data.bGetCardFromItem ? data.iDeltaQty : 0);
			cardSlot.SetCoverTexture(SRCardObject.ECARD_TYPE.CHAR, Info_Manager.instance.Char.GetCharCost(cardPID));
		}
		return true;
	}

	protected void NotifyAllRewardItemVisible()
	{
		if(_uiResultMain != null)
			_uiResultMain.NotifyAllRewardItemVisible();
	}

	/// <summary>
	/// Shows or hides the label that marks a draw containing summon-stone rewards.
	/// </summary>
	protected void IsFromSummonStone(bool bEnable)
	{
		summonStoneLabelGO.SetActive(bEnable);
	}
}
