/*
 * Controls the excavation screen. Awake registers the info panel's callbacks and then builds the
 * slot list, and a static Current lets the slots call back. Opening, left and right moves, slot
 * clicks and reward replies all end in RefreshSelectedSlot. That method moves the arrow, stores
 * the selected index in Info_Manager.Explore and tells the info panel through a delegate. While
 * enabled, a once-per-second loop calls registered refresh methods, either on every tick or once
 * when their end time passes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_Explore_Excavation : CachingMonoBehaviour
{
	#region CacheProperty
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null before this screen wakes and after it
	/// is destroyed.
	/// </summary>
	public static UI_Explore_Excavation Current { get; private set; }
	#endregion


	public delegate void RefreshMethod();
	public delegate void RefreshSelectedSlotEvent(UI_Explore_Excavation_Slot uiSelSlot);
	public delegate void SlotClickEvent(bool bSelChanged);


	[SerializeField]
	UI_Explore_Excavation_SlotList	Excavation_SlotList;
	[SerializeField]
	UI_Explore_Excavation_Select_Info Excavation_Select_Info;
	[SerializeField]
	UI_TooltipGuildEtcBuff _uiGuildBuffTooltip;

	RefreshSelectedSlotEvent _selectEvent;
	SlotClickEvent _clickEvent;
	/// <summary>
	/// Maps each refresh callback to its end time. A default DateTime (zero ticks) means it is
	/// called every tick and never removed. A new delegate for the same method and target counts as
	/// the same key, so it updates the existing entry.
	/// </summary>
	Dictionary<RefreshMethod, DateTime> dicRefreshMethod = new Dictionary<RefreshMethod, System.DateTime>();
	




	void Awake()
	{
		Current = this;

		Excavation_Select_Info.Init(this);

		Excavation_SlotList.Init();
	}

	protected override void OnDestroy()
	{
		Current = null;

		Excavation_SlotList = null;
		Excavation_Select_Info = null;
		_uiGuildBuffTooltip = null;

		base.OnDestroy();
	}

	void OnDisable()
	{
		StopRefreshTimeInfoLoop();
	}

	public void OpenExcavation(byte byForceSelSlotIndex)
	{
		this.SetActive(true);
		_uiGuildBuffTooltip.SetTooltip(Info_Guild.EGUILD_BUFF_TYPE_ETC_SUB.EXPLORE);

		UI_Explore_Excavation_Slot uiSelSlot = Excavation_SlotList.SetExcavationSlots(byForceSelSlotIndex);
		RefreshSelectedSlot(uiSelSlot);

		// The loop starts only when no Invoke is pending, so reopening the screen does not stack a
		// second loop.
		StartRefreshTimeInfoLoop();
	}

	public void Recv_Rpy_Explore_Farm_Reward(byte byExplore_SlotNum, List<SRNet.SItem> lstReward)
	{
		UI_Explore_Excavation_Slot uiSelSlot =  Excavation_SlotList.Recv_Rpy_Explore_Farm_Reward(byExplore_SlotNum, lstReward);
		RefreshSelectedSlot(uiSelSlot);
	}

	public void RefreshSelectedSlot(UI_Explore_Excavation_Slot uiSelSlot)
	{
		// Requires a non-null slot, because its index is read straight away.
		byte bySelSlotIdx = uiSelSlot.slotIndex;
		Excavation_SlotList.RefreshSelectedSlot(bySelSlotIdx);
		MonoSingleton<Info_Manager>.instance.Explore.SetRegDiscoverSlot(bySelSlotIdx);

		if (_selectEvent != null) _selectEvent.Invoke(uiSelSlot);
	}

	public void SetSelectedEventMethod(RefreshSelectedSlotEvent func)
	{
		_selectEvent = func;
	}

	public void SetExcavationSlotClickEventMethod(SlotClickEvent func)
	{
		_clickEvent = func;
	}

	public void OnGuildBuffButtonPressed() { _uiGuildBuffTooltip.SetActive(true); }
	public void OnGuildBuffButtonReleased() { _uiGuildBuffTooltip.SetActive(false); }

	public void OnClickMoveLeftSlot()
	{
		UI_Explore_Excavation_Slot uiSelSlot = Excavation_SlotList.OnClickMoveLeftSlot(Excavation_Select_Info);
		RefreshSelectedSlot(uiSelSlot);
	}

	public void OnClickMoveRightSlot()
	{
		UI_Explore_Excavation_Slot uiSelSlot = Excavation_SlotList.OnClickMoveRightSlot(Excavation_Select_Info);
		RefreshSelectedSlot(uiSelSlot);
	}

	public void OnClickExcavationSlot(UI_Explore_Excavation_Slot uiSelSlot)
	{
		// Clicking the slot that is already linked refreshes nothing but still fires the click
		// event with false.
		bool bSelChanged = uiSelSlot != Excavation_Select_Info.linkedSlot;
		if (bSelChanged) RefreshSelectedSlot(uiSelSlot);
		if (_clickEvent != null) _clickEvent.Invoke(bSelChanged);
	}

	public void AddRefreshTimeInfoMethod(RefreshMethod func, long lEndTime = -1)
	{
		if (dicRefreshMethod.ContainsKey(func))
		{
			// endtime이 -1이면 항상 계속 새로고침 / 아니면 endtime 갱신
			if (lEndTime != -1)
				dicRefreshMethod[func] = TimeManager.UNIXtoDateTime(lEndTime);
			else
				dicRefreshMethod[func] = new DateTime();
		}
		else
		{
			if (lEndTime != -1)
				dicRefreshMethod.Add(func, TimeManager.UNIXtoDateTime(lEndTime));
			else
				dicRefreshMethod.Add(func, new DateTime());
		}
	}

	private void StartRefreshTimeInfoLoop()
	{
		if (!IsInvoking())
		{
			InvokeRepeating("RefreshTimeInfo", 0f, 1f);
		}
	}

	private void StopRefreshTimeInfoLoop()
	{
		// Called without an argument, CancelInvoke stops every pending Invoke on this behaviour,
		// not only RefreshTimeInfo.
		CancelInvoke();
	}

	private void RefreshTimeInfo()
	{
		var enumerator = dicRefreshMethod.GetEnumerator();
		// Timed-out keys are collected and removed after the loop, because a Dictionary cannot be
		// changed while it is being enumerated.
		var removeKeysList = new List<RefreshMethod>();

		while (enumerator.MoveNext())
		{
			bool endTimeExist = enumerator.Current.Value.Ticks > 0;
			if (endTimeExist)
			{
				// Example: an end time of 12:00:00 fires on the first tick at or after server time
				// 12:00:00 and is then dropped.
				bool timeOut = enumerator.Current.Value <= MonoSingleton<TimeManager>.instance.dtServerTime;
				if (timeOut)
				{
					enumerator.Current.Key.Invoke();
					removeKeysList.Add(enumerator.Current.Key);
				}
			}
			else
			{
				enumerator.Current.Key.Invoke();
			}
		}

		for (int i = 0; i < removeKeysList.Count; i++)
			dicRefreshMethod.Remove(removeKeysList[i]);
	}
}
