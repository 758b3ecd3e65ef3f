/*
 * Inventory panel that lists the player's held items for the selected tab in a scroll panel and
 * shows the selected item in a description pane. Tab clicks and server replies rebuild
 * _lstSortedItem through GatherSortedItems and pass its count to the scroll panel. The scroll
 * panel then calls back SetCellData to fill cells and OnSelected to move the selection marker and
 * update the description. After a sell, use or combine reply, only the selected cell is refreshed
 * if the item still has quantity and the description accepted the update; otherwise the whole list
 * is rebuilt with no index preselected.
 */
using UnityEngine;
public class UI_Inventory : PanelBase, IScrollCellDataLinker
{
	//UI 구성 객체 --------------------------------------------------------
	[SerializeField]
	private UI_Inventory_ItemDesc _itemDesc;

	[SerializeField]
	private UIScrollPanel _itemScrollPanel;
	[SerializeField]
	private Transform _trItemSelected;
	[SerializeField]
	private GameObject _goItemSelected;

	//데이터--------------------------------------------------------------
	private EINVEN_BUTTON_TYPE _eInvenButtonType;
	private System.Collections.Generic.List<Info_Item.HaveItemInfo> _lstSortedItem = new System.Collections.Generic.List<Info_Item.HaveItemInfo>();

	/// <summary>
	/// One entry per tab. OnClickTab turns the array index into the tab type, so the inspector
	/// order must follow EINVEN_BUTTON_TYPE.
	/// </summary>
	[SerializeField]
	private BUTTON_DATA[]	_btnData = new BUTTON_DATA[(byte)EINVEN_BUTTON_TYPE.END]; //front버튼 구조체 전역으로 쓰려고 뺌
	private enum EINVEN_BUTTON_TYPE : byte
	{
		ALL_TYPE = 0,
		CONSUME_TYPE,
		EQUIP_TYPE,
		SUMMON_STONE,
		END
	}

	[System.Serializable]
	private struct BUTTON_DATA
	{
		[SerializeField]
		private EINVEN_BUTTON_TYPE btnType;
		[SerializeField]
		private GameObject goButton;
		[SerializeField]
		private GameObject goSelect;
		[SerializeField]
		private UISprite sprBackground;
		[SerializeField]
		private UILabel lblName;

		public void SetActive(bool bActive)
		{
			if (null != goButton)
				goButton.SetActive(bActive);
		}

		public bool IsSame(GameObject goTab)
		{
			return (null != goButton && goButton == goTab);
		}

		/// <summary>
		/// goSelect is toggled only when goButton is assigned, so the selection mark shows just on
		/// the entry whose btnType equals the active tab.
		/// </summary>
		public void SetButtonState(EINVEN_BUTTON_TYPE activeBtnType)
		{
			if (null == goButton)
				return;

			bool bActive = (activeBtnType == btnType);
			goSelect.SetActive(bActive);
		}
	}

	//////////////////////////////////////////////////////////////////////////
	protected override void OnDestroy()
	{
		_lstSortedItem.Clear();

		_itemDesc = null;
		_itemScrollPanel = null;
		_trItemSelected = null;
		_goItemSelected = null;
		_btnData = null;

		base.OnDestroy();
	}

	protected override void Awake()
	{
		base.Awake();

		_itemDesc.InitObjects();

		// Registers this panel as the cell data source and hooks the selection callbacks before
		// any list is set. The marker stays hidden until a cell is selected.
		_itemScrollPanel.InitScrollPanel(this);
		_itemScrollPanel.SetFuncOnSelected(OnSelected);
		_itemScrollPanel.SetFuncOnSelectedCellInvisibled(OnSelectedCellInvisibled);
		_goItemSelected.SetActive(false);

		_eInvenButtonType = EINVEN_BUTTON_TYPE.ALL_TYPE;
	}

	public override void OpenPanel(bool bOnReturn = false)
	{
		base.OpenPanel(bOnReturn);
		_eInvenButtonType = EINVEN_BUTTON_TYPE.ALL_TYPE;
		SetButtonState();
		SetItemList(0);
	}

	protected override void CloseEvent()
	{
		// Moves the marker back under the scroll panel at its origin, undoing the reparenting onto
		// a cell done in OnSelected.
		_trItemSelected.parent = _itemScrollPanel.cachedTransform;
		_trItemSelected.localPosition = Vector3.zero;
		
		_itemScrollPanel.OnClosePanel();

		_itemDesc.OnClosePanel();

		base.CloseEvent();
	}

	public override void ESCCloseEvent()
	{
		// ESC first closes an open description popup; the panel itself closes only when no popup
		// was closed.
		if (_itemDesc.CloseDescPopup() == false)
			base.ESCCloseEvent();
	}

	//////////////////////////////////////////////////////////////////////////


	private void GatherSortedItems()
	{
		_lstSortedItem.Clear();
		var infoItem = Info_Manager.instance.Item;
		switch(_eInvenButtonType)
		{
			case EINVEN_BUTTON_TYPE.ALL_TYPE:
				infoItem.GatherAndSortHaveItemsAll(ref _lstSortedItem);
				break;
			// The consume tab combines chest-type equip items with spell items in one list; the
			// summon stone tab takes card-type items.
			case EINVEN_BUTTON_TYPE.CONSUME_TYPE:
				infoItem.GatherAndSortEquipHaveItems(ref _lstSortedItem, Info_Item.EITEM_TYPE.CHEST);
				infoItem.GatherAndSortSpellHaveItems(ref _lstSortedItem);
				break;
			case EINVEN_BUTTON_TYPE.EQUIP_TYPE:
				infoItem.GatherAndSortEquipHaveItems(ref _lstSortedItem);
				break;
			case EINVEN_BUTTON_TYPE.SUMMON_STONE:
				infoItem.GatherAndSortEquipHaveItems(ref _lstSortedItem, Info_Item.EITEM_TYPE.CARD);
				break;
		}
		
	}

	/// <summary>
	/// Index -1 asks for no preselected cell; opening the panel and switching tabs pass 0. With an
	/// empty list the marker is hidden and the description cleared.
	/// </summary>
	public void SetItemList(int idxSelItem = -1)
	{
		SetButtonState();
		GatherSortedItems();

		int iTotal = _lstSortedItem.Count;

		_itemScrollPanel.SetData(iTotal, idxSelItem, false);

		if (0 == iTotal)
		{
			OnSelectedCellInvisibled();
			_itemDesc.ClearItemInfo();
		}
	}

	public void OnClickTab(GameObject goBtn) 
	{

		for (int i = 0, loop = _btnData.Length; i < loop; i++)
		{
			// If no entry matches the clicked object, the tab type stays unchanged and the current
			// list is reloaded.
			if (_btnData[i].IsSame(goBtn))
			{
				_eInvenButtonType = (EINVEN_BUTTON_TYPE)i;
				break;
			}
		}

		SetItemList(0);
	}

	private void SetButtonState()
	{
		for (int i = 0, loop = _btnData.Length; i < loop; i++)
		{
			_btnData[i].SetButtonState(_eInvenButtonType);
		}
	}

	public void Recv_Rpy_Item_Sell(long uid, Info_Item.HaveItemInfo itemInfo)
	{
		bool bRefreshed = _itemDesc.Recv_Rpy_Item_Sell(uid, itemInfo);
		
		if(null!= itemInfo && itemInfo.Qty > 0 && bRefreshed)
		{
			_itemScrollPanel.RefreshSelectedData();
		}
		else
		{
			SetItemList(-1);
		}

	}

	public void Recv_Rpy_Item_Use(SRNet.Rpy_Item_Use rpy, Info_Item.HaveItemInfo itemInfo, bool bNewItem)
	{
		if (bNewItem)
		{
			SetItemList(-1);
		}
		else if (null != itemInfo && itemInfo.Qty > 0)
		{
			var bRefreshed = _itemDesc.RefreshItemQty(itemInfo);
			if(bRefreshed)
			{
				_itemScrollPanel.RefreshSelectedData();
			}
		}
		else
		{
			SetItemList(-1);
		}

		if (null == itemInfo)
			return;

		// Stamina, card evolution and card selection items close the description popup after use;
		// chest boxes and character experience items leave it open.
		switch((Info_Item.EITEMSUB_CONSUMABLE_TYPE)itemInfo.ItemSubType)
		{
			case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX:
				break;
			case Info_Item.EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:
			case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_EVOLUTION:
			case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_SELECTION:
				_itemDesc.CloseDescPopup();
				break;
			case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:
				break;
		}

	}

	public void Recv_Rpy_Item_Combine(int iItemPID, int iItemQty)
	{
		bool bRefreshed = _itemDesc.Recv_Rpy_Item_Combine(iItemPID, iItemQty);
		if ( iItemQty > 0 && bRefreshed)
		{
			_itemScrollPanel.RefreshSelectedData();
		}
		else
		{
			SetItemList(-1);
		}
	}

	//IScrollCellDataLinker Interface 구현 ------------
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		// Cells that are not UI_Inventory_Item, and indices outside the list, are ignored.
		UI_Inventory_Item cell = uiCell as UI_Inventory_Item;
		if(null == cell)
			return;

		if (idxItem >= 0 && idxItem < _lstSortedItem.Count)
		{
			cell.SetItemData(_lstSortedItem[idxItem]);
		}
	}

	public void OnSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData)
	{
		//How to Tween이었나 머였나에서 말하길 NGUI3.5에이상에서
		//ScrollView에 의한 Content 이동 리펙토링 이슈가 있다고 하여, 되도록 코드에서 위치조정을 안해주길 바란다 하였습니다.
		//해당 이슈로 DragPanel에 의한 PinPanel 처리도 NGUI 3.5이상 부터는 불능이라 하오니 참고하시기 바랍니다.
		if (null != _goItemSelected)
		{
			_goItemSelected.SetActive(true);
			// The shared marker is parented to the selected cell at its origin, and NGUI is told
			// the parent changed so its widgets rebind to the new panel.
			_trItemSelected.parent = uiCell.cachingTR;
			_trItemSelected.localPosition = Vector3.zero;
			NGUITools.MarkParentAsChanged(_goItemSelected);
		}
		if (null != _itemDesc)
		{
			// An index outside the sorted list clears the description instead.
			if (idxItem >= 0 && idxItem < _lstSortedItem.Count)
			{
				_itemDesc.SetItemInfo(_lstSortedItem[idxItem]);
			}
			else
			{
				_itemDesc.ClearItemInfo();
			}
		}

	}

	public void OnSelectedCellInvisibled()
	{
		if (null != _goItemSelected)
		{
			_goItemSelected.SetActive(false);
		}
	}
	//-------------------------------------------------
}
