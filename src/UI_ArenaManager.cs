/*
 * Arena lobby panel. Opening it requests the player's arena info. Each activation restarts the
 * reward countdown and shows the rank-up popup after an arena battle. It then either requests a
 * new match list, when the arena info holds no users, or fills the four match slots and the
 * player's rank block. Awake must run first, because it builds the slots and registers the
 * countdown. ESC closes the open popups one at a time in a fixed priority. The purchase buttons
 * build '+'-joined message keys, and their confirm callbacks recheck the remaining count and the
 * Dia value before sending the VIP request.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

using SRNet;

public class UI_ArenaManager : PanelBase
{
	//------------------------------------------------------------------------
	[System.Serializable]
	struct User_RankInfo
	{
		[SerializeField]	UILabel	Label_Tear;
		[SerializeField]	UISprite Sprite_Tear;
		[SerializeField]	UI_ArenaRank	Sprite_ArenaRank;		//	아레나 계급 메달..
		[SerializeField]	UILabel	Label_Point;
		[SerializeField]	UILabel	Label_WinCount;
		[SerializeField]	UILabel	Label_LoseCount;
		[SerializeField]	UILabel	Label_RankRate;
		[SerializeField]	UILabel	Label_Rank;

		public void Release()
		{
			Label_Tear = null;
			Sprite_Tear = null;
			Sprite_ArenaRank = null;
			Label_Point = null;
			Label_WinCount = null;
			Label_LoseCount = null;
			Label_RankRate = null;
			Label_Rank = null;
		}

		public void SetData()
		{
			Info_Manager info = MonoSingleton<Info_Manager>.instance;
			Info_Arena arenaInfo = info.Arena;

			// The tier is 1-based, and 0 means there is no tier yet. In that case the tier name,
			// image and medal are left as they were.
			byte tier = arenaInfo.ArenaTear;

			if (tier > 0)
			{
				// The tier maps to a zero-based index, so tier 3 reads ListArenaRewardData[2]. The
				// list must hold at least as many entries as the highest tier.
				Info_Reward.SArenaReward arenaInfoReward = info.Reward.ListArenaRewardData[tier -1];

				Label_Tear.text = arenaInfoReward.TearName;
				info.Reward.SetTearImg(Sprite_Tear, tier);
				Sprite_ArenaRank.SetRank(arenaInfoReward.TearNumber);
			}
			
			Label_Point.text = Util.ConvNumberToStringWithComma(arenaInfo.ArenaPoint);
			// Shows the count followed by a localized suffix. For example, 1234 wins becomes
			// "1,234 " followed by the text for key Arena24.
			Label_WinCount.text = string.Format("{0} {1}", Util.ConvNumberToStringWithComma(arenaInfo.WinCount), info.String.GetString("Arena24"));
			Label_LoseCount.text = string.Format("{0} {1}", Util.ConvNumberToStringWithComma(arenaInfo.LoseCount), info.String.GetString("Arena25"));
			// "0.#" keeps at most one decimal digit, so a WinRate of 66.66 shows as "66.7%" and 50
			// shows as "50%".
			Label_RankRate.text = string.Format("{0:0.#}%", arenaInfo.WinRate);
			Label_Rank.text = Util.ConvNumberToStringWithComma(info.User.sUser.lArenaRank);
		}
	}

	/// <summary>
	/// ESC checks this popup first, before the reward list and the tier popups.
	/// </summary>
	public UI_Arena_BattleRecord script_BattleRecord;

	/// <summary>
	/// Filled in creation order by onCreateMatchUserSlot. SetMatchUserData indexes it by match
	/// position, so it must hold at least MAX_MATCH_USER slots.
	/// </summary>
	List<UI_ArenaUser> _UserList = new List<UI_ArenaUser>();
	const int MAX_DEFENSE_UNIT = 10;
	/// <summary>
	/// Used as both the number of slots created in Awake and the largest number of matches
	/// requested from the arena info.
	/// </summary>
	const int MAX_MATCH_USER = 4;

	[SerializeField]
	UI_Arena_RewardList RewardList;
	[SerializeField]
	UI_Popup_FirstPromotion _Popup_FirstPromotion;
	[SerializeField]
	UI_Popup_Promotion _Popup_Promotion;
	[SerializeField]
	UI_Popup_Demotion _Popup_Demotion;

	[SerializeField]	User_RankInfo _uiUserRankInfo;

	[SerializeField]	UITexture Tex_UserIcon;
	[SerializeField]	UITexture Tex_UserFrame;
	[SerializeField]	UILabel Label_BattlePower;
	[SerializeField]	UILabel Label_ArenaRewardTime;

	[SerializeField]
	FlexibleList2D _uiUserListMaker;


	//	이 아레나에 진입할 때 사용한 소환사 PID
	[System.NonSerialized]
	public	int						DeffenseSummonerPID;


	/// <summary>
	/// Key under which the reward countdown is registered in localTimeWork.
	/// </summary>
	const string strArenaRewardTime = "ArenaReward_OnPanel";
	/// <summary>
	/// Calls its registered works repeatedly while turned on. ActiveEvent turns it on and
	/// CloseEvent turns it off.
	/// </summary>
	LocalRefeatingTimeWork	localTimeWork;
	/// <summary>
	/// Counts down the remaining time until the daily arena reward. SetArenaRewardTime restarts it
	/// when it ends.
	/// </summary>
	TimeWork			dayRewardTime;


	protected override void Awake()
	{
		base.Awake();

		// Create calls onCreateMatchUserSlot once per slot, so the four hidden slots exist before
		// any match data arrives.
		_uiUserListMaker.Create(MAX_MATCH_USER, onCreateMatchUserSlot);
		
		localTimeWork = new LocalRefeatingTimeWork(this);
		dayRewardTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainArenaDayRewardTime());
		// From now on, each repeat passes dayRewardTime to SetArenaRewardTime to refresh the
		// label.
		localTimeWork.InsertWork(strArenaRewardTime, SetArenaRewardTime, dayRewardTime);
	}

	/// <summary>
	/// Hides each new slot until SetMatchUserData gives it data, and appends it so that the list
	/// index matches the slot order.
	/// </summary>
	void onCreateMatchUserSlot(int i, GameObject go)
	{
		UI_ArenaUser slot = go.GetComponent<UI_ArenaUser>();
		slot.SetActive(false);
		_UserList.Add(slot);
	}

	protected override void OnDestroy()
	{
		script_BattleRecord = null;
		Tex_UserIcon = null;
		Tex_UserFrame = null;
		_UserList.Clear();
		_UserList = null;
		_uiUserRankInfo.Release();
		Label_BattlePower = null;
		_uiUserListMaker = null;

		_Popup_FirstPromotion = null;
		_Popup_Demotion = null;
		_Popup_Promotion = null;

		base.OnDestroy();
	}

	protected override void CloseEvent()
	{
		// Stops the countdown callbacks while the panel is not active. ActiveEvent turns them back
		// on.
		localTimeWork.OffRefeating();
	}

	/// <summary>
	/// Closes only the first open popup in this order: battle record, reward list, first promotion,
	/// promotion, demotion. The panel itself closes only when none of them is open.
	/// </summary>
	public override void ESCCloseEvent()
	{
		if (script_BattleRecord.activeSelf)
		{
			script_BattleRecord.CloseThisPopup();
		}
		else if (RewardList.activeSelf)
		{
			RewardList.OnClose();
		}
		else if(_Popup_FirstPromotion.activeSelf)
		{
			_Popup_FirstPromotion.Close();
		}
		else if (_Popup_Promotion.activeSelf)
		{
			_Popup_Promotion.Close();
		}
		else if (_Popup_Demotion.activeSelf)
		{
			_Popup_Demotion.Close();
		}
		else
		{
			base.ESCCloseEvent();
		}
	}

	public override void OpenPanel(bool _bOnReturn = false)
	{
		// 타일 클릭을 빨리 하면 탭 아이콘 객체 참조가 되지 않던 이슈 수정.
		base.OpenPanel(_bOnReturn);

		// The request is sent after the base open, so the panel already exists when the result
		// arrives.
		Singleton<NetManager_GS>.instance.Send_Req_Arena_My_Info();
	}

	protected override void ActiveEvent()
	{
		Info_Arena arenaInfo = MonoSingleton<Info_Manager>.instance.Arena;

		// Resumes the reward countdown that CloseEvent stopped.
		localTimeWork.OnRefeating();

		//	전투를 끝냈다면  다음 등급이 바로 올랐는지 체크 해준다.
		if (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode() == Def.EGAME_MODE_TYPE.ARENA)
		{
			// The rank-up check runs only when the last mode was ARENA and the arena deck attack
			// flag is set. OnUnitManage clears that flag, so returning from deck setup skips the
			// check.
			if (arenaInfo.isArenaDeckAtk == true)
			{
				CheckBestRank();
			}
		}


		//	아레나 이벤트가 갱신되었을 경우 매칭 리스트 다시 가져옴.
		if (arenaInfo.userCount == 0)
		{
			// No matched users are held, so the slots and the rank block are not filled here. Only
			// the match-list request is sent.
			Singleton<NetManager_GS>.instance.Send_Req_Arena_MatchUserList();
		}
		else
		{
			// Fills the slots before the player's own info. SetMatchUserData also sets the game
			// mode to ARENA.
			SetMatchUserData();
			UpdateInfo();
		}
		base.ActiveEvent();
	}

	/// <summary>
	/// A first promotion takes precedence over a normal promotion. Demotion is checked on its own,
	/// so its popup can open on top of either one.
	/// </summary>
	public void CheckTearChange()
	{
		Info_Arena	arenaInfo = MonoSingleton<Info_Manager>.instance.Arena;

		bool FirstPromotion = arenaInfo.CheckFirstPromotion();
		bool Promotion = arenaInfo.CheckPromotion();
		bool Demotion = arenaInfo.CheckDemotion();

		if (FirstPromotion == true)
		{
			_Popup_FirstPromotion.Open();
		}
		else if (Promotion == true)
		{
			_Popup_Promotion.Open();
		}

		if (Demotion == true)
		{
			_Popup_Demotion.Open();
		}
	}

	public void UpdateInfo()
	{
		_uiUserRankInfo.SetData();

		Info_Manager info = MonoSingleton<Info_Manager>.instance;

		//	전투력.
		int battlePower = 0;
		// If the arena battle power cannot be calculated, the summoner card's own power is added
		// to the value that comes out.
		bool bResult = info.Deck.CalcArenaBattlePower(out battlePower);
		//	아레나에 설정한 소환사 턴키.
		int summonerPID = DeffenseSummonerPID;
		// A PID of zero or less falls back to the current deck summoner. For example,
		// DeffenseSummonerPID 0 uses CurrentSummoner.PID.
		if (summonerPID <= 0)
			summonerPID = info.Deck.CurrentSummoner.PID;

		if (false == bResult)
		{
			PlayerMyCharInfo cardData = info.Card.GetMyCardByPID(summonerPID, true);
			if (cardData != null)
			{
				battlePower += cardData.Calc_BattlePower_Card();
			}
		}

		Info_User user = info.User;
		IconUtil.SetCharIconWithFrame(Tex_UserIcon, DeffenseSummonerPID, Tex_UserFrame, user.sUser.iFrameIcon_PID);
		// Passes the key Info3 and the number joined by '+'. For example, a battle power of 12345
		// becomes "Info3+12,345".
		info.String.SetLabel(Label_BattlePower, "Info3+" + Util.ConvNumberToStringWithComma(battlePower));
	}

	public void SetMatchUserData()
	{
		Info_Manager info = MonoSingleton<Info_Manager>.instance;
		info.Map.SetGameMode(Def.EGAME_MODE_TYPE.ARENA);
		Info_Arena arenaInfo = info.Arena;

		//	매칭된 유저 데이터 출력하기

		List<Info_Arena.SMatch> matchUserDatas = arenaInfo.GetMatchUserData(MAX_MATCH_USER);

		int i;
		// Match i goes to slot i. A match index of -1 makes the slot show an empty state instead
		// of user data.
		for(i = 0; i < matchUserDatas.Count; ++i)
		{
			UI_ArenaUser Info = _UserList[i];
			Info_Arena.SMatch userArenaInfo = matchUserDatas[i];
			Info.SetMatchUserData(userArenaInfo.sMatchUser.bySlotNum, matchUserDatas[i].index);
		}

		// Hides the slots that are left. For example, with 2 matches, slots 2 and 3 are hidden.
		for (i = matchUserDatas.Count; i < _UserList.Count; ++i)
		{
			_UserList[i].SetActive(false);
		}
	}

	
	public void OnUnitManage()
	{
		//	카드 강화 화면으로 넘어가기.
		Info_Manager info = MonoSingleton<Info_Manager>.instance;
		Info_Arena arenaInfo = info.Arena;
		// Clearing the flag keeps ActiveEvent from running the rank-up check when the player comes
		// back from deck setup.
		arenaInfo.isArenaDeckAtk = false;

		//	소환사 정보를 활성화된 PID 로 돌려놓고 .
		info.Deck.CurrentSummoner.SetSummoner( DeffenseSummonerPID);
		MonoSingleton<PanelManager>.instance.OpenDeckSetting(Def.EGAME_MODE_TYPE.ARENA, 101);
	}
	

	public void OnMarket()
	{
		// The static flag is set before the market panel opens.
		UI_Market_Manager.bTopInfoOff = true;
		UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.ARENA);
	}

	public void OnUserMatch()
	{
		Singleton<NetManager_GS>.instance.Send_Req_Arena_MatchUserList();
	}

	/// <summary>
	/// Remaining purchases are the VIP maximum minus the used count. At zero or below, only a toast
	/// is shown and no dialog opens.
	/// </summary>
	public void OnArenaTimeClear()
	{
		//	영혼석 문의 확인으로 최대 구입 횟수 리스토어 영혼석 알림창 호출
		Info_Manager info = MonoSingleton<Info_Manager>.instance;

		//	남은 구매 횟수가 없으면 알림만 표시.
		if (info.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) - info.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) <= 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast2");
			return;
		}

		StringBuilder sblog = new StringBuilder();
		// Message parts are joined by '+', starting with the next purchase number. For example,
		// with 2 uses this gives "Toast70+3+Toast71+\n".
		sblog.AppendFormat("{0}+{1}+{2}+\n", "Toast70", info.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) + 1, "Toast71");
		//	VIP 등급별 가격정보도 알림에 추가.

		int iPrice = info.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT);
		string szCount = Util.ConvNumberToStringWithComma(iPrice);

		// Adds the price with commas, so a price of 1500 ends the text with
		// "+Toast68+Toast69+1,500".
		sblog.AppendFormat("+{0}+{1}+{2}", "Toast68", "Toast69", szCount);
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, sblog.ToString(), CheckArenaTimeClear, false);

	}

	/// <summary>
	/// Runs when the dialog is confirmed. It rechecks the remaining count and compares the price
	/// with the user's Dia value, and sends the VIP request only if both checks pass.
	/// </summary>
	void CheckArenaTimeClear()
	{
		//	남은 구매 횟수 확인.
		Info_Manager info = MonoSingleton<Info_Manager>.instance;

		if (info.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) - info.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) == 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( "Toast3" );
			return;
		}
		else if (info.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT) > info.User.sUser.Dia)
		{	
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast64");
			return;
		}

		//	조정 가능한 상태.
		Singleton<NetManager_GS>.instance.Send_Req_VIP(18, 0);
	}

	/// <summary>
	/// Builds the same purchase dialog for RESET_ARENA_TRY, using key Toast72 instead of Toast68.
	/// It does not check the remaining count before the dialog opens.
	/// </summary>
	public void OnMatchRecharge()
	{
		//	영혼석 문의 확인으로 최대 구입 횟수 리스토어 영혼석 알림창 호출
		Info_Manager info = MonoSingleton<Info_Manager>.instance;
		StringBuilder sblog = new StringBuilder();
		sblog.AppendFormat("{0}+{1}+{2}+\n", "Toast70", info.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) + 1, "Toast71");
		//	VIP 등급별 가격정보도 알림에 추가.

		int iPrice = info.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY);
		string szCount = Util.ConvNumberToStringWithComma( iPrice);

		sblog.AppendFormat( "+{0}+{1}+{2}", "Toast72", "Toast69", szCount);
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, sblog.ToString(), CheckMatchRecharge, false);
	}

	/// <summary>
	/// Runs when the dialog is confirmed. It uses the same remaining-count and Dia checks as
	/// CheckArenaTimeClear, then sends the VIP request.
	/// </summary>
	void CheckMatchRecharge()
	{
		//	남은 구매 횟수 확인.
		Info_Manager info = MonoSingleton<Info_Manager>.instance;

		if (info.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) - info.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) == 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg( info.String.GetString("Toast3"));
			return;
		}
		else if (info.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_ARENA_TRY) > info.User.sUser.Dia)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast64");
			return;
		}

		//	조정 가능한 상태.
		Singleton<NetManager_GS>.instance.Send_Req_VIP(3, 0);
	}

	//--------------------------------------------------------------------------
	//	랭킹 보기 버튼
	//--------------------------------------------------------------------------
	public void OnClickRankButton()
	{
		UI_RankManager.OpenRank(SRNet.ERANK_TYPE.ARENA);
	}

	//--------------------------------------------------------------------------
	//	시즌 보기 버튼
	//--------------------------------------------------------------------------
	public void OnClickSeasonButton()
	{
		UI_SeasonManager.OpenRank(SRNet.ERANK_TYPE.ARENA_SEASON, 1);
	}



	//--------------------------------------------------------------------------
	//	최종 결과에서 승증강 체크.
	//--------------------------------------------------------------------------
	void CheckBestRank()
	{
		// Clearing bIsRankUp after the popup opens means the popup shows only once for each
		// rank-up.
		Info_Manager info = MonoSingleton<Info_Manager>.instance;

		//	승급이 가능한가를 보냄.
		if (info.User.bIsRankUp == true)
		{
			MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenRankUpPopup();
			info.User.bIsRankUp = false;
		}
	}

	public void OnClickBattleRecord()
	{
		Singleton<NetManager_GS>.instance.Send_Req_Arena_Record();
	}

	public void OnRewardList()
	{
		// The rank is set before the list opens.
		RewardList.SetRank();
		RewardList.OpenArenaRewardList();
	}


	void SetArenaRewardTime(TimeWork work)
	{
		// When the countdown reaches its end, it restarts from the next remaining reward time, so
		// the label keeps counting.
		if (work.IsEnd() == true)
		{
			work.SetTimeValue(TimeManager.GetRemainArenaDayRewardTime());
		}

		string text = MonoSingleton<Info_Manager>.instance.String.GetString("Arena31+Explore18");
		// Produces the localized prefix, a colon and the time, for example "<text>:HH:MM:SS".
		Label_ArenaRewardTime.text = string.Format("{0}:{1}", text, work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
	}

}
