/*
 * Popup where the player picks how many of each held EXP item to spend on one card. Opening binds
 * the card to the progress bar, then rebuilds one ItemUseData per gathered item and feeds the
 * scroll panel. Each cell routes its use clicks through the progress bar and reports back after
 * adds, so lower-value picks can be swapped for the one just added. SendUseOk turns the chosen
 * counts into one server request.
 */
using System.Collections.Generic;
using UnityEngine;

// 아이템 강화(사용) Popup
public class UI_Unit_ItemUse : UnitPopupOverBase, IScrollCellDataLinker
{
	/// <summary>
	/// Pairs a held item with the count picked so far; cntUse starts at zero and is changed by the
	/// item cells.
	/// </summary>
	public class ItemUseData
	{
		public readonly Info_Item.HaveItemInfo haveItem;
		public int cntUse;

		public ItemUseData(Info_Item.HaveItemInfo myItem)
		{
			haveItem = myItem;
			cntUse = 0;
		}
		
		public int PID { get { return haveItem.PID; } }
		public int Qty { get { return haveItem.Qty; } }
		public int Consum_Value { get { return haveItem.Consum_Value; } }
	}
	
	[SerializeField] UIScrollPanel Scroll_Item;
	[SerializeField] UI_Unit_CardUseExpItemProgressBar _LevelInfo;

	public UI_Unit_CardUseExpItemProgressBar m_LevelInfo { get { return _LevelInfo; } }

	List<ItemUseData> _lstItemUseData = new List<ItemUseData>();

	protected override void InitEvent ()
	{
		Scroll_Item.InitScrollPanel(this);

		base.InitEvent();
	}
	
	protected override void OnDestroy()
	{
		Scroll_Item = null;
		_LevelInfo = null;
		Util.ListDeleteAll(ref _lstItemUseData);
		
		base.OnDestroy();
	}
	
	public void OpenItemUse(PlayerMyCharInfo myCard)
	{
		OpenEvent();
		
		m_LevelInfo.SetCharInfo(myCard);

		SetHaveItemData();
	}

	public void SetEnableScroll(bool bEnableScroll) {
		Scroll_Item.isEnableScroll = bEnableScroll;
	}
	
	protected override void CloseEvent ()
	{
		Scroll_Item.OnClosePanel();
		
		base.CloseEvent();
	}

	public void SendUseOk() {
		List<SRNet.SValue_UID> lstReq = new List<SRNet.SValue_UID>();
		foreach (ItemUseData useData in _lstItemUseData) {
			// Items left at zero are not sent, and when nothing was picked no request goes out at
			// all.
			if (0 < useData.cntUse) {
				SRNet.SValue_UID	sUID = new SRNet.SValue_UID();
				sUID.iValue				= useData.cntUse;
				sUID.lTarget_UID 		= useData.haveItem.nUID;
				lstReq.Add(sUID);
			}
		}

		if (0 < lstReq.Count) {
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Item_Use_Only_Exp(m_LevelInfo.m_CardInfo.nUID, lstReq);
		}
	}

	void SetHaveItemData()
	{
		_lstItemUseData = new List<ItemUseData>();
		List<Info_Item.HaveItemInfo> lstHaveItem = MonoSingleton<Info_Manager>.instance.Item.GatherAndSortCharExpHaveItems();

		foreach (Info_Item.HaveItemInfo haveItem in lstHaveItem) {
			_lstItemUseData.Add(new ItemUseData(haveItem));
		}
		
		// 스크롤 리스트 갱신.
		int cntItem = _lstItemUseData.Count;
		Scroll_Item.SetData(cntItem, -1, false);
		// Scrolling is turned on only when there are more items than Scroll_Item.lineCellCount.
		SetEnableScroll(cntItem > Scroll_Item.lineCellCount);
	}

	void onAfterAddUseItemDataDone(UI_Inventory_ItemUse.CardInfo cardInfo, ItemUseData useData)
	{
		// 꽉찬 경우 작은 경험치 아이템만 사용되어있으면, 큰 경험치 아이템으로 다 변경.
		if (cardInfo.isEnableAccumExp)
			return;
		
		// Counts list positions in step with the loop. These match scroll cell indexes because
		// SetCellData maps each cell's idxItem to the same list entry.
		int iCellIdx = 0;
		foreach (ItemUseData replaceUseData in _lstItemUseData)
		{
			// 기준 아이템 이상인 경우
			// 낮고 사용된 아이템이 있으면 기준 아이템으로 변경.
			if(replaceUseData != useData
			&& 0 < replaceUseData.cntUse
			&& replaceUseData.Consum_Value < useData.Consum_Value)
			{
				// Asks how many of the lower-value item can be taken back without lowering the
				// level reached. For example, with four used and an answer of 2, two are removed
				// and cntUse drops to 2.
				int cntChangeOk = cardInfo.CalcEnableDecCountIfNotChangeLevel(replaceUseData.Consum_Value, replaceUseData.cntUse);
				if (0 < cntChangeOk)
				{
					cardInfo.DecExpMult(cntChangeOk, replaceUseData.Consum_Value);
					replaceUseData.cntUse -= cntChangeOk;

					// 낮은 아이템 사용 갯수 변경 반영.
					Scroll_Item.RefreshData(iCellIdx);
				}
			}
			
			iCellIdx++;
		}
	}

	#region interface implements;
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Unit_ItemUse_ItemInfo scrollCell = uiCell as UI_Unit_ItemUse_ItemInfo;
		if (scrollCell == null) {
			return;
		}
		
		if (idxItem >= 0 && idxItem < _lstItemUseData.Count) {
			scrollCell.SetData
			(	_lstItemUseData[idxItem]
			,	(uiCellInfo, bClicked, funcUse, funcUseDone)
				=>	m_LevelInfo.UsedItem(uiCellInfo, bClicked, funcUse, funcUseDone)
			,	(cardInfo, useData) => onAfterAddUseItemDataDone(cardInfo, useData)
			);

			return;
		}
	}
	#endregion // interface implements;
}
