/*
 * Collects per-character damage and stats during a stage, reports the outcome to the server, and
 * passes the server's replies to the result panel. The panel is built in Awake from a static
 * creator, which OnLoadStageObject must set before Awake runs. Damage records come from
 * Add_Character_DamageInfo for single characters and from Add_LiveCharacter_TotalAttackDamageInfo
 * for the survivors at the end. Once the survivors are added, further single records are ignored.
 * Send_GameResult picks a request for the last game mode, and most requests carry the player
 * team's records as check values. The Recv_ methods forward replies to the panel, and some show a
 * network error box when there is no panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SRNet;


public class ResultManager : MonoSingleton<ResultManager>
{
	/// <summary>
	/// Many methods check this for null and skip panel work when it is missing; OpenResultPop
	/// returns to the lobby instead.
	/// </summary>
	private Panel_Result _panelResult = null;
	/// <summary>
	/// Taken from the panel and hidden in Awake; when it is null, opening and ESC closing do
	/// nothing.
	/// </summary>
	private UI_InGameUI_TotalDamage _uiTotalDamage = null;
	/// <summary>
	/// One entry per recorded character. Because this is a value type, an update must copy the
	/// entry out of the list, change it and write it back.
	/// </summary>
	public struct sCharDamageInfo
	{
		/// <summary>
		/// Entries are matched on this field. It holds the player info of the character chosen for
		/// recording, which is the creator when the damage came from a summon.
		/// </summary>
		public PlayerCharInfo info;
		public int totalAttackDamage;
		/// <summary>
		/// Holds stat types 0 to 2 of whichever character created the entry; later accumulations
		/// never change it.
		/// </summary>
		public List<TStatInfo> statList;
		public bool bBossMonster;
		
		public sCharDamageInfo(Char ch, int totAtkDmg, List<TStatInfo> stat)
		{
			this.info = ch.Info.playerInfo;
			this.totalAttackDamage = totAtkDmg;
			this.bBossMonster = ch.isBossMonster;
			this.statList = stat;
		}
		
		/// <summary>
		/// Changes only this copy, so the caller has to store the struct back into its list.
		/// </summary>
		public void AccumDamage(int addAtkDmg)
		{
			this.totalAttackDamage += addAtkDmg;
		}
	}
	/// <summary>
	/// Holds entries for characters with the player tag; _lstEnemyChar holds all others.
	/// </summary>
	private List<sCharDamageInfo> _lstMyTeamChar = new List<sCharDamageInfo>();
	private List<sCharDamageInfo> _lstEnemyChar = new List<sCharDamageInfo>();
	/// <summary>
	/// Sum of damage by player-tag characters whose recorded character is of the in-rush type;
	/// Send_Req_GuildDungeon_Finish subtracts it from the team total.
	/// </summary>
	private int _guildDungeonInRushMobTotalAttackDamage = 0;
	/// <summary>
	/// Set after the survivors are added, so a character recorded afterwards is not counted twice;
	/// Awake resets it.
	/// </summary>
	private bool _isAddCharDamageInfoDone = false;
	
	/// <summary>
	/// Static so it can be set before this component exists; Awake uses it, cleans it up and nulls
	/// it.
	/// </summary>
	static Panel_ResultCreator s_panelCreator = null;
	static public void OnLoadStageObject()
	{
		s_panelCreator = Panel_ResultCreator.Create();
	}
	
	public Panel_Result CurResult
	{
		get
		{
			return this._panelResult;
		}
	}
	
	public override void Init ()
	{
		Debug.LogWarning(MonoSingleton<ResultManager>.instance.ToString() + ": Init()");
		
	}
	
	protected override void Awake ()
	{
		base.Awake();

		GameObject rootParent = this.cachingGO;
		// The creator is used here and then released, so OnLoadStageObject has to run again before
		// the next instance's Awake.
		this._panelResult = s_panelCreator.CreateResultPanel(rootParent);
		s_panelCreator.CleanUp();
		s_panelCreator = null;

		this._uiTotalDamage = this._panelResult.GetTotalDamagePopup();
		if(this._uiTotalDamage != null)
			this._uiTotalDamage.SetActive(false);
			
		this._isAddCharDamageInfoDone = false;
	}
	
	protected override void OnDestroy()
	{
		// Releases the creator if Awake never consumed it.
		if(s_panelCreator != null)
		{
			s_panelCreator.CleanUp();
			s_panelCreator = null;
		}
		this._panelResult = null;
		this._uiTotalDamage = null;
		
		if (_lstMyTeamChar != null)
		{
			_lstMyTeamChar.Clear();
			_lstMyTeamChar = null;
		}
		
		if (_lstEnemyChar != null)
		{
			_lstEnemyChar.Clear();
			_lstEnemyChar = null;
		}

		base.OnDestroy();
	}
	
	public void CalcStarCount(int stagePID)
	{
		if(_panelResult != null)
			_panelResult.CalcStarCount(stagePID);
	}
	
	public byte GetStarCount()
	{
		// Returns 0 when there is no panel.
		return (this._panelResult != null) ? this._panelResult.GetStarCount() : (byte)0;
	}
	
	public void OpenResultPop()
	{
		// Lobby, InGame 이벤트 실행중인 블록 처리
		// EVENT_SYSTEM
		EventSysManager.EventManagement eventMng = MonoSingleton<EventSysManager>.instance.inGameEvent;
		// When an event queue is active, it is cleared and navigation is forced off instead of
		// queuing the result event; in both cases the panel opens next.
		if (eventMng.IsHaveActiveQueue())
		{
			eventMng.ClearQueue();
			MonoSingleton<EventSysManager>.instance.ForcedOffNavi();
		}
		else
		{
			// Result Panel 오픈
			eventMng.OnEvent(5);		// 강제 팝업 우선순위 준수시키기
			eventMng.PlayEvent();
		}
		
		// Without a panel there is nothing to show, so the scene goes straight back to the lobby.
		if(this._panelResult != null)
		{
			//비동기 방식으로 패널 오픈.
			this._panelResult.Open();
		}
		else
		{
			// 다시 로비로 돌아가기.
			MonoSingleton<StageManager>.instance.ChangeSceneInGameToLobby();
		}
	}
	
	public void OpenTotalDamagePopup()
	{
		if(_uiTotalDamage != null)
			_uiTotalDamage.OpenTotalDamagePopup(this);
	}
	
	public void EscCloseEvent()
	{
		// Like OpenTotalDamagePopup, this does nothing when the panel supplies no total damage
		// popup.
		if (_uiTotalDamage != null && _uiTotalDamage.IsActive())
		{
			_uiTotalDamage.OnCloseThisPopup();
		}
	}
	// ==========================================================================

	//이 함수는 던전 숨을 거두면서 호출된다. (유닛 보너스 스탯때문에 스탯 정보도 가지고 있어야한다.)
	public void Add_LiveCharacter_TotalAttackDamageInfo(List<Char> listLiveCharacterInStage)
	{
		// Null and dead characters are skipped; each living one is recorded the same way as a
		// single character.
		foreach (Char ch in listLiveCharacterInStage)
		{
			// 캐릭터가 파괴되었음. 패스
			if (ch == null || ch.IsDead())
				continue;
				
			this.addToCharDamageList(ch);
		}
		
		// From here on Add_Character_DamageInfo returns early.
		this._isAddCharDamageInfoDone = true;
	}
	
	public void Add_Character_DamageInfo(Char deadChar)
	{
		// 이미 _lstCharAtkInfo에 추가되었음.
		if (this._isAddCharDamageInfoDone)
			return;
			
		addToCharDamageList(deadChar);
	}
	
	/// <summary>
	/// Chooses the record holder and the list. A summon's damage is credited to its creator, and a
	/// summon with no creator is dropped. The team is decided by the summon's own tag, while the
	/// in-rush check uses the creator.
	/// </summary>
	private void addToCharDamageList(Char deadChar)
	{
		Char ch = deadChar;

		if (deadChar.IsSummonedChar)
		{ // targetChar 만약 소환한 캐릭터 라면 부모 캐릭터로 설정해줍니다.
			ch = deadChar.charCreator;
			if (ch == null) // 지정된 생성자가 없는 경우 (아군이 보호해야 하는 대상등)
				return;
		}
		
		if (deadChar.IsPlayerTag())
		{
			addToCharDamageList(this._lstMyTeamChar, deadChar, ch);
			
			// 길드 레이드 임시 처리
			if (ch.IsCharObjTypeInRush())
			{
				_guildDungeonInRushMobTotalAttackDamage += deadChar.TotalAttackDamage;
			}
		}
		else
		{
			addToCharDamageList(this._lstEnemyChar, deadChar, ch);
		}
	}
	
	/// <summary>
	/// Example: creator A already has 500 and its summon dealt 200, so A's entry becomes 700. If A
	/// had no entry yet, a new one holds 200 plus the summon's stats.
	/// </summary>
	private void addToCharDamageList(List<sCharDamageInfo> lstCharDmgInfo, Char deadChar, Char chForRecord)
	{
		int totAtkDmg = deadChar.TotalAttackDamage;
		
		// 보너스 스탯에서 캐릭터 스탯 만큼  보상을 주기 위해서 그릇을 만든다.
		List<TStatInfo> statList = new List<TStatInfo>();
		// Stat types 0, 1 and 2, with each value cast to int.
		for (int i = 0; i < 3; ++i)
		{
			TStatInfo stat;
			stat.byStatType = (byte)i;
			stat.iStatValue = (int)deadChar.Get_Status_Value(i);
			statList.Add(stat);
		}

		// Linear search on the record key; -1 means no entry yet.
		int idx = lstCharDmgInfo.FindIndex(obj => (obj.info == chForRecord.Info.playerInfo));
		
		if (idx < 0)
			lstCharDmgInfo.Add(new sCharDamageInfo(chForRecord, totAtkDmg, statList));
		else
		{
			sCharDamageInfo chInfo = lstCharDmgInfo[idx];
			chInfo.AccumDamage(totAtkDmg);
			lstCharDmgInfo[idx] = chInfo;
		}
	}
	
	// 추후 파티클효과 처리 등을 하고 결과를 보여주기 위해 정렬하지 않는다.
	// 파티클 등이 완료되면 정렬을 해야하는 문제로 
	// UI를 여는 시점을 앎으로 정렬을 처리하는 것으로 변경
	public void Sort_Character_DamageInfo()
	{
		sortCharDamageList(this._lstMyTeamChar);
		sortCharDamageList(this._lstEnemyChar);
	}
	
	/// <summary>
	/// Sorts by descending damage, with ties broken by ascending iPID. Example: (900, pid 4), (300,
	/// pid 1), (900, pid 2) becomes pid 2, pid 4, pid 1.
	/// </summary>
	private void sortCharDamageList(List<sCharDamageInfo> lstChar)
	{
		lstChar.Sort(delegate (sCharDamageInfo a, sCharDamageInfo b) {
			if (a.totalAttackDamage > b.totalAttackDamage)
				return -1;
			if (a.totalAttackDamage < b.totalAttackDamage)
				return 1;
				
			if (a.info.iPID < b.info.iPID)
				return -1;
			if (a.info.iPID > b.info.iPID)
				return 1;
				
			return 0;
			}
		);
	}
	
	/// <summary>
	/// Returns the list itself, not a copy, so a sort or later additions change what the caller
	/// sees.
	/// </summary>
	public List<sCharDamageInfo> GetMyTeamCharDamageList()
	{
		return this._lstMyTeamChar;
	}
	
	public List<sCharDamageInfo> GetEnemyCharDamageList()
	{
		return this._lstEnemyChar;
	}
	
	/// <summary>
	/// Sums every player-team entry, including summon damage credited to creators.
	/// </summary>
	private int GetMyTeamCharTotalDamage()
	{
		int totalDamage = 0;
		
		foreach (sCharDamageInfo damageInfo in this._lstMyTeamChar)
		{
			totalDamage += damageInfo.totalAttackDamage;
		}
		
		return totalDamage;
	}
	// ==========================================================================
	
	// ==========================================================================
	public void Send_TutorialEnd()
	{
		// Notifies the stage manager first and then sends the login request.
		MonoSingleton<StageManager>.instance.NotifyInGameTutorialEnd();
		
		// 게임 로그인
		Debug.Log("TutorialEnd Send_Req_Login");
		Singleton<NetManager_GS>.instance.Send_Req_Login();
	}
	
	/// <summary>
	/// Always reports GIVEUP, whatever the actual state, and only after that notifies the stage
	/// manager with the return type.
	/// </summary>
	public void Send_GameResultGiveUp(Info_Map.EINGAME_TO_LOBBY_TYPE retType)
	{
		// 게임 포기는 무조건 FAIL
		Send_GameResult(Def.EGAME_MODE_RESULT.GIVEUP);
		MonoSingleton<StageManager>.instance.NotifyInGameGiveUp(retType);
	}
	
	public void Send_GameResult(Def.EGAME_MODE_RESULT result_Type)
	{
		// A tutorial stage sends no finish request: it opens the result panel when one exists,
		// otherwise it ends the tutorial.
		if(Info_NavigationData.IsTutorialStage)
		{
			if(this._panelResult != null)
				this.OpenResultPop();
			else
				Send_TutorialEnd();
			return;
		}

		Def.EGAME_MODE_TYPE eMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();

		// The listed campaign, rift and hero test cases fall through to default, so any mode not
		// named above is also sent through Send_Req_Game_Finish.
		switch(eMode)
		{
			case Def.EGAME_MODE_TYPE.ARENA:					Send_Req_Arena_Finish(result_Type);						break;
			case Def.EGAME_MODE_TYPE.FRIEND_MATCH:			Send_Req_Friend_Arena_Finish(result_Type);				break;
			case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:		Send_Req_SummonTraining_Finish(result_Type);			break;
			case Def.EGAME_MODE_TYPE.RAID:					Send_Req_Raid_Finish();									break;
			case Def.EGAME_MODE_TYPE.GUILD_DUNGEON:			Send_Req_GuildDungeon_Finish(result_Type);				break;
			case Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND:		Send_Req_HeavenlyIsland_Finish(result_Type);			break;
			case Def.EGAME_MODE_TYPE.CHAOS_TOWER:			Send_Req_ChaosTower_Finish(result_Type);				break;
			
			case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
			case Def.EGAME_MODE_TYPE.HERO_TEST1:
			case Def.EGAME_MODE_TYPE.HERO_TEST2:
			case Def.EGAME_MODE_TYPE.HERO_TEST3:
			default:										Send_Req_Game_Finish(result_Type, eMode);				break;
		}
	}

	/// <summary>
	/// Builds a new list on each call with one check value per player-team entry: card UID, total
	/// damage and a copied stat list.
	/// </summary>
	private List<TInGame_CheckValue> getInGameCheckValue()
	{
		List<TInGame_CheckValue> listCheckValue = new List<TInGame_CheckValue>();
		
		foreach (sCharDamageInfo damageInfo in this._lstMyTeamChar)
		{
			TInGame_CheckValue check = new TInGame_CheckValue();
			check.lCard_UID = damageInfo.info.nCard_UID;
			check.iValue = damageInfo.totalAttackDamage;
			check.lst_Stat = new List<TStatInfo>();
			check.lst_Stat.AddRange(damageInfo.statList);
			
			listCheckValue.Add(check);
		}
		
		return listCheckValue;
	}
	
	private void Send_Req_Arena_Finish(Def.EGAME_MODE_RESULT result_Type)
	{
		List<TInGame_CheckValue> listCheckValue = getInGameCheckValue();
		
		MonoSingleton<Info_Manager>.instance.Arena.Send_Req_Arena_Finish(result_Type, listCheckValue);
	}
	
	private void Send_Req_Friend_Arena_Finish(Def.EGAME_MODE_RESULT result_Type)
	{
		Singleton<NetManager_GS>.instance.Send_Req_Friend_Arena_Finish((byte)result_Type);
	}
	
	private void Send_Req_SummonTraining_Finish(Def.EGAME_MODE_RESULT result_Type)
	{
		List<TInGame_CheckValue> listCheckValue = getInGameCheckValue();
		
		Singleton<NetManager_GS>.instance.Send_Req_SummonTraining_Finish((byte)result_Type, listCheckValue);
	}
	
	private void Send_Req_Raid_Finish()
	{
		int currentStagePID = MonoSingleton<StageManager>.instance.GetCurrentStageID();
		int totalDamage = GetMyTeamCharTotalDamage();
		List<TInGame_CheckValue> listCheckValue = getInGameCheckValue();
	
		Singleton<NetManager_GS>.instance.Send_Req_Raid_Finish(currentStagePID, totalDamage, listCheckValue);
	}

	private void Send_Req_GuildDungeon_Finish(Def.EGAME_MODE_RESULT result_Type)
	{
		byte result = (byte)result_Type;
		byte playMode = (byte)MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
		int currentStagePID = MonoSingleton<StageManager>.instance.GetCurrentStageID();
		// 길드레이드는 EBOT 중복처리가 되더라도 레어몬스터 딜이 서버에 영향을 주면 안되기 때문에
		// 정확한 딜은 가지고 있어야 한다. 
		
		// 전체 클라이언트 데미지 - 레이드 임시 클라 데미지 = 본인체력을 100%기준으로 넣어준 딜 값
		int totalDamage = GetMyTeamCharTotalDamage() - _guildDungeonInRushMobTotalAttackDamage;

		byte starCount;
		List<int> listWaveClearTime = null;
		// Fills the star count and the per-wave clear times from the character manager.
		MonoSingleton<CharManager>.instance.GetGuildDungeonResult(out starCount, out listWaveClearTime);
		
		List<TInGame_CheckValue> listCheckValue = getInGameCheckValue();
	
		Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_Finish(result, playMode, 
					currentStagePID, starCount, totalDamage, listWaveClearTime, listCheckValue);
	}
	
	private void Send_Req_HeavenlyIsland_Finish(Def.EGAME_MODE_RESULT result_Type)
	{
		int nIslandPid = MonoSingleton<StageManager>.instance.GetCurrentStageID();

		Info_HeavenlyIsland.HeavenlyIslandData islandData = MonoSingleton<Info_Manager>.instance.HeavenlyIsland.GetCurIslandData();
		
		Info_HeavenlyIsland.Island_DifficultyData myDiffulty;
		// When the island has no difficulty data for this stage, no finish request is sent.
		if(islandData.TryGetDifficultyData_FromStagePID(nIslandPid, out myDiffulty))
		{
			List<TInGame_CheckValue> listCheckValue = getInGameCheckValue();
		
			Singleton<NetManager_GS>.instance.Send_Req_Heavenly_Island_Finish((byte)result_Type, 14, nIslandPid,  myDiffulty.iRewardPID, listCheckValue);
		}
	}

	private void Send_Req_ChaosTower_Finish(Def.EGAME_MODE_RESULT result_Type)
	{
		int nTowerPid = MonoSingleton<StageManager>.instance.GetCurrentStageID();

		List<SReward_Item> listRewardItem = null;
		// Reward items come from the result panel.
		listRewardItem = this._panelResult.GetRewardItemList();

		Singleton<NetManager_GS>.instance.Send_Req_ChaosTower_Finish(nTowerPid, (byte)result_Type, listRewardItem);
	}

	private void Send_Req_Game_Finish(Def.EGAME_MODE_RESULT result_Type, Def.EGAME_MODE_TYPE gameMode)
	{
		Info_Manager infoMng = MonoSingleton<Info_Manager>.instance;

		byte deckType = (byte)infoMng.Deck.GetNowDeckType();
		int currentStagePID = MonoSingleton<StageManager>.instance.GetCurrentStageID();
		List<TQuestClientAct> listClientInfo = infoMng.Statistics.GetCountResult();
		List<TInGame_CheckValue> listCheckValue = getInGameCheckValue();
		
		// Success reports gold, stars and reward items; every other result sends a failure
		// carrying the result type.
		if(result_Type == Def.EGAME_MODE_RESULT.SUCCESS)
		{
			//////////////////////////////////////////////////////////////////			
			int rewardGold = MonoSingleton<StageManager>.instance.Get_CurrentStageRewardGold();			
			List<SReward_Item> listRewardItem			= _panelResult.GetRewardItemList();

			Singleton<NetManager_GS>.instance.Send_Req_Game_Success(deckType, currentStagePID, (byte)gameMode, GetStarCount(), rewardGold, listRewardItem, 
				listClientInfo, listCheckValue);
		}
		else
		{
			Singleton<NetManager_GS>.instance.Send_Req_Game_Failure(deckType, (byte)result_Type, (byte)gameMode,
				currentStagePID, listClientInfo, listCheckValue);
		}
	}
	
	public void Recv_Rpy_Game_Success(int iRewardCardAllExp, int iRewardUserExp, int iRewardGold)
	{
		if(this._panelResult != null)
		{
			this._panelResult.Recv_Rpy_Game_Success(iRewardCardAllExp, iRewardUserExp, iRewardGold);
		}
	}

	/// <summary>
	/// Reuses the success path with zero exp and gold.
	/// </summary>
	public void Recv_Rpy_ChaosTower_Success()
	{
		this.Recv_Rpy_Game_Success(0,0,0);
	}
	
	public void Recv_Rpy_Game_Default(Def.EGAME_MODE_RESULT resultType)
	{
		if(this._panelResult == null)
		{
			// Shown only when there is no panel. TIMEOVER picks one message key and every other
			// result picks the other.
			string key = ((resultType == Def.EGAME_MODE_RESULT.TIMEOVER) ? "NetworkMsg129" : "NetworkMsg30");
			
			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(key);
		}
	}
	
	public void Recv_Rpy_Friend_Arena_Finish(Def.EGAME_MODE_RESULT resultType)
	{
		// 유저 전적처리 메시지의 경우 어느 씬에서도 수신할 수 있기 때문에
		// 쿠키배송완료 메시지를 생성하고 있는 InGame씬의 ResultPopup에서 처리하지 않고
		// Recv 로 들어온 Sender(이 펑션을 콜한 이니셜라이저)에서도 처리하도록 변경
		this.Recv_Rpy_Game_Default(resultType);
				
		// GIVEUP and TIMEOVER broadcast nothing. SUCCESS broadcasts the win text, and any other
		// result broadcasts the loss text, each formatted with the player's nickname followed by
		// the opponent's.
		switch(resultType)
		{
			case Def.EGAME_MODE_RESULT.GIVEUP:
			case Def.EGAME_MODE_RESULT.TIMEOVER:
			break;
			default:
				Info_Manager info = MonoSingleton<Info_Manager>.instance;
				bool bWin = resultType == Def.EGAME_MODE_RESULT.SUCCESS;
				string key = info.String.GetString(bWin ? "Popup105" : "Popup106");
				string matchUserNick = info.Friend.GetMatchUserNick();
				string value = string.Format(key, info.User.sUser.strNickName, matchUserNick);
				
				// 매칭상대에게 쿠키를 보냈다고 알림
				info.Chatting.Send_Ntf_CS_ClientBroadcasting(info.User.sUser.lUserNo, value);
			break;
		}
	}
	
	public void Recv_Rpy_Arena_Finish(Def.EGAME_MODE_RESULT resultType, Rpy_Arena_Finish rpy)
	{
		if(this._panelResult != null)
		{
			this._panelResult.Recv_Rpy_Arena_Finish(resultType, rpy);
		}
		else
		{
			string key = ((resultType == Def.EGAME_MODE_RESULT.TIMEOVER) ? "NetworkMsg129" : "NetworkMsg30");
			
			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(key);
		}
	}
	
	public void Recv_Rpy_Raid_Finish(Rpy_Raid_Finish rpy)
	{
		if(this._panelResult != null)
		{
			this._panelResult.Recv_Rpy_Raid_Finish(rpy);
		}
	}
	
	public void Recv_Rpy_HeavenlyIsland_Finish ( int iRewardCardAllExp , int iRewardUserExp, int iFirstRewardDia, List<SItem> listItem )
	{
		if(this._panelResult != null)
		{
			// The first-clear reward is added only when it is positive, then each item is added,
			// and gold is passed as 0.
			if(iFirstRewardDia > 0)
				this._panelResult.AddRewardItem(1, iFirstRewardDia);
			
			foreach(SItem item in listItem)
				this._panelResult.AddRewardItem(item.iPID, item.iDeltaQty);
				
			this._panelResult.Recv_Rpy_Game_Success(iRewardCardAllExp, iRewardUserExp, 0);
		}
	}
	
	public void Recv_Rpy_GuildDungeon_Finish(Rpy_GuildDungeon_Finish rpy)
	{
		if(this._panelResult != null)
		{
			this._panelResult.Recv_Rpy_GuildDungeon_Finish(rpy);
		}
	}
	
	public void Recv_UserLevelUp( )
	{
		if(this._panelResult != null)
		{
			this._panelResult.Recv_UserLevelUp();
		}
	}
	
	public void OnClickRoulette( )
	{
		this.OnClickResultOK(Info_Map.EINGAME_TO_LOBBY_TYPE.ROULETTE);
	}
	
	public void OnClickResultOK(Info_Map.EINGAME_TO_LOBBY_TYPE toLobbyType)
	{
		// Result 창에서 Lobby로 복귀
		if(this._panelResult != null)
			this._panelResult.Close();

		// The panel is closed and the message boxes are cleared before the scene change starts.
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.Clear_MsgBoxList();
		
		MonoSingleton<StageManager>.instance.ChangeSceneInGameToLobbyType(toLobbyType);
	}
}
