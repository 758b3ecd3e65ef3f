/*
 * Stage information popup that shows a stage's name, stamina cost, description, rewards, appearing
 * monsters with an attribute radar graph, clear stars and heroic entry count, and hosts the
 * clear-ticket section. OpenStageInfoPopup pushes the popup onto the call stack and calls
 * SetStageInfo, which loads the stage master data, fills each section, refreshes clear info and
 * hands the stage data to the clear-ticket component. The prev and next buttons call SetStageInfo
 * again for a neighbouring stage. The clear record is kept in sStageClearInfo, and the ticket
 * component reads it through byClear_Count. Closing stops the ticket timer and, unless a game was
 * started, moves the adventure panel to the stage's chapter.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

using SRNet;

public class UI_StageInfoPopup : PopupBase, IScrollCellDataLinker
{
	[SerializeField] UILabel Label_StageName;

	[SerializeField] UILabel Label_Stamina;
	[SerializeField] UILabel Label_JoinLimit;

	[SerializeField] UILabel Label_Reward_Gold;
	[SerializeField] UILabel Label_Reward_Exp;

	[SerializeField] UILabel Label_StageInfo;

	[SerializeField] GameObject StageClearLevel;
	[SerializeField] UI_StageInfoClearTicket _clearTicket;

	[SerializeField] GameObject Button_ReCharge;

	[SerializeField] UIScrollPanel scroll_AppearMonster;
	[SerializeField] FlexibleList2D AppearItem;

	[SerializeField] UIRadarGraph rgAttribute;
	[SerializeField] GameObject goAttributePopup;

	[SerializeField] GameObject MoveButton;
	[SerializeField] GameObject LeftButton;
	[SerializeField] GameObject RightButton;

	int _iStagePID;
	Def.EGAME_MODE_TYPE _eNowGameMode;
	Info_Map.Master_Stage _stageInfo;
	/// <summary>
	/// A record whose iStage_PID is 0 is treated as "no clear record yet" throughout.
	/// </summary>
	SStageState sStageClearInfo;

	/// <summary>
	/// Filled by GetherAllMonsters; its count sizes the monster scroll and its entries feed
	/// SetCellData.
	/// </summary>
	List<int> lstMonster = new List<int>();

	/// <summary>
	/// Filled once in Awake as AppearItem creates each cell.
	/// </summary>
	List<UI_StageInfoRewardItemSlot> _lstRewardItemSlot = new List<UI_StageInfoRewardItemSlot>();

	/// <summary>
	/// Set when leaving for deck setting, so that ClosePopup skips the chapter navigation.
	/// </summary>
	bool bOnStartGame;

	public void OpenAttribute()
	{
		goAttributePopup.SetActive(true);
	}

	public void CloseAttribute()
	{
		goAttributePopup.SetActive(false);
	}

	/// <summary>
	/// Read by the clear-ticket component for heroic remaining clears.
	/// </summary>
	public byte byClear_Count
	{
		get
		{
			return sStageClearInfo.byClear_Count;
		}
	}

	/// <summary>
	/// Hides the popup and initialises the scroll, the reward slots and the clear-ticket component
	/// before any open, so the ticket timer worker exists by the time SetStageInfo uses it.
	/// </summary>
	void Awake()
	{
		SetActive(false);

		scroll_AppearMonster.InitScrollPanel(this);

		AppearItem.Create(onCreateRewardItemSlot);

		_clearTicket.InitObject(this);
	}

	void onCreateRewardItemSlot(int i, GameObject go)
	{
		_lstRewardItemSlot.Add(go.GetComponent<UI_StageInfoRewardItemSlot>());
	}

	protected override void OnDestroy()
	{
		Label_StageName = null;

		Label_Stamina		= null;
		Label_JoinLimit		= null;

		Label_Reward_Gold	= null;
		Label_Reward_Exp	= null;

		Label_StageInfo		= null;


		StageClearLevel = null;

		_clearTicket = null;

		Button_ReCharge = null;

		AppearItem = null;
		_stageInfo = null;

		scroll_AppearMonster = null;

		goAttributePopup = null;
		rgAttribute = null;

		lstMonster.Clear();
		lstMonster = null;

		_lstRewardItemSlot.Clear();
		_lstRewardItemSlot = null;

		base.OnDestroy();
	}

	public void OpenStageInfoPopup(int stagePID, Def.EGAME_MODE_TYPE gameMode)
	{
		// Resets the attribute popup and the start flag on every open.
		CloseAttribute();

		bOnStartGame = false;

		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);

		SetActive(true);

		SetStageInfo(stagePID, gameMode);	
	}

	public override void ClosePopup()
	{
		// Stops the clear-ticket timer first, so it no longer ticks while the popup is closed.
		_clearTicket.CloseClearTicket();

		scroll_AppearMonster.OnClosePanel();

		if (bOnStartGame == false)
		{
			//어드벤쳐 모드 처리
			CheckAdventureModeChapter();
		}
		
		base.ClosePopup();
	}

	public void RefreshClearInfo()
	{
		// Fetched again on every call; this runs from SetStageInfo and after a clear-ticket reply
		// from the server.
		sStageClearInfo = Info_Manager.instance.Map.GetStageClearInfo(_iStagePID, _eNowGameMode);

		//난이도 영웅전 처리
		if (_eNowGameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
		{
			Label_JoinLimit.gameObject.SetActive(true);

			// Without a record the default of 3 entries is shown; with a record and 0 entries
			// left, the count turns red and the recharge button appears.
			if (sStageClearInfo.iStage_PID != 0)
			{
				int _iClear_Count = sStageClearInfo.byClear_Count;

				if (_iClear_Count == 0)
				{
					Label_JoinLimit.color = Color.red;
					Button_ReCharge.SetActive(true);
				}
				else
				{
					Label_JoinLimit.color = Color.white;
					Button_ReCharge.SetActive(false);
				}

				Label_JoinLimit.text = _iClear_Count.ToString();
			}
			else
			{
				Label_JoinLimit.color = Color.white;
				Label_JoinLimit.text = "3";
				Button_ReCharge.SetActive(false);
			}
		}
		else
		{
			Label_JoinLimit.gameObject.SetActive(false);
			Button_ReCharge.SetActive(false);
		}

		int iClearLevel = 0;
		// Stars stay 0 when the stage has no clear record.
		if (sStageClearInfo.iStage_PID != 0)
		{
			iClearLevel = sStageClearInfo.byStar_Count;
		}

		SetClearStar(iClearLevel);

		_clearTicket.RefreshClearTicketData();
	}

	/// <summary>
	/// Mode and PID are set before the stage data is looked up. RefreshClearInfo runs before
	/// OnClearTicket so the star count passed on is current, and InitMoveButton runs last.
	/// </summary>
	void SetStageInfo(int stagePID, Def.EGAME_MODE_TYPE gameMode)
	{
		_eNowGameMode = gameMode;

		Info_Manager.instance.Map.SetGameMode(_eNowGameMode);

		_iStagePID = stagePID;

		_stageInfo = Info_Manager.instance.Map.GetStageInfo(_eNowGameMode, _iStagePID);
		
		// 이름 정보
		UICommon.SetDeckName(Label_StageName, _eNowGameMode, _iStagePID);

		// 스테미나 정보
		Label_Stamina.text = _stageInfo.iUse_Stemina.ToString();
	
		// 스테이지 정보
		switch (_eNowGameMode)
		{
			case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
				Info_Manager.instance.String.SetLabel(Label_StageInfo, _stageInfo.StageDescKey);
				break;
			default:
				Info_Manager.instance.String.SetLabel(Label_StageInfo, _stageInfo.StageDescKey);
				break;
		}

		SetStageMonsterInfo();
		SetStageReward();

		RefreshClearInfo();

		_clearTicket.OnClearTicket(_eNowGameMode, _iStagePID, _stageInfo.iUse_Stemina, sStageClearInfo.byStar_Count);

		InitMoveButton();
	}

	/// <summary>
	/// Lights one sprite per star: 2 stars turns on Clear0 and Clear1 and turns off Clear2.
	/// </summary>
	void SetClearStar(int iStarCount)
	{
		if (_eNowGameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC ||
			_eNowGameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL ||
			_eNowGameMode == Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 ||
			_eNowGameMode == Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2 ||
			_eNowGameMode == Def.EGAME_MODE_TYPE.HERO_TEST1 ||
			_eNowGameMode == Def.EGAME_MODE_TYPE.HERO_TEST2 ||
			_eNowGameMode == Def.EGAME_MODE_TYPE.HERO_TEST3	)
		{
			StageClearLevel.SetActive(true);

			Transform t = StageClearLevel.transform;

			for (int i = 0; i < 3; i++)
			{
				string sPath = string.Format("Clear{0}/Sprite", i);
				t.FindChild(sPath).gameObject.SetActive(iStarCount >= i + 1);
			}
		}
		else
		{
			StageClearLevel.SetActive(false);
		}
	}

	void SetStageMonsterInfo()
	{
		// The returned list drives the radar graph, while lstMonster, filled through ref, sizes
		// the scroll.
		List<int> monsterIDList = _stageInfo.Monster.GetherAllMonsters(ref lstMonster);

		scroll_AppearMonster.SetData(lstMonster.Count, -1, false);

		rgAttribute.OnDraw(monsterIDList);
	}

	void SetStageReward()
	{
		Util.SetLabelTextAsSortOfMoney(Label_Reward_Gold, _stageInfo.CalcStageMonsterRewardGold());
		Label_Reward_Exp.text = _stageInfo.Reward.iUser_Exp.ToString();
		
		List<int> rewardPIDList = _stageInfo.Get_RewardItemPID_List(false);

		// Fills the first min(rewards, slots) slots and hides the rest: 2 rewards in 4 slots fills
		// slots 0 and 1 and hides 2 and 3.
		int iRewardCount = _lstRewardItemSlot.Count;
		int iMax = Mathf.Min(rewardPIDList.Count, iRewardCount);

		int j = 0;
		for (; j < iMax; ++j)
		{
			_lstRewardItemSlot[j].SetData(rewardPIDList[j]);
		}

		for (; j < iRewardCount; ++j)
		{
			_lstRewardItemSlot[j].SetActive(false);
		}
	}

	/// <summary>
	/// Checks stamina, then required level, then heroic entries left, in that order. The start flag
	/// is set before ClosePopup so the close skips the chapter move.
	/// </summary>
	public void OnStartGame()
	{
		if (_stageInfo.iUse_Stemina > Info_Manager.instance.User.sUser.Stamina)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyStamina();
		}
		else if (_stageInfo.byRequire_Level > Info_Manager.instance.User.GetLevel())
		{
			MonoSingleton<UI_PopupManager>.instance.OpenLevelLimitToastMsg(_stageInfo.byRequire_Level);
		}
		else if (_eNowGameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC &&
				 sStageClearInfo.iStage_PID != 0 &&
				 sStageClearInfo.byClear_Count == 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast26");
		}
		else
		{
			MonoSingleton<PanelManager>.instance.OpenDeckSetting(_eNowGameMode, _iStagePID);
			bOnStartGame = true;
			ClosePopup();
		}
	}

	/// <summary>
	/// At the reset limit, a next grade of -1 means no higher grade exists and only a toast is
	/// shown. Otherwise the confirmation shows the cost with commas, plus remaining and maximum
	/// resets: with a maximum of 3 and 1 used, it shows 2 of 3.
	/// </summary>
	public void OnIsBuyRecharge()
	{
		int _iCost = Info_Manager.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_HERO_TRY, _iStagePID);

		int _iChargeCount = Info_Manager.instance.Map.GetHeroChargeCount(_iStagePID);

		int iMaxCount = Info_Manager.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_HERO_TRY);

		if (iMaxCount <= _iChargeCount)
		{
			//인덱스가 마지막이면 초기화 횟수에 도달했다는 토스트, 아니라면 다음 인덱스의 VIP 등급 해금 메세지 박스
			int iNextVIPGrade = Info_Manager.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.RESET_HERO_TRY);
			
			if (iNextVIPGrade == -1)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast3", 0.5f);
			}
			else
			{
				MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iNextVIPGrade, ClosePopup);
			}
		}
		else
		{
			StringBuilder builder = new StringBuilder();

			string sValue = Util.ConvNumberToStringWithComma(_iCost);

			builder.AppendFormat(MonoSingleton<Info_Manager>.instance.String.GetString("Adventure13"), sValue, (iMaxCount - _iChargeCount), iMaxCount);

			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContentWithNoStringConv(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO_BUTTON, builder, CheckTryRecharge, false, 0.5f);
		}
	}

	/// <summary>
	/// Runs after confirmation and checks again: first the charge count against the current VIP
	/// maximum, then diamonds, and only then sends the reset request.
	/// </summary>
	void CheckTryRecharge()
	{
		int _iChargeCount = Info_Manager.instance.Map.GetHeroChargeCount(_iStagePID);

		if (_iChargeCount == Info_Manager.instance.VIP.GetVIPInfo().iMaxCnt_Reset_Hero_Try)
		{
			int iNextVIPGrade = Info_Manager.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.RESET_HERO_TRY);
			MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iNextVIPGrade, ClosePopup);
		}
		else if (Info_Manager.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_HERO_TRY, _iStagePID) > Info_Manager.instance.User.sUser.Dia)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(UI_MsgBoxManager.EBOX_TYPE.OK_BUTTON, null);
		}
		else
		{
			NetManager_GS.instance.Send_Req_VIP((int)Info_VIP.EVIP_TYPE.RESET_HERO_TRY, _iStagePID);
		}
	}

	/// <summary>
	/// Only the two campaign modes show the move buttons. Left appears when a previous PID above 0
	/// exists; the rule for Right depends on the mode.
	/// </summary>
	void InitMoveButton()
	{
		Info_Map map = Info_Manager.instance.Map;
		int iCurChapterIndex = _stageInfo.iChapterIndex;

		int iPrevPID = Info_Manager.instance.Map.GetPrevStagePID(_iStagePID, _eNowGameMode);

		switch (_eNowGameMode)
		{
			case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
				int iLastClearChapterIndex_Normal = map.GetLastClearChapterIndex(_eNowGameMode);

				LeftButton.SetActive(iPrevPID > 0);

				// In the last cleared chapter, Right needs the stage to be before the last cleared
				// PID, or to be cleared with the next stage's level requirement met. In an earlier
				// chapter, Right is always shown.
				if (iCurChapterIndex == iLastClearChapterIndex_Normal)
				{
					int iLastClearStagePID = map.GetLastClearStagePID(_eNowGameMode);
					int iNextStagePID = map.GetNextStagePID(_eNowGameMode, _iStagePID);

					bool bClear = false;

					if (_iStagePID < iLastClearStagePID)
					{
						bClear = true;
					}
					else
					{
						Info_Map.Master_Stage NextStageInfo = null;

						// A next PID equal to the current one is treated as no next stage.
						if (iNextStagePID == _iStagePID)
						{
							bClear = false;
						}
						else if (map.TryGetStageInfo(_eNowGameMode, iNextStagePID, out NextStageInfo) == false)
						{
							bClear = false;
						}
						else
						{
							bClear = map.IsClearStage(_eNowGameMode, _iStagePID) &&
									 ((NextStageInfo.byRequire_Level <= Info_Manager.instance.User.GetLevel()));
						}
					}

					RightButton.SetActive(bClear);
				}
				else
				{
					RightButton.SetActive(iCurChapterIndex < iLastClearChapterIndex_Normal);
				}

				MoveButton.SetActive(true);

			break;

			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
				int iLastClearChapterIndex_Heroic = map.GetLastClearChapterIndex(_eNowGameMode);

				LeftButton.SetActive(iPrevPID > 0);

				int iNextStagePID_h = map.GetNextStagePID(_eNowGameMode, _iStagePID);

				// Heroic Right needs the next stage cleared in normal mode, this stage cleared in
				// heroic mode, and an actual next stage.
				bool bNormalClearStage = Info_Manager.instance.Map.IsClearStage(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, iNextStagePID_h);
				bool bClearStage = map.IsClearStage(_eNowGameMode, _iStagePID);

				RightButton.SetActive((bNormalClearStage && bClearStage) && (iNextStagePID_h != _iStagePID));

				MoveButton.SetActive(true);
				break;

			default:
				MoveButton.SetActive(false);
				break;
		}
	}
		
	public void MovePrevStage()
	{
		int iPrevPID = Info_Manager.instance.Map.GetPrevStagePID(_iStagePID, _eNowGameMode);

		// Reloads the whole popup for the neighbouring stage, including clear info and ticket
		// data.
		SetStageInfo(iPrevPID, _eNowGameMode);
	}

	public void MoveNextStage()
	{
		int iNextPID = Info_Manager.instance.Map.GetNextStagePID(_eNowGameMode, _iStagePID);

		SetStageInfo(iNextPID, _eNowGameMode);
	}

	void CheckAdventureModeChapter()
	{
		// MoveButton is active only for the campaign modes, so its state decides whether the
		// adventure chapter is saved and shown.
		if (MoveButton.activeSelf)
		{
			//어드벤쳐 모드에서 호출되었다면?
			Info_Manager.instance.Map.SaveChapterIndex(_eNowGameMode, _stageInfo.iChapterIndex, -1);
			MonoSingleton<PanelManager>.instance.Adventure.onMovePanel_AtChapter(_stageInfo.iChapterIndex);
		}
	}

	/// <summary>
	/// Scroll callback; cells that are not UI_StageChar and indices beyond lstMonster are ignored.
	/// </summary>
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_StageChar uiChar = uiCell as UI_StageChar;

		if (uiChar != null)
		{
			if (lstMonster.Count > idxItem)
			{
				Info_Map.Master_StageMonster stageMonsterInfo = _stageInfo.Monster;

				uiChar.SetStageChar(Def.EDECKSLOT_TYPE.CARD, idxItem, lstMonster[idxItem], stageMonsterInfo);
			}
		}
	}

	public void Recv_Rpy_ClearTicket(byte byClearTicketCnt, int iShowGold, int iShowExp, List<Info_Item.Item_ClearTicketResult> lstClearTicketResult)
	{
		// Refreshes clear counts and stars before showing the results popup.
		RefreshClearInfo();

		MonoSingleton<UI_PopupManager>.instance.Popup_ClearTicketResult.OpenPopup(byClearTicketCnt, iShowGold, iShowExp, lstClearTicketResult);
	}
}
