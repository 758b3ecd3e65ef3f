/*
 * Runs one in-game stage from setup to result. SetCurrentStageID picks the stage data,
 * LoadStageMap builds the map and the mode values, SpawnStageChars creates the enemy side, and
 * Load, after Init has disabled the component, starts the intro chain. That chain is StartStage,
 * then co_CheckBattleStart, then SetBattleStart, which starts the time limit and two loops that
 * run while the state is in a battle-play value. Each fixed step, Check_GameState calls
 * CheckGameEndOrNot, which can go to GameClear or GameOver and then coSend_Result. All of these
 * share _gameState, whose bits the is* properties test.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

///------------------------------------------
///인게임 스테이지 정보를 관리한다.
///------------------------------------------
public class StageManager : MonoSingleton<StageManager>
{
	private int						_stagePID;			// 고유 Stage ID
	/// <summary>
	/// Built with mode END and id 0, so the reference is never null before SetCurrentStageID runs.
	/// </summary>
	private Info_Map.Master_Stage	_masterStageRef = new Info_Map.Master_Stage(Def.EGAME_MODE_TYPE.END, 0);
	
	private string					_inGameStageName = string.Empty;
	
	// 스테이지 전환 인게임 처리.
	private MapStageInfo _mapStageInfo;
	private int			 _iMapStartPosX;
	/// <summary>
	/// Multiplier for monster mana in Mode B. LoadStageMap sets it from the stage value divided by
	/// 100 and resets it to 1 in every other mode.
	/// </summary>
	private float		 _fMode_B_Mana_Recovery_Times = 1.0f;
	
	/// <summary>
	/// Holds one E_GAME_STATE value. The is* properties test its bits, so the enum's numbers carry
	/// meaning.
	/// </summary>
	private E_GAME_STATE _gameState;
	
	// Summoner 정보.
	private bool								_isSummonerDeadGameOverMode = true;
	/// <summary>
	/// Summoner infos updated every fixed step during play. _mySummonInfo is never added here by
	/// this class, yet Add_EnemySummonCost and Sub_EnemySummonCost still skip it in case it is
	/// present.
	/// </summary>
	private List<SummonInfo>					_lstSummonInfo = new List<SummonInfo>();
	private ISummonInfo_UI						_mySummonInfo;
	
	// LimitTime
	private struct LimitTimeData
	{
		/// <summary>
		/// Seconds actually counted down, never reset except by Init. GetPlayTimeAsText and
		/// playingTime read it.
		/// </summary>
		public int playingAccumTime;
		public int currLimitTime;
		public bool isTimeOver;
		
		private UI_InGameUI_LimitTime uiLimitTime;
		
		public void Init(UI_InGameUI_LimitTime ui, int nTime)
		{
			playingAccumTime = 0;
			isTimeOver = false;
			currLimitTime = nTime;
			uiLimitTime = ui;
			if (uiLimitTime != null ) uiLimitTime.SetLimitTime(nTime);
		}
		public void PlayStart()
		{
			if (uiLimitTime != null) uiLimitTime.PlayStart();
		}
		/// <summary>
		/// Subtracts from the remaining time, adds to the elapsed time, and marks hurry-up once the
		/// remaining time is at or under the threshold. For example, with a limit of 180 and
		/// hurry-up at 30, the 150th one-second tick leaves 30 and turns hurry-up on.
		/// </summary>
		public int DecTime(int iDecTime, int hurryUpTime)
		{
			currLimitTime -= iDecTime;
			playingAccumTime += iDecTime;
			if (uiLimitTime != null)
			{
				bool bHurryUp = (currLimitTime <= hurryUpTime);
                uiLimitTime.RefreshLimitTime(currLimitTime, bHurryUp);
			}
			return playingAccumTime;
		}
		public string GetPlayTimeAsText()
		{
			return UI_InGameUI_LimitTime.GetTimeAsText(playingAccumTime);
		}
		/// <summary>
		/// Drops the UI link so later DecTime or PlayStart calls no longer touch the UI.
		/// </summary>
		public void OnGameEnd()
		{
			uiLimitTime = null;
		}
	}
	
	/// <summary>
	/// A mutable struct stored in a field. Calls on _limitTime change it in place; copying it to a
	/// local first would lose the changes.
	/// </summary>
	private LimitTimeData		_limitTime;
	/// <summary>
	/// Seconds per countdown tick. co_UpdataCurrLimitTime both waits and subtracts this amount.
	/// </summary>
	private int					c_tickTime = 1;
	
	private int c_maxLimitTime
	{
		get { return Info_Def.VAL.inGameLimitTime.maxDefault; }
	}
	private int c_maxLimitTimeSummonTraining
	{
		get { return Info_Def.VAL.inGameLimitTime.maxSummonTraining; }
	}
	private int c_maxLimitTimeGuildDungeon
	{
		get { return Info_Def.VAL.inGameLimitTime.maxGuildDungeon; }
	}
	private int c_hurryUpLimitTime
	{
		get { return Info_Def.VAL.inGameLimitTime.hurryUp; }
	}
	
	
//------------------------------------------------------------------------------------
// Public Methods.
//------------------------------------------------------------------------------------
	
	public bool SummonerDeadGameOverMode
	{
		get { return _isSummonerDeadGameOverMode; }
		set { _isSummonerDeadGameOverMode = value; }
	}
	public bool isBattleWait
	{
		get { return (_gameState == E_GAME_STATE.BattleWait);}
	}
	private bool isBattlePlayReady
	{
		// True for BattlePlayReady and both SecretStep values, since each contains all the bits of
		// 0x1010. BattlePlay (0x1020) fails the test.
		get { return ((_gameState & E_GAME_STATE.BattlePlayReady) == E_GAME_STATE.BattlePlayReady); }
	}
	public bool isBattlePlay
	{
		// True for any state with bit 0x1000 set, meaning the ready steps and BattlePlay. The
		// summon-cost and fixed-update loops run only while this holds.
		get { return ((_gameState & E_GAME_STATE.BattlePlayMask) != 0); }
	}
	public bool isBattlePlaying
	{
		get { return (_gameState == E_GAME_STATE.BattlePlay); }
	}
	public bool isGameEnd
	{
		// True for any value with bit 0x8000. That includes GameEndMask itself, which the lobby
		// exit sets, and PlayEndingSlow.
		get { return ((_gameState & E_GAME_STATE.GameEndMask) != 0); }
	}
	public bool isGameOver
	{
		get { return (_gameState == E_GAME_STATE.GameEnd_Fail); }
	}
	public bool isGameWin
	{
		get { return (_gameState == E_GAME_STATE.GameEnd_Win); }
	}
	public bool isEndingSlow
	{
		get { return (_gameState == E_GAME_STATE.GameEnd_PlayEndingSlow); }
	}
    public int playingTime
    {
        get { return _limitTime.playingAccumTime; }
    }
    public bool isTimeOver
	{
		get { return _limitTime.isTimeOver; }
	}
    public bool IsBattleCryAnimationing { get; set; }
	
	//------------------------------------------------------------------------------------
	// 스테이지 정보 셋팅.
	//------------------------------------------------------------------------------------
	
	public int GetCurrentStageID()
	{
		return _stagePID;
	}
	public Info_Map.Master_Stage SetCurrentStageID(Def.EGAME_MODE_TYPE gameMode, int stagePID)
	{
		_stagePID = stagePID;
		// Summoner death ends the game except in modes that Check_NonSummonerMode reports as
		// non-summoner. In those modes StartEndingSlow is ignored, and CheckGameEndOrNot also
		// waits for pending spawns and moving cards.
		_isSummonerDeadGameOverMode = !Info_Map.Check_NonSummonerMode(gameMode);
		// These two modes skip the table lookup and get a fresh Master_Stage. A failed lookup
		// below falls back to the same thing after logging an error.
		if (gameMode == Def.EGAME_MODE_TYPE.EXPLORE_FARM || gameMode == Def.EGAME_MODE_TYPE.END)
		{
			_masterStageRef = new Info_Map.Master_Stage(gameMode, _stagePID);
		}
		else
		{
			if (MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(gameMode, _stagePID, out _masterStageRef) == false)
			{
				Debug.LogErrorFormat("Not Exist _stageInfo(gameMode({0}), stagePID({1})", gameMode, _stagePID);
				_masterStageRef = new Info_Map.Master_Stage(gameMode, _stagePID);
			}
		}
		
		return _masterStageRef;
	}
	public string GetCurrentStageNameKey()
	{
		return _masterStageRef.StageNameKey;
	}
	public Info_Map.Master_Stage Get_CurrentStageInfo()
	{
		return _masterStageRef;
	}
	
	public Info_Map.Master_StageMonster Get_CurrentStageMonster()
	{
		return _masterStageRef.Monster;
	}
	
	// 모드B 마나 회복 연산 반영.
	public float InGame_Adjust_AddMP_ByStageMode(float iAddMP, bool bMonster)
	{
		// Mode_B 연산.
		if (_masterStageRef.StageMode == Def.ESTAGE_MODE.Mode_B_Mana_Recovery)
		if (bMonster) iAddMP = iAddMP * _fMode_B_Mana_Recovery_Times;
		
		return iAddMP;
	}
	
	public int Get_CurrentStageMonsterLevel()
	{
		return _masterStageRef == null ? 1 : _masterStageRef.iMonster_Level;
	}
	
	public int Get_CurrentStageRewardGold()
	{
		return _masterStageRef == null ? 0 : _masterStageRef.CalcStageMonsterRewardGold();
	}
	public int Get_CurrentStageMonsterRewardGold(int iRewardGoldType, bool bBossMob )
	{
		// Gold 값 계산.
		int iRewardGold = Info_Map.CalcMonsterRewardGold(iRewardGoldType, Get_CurrentStageMonsterLevel(), bBossMob);
		
		return iRewardGold;
	}
	
	public int Get_CurrMapStartPosX()
	{
		return _iMapStartPosX;
	}
	public int Get_MyTeamStartPosX()
	{
		return Get_CurrMapStartPosX();		
	}
	public int Get_EnemyStartPosX()
	{
		// The enemy start point is a fixed 1280 units to the right of the map start.
		return Get_CurrMapStartPosX() + 1280;
	}
	public Def.ESTAGE_MODE Get_StageProgressMode()
	{
		return (_masterStageRef == null) 
				? Def.ESTAGE_MODE.Mode_A_Progress
				: (Def.ESTAGE_MODE)_masterStageRef.StageMode;
	}
	
	//----------------------------------------------------------------------------------
	// MonoSingleton.
	//----------------------------------------------------------------------------------
	public string GetInGameStageName() { return _inGameStageName; }
	
	/// <summary>
	/// True only for the CAMPAIGN_NORMAL stage whose iPID is 1000. Every other mode or stage
	/// returns false.
	/// </summary>
	public bool Check_UseDeckCardMP()
	{
		if (_masterStageRef == null)
		{
			return false;
		}
		
		Def.EGAME_MODE_TYPE eGameMode = _masterStageRef.GameMode;
		if (eGameMode !=  Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)
		{
			return false;
		}
		// 첫스테이지가 튜토리얼
		return _masterStageRef.iPID == 1000;
	}
	
	/// <summary>
	/// The component stays disabled until Load re-enables it and starts the stage.
	/// </summary>
	public override void Init()
	{
		enabled = false;
	}
	
	public override void Load()
	{
		enabled = true;
		StartStage();
	}
	
	/// <summary>
	/// Destroys the cloned map, which LoadStageMap marked DontDestroyOnLoad, so it would otherwise
	/// survive scene changes.
	/// </summary>
	public override void UnLoad()
	{
		base.UnLoad();
		
		if (_mapStageInfo != null)
		{
			Destroy(_mapStageInfo.cachingGO);
			_mapStageInfo = null;
		}
		
		_inGameStageName = string.Empty;
	}
	
	public void InitData()
	{
		_gameState = E_GAME_STATE.None;
	}
	
	public void NotifyStageEfxOptionChanged(bool bOn)
	{
		NotifyBloomEfxOptionChanged(bOn);
		
		if (_mapStageInfo != null)
		{	// 맵에 의해서 달라질 수 있음.
			_mapStageInfo.NotifyStageEfxOptionChanged(bOn);
		}
	}
	
	private void NotifyBloomEfxOptionChanged(bool bOn)
	{
		// The parameter is overwritten before use, so every FxPro found ends up disabled whatever
		// value callers pass.
		bOn = false;
		FxPro[] arrFxPro = FindObjectsOfType<FxPro>() as FxPro[];

		if (arrFxPro != null)
		{
			foreach(FxPro comp in arrFxPro)
			{
				comp.enabled = bOn;
			}
		}
	}
	
	public void ApplyStageEfxOption()
	{
		NotifyStageEfxOptionChanged(MonoSingleton<Info_Manager>.instance.Option.useStageEffect);
	}
	
	public void ApplyBloomEfxOption()
	{
		NotifyBloomEfxOptionChanged(MonoSingleton<Info_Manager>.instance.Option.useStageEffect);
	}
	
	/// <summary>
	/// Loads the prefab named by the stage, clones it, keeps it across scene loads, and leaves it
	/// inactive. When the prefab is missing, _mapStageInfo stays null and every later map call is
	/// skipped.
	/// </summary>
	public void LoadStageMap()
	{
		string resPath = string.Format("Prefab/Map/Stage/{0}", _masterStageRef.StagePrefabName);
		GameObject goStage = SR_Global.Resource_Load_Prefab(resPath) as GameObject;
		if (goStage != null)
		{
			//instantiate
			GameObject goClone = (GameObject)GameObject.Instantiate(goStage);
			DontDestroyOnLoad(goClone);
			_mapStageInfo = goClone.GetComponent<MapStageInfo>();
			goClone.SetActive(false);
		}
		else
		{
			_mapStageInfo = null;
		}
		
		// 인게임에서 쓰이는 스테이지 이름 갱신.
		_inGameStageName = UICommon.GetInGameStageName();

		// 전투력 계산 모드 B에서 사용됨.
		if (_masterStageRef.StageMode == Def.ESTAGE_MODE.Mode_B_Mana_Recovery)
		{
			// The stage value is a percentage, so 150 becomes a 1.5 multiplier.
			_fMode_B_Mana_Recovery_Times = _masterStageRef.iStageModeValue / 100.0f;
		}
		else
		{
			_fMode_B_Mana_Recovery_Times = 1.0f;
		}
		
		// 맵 위치 계산. (CharManager.Spawn 에서 길드 던전때문에 위치를 랜덤으로 배치해서 MyTeam, EnemyTeam 를 개별로 이동하게 됬다.)
		if (_masterStageRef != null)
		{
            _iMapStartPosX = _masterStageRef.GetMapStartPosX();
		}
		
		// 맵에 관련된 이펙트와 내부 UI 들의 활성화 연출 처리.
		if (_mapStageInfo != null)
		{
		    // Receives the start X computed just above, so the order of these steps matters.
		    MapStageInfoMgr.OnLoadStageMap(_mapStageInfo, _iMapStartPosX);
		}
	}
	
	public void OnInGameCameraPosChanged(float posCamX, float halfScreenX)
	{
		if (_mapStageInfo != null)
		{
			_mapStageInfo.OnInGameCameraPosChanged(posCamX, halfScreenX);
		}
	}
	
	// CharManager 관리 데이터.
	public Coroutine SpawnStageChars()
	{
        this.IsBattleCryAnimationing = false;
 		MonoSingleton<SkillManager>.instance.Init_Value();
		Clear_SummonerInfo();
		_funcCheckTimeEvent = null;
		
		MonoSingleton<CharManager>.instance.ClearInGameData();
		if (MonoSingleton<Info_Manager>.instance.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.SUMMON_TRAINING))
		{
			return null;
		}
		
		return StartCoroutine(co_SpawnChars());
	}
	
	/// <summary>
	/// Spreads the spawn work over several frames with yield return null between steps.
	/// </summary>
	private IEnumerator co_SpawnChars()
	{
        Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
        CharManager charMgr = MonoSingleton<CharManager>.instance;
		
		charMgr.SpawnMySummoner();
        yield return null;
		
		// Monster 관리 CharInfo 생성.
        
        bool bAutoSummonMode = infoMgr.Map.Check_AutoSummonMode();
        List<Char> lstCreatedChar = new List<Char>();
        
        bool bGuildDungeon = infoMgr.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON);

        // In a guild dungeon, the monster summoner is created only while GuildJourney reports it
        // alive. Guardian mobs below are spawned in either case.
        if (!bGuildDungeon || infoMgr.GuildJourney.IsMonsterSummonerAlive())
        {
            // Passed lstCreatedChar by ref, so characters it creates join the same list that the
            // guardians are added to.
            SummonInfo_Monster sMonsterSummoner = new SummonInfo_Monster(bAutoSummonMode, _masterStageRef, ref lstCreatedChar);
            Add_SummonerInfo(sMonsterSummoner);
            yield return null;
        }
		// 수호 몹들은 관리 인원수에 추가하지 않음. (생성후 소환 지휘권을 MonsterSummoner 에서 넘겨줌.)
		bool bHideHuD = bGuildDungeon;
		List<PlayerCharInfo>.Enumerator itrGuardianMob = infoMgr.InGame.GetMonsterGuardianEnumerator();
		while (itrGuardianMob.MoveNext())
		{
			Char charTemp = charMgr.SpawnMonster(itrGuardianMob.Current, false, bHideHuD);
			if (charTemp != null)
			{
				charTemp.SetCreatedOnLoadingScene();
				lstCreatedChar.Add(charTemp);
			}
            yield return null;
		}
        // Sorts by Info.Position in descending order, so positions 1, 3, 2 become 3, 2, 1. A null
        // element makes the comparison return -1.
        lstCreatedChar.Sort((left, right) =>
		{
			if (left == null)
			{
				return -1;
			}
			if (right == null)
			{
				return -1;
			}
			
			int leftPosition = left.Info.Position;
			int rightPosition = right.Info.Position;
			
			return leftPosition.CompareTo(rightPosition) * -1;
		});
		charMgr.InitMonsterGuardianPos(lstCreatedChar, _iMapStartPosX, bAutoSummonMode);
        yield return null;
		
		MonoSingleton<ObjectSkillManager>.instance.InitSkill_Account_Player(null);
		yield return null;
		MonoSingleton<ObjectSkillManager>.instance.InitSkill_Account_Monster(null);
        yield return null;
		Debug.Log("------------------------------------------- Spawn Chars Done!!");
	}
	
	//----------------------------------------------------------------------------------
	// Stage 인게임 시작상황 [ BlackIn -> Play Camera Zoom-> Readt,Go ] -> TimeCheck_Start()
	//----------------------------------------------------------------------------------
	private void StartStage()
	{
		// Sets the state to BattleWait and picks the player's summoner info. This is a
		// SummonInfo_Player when a summoner character exists, otherwise a SummonInfo_User. Both go
		// to the UI before the battle-start coroutine begins.
		if (_mapStageInfo != null)
			_mapStageInfo.OnStartStage();
		
		// PlayCameraZoom,  Play Ready, Go 연출.
        _gameState = E_GAME_STATE.BattleWait;

		ApplyStageEfxOption();
		MonoSingleton<SoundManager>.instance.LoandAndPlayStageBGM();
		// Summoner 정보 초기화.
		// 1) 플레이어 UI 정보.
        Char charSummoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
        if (charSummoner != null)
		{
			SummonInfo_Player sPlayerSummon = new SummonInfo_Player(charSummoner);
			_mySummonInfo = sPlayerSummon;
		}
		else
		{
			_mySummonInfo = new SummonInfo_User();
		}
		
		MonoSingleton<UI_InGameUI_Manager>.instance.OnStageStart(_mySummonInfo, charSummoner);
		
		
		// Enemy 정보 는 소환사 몹 생성후...
		
		MonoSingleton<CharManager>.instance.OnStageStart();
		StartCoroutine( co_CheckBattleStart() );
	}

	private IEnumerator co_CheckBattleStart()
	{
		// The camera zoom plays only when LoadStageMap produced a map. _mapStageInfo is null when
		// the prefab failed to load.
		if (_mapStageInfo != null)
			yield return _mapStageInfo.PlayCameraZoom();
		
		yield return MonoSingleton<UI_InGameUI_Manager>.instance.PlayGameStartEffect();
		
        CharManager charMgr = MonoSingleton<CharManager>.instance;
        // Waits until CharManager reports that the move to the map start position has finished.
        while (charMgr.Check_MapStartPos_MoveEndFlag() == false)
		{
			yield return null;
		}

		SetBattleStart();
	}

	private void SetBattleStart()
	{
		// Play Ready, Go 연출 끝나는 시점
		_gameState = E_GAME_STATE.BattlePlayReady;
		
		MonoSingleton<CharManager>.instance.OnBattleStart();
		MonoSingleton<RaidManager>.instance.OnBattleStart();

		MonoSingleton<EventSysManager>.instance.InGameBattleStart();
		
		// 사각형 오픈 체크 (미소환 상태면 SpawnCostGaugeFX 재생시키기.)
		UI_InGameUI_Manager interfaceRef = MonoSingleton<UI_InGameUI_Manager>.instance;
		interfaceRef.CheckSummonState(false);
		
		// 타임 체크 시작.
		if (MonoSingleton<Info_Manager>.instance.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.SUMMON_TRAINING))
		{
			int iTipTextKey;
			if (Info_SummonTraining.IsSceretStage(_stagePID) == true)
			{
				iTipTextKey = 301;
			}
			else
			{
				SummonTraining_SummonMonster();
				iTipTextKey = 300;
			}

			if (_stagePID == 1 || Info_SummonTraining.IsFirstSceretStage(_stagePID) == true)
			{
				MonoSingleton<DialogManager>.instance.OpenDialog(iTipTextKey, interfaceRef.cachingTR, null);
			}
			else
			{
				interfaceRef.SummonTraining_ShowGuideSummon(true);
			}
		}
		else
		{
			LimitTime_PlayStart();
		}
		
		// Start SummonInfo State Check
		foreach(SummonInfo sInfo in _lstSummonInfo)
		{
			sInfo.TimeCheck_Start();
		}
		
		// Both loops end on their own once the state leaves the battle-play bit, and onGameEnd
		// also stops them.
		StartCoroutine( co_UpdateSummonCost() );
		StartCoroutine( co_FixedUpdateGameStateAndSummonInfo() );
		
	}
	
	private void SummonTraining_SummonMonster()
	{
		int iCharPID = MonoSingleton<Info_Manager>.instance.SummonTraining.GetMatchChar().iChar_PID;
		MonoSingleton<CharManager>.instance.Summon_CardMonster(iCharPID, null,0,0);
	}
	
	
//------------------------------------------------------------------------------------
// Summon Training 전용
//------------------------------------------------------------------------------------
	
	public void NotifySummonTrainingUseCard(int pid)
	{
		if (isGameEnd)
		{
			return;
		}
		
		// Acts only on the first card used while still in BattlePlayReady. A normal stage starts
		// the clock at once. A secret stage moves to SecretStep1 and waits for the player's battle
		// cry. The server request below is sent on every call that is not after game end.
		if (_gameState == E_GAME_STATE.BattlePlayReady)
		{
			if (Info_SummonTraining.IsSceretStage(_stagePID))
			{
				_gameState = E_GAME_STATE.BattlePlayReady_SecretStep1;
			}
			else
			{
				LimitTime_PlayStart();
			}
			
			DialogManager dlgMgr = MonoSingleton<DialogManager>.instance;
			if (dlgMgr.ActiveState())
			{
				dlgMgr.CloseDialog();
			}

			MonoSingleton<UI_InGameUI_Manager>.instance.SummonTraining_ShowGuideSummon(false);
		}
		
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_SummonTraining_Card_Summon(pid);
	}
	
	public void NotifySummonTrainingCharBattleCryDone(bool bPlayer)
	{
		// Ignores enemy battle cries and any state other than SecretStep1. It moves to SecretStep2
		// so a second cry cannot schedule the invoke again.
		if (bPlayer != true) return;
		if (_gameState == E_GAME_STATE.BattlePlayReady_SecretStep1)
		{
			_gameState = E_GAME_STATE.BattlePlayReady_SecretStep2;
			const float delayTime = 1.0f;
			// Invoke looks the method up by its name string, so renaming the method breaks this
			// call. onGameEnd's CancelInvoke drops it if the game ends first.
			Invoke("ivk_SummonTraining_SummonMonster_And_PlayStart", delayTime);
		}
	}
	
	private void ivk_SummonTraining_SummonMonster_And_PlayStart()
	{
		SummonTraining_SummonMonster();
		LimitTime_PlayStart();
	}
	
	
//------------------------------------------------------------------------------------
// Loop Coroutine
//------------------------------------------------------------------------------------
	//! Summon Cost Update
	private IEnumerator co_UpdateSummonCost()
	{
		// Adds at most one cost step per frame and carries the remainder. With a 1.0 cycle and
		// frames of 0.4 seconds, the third frame reaches 1.2, adds cost to both sides and keeps
		// 0.2.
		float fAddSummonCostCycleTime = Info_Def.VAL.inGameSummonCost.cycleTime;
		int iAddSummonCostByTime = Info_Def.VAL.inGameSummonCost.addCost;
		float accumTime = 0.0f;
		
		while(isBattlePlay)
		{
			// Time does not accumulate during battle-cry animations or while the in-game state
			// system is paused.
			if (	(IsBattleCryAnimationing == false)
				 && (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause == false) )
			{
				accumTime += TimeUtil.deltaTime;
				if (accumTime >= fAddSummonCostCycleTime)
				{
					accumTime -= fAddSummonCostCycleTime;
					
					Add_MySummonCost(iAddSummonCostByTime);
					Add_EnemySummonCost(iAddSummonCostByTime);
				}
			}
			yield return null;
		}
	}
	
	private IEnumerator co_FixedUpdateGameStateAndSummonInfo()
	{
		while(isBattlePlay)
		{
			if (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause == false)
			{
				Check_GameState();
				
				foreach(SummonInfo sInfo in _lstSummonInfo)
				{
					sInfo.Update_State();
				}
			}
			// Runs once per physics step, so end checks and summoner updates follow fixed time,
			// not frame rate.
			yield return new WaitForFixedUpdate();
		}
	}
	
	//----------------------------------------------------------------------
	public void Add_MySummonCost(int iAddCost)
	{
		if (_mySummonInfo != null)
		{
			_mySummonInfo.Add_SummonCost(iAddCost);
		}
	}
	public void Sub_MySummonCost(int iSubCost)
	{
		if (_mySummonInfo != null)
		{
			_mySummonInfo.Sub_SummonCost(iSubCost);
		}
	}
	/// <summary>
	/// Adds the same cost to every listed summoner except the player's own. co_UpdateSummonCost
	/// calls it together with Add_MySummonCost so both sides grow at the same rate.
	/// </summary>
	public void Add_EnemySummonCost(int iAddCost)
	{
		if (_lstSummonInfo != null)
		{
			foreach(SummonInfo sInfo in _lstSummonInfo)
			{
				if (sInfo != _mySummonInfo)
				{
					sInfo.Add_SummonCost(iAddCost);
				}
			}
		}
	}
	public void Sub_EnemySummonCost(int iSubCost)
	{
		if (_lstSummonInfo != null)
		{
			foreach(SummonInfo sInfo in _lstSummonInfo)
			{
				if (sInfo != _mySummonInfo)
				{
					sInfo.Sub_SummonCost(iSubCost);
				}
			}
		}
	}
	/// <summary>
	/// Returns false when no player summoner info exists, for example before StartStage or after
	/// Clear_SummonerInfo.
	/// </summary>
	public bool Check_MySummonerEnableUseCard(int iNeedCost)
	{
		if (_mySummonInfo != null)
		{
			return _mySummonInfo.CheckSummonCardCost(iNeedCost);
		}
		return false;
	}

	//----------------------------------------------------------------------
	public void Check_GameState()
	{
		if (isGameEnd)
		{
			return;
		}
		if (isBattlePlayReady)
		{
			return;
		}
		if (IsBattleCryAnimationing)
		{
			return;
		}
		if (MonoSingleton<CharManager>.instance.iWaitSpawnCount > 0)
		{   // 생성 Char 가 대기가 아직 남아있는지 체크.
			return;
		}
		
		if (InGame_IsPauseState())
		{
			return;
		}
		
		if (isBattlePlay && (MonoSingleton<UI_InGameUI_Manager>.instance.IsMoveSummonCard() == false))
		{
			MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent(0, null);
			MonoSingleton<EventSysManager>.instance.inGameEvent.PlayEvent();
		}
		
		CheckGameEndOrNot();
	}
	
	public void CheckGameEndOrNot()
	{
		// The ending-slow state counts as game end yet still passes through, so the check after
		// the slow motion can decide the result.
		if (_gameState != E_GAME_STATE.GameEnd_PlayEndingSlow)
		{
			if (isGameEnd)
			{
				return;
			}
		}
		
		CharManager charManager = MonoSingleton<CharManager>.instance;

		// 게임종료조건 1. 플레이어 Character 전멸
		bool bIsBattleFailed = charManager.IsPlayerAllKilled();
		// In non-summoner mode, losing all player characters is only a failure once no spawn is
		// pending and no summon card is moving.
		if (bIsBattleFailed)
		{
			if (SummonerDeadGameOverMode == false)
			{
				bIsBattleFailed = !charManager.IsExsitWaitSpawnChar(true);
				if (bIsBattleFailed)
				{
					bIsBattleFailed = !MonoSingleton<UI_InGameUI_Manager>.instance.IsMoveSummonCard();
				}
			}
		}
		
		// 게임종료조건 2. 시간오버
		if (isTimeOver && !bIsBattleFailed)
		{
			if (_masterStageRef.StageMode == Def.ESTAGE_MODE.Mode_A_Timelimit_Survival)
			{
				charManager.ForceKillAllMonsters();
				GameClear();
			}
			else
			{
				GameOver(Def.EGAME_MODE_RESULT.TIMEOVER);
			}
		}
		else if (bIsBattleFailed)
		{
			GameOver(Def.EGAME_MODE_RESULT.FAILURE);
		}
		// 게임종료조건 3. 몹 전멸.
		else if (MonoSingleton<CharManager>.instance.IsMonsterAllKilled())
		{
			GameClear();
		}
	}
	//------------------------------------------------------------------------------------
	public void Add_SummonerInfo(SummonInfo _Info)
	{
		_lstSummonInfo.Add(_Info);
	}
	
	/// <summary>
	/// Releases the player's info and every listed info, then empties the list. Adding infos again
	/// is safe after this.
	/// </summary>
	private void Clear_SummonerInfo()
	{
		if (_mySummonInfo != null)
		{
			_mySummonInfo.Release();
			_mySummonInfo = null;
		}
		foreach(SummonInfo sInfo in _lstSummonInfo)
		{
			sInfo.Release();
		}
		_lstSummonInfo.Clear();
	}
	
	//------------------------------------------------------------------------------------
	// Limit Time
	//------------------------------------------------------------------------------------
	
	public void LimitTime_Init(UI_InGameUI_LimitTime uiLimitTime)
	{
		// Tutorial stages skip setup, so the struct keeps its previous values and
		// LimitTime_PlayStart starts no countdown.
		if (Info_NavigationData.IsTutorialStage == false)	// 튜토리얼은 시간 0
		{
			int nMaxTime = c_maxLimitTime;
			// Summon training and guild dungeon use their own maximums. Other modes use the
			// default, except Mode_A_Timelimit_Survival, which takes the stage value as its limit.
			switch (_masterStageRef.GameMode)
			{
				case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:
					nMaxTime = c_maxLimitTimeSummonTraining;
					break;
				case Def.EGAME_MODE_TYPE.GUILD_DUNGEON:
					nMaxTime = c_maxLimitTimeGuildDungeon;
					break;
				default:
					if (_masterStageRef.StageMode == Def.ESTAGE_MODE.Mode_A_Timelimit_Survival)
					{
						nMaxTime = _masterStageRef.iStageModeValue;
					}
					break;
			}

			_limitTime.Init(uiLimitTime, nMaxTime);
            _funcCheckTimeEvent = MonoSingleton<Info_Manager>.instance.GuildJourney.GetInRushCheckTimeFunc();
		}
	}

	private void LimitTime_PlayStart()
	{
		// The state becomes BattlePlay even in a tutorial, so end checks and summoner updates run
		// without a clock there.
		_gameState = E_GAME_STATE.BattlePlay;
		if (Info_NavigationData.IsTutorialStage == false)	// 튜토리얼은 시간 0
		{
			_limitTime.PlayStart();
			StartCoroutine( co_UpdataCurrLimitTime() );
		}
	}
	
	public string LimitTime_GetPlayTimeAsText()
	{
		return _limitTime.GetPlayTimeAsText();
	}
	
	private IEnumerator co_UpdataCurrLimitTime()
	{
        // Ends when the remaining time reaches 0 or less and sets the time-over flag that
        // CheckGameEndOrNot reads. A limit of 0 sets the flag at once without waiting.
        while (_limitTime.currLimitTime > 0)
		{
			yield return new WaitForSeconds(c_tickTime);
			
			// Ticks that fall in a pause are skipped, not made up later, so paused seconds never
			// count against the limit.
			if (InGame_IsPauseState())
			{
				continue;
			}
			
			int playingAccumTime = _limitTime.DecTime(c_tickTime, c_hurryUpLimitTime);

            // The time-event callback gets the elapsed seconds each tick and is dropped after it
            // first returns true.
            if(_funcCheckTimeEvent != null && _funcCheckTimeEvent(playingAccumTime))
            {
                _funcCheckTimeEvent = null;
            }
		}
		_limitTime.isTimeOver = true;
	}
	
	//------------------------------------------------------------------------------------
	// InGame Event
	//------------------------------------------------------------------------------------
	public delegate bool FuncCheckPlayTimeEvent(int accumTime);
	private FuncCheckPlayTimeEvent _funcCheckTimeEvent;
	
	/// <summary>
	/// Starts slow motion after a summoner dies, only while the game is not yet over and summoner
	/// death ends the game. setGameEnd runs here, and coSend_Result skips it later for this reason.
	/// </summary>
	public void StartEndingSlow(bool bPlayerChar)
	{
		if (isGameEnd || (SummonerDeadGameOverMode == false))
		{
			return;
		}

		_gameState = E_GAME_STATE.GameEnd_PlayEndingSlow;

		TimeUtil.StartEndingSlow(onPlayEndingSlowDone);
		
		MonoSingleton<CharManager>.instance.NotifySummonerCharDead(bPlayerChar);
		
		setGameEnd(false);
	}

	private void onPlayEndingSlowDone()
	{
		// Goes on only if no result has replaced the slow-motion state in the meantime.
		if (isEndingSlow)
		{
			StartCoroutine( co_EndingSlowDoneCheckGameEndOrNot() );
		}
	}

	private IEnumerator co_EndingSlowDoneCheckGameEndOrNot()
	{
		// Waits up to 100 fixed steps for a pause to clear, then checks the result anyway.
		int cntWait = 100;
        while ((cntWait > 0) && InGame_IsPauseState())
		{
			--cntWait;
			yield return new WaitForFixedUpdate();
		}
		
		CheckGameEndOrNot();
	}

	private void GameClear()
	{
		// IGAW
		MonoSingleton<IGAW_Manager>.instance.InAppActivity_GameMode(Get_CurrentStageInfo(), true);

		MonoSingleton<ResultManager>.instance.CalcStarCount(_stagePID);
		// A clear waits 5 seconds before the server-result wait and the popup; a loss waits 1
		// second.
		onGameEnd(Def.EGAME_MODE_RESULT.SUCCESS, 5.0f);
	}
	
	private void GameOver(Def.EGAME_MODE_RESULT resultType)
	{
		// IGAW
		MonoSingleton<IGAW_Manager>.instance.InAppActivity_GameMode(Get_CurrentStageInfo(), false);
		onGameEnd(resultType, 1.0f);
	}

	private void setGameEnd(bool bGiveUp = false)
	{
		MonoSingleton<UI_InGameUI_Manager>.instance.OnGameEnd(bGiveUp);

		CineBattleCryEfxMgr.ForceQuitCineBattleCryEfx(false);
		
		MonoSingleton<CharManager>.instance.OnStartGameEnding();
		
		CameraEffector.Notify_InGameEnd();

		MonoSingleton<RaidManager>.instance.OnGameEnd();
	}

	private void onGameEnd(Def.EGAME_MODE_RESULT resultType, float delayTime)
	{
		// Cancels the pending invoke and every running coroutine, including the loops and the
		// countdown, before the result coroutine starts.
		CancelInvoke();
		StopAllCoroutines();
		StartCoroutine( coSend_Result(resultType, delayTime) );
	}

	private IEnumerator coSend_Result(Def.EGAME_MODE_RESULT resultType, float delayTime)
	{
		// Read before the state changes below. When slow motion already ran, setGameEnd and the
		// extra 2-second wait are skipped.
		bool bDidNotCallEndingSlow = (_gameState != E_GAME_STATE.GameEnd_PlayEndingSlow);
		EventSysManager eventMgr = MonoSingleton<EventSysManager>.instance;
		CharManager charMgr = MonoSingleton<CharManager>.instance;

		bool bWin = (resultType == Def.EGAME_MODE_RESULT.SUCCESS);
		if (bWin)
		{
			eventMgr.inGameEvent.OnEvent(7, null);
			eventMgr.inGameEvent.PlayEvent();
			_gameState = E_GAME_STATE.GameEnd_Win;
		}
		else
		{
			_gameState = E_GAME_STATE.GameEnd_Fail;
		}

		if (bDidNotCallEndingSlow)
		{
			setGameEnd(false);
		}

		MonoSingleton<ResultManager>.instance.Send_GameResult(resultType);
		
		if (bDidNotCallEndingSlow)
		{
			yield return new WaitForSeconds(2.0f);
		}

		_limitTime.OnGameEnd();
		charMgr.OnGameEnd(bWin);
		
		yield return new WaitForSeconds(delayTime);

		Info_InGame inGame = MonoSingleton<Info_Manager>.instance.InGame;
		// Waits for the server's reply to Send_GameResult, then for pauses and dialogs to close.
		// After that it opens the result popup only for FAILURE, SUCCESS or TIMEOVER; any other
		// reply goes back to the lobby.
		while (inGame.isNotRecvResult)
		{
			yield return new WaitForFixedUpdate();
		}

		DialogManager dlgMgr = MonoSingleton<DialogManager>.instance;
		while (eventMgr.mInGameStateSystem.bPause || dlgMgr.ActiveState())
		{
			yield return new WaitForFixedUpdate();
		}

		Def.EGAME_MODE_RESULT recvResultType = inGame.recvResult;
		switch (recvResultType)
		{
			case Def.EGAME_MODE_RESULT.FAILURE :
			case Def.EGAME_MODE_RESULT.SUCCESS :
			case Def.EGAME_MODE_RESULT.TIMEOVER :
				MonoSingleton<ResultManager>.instance.OpenResultPop();
				break;
			default :
				ChangeSceneInGameToLobby();
				break;
		}
	}

	public void Recv_InGameError()
	{
		ChangeSceneInGameToLobbyType(Info_Map.EINGAME_TO_LOBBY_TYPE.HOME);
	}
	
	// Common.
	public void ChangeSceneInGameToLobbyType(Info_Map.EINGAME_TO_LOBBY_TYPE retType)
	{
		// Auto-repeat survives only a return of type AGAIN_STAGE.
		if (retType != Info_Map.EINGAME_TO_LOBBY_TYPE.AGAIN_STAGE)
		{
			Info_InGame.isAutoRepeatMode = false;
		}
		MonoSingleton<Info_Manager>.instance.Map.SetInGameToLobbyType(retType);
		ChangeSceneInGameToLobby();
	}
	
	// 이부분은 보통의 종료처리가 불가능한 상황 처리로 사용된다. (옵션에 메인화면 이동때문에 수정됨)
	private void onChangeSceneInGameToLobby()
	{
		// GameEndMask satisfies isGameEnd but neither isGameWin nor isGameOver, so end checks stop
		// without reporting a result.
		_gameState = E_GAME_STATE.GameEndMask;
		
		CancelInvoke();
		StopAllCoroutines();
		
		MonoSingleton<UI_InGameUI_Manager>.instance.SaveInGamePlayOption();

		MonoSingleton<CharManager>.instance.NotifyInGameFinished();
		
		Clear_SummonerInfo();
		_funcCheckTimeEvent = null;
	}
	
	public void ChangeSceneInGameToLobby()
	{
		onChangeSceneInGameToLobby();
		
		MonoSingleton<ObjectSkillManager>.instance.NotifyInGameFinished();
		MonoSingleton<Info_Manager>.instance.NotifyInGameFinished();

		// Copies Current_Cost into User_Cost before the lobby scene loads.
		Info_User.User_Cost = Info_User.Current_Cost;
		
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToLobby();
	}
	
	//------------------------------------------------------------------------------------
	// 포기 처리
	//------------------------------------------------------------------------------------
	public void NotifyInGameGiveUp(Info_Map.EINGAME_TO_LOBBY_TYPE retType)
	{
		Info_InGame.isAutoRepeatMode = false;

		CancelInvoke();
		StopAllCoroutines();
		
		// Passes true so the UI is told this end was a give-up. No result is sent; the scene
		// changes right away.
		setGameEnd(true);

		_limitTime.OnGameEnd();
		MonoSingleton<CharManager>.instance.OnGameEnd(false);
		
		ChangeSceneInGameToLobbyType(retType);
	}
	
	public void NotifyInGameTutorialEnd()
	{
		// Tears down the stage state without changing scene. Info_Manager handles what follows the
		// tutorial.
		onChangeSceneInGameToLobby();
		MonoSingleton<Info_Manager>.instance.OnInGameTutorialFinished();
	}

	//------------------------------------------------------------------------------------
	public static bool InGame_IsPauseState()
	{
		// Scene loading counts as a pause before the other sources are checked.
		if (MonoSingleton<SR_SceneManager>.instance.IsSceneLoading) return true;
		
		return	MonoSingleton<SkillManager>.instance.bBtnSkill ||
				MonoSingleton<UI_InGameUI_Manager>.instance.isPausedPanelVisible ||
				MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause ||
				CineBattleCryEfxMgr.IsCineBattleCryPlaying();
	}
	
	//------------------------------------------------------------------------------------
	// E_GAME_STATE Flag.
	//------------------------------------------------------------------------------------
	
	private enum E_GAME_STATE	// +비트마스크 값 처리 하지 않음, 수정시 조심할것.
	{
		/// <summary>
		/// Each value carries its group bit (0x1000 play, 0x8000 end), which the is* properties
		/// test. A new value has to keep the right group bit to be classed correctly.
		/// </summary>
		None							= 0x0000,
		
		BattleWait						= 0x0001,
		BattlePlayMask					= 0x1000,
		BattlePlayReady					= 0x1010,
		BattlePlayReady_SecretStep1		= 0x1011,
		BattlePlayReady_SecretStep2		= 0x1012,
		BattlePlay						= 0x1020,

		GameEndMask						= 0x8000,
		GameEnd_PlayEndingSlow			= 0x8001,
		GameEnd_ResultMask				= 0x8100,
		GameEnd_Win						= 0x8102,
		GameEnd_Fail					= 0x8103,
	}
}
