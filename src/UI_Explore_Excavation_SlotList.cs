/*
 * Creates and indexes the excavation slots. Init places one prefab copy under each position
 * object, numbers them 0, 1, 2 and so on in list order, and then hides the prefab. The other
 * methods refresh all slots, move the selection arrow, find the next slot for left and right
 * moves, and pass a reward reply to the slot with the given number. Left and right wrap within the
 * VIP cave count, not the number of created slots.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_Explore_Excavation_SlotList : CachingMonoBehaviour
{
	[SerializeField] GameObject	_prefab;
	[SerializeField] List<GameObject>	_slotPosList = new List<GameObject>();

	List<UI_Explore_Excavation_Slot>	_lstSlot	= new List<UI_Explore_Excavation_Slot>();
	
	public void Init()
	{
		var enumerator = _slotPosList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			GameObject slotObj = NGUITools.AddChild(enumerator.Current, _prefab);
			UI_Explore_Excavation_Slot slot = slotObj.GetComponent<UI_Explore_Excavation_Slot>();
			byte bySlotIdx = (byte)(_lstSlot.Count);
			slot.InitSlot(bySlotIdx);

			_lstSlot.Add(slot);
		}

		_prefab.SetActive(false);
	}

	protected override void OnDestroy()
	{
		_slotPosList.Clear();
		_slotPosList = null;

		_lstSlot.Clear();
		_lstSlot = null;

		base.OnDestroy();
	}

	public UI_Explore_Excavation_Slot SetExcavationSlots(byte byForceSelSlotIndex)
	{
		var enumerator = _lstSlot.GetEnumerator();
		while (enumerator.MoveNext())
		{
			enumerator.Current.RefreshExcavationSlot();
		}

		int iDefaultSelSlotIdx = byForceSelSlotIndex;
		// A forced index out of range falls back to slot 0; for example, 7 with 5 slots selects
		// slot 0.
		if(iDefaultSelSlotIdx >= _lstSlot.Count) iDefaultSelSlotIdx = 0;

		UI_Explore_Excavation_Slot uiSelSlot = FindExcavationSlotObject(iDefaultSelSlotIdx);
		return uiSelSlot;
	}

	UI_Explore_Excavation_Slot FindExcavationSlotObject(int idxSlot)
	{
		// Returns null for an index at or past the end of the list.
		return idxSlot < _lstSlot.Count ? _lstSlot[idxSlot] : null;
	}

	public void RefreshSelectedSlot(int idxSelSlot)
	{
		for (int i = 0, im = _lstSlot.Count; i < im; i++)
		{
			// Exactly one slot shows the arrow when idxSelSlot is in range, and none does
			// otherwise.
			_lstSlot[i].SetArrow(i == idxSelSlot);
		}
	}

	public UI_Explore_Excavation_Slot OnClickMoveLeftSlot(UI_Explore_Excavation_Select_Info Excavation_Select_Info)
	{
		int iSlotCnt = _lstSlot.Count;
		if (iSlotCnt == 0) return null;

		int iNextSlotIdx = Excavation_Select_Info.linkedSlotIndex - 1;
		// Moving left from slot 0 wraps to the last usable slot; for example, with iMax_Cave_Cnt 3
		// it goes to slot 2. An index past the list gives null.
		if (iNextSlotIdx < 0) iNextSlotIdx = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMax_Cave_Cnt - 1;

		UI_Explore_Excavation_Slot uiNextSlot = FindExcavationSlotObject(iNextSlotIdx);
		return uiNextSlot;
	}

	public UI_Explore_Excavation_Slot OnClickMoveRightSlot(UI_Explore_Excavation_Select_Info Excavation_Select_Info)
	{
		int iSlotCnt = _lstSlot.Count;
		if (iSlotCnt == 0) return null;

		int iNextSlotIdx = Excavation_Select_Info.linkedSlotIndex + 1;
		// Moving right past iMax_Cave_Cnt - 1 wraps to 0; for example, with a count of 3, slot 2
		// goes to slot 0.
		if (iNextSlotIdx > MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMax_Cave_Cnt - 1) iNextSlotIdx = 0;

		UI_Explore_Excavation_Slot uiNextSlot = FindExcavationSlotObject(iNextSlotIdx);
		return uiNextSlot;
	}

	public UI_Explore_Excavation_Slot Recv_Rpy_Explore_Farm_Reward(byte byExplore_SlotNum, List<SRNet.SItem> lstReward)
	{
		UI_Explore_Excavation_Slot uiRewardSlot = null;
		// An unknown slot number returns null and updates no slot.
		if (byExplore_SlotNum < _lstSlot.Count)
		{
			uiRewardSlot = _lstSlot[byExplore_SlotNum];
			uiRewardSlot.Recv_Rpy_Explore_Farm_Reward(lstReward);
		}

		return uiRewardSlot;
	}
}
