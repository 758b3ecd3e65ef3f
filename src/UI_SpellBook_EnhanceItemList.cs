/*
 * Lays out the items an enhance level needs as centered slots. The slots are created once through
 * FlexibleList2D, and each is wrapped in a NeedItemSlot that finds its icon and quantity labels by
 * child name. SetNeedItem fills and positions as many slots as needed and hides the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SpellBook_EnhanceItemList : FlexibleList2D
{
	class NeedItemSlot
	{
		private GameObject goItem;
		private Transform trItem;
		private UITexture Tex_Icon;
		private UITexture Tex_Frame;
		private UILabel Label_NeedQty;
		private UILabel Label_HaveQty;

		public NeedItemSlot(GameObject go)
		{
			goItem = go;
			trItem = goItem.transform;

			// The slot object must have children named 'Qty', 'Tex_Icon', 'Tex_Frame',
			// 'Label_NeedQty' and 'Label_HaveQty'; otherwise FindChild returns null and the
			// constructor throws.
			Transform trQty = trItem.FindChild("Qty");
			Tex_Icon = trItem.FindChild("Tex_Icon").GetComponent<UITexture>();
			Tex_Frame = trItem.FindChild("Tex_Frame").GetComponent<UITexture>();
			Label_NeedQty = trQty.FindChild("Label_NeedQty").GetComponent<UILabel>();
			Label_HaveQty = trQty.FindChild("Label_HaveQty").GetComponent<UILabel>();
		}

		public void SetNeedItem(Info_Spell.SpellEnhanceNeedItem needItem, float x)
		{
			SetActive(true);

			IconUtil.SetItemIcon(Tex_Icon, Tex_Frame, needItem.itemPID);
			Label_NeedQty.text = needItem.itemValue.ToString();
			// For example, needing 3 of an item the player holds 7 of shows '3' and '/ 7'.
			Label_HaveQty.text = string.Format("/ {0}", MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(needItem.itemPID));
			Vector3 localPosition = trItem.localPosition;
			localPosition.x = x;
			trItem.localPosition = localPosition;
		}

		public void Clear()
		{
			goItem = null;
			trItem = null;

			Tex_Icon = null;
			Tex_Frame = null;
			Label_NeedQty = null;
			Label_HaveQty = null;
		}

		public void SetActive(bool bActive)
		{
			goItem.SetActive(bActive);
		}
	}

	List<NeedItemSlot> _arrNeedItem = null;

	protected override void OnDestroy()
	{
		if (_arrNeedItem != null)
		{
			foreach (NeedItemSlot slot in _arrNeedItem)
			{
				slot.Clear();
			}
			_arrNeedItem = null;
		}

		base.OnDestroy();
	}


	public void SetNeedItem(List<Info_Spell.SpellEnhanceNeedItem> lstNeedItem)
	{
		if (_arrNeedItem == null)
		{
			_arrNeedItem = new List<NeedItemSlot>();
			// Slots are built only once. The count read next relies on onCreateItemSlot having
			// added them during Create.
			Create(onCreateItemSlot);
		}

		int iSlotCnt = _arrNeedItem.Count;
		int iItemCnt = lstNeedItem.Count;

		float fOffsetX;
		// iItemCnt is passed by ref, so the loop uses the count GetCenterAlignStartX leaves in it.
		// Each slot is placed fOffsetX to the right of the previous one, starting from fStartX.
		float fStartX = GetCenterAlignStartX(iSlotCnt, ref iItemCnt, out fOffsetX);
		for (int i = 0; i < iItemCnt; ++i)
		{
			_arrNeedItem[i].SetNeedItem(lstNeedItem[i], fStartX);
			fStartX += fOffsetX;
		}

		// Leftover slots are hidden, so a shorter list leaves no stale items.
		for (int i = iItemCnt; i < iSlotCnt; ++i)
		{
			_arrNeedItem[i].SetActive(false);
		}
	}


	// Callback
	private void onCreateItemSlot(int idxSlot, GameObject go)
	{
		_arrNeedItem.Add( new NeedItemSlot(go) );
	}
}
