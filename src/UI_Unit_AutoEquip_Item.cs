/// <summary>
/// Auto-equip preview cell that fills inventory item display and shows quantity only above one.
/// </summary>
public class UI_Unit_AutoEquip_Item : UI_Inventory_Item
{
	#region Data & Set

	public override void SetItemData(Info_Item.HaveItemInfo cItemInfo)
	{
		SetItemInfo(cItemInfo);
		_lblQty.text = cItemInfo.Qty > 1 ? cItemInfo.Qty.ToString () : string.Empty;
	}
	#endregion Data & Set
}
