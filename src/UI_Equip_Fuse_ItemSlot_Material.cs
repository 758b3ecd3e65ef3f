/*
 * Fills one material slot of a fuse recipe: it shows owned against required quantity, colours that
 * count, and folds this material into the fuse state, the claimed-stock list and the extra gold
 * total that the caller passes by ref. getHaveQty records each claim in lstCheckOverlab, so later
 * slots see only the stock that is left. isFuseEnable recurses through sub-recipes and claims
 * their sources in the same list, counting how many missing units could be crafted and what they
 * cost in gold. All slots of one recipe must share the same list and state, and the call order
 * decides which slot takes the stock first.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Equip_Fuse_ItemSlot_Material : UI_Equip_Fuse_ItemSlotWithPiece
{
	[SerializeField]
	private UILabel Label_Num;

	protected override void OnDestroy()
	{
		this.Label_Num = null;
		base.OnDestroy();
	}

	public void SetItemData(Info_Item.Item_Source srcItem, ref UI_Equip_Fuse.EFUSE_STATE eFuseState, ref List<Info_Item.Item_Source> lstCheckOverlab, ref List<Transform> lstMtrlTransform, ref int iAdditionFuseGold)
	{
		// An empty source hides the slot and returns before any ref value or the transform list is
		// touched.
		if (srcItem == null)
		{
			base.SetActive(false);
			return;
		}
		base.SetItemIcon(srcItem.PID);
		int iNeedQty;
		int iHaveQty = this.getHaveQty(srcItem, ref lstCheckOverlab, out iNeedQty);
		// iNeedQty here is the shortfall left after earlier claims, and only that shortfall is
		// tried as a craft.
		if (iHaveQty < srcItem.Qty)
		{
			int iFuseEnableQty = 0;
			int iFuseGold = 0;
			if (this.isFuseEnable(srcItem.PID, iNeedQty, ref lstCheckOverlab, out iFuseEnableQty, ref iFuseGold))
			{
				this.Label_Num.color = Color.green;
				// NEEDMATERIAL is kept once any slot has set it, so a later slot that can be
				// crafted never raises the state back to ON_FUSE.
				if (eFuseState != UI_Equip_Fuse.EFUSE_STATE.NEEDMATERIAL)
				{
					eFuseState = UI_Equip_Fuse.EFUSE_STATE.ON_FUSE;
				}
			}
			else
			{
				this.Label_Num.color = Color.red;
				eFuseState = UI_Equip_Fuse.EFUSE_STATE.NEEDMATERIAL;
			}
			// The shown count includes units that can be crafted, e.g. owning 1 of 3 with 2
			// craftable shows 3/3 in green.
			iHaveQty += iFuseEnableQty;
			iAdditionFuseGold += iFuseGold;
		}
		else
		{
			this.Label_Num.color = Color.white;
		}
		this.Label_Num.text = string.Format("{0}/{1}", iHaveQty, srcItem.Qty);
		// Only slots with a source add their transform, so the list holds visible material slots
		// in call order.
		lstMtrlTransform.Add(this.cachingTR);
	}

	private int getHaveQty(Info_Item.Item_Source srcItem, ref List<Info_Item.Item_Source> lstCheckOverlab, out int iNeedQty)
	{
		// Outputs the shortfall in iNeedQty and returns the usable owned count; with no prior
		// claim, owning 2 and needing 5 gives need 3 and return 2.
		iNeedQty = srcItem.Qty;
		int iHaveQty = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(srcItem.PID);
		int idxOverlab = lstCheckOverlab.FindIndex((Info_Item.Item_Source item) => item.PID == srcItem.PID);
		// The PID was already claimed by an earlier slot or sub-recipe, so only the leftover stock
		// serves this request. Example: own 5, 3 claimed, need 4 gives remain 2, need 2, claimed
		// becomes 7, shown 2.
		if (idxOverlab != -1)
		{
			int iUsedQty = lstCheckOverlab[idxOverlab].Qty;
			if (iHaveQty > iUsedQty)
			{
				int iRemainQty = iHaveQty - iUsedQty;
				if (iNeedQty <= iRemainQty)
				{
					iNeedQty = 0;
				}
				else
				{
					iNeedQty -= iRemainQty;
				}
			}
			// Claims can exceed stock, so the leftover is clamped at zero below.
			iHaveQty -= iUsedQty;
			iUsedQty += srcItem.Qty;
			lstCheckOverlab[idxOverlab] = new Info_Item.Item_Source(srcItem.PID, iUsedQty);
			if (iHaveQty < 0)
			{
				iHaveQty = 0;
			}
		}
		else
		{
			if (iNeedQty > iHaveQty)
			{
				iNeedQty -= iHaveQty;
			}
			else
			{
				iNeedQty = 0;
			}
			lstCheckOverlab.Add(srcItem);
		}
		return iHaveQty;
	}

	/// <summary>
	/// Returns false if the item is unknown, has no recipe, or any sub-source can't be owned or
	/// crafted; claims made before a failure stay in lstCheckOverlab.
	/// </summary>
	private bool isFuseEnable(int pid, int qty, ref List<Info_Item.Item_Source> lstCheckOverlab, out int FuseEnableQty, ref int FuseGold)
	{
		FuseEnableQty = 0;
		Info_Item item = MonoSingleton<Info_Manager>.instance.Item;
		Info_Item.Master_Item master_Item = null;
		if (!item.TryGetItem(pid, out master_Item))
		{
			return false;
		}
		if (!master_Item.IsExistRecipe())
		{
			return false;
		}
		List<Info_Item.Item_Source> sourceItemList = master_Item.GetSourceItemList();
		// Each pass crafts one unit, and its claims build up, so the second unit sees less free
		// stock than the first.
		for (int i = 0; i < qty; i++)
		{
			// Reset on every pass so that it collects only the gold of nested crafts for this one
			// unit.
			int iSubFuseGold = 0;
			using (List<Info_Item.Item_Source>.Enumerator enumerator = sourceItemList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Info_Item.Item_Source current = enumerator.Current;
					int iSubNeedQty;
					this.getHaveQty(current, ref lstCheckOverlab, out iSubNeedQty);
					if (iSubNeedQty > 0)
					{
						int iSubFuseEnableQty = 0;
						if (!this.isFuseEnable(current.PID, iSubNeedQty, ref lstCheckOverlab, out iSubFuseEnableQty, ref iSubFuseGold))
						{
							return false;
						}
					}
				}
			}
			FuseEnableQty++;
			// Per-unit cost is the recipe's make gold plus the nested crafts, e.g. 100 plus 50
			// from sub-crafts adds 150.
			FuseGold += master_Item.iMake_Gold + iSubFuseGold;
		}
		return true;
	}
}
