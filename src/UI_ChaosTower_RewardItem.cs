/*
 * One cell of the chaos tower reward scroll, filled by UI_ChaosTower.SetCellData. It shows the
 * item card and activates itself. Holding it shows the item info popup above the cell, and
 * releasing closes it.
 */
using UnityEngine;

public class UI_ChaosTower_RewardItem : UIScrollCell
{
	[SerializeField]
	private SRCardObjectCreator itemCardData;
	[SerializeField]
	private UIEventListener eventListen;	

	private int itemPID;
	
	private void Awake()
	{
		eventListen.onPress = OnPressBox;
	}

	protected override void OnDestroy()
	{
		itemCardData = null;
		eventListen = null;
		
		base.OnDestroy();
	}
	
	public void SetRewardData( int iPID)
	{		
		itemPID = iPID;
		itemCardData.SetCardData(SRCardObject.ECARD_TYPE.ITEM, itemPID, 0, true, 0);

		SetActive(true);
	}

	private void OnPressBox(GameObject go, bool bPressed)
	{
		// A cell that was never given a PID ignores presses.
		if (itemPID == 0) return;

		UI_ItemInfoPopup popup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		if (bPressed)
		{
			popup.SetItemInfo(itemPID, false);
			popup.SetPosition_World(cachingTR.position, new Vector3(0f, 150f));
		}
		else
			popup.ClosePopup();
	}			
}
