/*
 * Shows the fuse target item's icon and name by passing the master item and this slot's name label
 * to the base slot's icon setup.
 */
using UnityEngine;

public class UI_Equip_Fuse_ItemSlot_Dest : UI_Equip_Fuse_ItemSlotBase
{
	[SerializeField]
	private UILabel Label_Name;

	protected override void OnDestroy()
	{
		this.Label_Name = null;
		base.OnDestroy();
	}

	public void SetData(Info_Item.Master_Item itemInfo)
	{
		base.SetItemIcon(itemInfo, this.Label_Name, null);
	}
}
