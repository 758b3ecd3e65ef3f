/*
 * Builds the result screen's reward item list and feeds it to a scroll panel, which calls
 * SetCellData for each row. Init first merges the map's drop lists into one entry per item PID and
 * then initializes the panel. AddRewardItem can append more entries, and ShowRewardItem removes
 * empty entries and sets the row count.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_InGameUI_ResultItemList : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField]
	private UIScrollPanel _uiScrollPanel;

	[SerializeField]
	private UILabel _Label_NoItem;

	private List<SRNet.SReward_Item> listReward_Item = new List<SRNet.SReward_Item>();

	public void Init()
	{
		SetFixDropItemList();
		_uiScrollPanel.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		_uiScrollPanel = null;
		_Label_NoItem = null;
		Util.ListDeleteAll(listReward_Item);
		listReward_Item = null;
		base.OnDestroy();
	}

	private void SetFixDropItemList()
	{
		List<SRNet.SDrop_Item> lstDrop_Item = MonoSingleton<Info_Manager>.instance.Map.lstDrop_Item;
		// Without a drop list, the reward list stays empty.
		if (lstDrop_Item == null)
		{
			return;
		}
		int i = 0;
		int count = lstDrop_Item.Count;
		while (i < count)
		{
			SRNet.SDrop_Item sDrop_Item = lstDrop_Item[i];
			int j = 0;
			int count2 = sDrop_Item.listReward_Item.Count;
			while (j < count2)
			{
				// Entries with a PID of 0 or below are skipped. Example: drops (PID 5, qty 2) and
				// (PID 0, qty 1), followed by (PID 5, qty 3), give one entry: PID 5, qty 5.
				if (sDrop_Item.listReward_Item[j].iItem_PID > 0)
				{
					bool bExist = IsExistRewardItem(sDrop_Item.listReward_Item[j].iItem_PID);
					if (bExist)
					{
						InsertRewardItem(sDrop_Item.listReward_Item[j]);
					}
					else
					{
						listReward_Item.Add(sDrop_Item.listReward_Item[j]);
					}
				}
				j++;
			}
			i++;
		}
	}

	private bool IsExistRewardItem(int iPID)
	{
		int i = 0;
		int count = listReward_Item.Count;
		while (i < count)
		{
			if (iPID == listReward_Item[i].iItem_PID)
			{
				return true;
			}
			i++;
		}
		return false;
	}

	private void InsertRewardItem(SRNet.SReward_Item insertRewardItem)
	{
		int i = 0;
		int count = listReward_Item.Count;
		while (i < count)
		{
			if (listReward_Item[i].iItem_PID == insertRewardItem.iItem_PID)
			{
				// The entry is copied out, updated and stored back, so the sum reaches the list
				// even if the element is a value type.
				SRNet.SReward_Item value = listReward_Item[i];
				value.iItem_Qty += insertRewardItem.iItem_Qty;
				listReward_Item[i] = value;
				break;
			}
			i++;
		}
	}

	public void ShowRewardItem()
	{
		// Removes entries with a zero or negative quantity before counting, so the no-item label
		// shows when nothing is left.
		listReward_Item.RemoveAll((SRNet.SReward_Item item) => item.iItem_Qty <= 0);
		int count = listReward_Item.Count;
		_Label_NoItem.SetActive(count <= 0);
		_uiScrollPanel.SetData(count, -1, false);
	}

	public List<SRNet.SReward_Item> GetRewardItemList()
	{
		return listReward_Item;
	}

	public void AddRewardItem(int pid, int qty)
	{
		SRNet.SReward_Item item = new SRNet.SReward_Item
		{
			iItem_PID = pid,
			iItem_Qty = qty,
			fItem_DeltaRate = 0f
		};
		listReward_Item.Add(item);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_InGameUI_ResultItem uI_InGameUI_ResultItem = uiCell as UI_InGameUI_ResultItem;
		if (!(uI_InGameUI_ResultItem == null))
		{
			Info_Item.Master_Item info = MonoSingleton<Info_Manager>.instance.Item.FindItem(listReward_Item[idxItem].iItem_PID);
			uI_InGameUI_ResultItem.Init(info, listReward_Item[idxItem].iItem_Qty);
		}
	}
}
