/*
 * Shows one item for quick selling. SetQuickSellItem activates the object and fills the item card
 * and a name-and-quantity label, while SetPosition reparents it with identity local scale and
 * rotation.
 */
using UnityEngine;

public class UI_QuickSell_Item : CachingMonoBehaviour
{
	[SerializeField]		private SRCardObjectCreator		itemCard;
	[SerializeField]		private UILabel		Label_Name;

	protected override void OnDestroy()
	{
		Label_Name = null;
		itemCard = null;

		base.OnDestroy();
	}

	public void SetQuickSellItem(Info_Item.HaveItemInfo itemData)
	{
		SetActive(true);
		itemCard.SetCardData(SRCardObject.ECARD_TYPE.ITEM, itemData.PID, itemData.nUID, true);
		// Example: resolved name "Potion" with Qty 3 gives "PotionX3".
		Label_Name.text = string.Format("{0}X{1}",MonoSingleton<Info_Manager>.instance.String.GetString(itemData.Name), itemData.Qty);
	}

	public void SetPosition(Vector3 vPos, Transform trParent)
	{
		Transform myTR = cachingTR;
		myTR.parent = trParent;
		myTR.localPosition = vPos;
		myTR.localScale = Vector3.one;
		myTR.localRotation = Quaternion.identity;
	}
}
