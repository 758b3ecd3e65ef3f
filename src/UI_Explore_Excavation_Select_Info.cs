/*
 * Shows details of the selected excavation slot. A slot with a running farm gets an "on" panel
 * with type icon, total value, speed and remaining time, and any other slot gets an "off" object.
 * Init registers three callbacks with the parent screen: selection changes, a per-second time
 * refresh with no end time so it runs every tick, and slot clicks, which go on to the selected
 * slot's OnSelected. The screen also reads the stored slot to decide whether a click changed the
 * selection and where left and right moves start.
 */
using UnityEngine;
using System;

public class UI_Explore_Excavation_Select_Info : CachingMonoBehaviour
{
	[Serializable]
	struct Excavation_On_Data
	{
		[SerializeField] GameObject root;
		[SerializeField] UITexture Tex_Type;
		[SerializeField] UILabel Label_TotalValue;
		[SerializeField] UILabel Label_Speed;
		[SerializeField] UILabel Label_NeedTime;

		public void Destroy()
		{
			root = null;
			Tex_Type = null;
			Label_TotalValue = null;
			Label_Speed = null;
			Label_NeedTime = null;
		}

		public void SetActive(bool bActive)
		{
			root.SetActive(bActive);
		}

		public void SetExcavationInfo(UI_Explore_Excavation_Slot uiSlot)
		{
			uiSlot.SetExcavationInfo(Tex_Type, Label_TotalValue, Label_Speed);
			RefreshExcavationTime(uiSlot.iFarmEndTime);
		}

		public void RefreshExcavationTime(int iFarmEndTime)
		{
			DateTime dtEnd = TimeManager.UNIXtoDateTime(iFarmEndTime);

			// While the end is still ahead, the remaining time is shown as TimeSpan text, e.g.
			// 01:30:05, with a fraction if it is not whole seconds. At or after the end, the
			// localized "Deck14" string is shown instead.
			if (dtEnd > MonoSingleton<TimeManager>.instance.dtServerTime)
			{
				var t = dtEnd - MonoSingleton<TimeManager>.instance.dtServerTime;
				Label_NeedTime.text = t.ToString();
			}
			else
			{
				Label_NeedTime.text = MonoSingleton<Info_Manager>.instance.String.GetString("Deck14");
			}
		}
	}



	[SerializeField] UI_Explore_Excavation_Select_Info.Excavation_On_Data Excavation_On;
	[SerializeField] GameObject Excavation_Off;

	UI_Explore_Excavation_Slot _uiCurrSelSlot;


	/// <summary>발굴중인 열이 없는(Empty) 상태 검출</summary>
	public bool isEmptySlot { get { return _uiCurrSelSlot == null || _uiCurrSelSlot.isEmptySlot; } }
	public UI_Explore_Excavation_Slot linkedSlot { get { return _uiCurrSelSlot; } }
	/// <summary>
	/// Returns 0 when nothing is selected, so left and right moves then count from slot 0.
	/// </summary>
	public byte linkedSlotIndex { get { return _uiCurrSelSlot == null ? (byte)0 : _uiCurrSelSlot.slotIndex; } }


	public void Init(UI_Explore_Excavation uiExcavation)
	{
		uiExcavation.SetSelectedEventMethod(new UI_Explore_Excavation.RefreshSelectedSlotEvent(SetSelectExcavationInfo));
		uiExcavation.AddRefreshTimeInfoMethod(new UI_Explore_Excavation.RefreshMethod(RefreshExcavationTime));
		uiExcavation.SetExcavationSlotClickEventMethod(new UI_Explore_Excavation.SlotClickEvent(OnExcavationSlotClickEvent));
	}

	protected override void OnDestroy()
	{
		Excavation_On.Destroy();
		Excavation_Off = null;

		_uiCurrSelSlot = null;

		base.OnDestroy();
	}

	void SetSelectExcavationInfo(UI_Explore_Excavation_Slot uiSelSlot)
	{
		_uiCurrSelSlot = uiSelSlot;

		bool bExistExcavationInfo = _uiCurrSelSlot.isExistFarmInfo;

		Excavation_Off.SetActive(!bExistExcavationInfo);
		Excavation_On.SetActive(bExistExcavationInfo);

		if (bExistExcavationInfo) Excavation_On.SetExcavationInfo(_uiCurrSelSlot);
	}

	void RefreshExcavationTime()
	{
		// Skips the update when nothing is selected or the selected slot has no farm, so the off
		// state is left as it is.
		if (_uiCurrSelSlot != null && _uiCurrSelSlot.isExistFarmInfo)
		{
			Excavation_On.RefreshExcavationTime(_uiCurrSelSlot.iFarmEndTime);
		}
	}

	public void OnExcavationSlotClickEvent(bool bSelChanged)
	{
		if (_uiCurrSelSlot != null)	_uiCurrSelSlot.OnSelected(bSelChanged);
	}
}
