/*
 * Drives the clear-ticket section of the stage info popup. It shows the ticket count, the refill
 * countdown and the multi-clear button label, and it checks a clear request before sending it to
 * the server. The owning popup calls InitObject once, which registers SetTimeLabel with a
 * repeating timer that starts switched off. OnClearTicket stores the stage data and switches the
 * timer on, CloseClearTicket switches it off, and each tick refreshes the countdown and labels.
 * Both click handlers funnel into UseClearTicket, which checks stars, remaining clears, VIP
 * rights, ticket stock and stamina in that order before sending a request.
 */
using UnityEngine;

using SRNet;

public class UI_StageInfoClearTicket : CachingMonoBehaviour
{
	/// <summary>
	/// Key under which SetTimeLabel is registered with the timer worker.
	/// </summary>
	const string strClearTicketTime = "ClearTicket";

	[SerializeField] UILabel Label_RefillTime;
	[SerializeField] UILabel Label_TicketCount;

	[SerializeField] UILabel Label_ClearTicket10;

	[SerializeField] GameObject gLimitObject;
	/// <summary>
	/// UseClearTicket reads this object's active state to decide whether the ticket stock check
	/// applies.
	/// </summary>
	[SerializeField] GameObject gUnlimitObject;

	UI_StageInfoPopup _popupStageInfo;

	/// <summary>
	/// Created in InitObject; OnClearTicket and CloseClearTicket use it, so InitObject must run
	/// before either of them.
	/// </summary>
	LocalRefeatingTimeWork _localTimeWorker = null;

	Def.EGAME_MODE_TYPE _eGameMode;
	int _iStagePID;
	/// <summary>
	/// UseClearTicket refuses any clear while this is below 3.
	/// </summary>
	byte _byStageClearStarCount;

	int _iStageUseStemina;

	public void InitObject(UI_StageInfoPopup uiPopup)
	{
		_popupStageInfo = uiPopup;

		_localTimeWorker = new LocalRefeatingTimeWork(this);
		_localTimeWorker.InsertWork(strClearTicketTime, SetTimeLabel);
		// Nothing ticks until OnClearTicket switches repeating on.
		_localTimeWorker.OffRefeating();
	}

	protected override void OnDestroy()
	{
		Label_RefillTime = null;
		Label_TicketCount = null;
		Label_ClearTicket10 = null;

		_popupStageInfo = null;

		base.OnDestroy();
	}

	/// <summary>
	/// The popup calls this each time a stage is shown; the data is stored before the timer starts,
	/// so the first tick already sees the new mode.
	/// </summary>
	public void OnClearTicket(Def.EGAME_MODE_TYPE gameMode, int stagePID, int iUse_Stemina, byte byStar_Count)
	{
		SetClearTicketData(gameMode, stagePID, iUse_Stemina, byStar_Count);

		_localTimeWorker.OnRefeating();
	}

	public void CloseClearTicket()
	{
		_localTimeWorker.OffRefeating();
	}
	
	public void RefreshClearTicketData()
	{
		// The count is always shown against 10, e.g. "4/10".
		Label_TicketCount.text = string.Format("{0}/{1}", Info_Manager.instance.User.sClearTicket.m_iClearTicket, 10);
		
		// Number shown on the multi-clear button; it stays 0 for any mode not listed below.
		int btn_clr_String = 0;
		
		switch (_eGameMode)
		{
			case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
				btn_clr_String = 10;
				break;
			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
				// Heroic shows the stage's remaining clears, or 3 when that count is 0: 2
				// remaining shows X2, 0 remaining shows X3.
				btn_clr_String = (_popupStageInfo.byClear_Count > 0) ? _popupStageInfo.byClear_Count : 3;
				break;
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
				btn_clr_String = Info_Manager.instance.Map.GetStageWeekdayClearCount(_eGameMode);
				// Capped at 2: a weekday count of 4 shows X2, while 1 shows X1.
				btn_clr_String = (btn_clr_String > 2) ? 2 : btn_clr_String;
				break;
			case Def.EGAME_MODE_TYPE.HERO_TEST1:
			case Def.EGAME_MODE_TYPE.HERO_TEST2:
			case Def.EGAME_MODE_TYPE.HERO_TEST3:
				btn_clr_String = Info_Manager.instance.Map.GetStageWeekdayClearCount(_eGameMode);
				// Capped at 5 for these modes.
				btn_clr_String = (btn_clr_String > 5) ? 5 : btn_clr_String;
				break;
		}

		Info_Manager.instance.String.SetLabel(Label_ClearTicket10, string.Format("Item_Name284+\nX{0}", btn_clr_String));
	}
	
	public void SetClearTicketData(Def.EGAME_MODE_TYPE gameMode, int stagePID, int iUse_Stemina, byte byStar_Count)
	{
		_eGameMode = gameMode;
		_iStagePID = stagePID;
		_iStageUseStemina = iUse_Stemina;
		_byStageClearStarCount = byStar_Count;

		Info_VIP.Master_VIP vipInfo = Info_Manager.instance.VIP.GetVIPInfo();
		gLimitObject.SetActive(vipInfo.bTF_Use_Clearticket_Unlimited == false);
		// Exactly one of the two objects is active, chosen by the VIP unlimited-ticket flag.
		gUnlimitObject.SetActive(vipInfo.bTF_Use_Clearticket_Unlimited == true);
	}
	
	/// <summary>
	/// byCount is the number of clears requested. Each failed check shows a toast or popup and
	/// returns, so a request is sent only after every check passes.
	/// </summary>
	void UseClearTicket(byte byCount)
	{
		// Only stages cleared with all 3 stars can be cleared by ticket.
		if (_byStageClearStarCount < 3)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast86");
			return;
		}

		Info_VIP vipInfo = Info_Manager.instance.VIP;

		switch (_eGameMode)
		{
			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
				// Fails when more clears are asked for than remain, or when none remain: with 2
				// remaining, a count of 1 passes and a count of 3 fails.
				if (_popupStageInfo.byClear_Count < byCount || _popupStageInfo.byClear_Count <= 0)
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast26");
					return;
				}
			
				break;
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
			case Def.EGAME_MODE_TYPE.HERO_TEST1:
			case Def.EGAME_MODE_TYPE.HERO_TEST2:
			case Def.EGAME_MODE_TYPE.HERO_TEST3:

				// These modes need the VIP clear-ticket right even for a single clear; without it
				// the VIP grade popup opens and closes the stage popup afterwards.
				if (vipInfo.GetVIPInfo().bTF_Use_Clearticket == false)
				{
					int iNextVIPGrade = vipInfo.GetNextVIPGrade(Info_VIP.EVIP_TYPE.USE_CLEAR_TICKET);
					MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iNextVIPGrade, MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.ClosePopup);
					return;
				}

				byte byClearCnt = Info_Manager.instance.Map.GetStageWeekdayClearCount(_eGameMode);

				if (byClearCnt < byCount || byClearCnt <= 0)
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast26");
					return;
				}
				
				break;
		}

		// Any count above 1 needs the separate multi-clear VIP right, in every mode.
		if (byCount > 1 && vipInfo.GetVIPInfo().bTF_Use_Clearticket_10 == false)
		{
			int iNextVIPGrade = vipInfo.GetNextVIPGrade(Info_VIP.EVIP_TYPE.USE_CLEAR_TICKET_10);
			MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iNextVIPGrade, MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.ClosePopup);
			return;
		}

		//소탕권이 없는지 체크
		if (gUnlimitObject.activeSelf == false && Info_Manager.instance.User.sClearTicket.m_iClearTicket <= 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast89");
			return;
		}

		// Stamina needed is the per-clear cost times the count: a cost of 6 with 10 clears needs
		// 60. If stamina is short, the buy-stamina popup opens and nothing is sent.
		if (Info_Manager.instance.User.sUser.Stamina < _iStageUseStemina * byCount)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyStamina();
		}
		else
		{
			NetManager_GS.instance.Send_Req_ClearTicket(_iStagePID, (byte)_eGameMode, byCount);
		}
	}

	/// <summary>
	/// Timer callback that blanks the countdown once the refill work has ended. It also refreshes
	/// the count labels on every tick, so they follow changes in the ticket stock.
	/// </summary>
	void SetTimeLabel(TimeWork work)
	{
		if (MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.CLEARTICKET) == false)
		{
			Label_RefillTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.CLEARTICKET, TimeWork.ETIME_FORMAT.HH_MM_SS);
		}
		else
		{
			Label_RefillTime.text = string.Empty;
		}

		RefreshClearTicketData();
	}

	public void OnClickClearTicket()
	{
		UseClearTicket(1);
	}
	
	/// <summary>
	/// Normal mode always asks for 10 clears, heroic for all remaining clears, and the weekday
	/// modes for the full weekday count; any other mode does nothing.
	/// </summary>
	public void OnClickClearTicket10()
	{
		switch (_eGameMode)
		{
			case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
				UseClearTicket(10);
				break;

			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
			{
				byte byMaxClearCnt = _popupStageInfo.byClear_Count;
				UseClearTicket(byMaxClearCnt);
				break;
			}

			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
			case Def.EGAME_MODE_TYPE.HERO_TEST1:
			case Def.EGAME_MODE_TYPE.HERO_TEST2:
			case Def.EGAME_MODE_TYPE.HERO_TEST3:
			{
				byte byMaxClearCnt = Info_Manager.instance.Map.GetStageWeekdayClearCount(_eGameMode);
				UseClearTicket(byMaxClearCnt);
				break;
			}
		}
	}

	/// <summary>
	/// Checks the purchase limit first, then asks for confirmation with the cost; diamonds are
	/// checked only after the player confirms.
	/// </summary>
	public void OnClickBuyClearTicket()
	{
		Info_VIP vipInfo = Info_Manager.instance.VIP;

		int iMaxCount = vipInfo.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET);
		long lUse_Count = vipInfo.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET);

		// A use count at or above the VIP maximum blocks the purchase.
		if (lUse_Count >= iMaxCount)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast3");
			return;
		}

		int _iCost = vipInfo.GetVIPCost(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET);

		string msg = string.Format("Toast88&{0}", _iCost);

		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YES_NO_BUTTON, msg, () =>
		{
			// Runs when the player answers yes, so the diamond balance is checked at that moment.
			if (_iCost > Info_Manager.instance.User.sUser.Dia)
			{
				MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(_popupStageInfo.ClosePopup);
			}
			else
			{
				NetManager_GS.instance.Send_Req_VIP((int)Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET, 0);
			}
		});
	}
}
