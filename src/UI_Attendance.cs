/*
 * One day's cell in the attendance scroll list. SetRewardInfo draws the day number, a card or item
 * icon, the quantity, an optional VIP bonus row, a check mark when claimed and a marker when
 * claimable. A claim goes through two steps. PlayEffect stores the received item, its object type
 * and the updated attendance record, then starts the check effect. EndEffect passes the stored
 * item to the reward popup, redraws the cell from the stored record with the highlight off, and
 * stops the effect. PlayEffect must therefore run before EndEffect.
 */
using UnityEngine;
using System;
using System.Text;

public class UI_Attendance : UIScrollCell
{
	/// <summary>
	/// Zero-based position in the list. The day label shows iIndex + 1, so index 0 reads "1".
	/// </summary>
	public int iIndex;
	
	[SerializeField]
	private UILabel Label_Qty;
	[SerializeField]
	private SRCardObjectCreator _uiItemIcon;
	[SerializeField]
	private GameObject gIsCard;
	[SerializeField]
	private GameObject Sprite_Check;
	[SerializeField]
	private GameObject Sprite_IsDDay;
	[SerializeField]
	private GameObject _goVIP;
	[SerializeField]
	private UISprite Sprite_VIP;
	[SerializeField]
	private UILabel Label_VIP;
	[SerializeField]
	private UILabel Label_Day;	
	[SerializeField]
	private GameObject efx_ui_daily_check;
	[SerializeField]
	private GameObject specialEffectGO;
	
	/// <summary>
	/// Filled by PlayEffect and read by EndEffect, which hands them to the reward popup.
	/// </summary>
	private SRNet.SItem					delta;
	private byte						byObject;
	public Info_Attendance.SAttendance	sThisReward = new Info_Attendance.SAttendance();

	/// <summary>
	/// The VIP row starts hidden. SetRewardInfo shows it again only when the reward has a nonzero
	/// VIP level.
	/// </summary>
	void Awake()
	{
		_goVIP.SetActive(false);
	}

	protected override void OnDestroy()
	{
		Label_Qty = null;
		_uiItemIcon = null;
		Sprite_Check = null;
		Sprite_IsDDay = null;
		_goVIP = null;
		Sprite_VIP = null;
		Label_VIP = null;
		Label_Day = null;
		specialEffectGO = null;

		base.OnDestroy();
	}

	/// <summary>
	/// IsHighlightReward only toggles the special effect object. EndEffect passes false, so a
	/// claimed cell loses its highlight.
	/// </summary>
	public void SetRewardInfo(Info_Attendance.SAttendance _sAttendance, int _index, bool IsHighlightReward)
	{
		iIndex = _index;
		sThisReward = new Info_Attendance.SAttendance();
		sThisReward = _sAttendance;
		Label_Day.text = (iIndex+1).ToString();
		specialEffectGO.SetActive(IsHighlightReward);

		// Object type 0 draws a unit card icon and anything else an item icon, the same type-0
		// rule the reward popup uses.
		if (0 == _sAttendance.sReward.byObject_type)
		{
			gIsCard.SetActive(true);
			SetCard(_sAttendance.sReward.iPid);
		}
		else
		{
			gIsCard.SetActive(false);
			SetItem(_sAttendance.sReward.iPid);
		}

		Label_Qty.cachedGameObject.SetActive(true);
		Label_Qty.text = string.Format("X{0}" ,Util.ConvNumberToStringWithComma( _sAttendance.sReward.iQty ));

		if (0 == _sAttendance.sReward.byVIP)
			_goVIP.SetActive(false);
		else
		{
			_goVIP.SetActive(true);
			// Reads as the localized prefix, then the VIP level, then "X" and the rate. For
			// example, byVIP 3 and byRate 2 give "<prefix>3 X2".
			Label_VIP.text = string.Format("{0}{1} X{2}", MonoSingleton<Info_Manager>.instance.String.GetString("Cash40"), _sAttendance.sReward.byVIP, _sAttendance.sReward.byRate);
		}

		// The check mark follows bIsGet (already received), and the D-day marker follows bCanGet
		// (claimable now).
		Sprite_Check.SetActive(_sAttendance.bIsGet);
		Sprite_IsDDay.SetActive(_sAttendance.bCanGet);
	}

	public void PlayEffect(SRNet.SItem _delta, byte _byObject, Info_Attendance.SAttendance _sAttendance)
	{
		delta = _delta;
		byObject = _byObject;
		sThisReward = _sAttendance;
		efx_ui_daily_check.SetActive(true);
	}

	/// <summary>
	/// Reuses iIndex from the last SetRewardInfo call, so the cell keeps its day number while
	/// redrawing with the record stored by PlayEffect.
	/// </summary>
	public void EndEffect()
	{
		MonoSingleton<PanelManager>.instance.Attendance.m_RewardPopup.OnGetItemPopup(delta, byObject);
		SetRewardInfo(sThisReward, iIndex, false);
		efx_ui_daily_check.SetActive(false);
	}
	
	/// <summary>
	/// SetItem and SetCard differ only in the card type passed to the shared icon creator.
	/// </summary>
	private void SetItem(int iPID)
	{		
		_uiItemIcon.SetCardData(SRCardObject.ECARD_TYPE.ITEM, iPID, 0, (byte)0, (byte)0, true, 0);
	}

	private void SetCard(int iPID)
	{
		_uiItemIcon.SetCardData(SRCardObject.ECARD_TYPE.UNIT_COND, iPID, 0, (byte)0, (byte)0, true, 0);
	}
}
