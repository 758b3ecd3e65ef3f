/*
 * Auto-equip preview popup. Open_AutoEquipPreview stores the card's recipe list and the items it
 * would use, shows the gold cost, and sizes the scroll panel to the item count. The panel then
 * calls SetCellData for the cells it shows. Confirming sends the card UID and the recipe list to
 * the server.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Unit_AutoEquip : UnitPopupOverBase, IScrollCellDataLinker
{
	[SerializeField]	private UIScrollPanel _itemScrollPanel;
	[SerializeField]	private UILabel Label_Cost;

	private long lCardUID;
	private List<int> _lstRecipeRef;
	private List<Info_Item.HaveItemInfo> _lstItem;

	#region init & destroy clean
	protected override void InitEvent() 
	{ 
		_itemScrollPanel.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		_itemScrollPanel = null;
		Label_Cost = null;
		_lstRecipeRef = null;

		Util.ListDeleteAll(ref _lstItem);

		base.OnDestroy();
	}
	#endregion init & destroy clean

	#region Event
	public void Open_AutoEquipPreview(long _UID, UI_Unit_CardInfoData cardData)
	{
		lCardUID = _UID;
		_lstRecipeRef = cardData.GetCombineRecipeList();
		_lstItem = cardData.GatherEquipUseItem();

		OpenEvent();

		int iCostGold = cardData.GetAutoEquipFuseGold();
		Util.SetLabelTextAsSortOfMoney(Label_Cost, iCostGold);
		// The cost turns red when gold is below it, for example a cost of 5000 with 4000 gold.
		Label_Cost.color = MonoSingleton<Info_Manager>.instance.User.sUser.Gold < iCostGold ? Color.red : Color.white;

		int itemCount = _lstItem.Count;
		// Called after _lstItem is stored, since cells read from it by index.
		_itemScrollPanel.SetData(itemCount);
	}

	protected override void CloseEvent()
	{
		_itemScrollPanel.OnClosePanel();
		base.CloseEvent();
	}

	public void OnClick_AutoEquip()
	{
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_Item_PutOn_Auto(lCardUID, _lstRecipeRef);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Unit_AutoEquip_Item cell = uiCell as UI_Unit_AutoEquip_Item;
		if(null == cell)
		{
			return;
		}

		// An index outside the list is ignored and the cell keeps its previous data.
		if(idxItem < 0 || idxItem >= _lstItem.Count)
		{
			return;
		}

		cell.SetItemData(_lstItem[idxItem]);
	}
	#endregion Event
}
