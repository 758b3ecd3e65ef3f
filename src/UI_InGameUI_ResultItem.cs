/*
 * Shows one reward item in a result scroll cell with its icon, frame, type and quantity, a
 * needed-item check, and an alarm badge when any card could equip it. Pressing the cell opens an
 * item info popup, and releasing closes it.
 */
using UnityEngine;

public class UI_InGameUI_ResultItem : UIScrollCell
{
	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UISprite Sprite_Type;

	[SerializeField]
	private UILabel Label_Qty;

	[SerializeField]
	private UI_NeedItemCheck script_NeedItemCheck;

	[SerializeField]
	private UI_Alarm script_Alarm;

	private Info_Item.Master_Item _itemInfo;

	private int _itemQty;

	public void Init(Info_Item.Master_Item info, int iQty)
	{
		_itemInfo = info;
		_itemQty = iQty;
		Tex_Item.SetActive(true);
		Tex_Frame.SetActive(true);
		Label_Qty.SetActive(true);
		// Resets the alarm before SetData sets it again from CanEquipItem.
		script_Alarm.InitAlarm();
		SetData();
	}

	protected override void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Sprite_Type = null;
		Label_Qty = null;
		base.OnDestroy();
	}

	private void SetData()
	{
		script_NeedItemCheck.CheckNeedItem(_itemInfo.PID, _itemQty);
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _itemInfo, null, Sprite_Type);
		script_Alarm.SetAlarmPrefab(40f, 35f, CanEquipItem());
		script_Alarm.SetAlarmDepth(9);
		Label_Qty.text = _itemQty.ToString();
	}

	private bool CanEquipItem()
	{
		return MonoSingleton<Info_Manager>.instance.Card.IsAnyCardCanEquipItem(_itemInfo, false, false);
	}

	protected override void onPressed(bool bPressed, bool bCancelByDrag)
	{
		// A press ended by dragging the list changes nothing, so scrolling neither opens nor
		// closes the popup.
		if (!bCancelByDrag)
		{
			UI_ItemInfoPopup popup_ItemInfo = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
			if (bPressed)
			{
				// PIDs of the none-item sort get no popup, though a release still closes it.
				if (!Def.Util.IsSortOfNoneItemPID(_itemInfo.PID))
				{
					int haveItemQty = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(_itemInfo.PID);
					popup_ItemInfo.SetItemInfo(_itemInfo, haveItemQty, true);
					// Places the popup 150 units above the cell's world position.
					popup_ItemInfo.SetPosition_World(cachingTR.position, new Vector3(0f, 150f, 0f));
				}
			}
			else
			{
				popup_ItemInfo.ClosePopup();
			}
		}
	}
}
