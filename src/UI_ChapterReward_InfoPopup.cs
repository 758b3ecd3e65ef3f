/*
 * Shows a small popup with one reward item's icon and quantity, placed just above a given world
 * position, and hides it again on request.
 */
using UnityEngine;
using SRDefine;

public class UI_ChapterReward_InfoPopup : CachingMonoBehaviour 
{
	[SerializeField] SRCardObjectCreator			itemSlot;
	[SerializeField] UILabel						Label_Qty;
	


	protected override void OnDestroy()
	{
		itemSlot = null;
		Label_Qty = null;
		
		base.OnDestroy ();
	}

	public void OpenChapterRewardData(int itemPID, int iQty, Vector3 worldPos)
	{
		itemSlot.SetCardData(SRCardObject.ECARD_TYPE.ITEM_SLOT, itemPID, 0, true);
		Label_Qty.text = string.Format("X{0}", Util.ConvNumberToStringWithComma(iQty));
		// The world position is applied first, then the popup is raised 80 units in local space so
		// it sits above the pressed box.
		cachingTR.position = worldPos;
		cachingTR.localPosition += new Vector3(0, 80);
		SetActive(true);
	}
	public void CloseChapterRewardData()
	{
		SetActive(false);
	}
}
