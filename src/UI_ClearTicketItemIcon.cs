/*
 * One reward icon inside a clear-ticket row. Init shows the item's icon, frame, type sprite and
 * gained quantity. Clicking the icon opens the shared item info popup next to it, and releasing it
 * closes that popup.
 */
using UnityEngine;
using SRBaseDataTable;
using SRDefine;

public class UI_ClearTicketItemIcon : CachingMonoBehaviour
{
	[SerializeField] UILabel		Label_Qty;
	[SerializeField] UITexture		Tex_Frame;             // 아이템 테두리들
	[SerializeField] UITexture		Tex_Item;
	[SerializeField] UISprite		Sprite_Type;			// 아이템 타입아이콘 붙이기
	[SerializeField]
	private UI_NeedItemCheck		_uiNeedItemCheck;

	Info_Item.Item_ClearTicketReward _rewardItem;



	protected override void OnDestroy()
	{
		Label_Qty = null;
		Tex_Frame = null;
		Tex_Item = null;
		Sprite_Type = null;
		_uiNeedItemCheck = null;	

		_rewardItem = null;

		base.OnDestroy ();
	}

	public void Init(Info_Item.Item_ClearTicketReward rewardItem)
	{
		_rewardItem = rewardItem;

		int pid = _rewardItem.haveItem.PID;
		// Needed-item marker for the rewarded item's PID.
		_uiNeedItemCheck.CheckNeedItem(pid, 0);
		// Shows the quantity gained from this run, not the total owned.
		Label_Qty.text = _rewardItem.iAddQty.ToString();
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _rewardItem.haveItem, null, Sprite_Type);
		SetActive(true);
	}

	
	public void OnClickItemInfo()
	{
		// InfoPopup - 아이템 정보
		if(_rewardItem.haveItem.PID != 0)
		{
			UI_ItemInfoPopup	uiPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
			uiPopup.SetItemInfo(_rewardItem.haveItem, _rewardItem.haveItem.Qty, true);

			Vector3	vPos = cachingTR.position;
			// Icons to the right of 0.65 in world x get the popup 0.7 to their left. All others
			// get it 0.7 to their right.
			if(vPos.x > 0.65f)
			{
				vPos.x -= 0.7f;
			}
			else
			{
				vPos.x += 0.7f;
			}
			uiPopup.SetPosition_World(vPos);
		}
	}
	
	public void OnReleaseInfoPopup()
	{
		// 팝업을 꼭 숨기도록.
		MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.ClosePopup();
	}
}
