using UnityEngine;
using System;
using System.Collections.Generic;
using SRNet;

/// <summary>
/// Stage, chapter and game-mode data: the stage tables, the player's clear records, the mode of
/// the current (or last) battle and where the lobby goes when the battle is left.
/// </summary>
public class Info_Map : InfoType
{
	const string c_Stage_Table = "Map/Stage_Table";
	const string c_CharStartPos_Table = "Map/CharStartPos_Table";
	const string c_MonsterRewardGold_Table = "Map/MonsterRewardGold_Table";

	// 인게임에서 로비로 돌아갈 때의 목적지.
	public enum EINGAME_TO_LOBBY_TYPE
	{
		NONE,
		HOME,
		ADVENTURE,
		ADVENTURE_CHAPTER_REWARD,
		NEXT_STAGE,
		AGAIN_STAGE,
		MOVE_TO_UNIT,
		MOVE_TO_UNIT_CARDINFO,
		MOVE_TO_UNIT_CARDINFO_POTION,
		MOVE_TO_UNIT_CARDINFO_SKILL,
		MOVE_TO_UNIT_CARDINFO_ENHNACE,
		MOVE_TO_UNIT_CARDINFO_EVOLUTION,
		ROULETTE,
	}

	// 아이템 획득처 이동 종류. NOT and NORMAL are plain entries; the others come from an item search.
	public enum eAPPEARPLACE
	{
		NOT,
		NORMAL,
		ARTEFACT,
		SUMMONSTONE,
	}

	#region Table data

	/// <summary>
	/// Level, grade and stat multipliers of a stage monster; also the whole of a guild dungeon
	/// in-rush monster.
	/// </summary>
	[Serializable]
	public class Master_StageMonsterSimple
	{
		public int iLevel = 1;
		public byte byEvolution;
		public byte byEnhance;
		public byte[] bySkillLevels = new byte[0];
		public byte byEquipCount_DownToUp;
		public byte byArtifactEnhanceMax;
		public Info_Stat.StageMonsterStat_Values StatRates = new Info_Stat.StageMonsterStat_Values();

		public int GetCheckSum()
		{
			int iSum = iLevel + byEvolution + byEnhance + byEquipCount_DownToUp + byArtifactEnhanceMax;
			for (int i = 0; i < bySkillLevels.Length; ++i)
				iSum += bySkillLevels[i];
			return iSum;
		}
	}

	[Serializable]
	public class Master_SpawnMonster
	{
		public int iPID;
		public bool isSummoner;
		public int iSummonDeck_Index;	// 0: no summoner deck.

		public Info_Summon_Deck.Master_SummonDeck GetSummonDeckInfo()
		{
			Info_Summon_Deck.Master_SummonDeck deck = null;
			if (iSummonDeck_Index > 0)
				MonoSingleton<Info_Manager>.instance.SummonDeck.TryGet_SummonDeck_List(iSummonDeck_Index, out deck);
			return deck;
		}
	}

	[Serializable]
	public class Master_ChaosTowerMonster
	{
		public int iCardCount;		// 무작위 몬스터 카드 수.
	}

	[Serializable]
	public class Master_StageMonster : Master_StageMonsterSimple
	{
		public Master_SpawnMonster[] SpawnMonsters = new Master_SpawnMonster[0];
		public int iBossPID;
		public int iBossHaveCost;
		public float fBossScale = 1f;
		public Info_Summon_Deck.ESUMMON_ORDER SummonOrder = Info_Summon_Deck.ESUMMON_ORDER.SEQUENCE;
		public Info_Summon_Deck.ESUMMON_PATTERN SummonPattern = Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME;
		public bool bReSummon;
		public Master_ChaosTowerMonster ChaosTowerMonster = new Master_ChaosTowerMonster();

		/// <summary>
		/// The spawn entry of the boss PID, or null when the stage has no such entry.
		/// </summary>
		public Master_SpawnMonster BossMonster
		{
			get { return Array.Find(SpawnMonsters, mob => mob != null && mob.iPID == iBossPID); }
		}

		public Info_Char.Master_Char BossMonsterChar
		{
			get
			{
				Info_Char.Master_Char info = null;
				MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iBossPID, out info);
				return info;
			}
		}

		/// <summary>
		/// Fills lstMonster with every char PID the stage shows (spawns, then their summoner decks'
		/// cards), each once and in that order, and returns how many of them have each element,
		/// DARK..FIRE (the stage info's attribute graph).
		/// </summary>
		public List<int> GetherAllMonsters(ref List<int> lstMonster)
		{
			if (lstMonster == null)
				lstMonster = new List<int>();
			lstMonster.Clear();

			foreach (Master_SpawnMonster spawn in SpawnMonsters)
			{
				addMonster(lstMonster, spawn.iPID);

				Info_Summon_Deck.Master_SummonDeck deck = spawn.GetSummonDeckInfo();
				if (deck == null || deck.lstSummonDeck == null)
					continue;
				foreach (var sd in deck.lstSummonDeck)
				{
					if (sd.IsCard())
						addMonster(lstMonster, sd.iPID);
				}
			}

			List<int> lstAttrCount = new List<int>();
			for (Def.E_ATTRIBUTE e = Def.E_ATTRIBUTE.DARK; e < Def.E_ATTRIBUTE.MAX; ++e)
				lstAttrCount.Add(0);
			foreach (int pid in lstMonster)
			{
				Info_Char.Master_Char info;
				if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(pid, out info) && info.CardType.AttrType > Def.E_ATTRIBUTE.NONE && info.CardType.AttrType < Def.E_ATTRIBUTE.MAX)
					lstAttrCount[(int)info.CardType.AttrType - 1]++;
			}
			return lstAttrCount;
		}

		static void addMonster(List<int> lst, int pid)
		{
			if (pid > 0 && !lst.Contains(pid))
				lst.Add(pid);
		}

		public new int GetCheckSum()
		{
			int iSum = base.GetCheckSum() + iBossPID + iBossHaveCost + (int)SummonOrder + (int)SummonPattern;
			foreach (Master_SpawnMonster spawn in SpawnMonsters)
				iSum += spawn.iPID + spawn.iSummonDeck_Index;
			return iSum;
		}
	}

	[Serializable]
	public class Master_StageReward
	{
		public int iUser_Exp;
		public int[] iRewardBox_PIDs = new int[0];		// Reward_Box_Table 의 박스들.
		public int iFirstClearRewardBox_PID;

		/// <summary>
		/// Item PIDs of the reward boxes, with the first-clear box's items first when asked for.
		/// </summary>
		public List<int> Get_RewardItemPID_List(bool bFirstClear)
		{
			List<int> lstItemPID = new List<int>();
			Info_Reward infoReward = MonoSingleton<Info_Manager>.instance.Reward;
			if (bFirstClear)
				infoReward.FillRewardBoxItemPIDs(iFirstClearRewardBox_PID, ref lstItemPID);
			for (int i = 0; i < iRewardBox_PIDs.Length; ++i)
				infoReward.FillRewardBoxItemPIDs(iRewardBox_PIDs[i], ref lstItemPID);
			return lstItemPID;
		}

		public List<Info_Item.Master_Item> Get_RewardItemData(bool bFirstClear)
		{
			List<Info_Item.Master_Item> lstItem = new List<Info_Item.Master_Item>();
			Info_Item infoItem = MonoSingleton<Info_Manager>.instance.Item;
			foreach (int pid in Get_RewardItemPID_List(bFirstClear))
			{
				Info_Item.Master_Item item;
				if (infoItem.TryGetItem(pid, out item))
					lstItem.Add(item);
			}
			return lstItem;
		}
	}

	[Serializable]
	public class Master_Stage
	{
		public Def.EGAME_MODE_TYPE GameMode;
		public int iPID;
		public int iChapterIndex;			// 0 부터. A negative index keeps the stage out of the chapters.
		public int iStageIndex;				// 챕터 내 순번, 0 부터.
		public bool bIsHiddenStage;
		public string StageNameKey = string.Empty;
		public string StageDescKey = string.Empty;
		public string StageLevelNameKey = string.Empty;	// 요일 던전 난이도 이름.
		public string StagePrefabName = string.Empty;
		public Def.ESTAGE_MODE StageMode;
		public int iStageModeValue;
		public byte byRequire_Level;
		public int iUse_Stemina;
		public int iScenario_PID;
		public int iStart_Point_No;
		public int[] iMapStartPosX = new int[0];		// 시작 지점 번호별 맵 X.
		public int[] iRaidPatternPIDs = new int[0];		// RaidManager.PATTERN_TYPE 별 레이드 패턴.
		public Master_StageMonster Monster = new Master_StageMonster();
		public Master_StageReward Reward = new Master_StageReward();

		public Master_Stage()
		{
		}

		/// <summary>
		/// An empty record of the given mode and PID, for stages the table does not hold.
		/// </summary>
		public Master_Stage(Def.EGAME_MODE_TYPE gameMode, int pid)
		{
			GameMode = gameMode;
			iPID = pid;
		}

		public int iMonster_Level { get { return Monster.iLevel; } }
		public int iBossPID { get { return Monster.iBossPID; } }

		public int GetMapStartPosX()
		{
			return GetMapStartPosX(iStart_Point_No);
		}

		public int GetMapStartPosX(int iStartPointNo)
		{
			if (iStartPointNo < 0 || iStartPointNo >= iMapStartPosX.Length)
				return 0;
			return iMapStartPosX[iStartPointNo];
		}

		public List<int> Get_RewardItemPID_List(bool bFirstClear = false)
		{
			return Reward.Get_RewardItemPID_List(bFirstClear);
		}

		public string GetDailyDegeonStageLevelName()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(StageLevelNameKey);
		}

		/// <summary>
		/// Gold of every monster the stage spawns: each spawn, plus the cards of its summoner deck.
		/// </summary>
		public int CalcStageMonsterRewardGold()
		{
			int iSum = 0;
			foreach (Master_SpawnMonster spawn in Monster.SpawnMonsters)
			{
				iSum += CalcMonsterRewardGoldByCharPID(GameMode, spawn.iPID, Monster.iLevel, spawn.iPID == Monster.iBossPID);

				Info_Summon_Deck.Master_SummonDeck deck = spawn.GetSummonDeckInfo();
				if (deck != null)
					iSum += deck.CalcStageMonsterRewardGold(GameMode, Monster.iLevel);
			}
			return iSum;
		}

		/// <summary>
		/// Initial HP of each spawned monster by char PID; returns their sum.
		/// </summary>
		public float FillMonsterInitHP(out Dictionary<int, int> dicMonsterInitHp)
		{
			dicMonsterInitHp = new Dictionary<int, int>();
			float fSum = 0f;
			Info_Char infoChar = MonoSingleton<Info_Manager>.instance.Char;
			foreach (Master_SpawnMonster spawn in Monster.SpawnMonsters)
			{
				Info_Char.Master_Char charMaster;
				if (!infoChar.TryGetCharData(spawn.iPID, out charMaster))
					continue;

				PlayerSlotArtifactList artifactList = (Monster.byEquipCount_DownToUp > 0) ? new PlayerSlotArtifactList(null, Monster) : null;
				Info_Stat.CharStat_Result stat = new Info_Stat.CharStat_Result();
				int iHP = stat.CalcStageMonsterHP(charMaster, Monster, artifactList);

				dicMonsterInitHp[spawn.iPID] = iHP;
				fSum += iHP;
			}
			return fSum;
		}

		public int GetCheckSum()
		{
			int iSum = (int)GameMode + iPID + iChapterIndex + iStageIndex + (int)StageMode + iStageModeValue
				+ byRequire_Level + iUse_Stemina + Monster.GetCheckSum() + Reward.iUser_Exp;
			for (int i = 0; i < Reward.iRewardBox_PIDs.Length; ++i)
				iSum += Reward.iRewardBox_PIDs[i];
			return iSum;
		}
	}

	public class Master_Chapter
	{
		public Def.EGAME_MODE_TYPE GameMode;
		public int iChapterIndex;
		public List<Master_Stage> lstStage = new List<Master_Stage>();		// PID 순.

		/// <summary>
		/// The lowest level the chapter's stages ask for.
		/// </summary>
		public int GetRequireLevel()
		{
			int iLevel = int.MaxValue;
			foreach (Master_Stage stage in lstStage)
				iLevel = Mathf.Min(iLevel, stage.byRequire_Level);
			return lstStage.Count == 0 ? 0 : iLevel;
		}
	}

	/// <summary>
	/// A battle start slot: side 0 is the player, 1 the monsters.
	/// </summary>
	[Serializable]
	public class CharStartPosInfo
	{
		public int iSide;
		public int iPositionType;
		public Vector3ex vecStartPos;
		public float fAttackDelayTime;
		[NonSerialized]
		public bool bUseFlag;

		public float posY { get { return vecStartPos.y; } }

		public CharStartPosInfo Clone()
		{
			CharStartPosInfo pos = (CharStartPosInfo)MemberwiseClone();
			pos.bUseFlag = false;
			return pos;
		}
	}

	/// <summary>
	/// Monster gold by reward-gold type: base plus a share per level, multiplied for a boss.
	/// </summary>
	[Serializable]
	public class Master_MonsterRewardGold
	{
		public int iRewardGoldType;
		public int iBaseGold;
		public float fLevelGold;
		public float fBossRate = 1f;
	}

	#endregion

	// 모드 그룹별 스테이지 (요일 던전은 같은 테이블을 쓴다).
	private Dictionary<Def.EGAME_MODE_TYPE, Dictionary<int, Master_Stage>> _dicStage = new Dictionary<Def.EGAME_MODE_TYPE, Dictionary<int, Master_Stage>>();
	private Dictionary<Def.EGAME_MODE_TYPE, SortedDictionary<int, Master_Chapter>> _dicChapter = new Dictionary<Def.EGAME_MODE_TYPE, SortedDictionary<int, Master_Chapter>>();
	private List<CharStartPosInfo> _lstCharStartPos = new List<CharStartPosInfo>();
	private Dictionary<int, Master_MonsterRewardGold> _dicRewardGold = new Dictionary<int, Master_MonsterRewardGold>();

	// 유저 진행 정보.
	public Dictionary<int, SStageState> dicStageNomalClear = new Dictionary<int, SStageState>();
	public Dictionary<int, SStageState> dicStageHeroClear = new Dictionary<int, SStageState>();
	private Dictionary<int, SStageState> _dicStageRiftClear = new Dictionary<int, SStageState>();
	private Dictionary<int, SStageState> _dicStageHeroTestClear = new Dictionary<int, SStageState>();
	private Dictionary<int, int> _dicHeroChargeCount = new Dictionary<int, int>();
	private Dictionary<Def.EGAME_MODE_TYPE, byte> _dicWeekdayClearCount = new Dictionary<Def.EGAME_MODE_TYPE, byte>();
	private Dictionary<Def.EGAME_MODE_TYPE, int> _dicSavedChapterIndex = new Dictionary<Def.EGAME_MODE_TYPE, int>();

	// 현재(마지막) 게임 정보.
	private Def.EGAME_MODE_TYPE _eLastGameMode = Def.EGAME_MODE_TYPE.END;
	private EINGAME_TO_LOBBY_TYPE _eInGameToLobby = EINGAME_TO_LOBBY_TYPE.NONE;
	public List<SDrop_Item> lstDrop_Item = new List<SDrop_Item>();
	public SAppearPlaceInfo sAppearPlaceInfo = new SAppearPlaceInfo();

	#region Load

	public override void Data_Init()
	{
		SetStageTable(LoadFile<List<Master_Stage>>(c_Stage_Table));
		SetCharStartPosTable(LoadFile<List<CharStartPosInfo>>(c_CharStartPos_Table));
		SetMonsterRewardGoldTable(LoadFile<List<Master_MonsterRewardGold>>(c_MonsterRewardGold_Table));
	}

	public override void Data_Release()
	{
		_dicStage.Clear();
		_dicChapter.Clear();
		_lstCharStartPos.Clear();
		_dicRewardGold.Clear();
		clearStageStates();
		_dicSavedChapterIndex.Clear();
		lstDrop_Item.Clear();
		sAppearPlaceInfo.InitAppearPlace();
		_eLastGameMode = Def.EGAME_MODE_TYPE.END;
		_eInGameToLobby = EINGAME_TO_LOBBY_TYPE.NONE;
	}

	/// <summary>
	/// Files the stage rows by mode group and builds the chapters of the campaign rows. A null
	/// table (missing file) leaves no stages.
	/// </summary>
	public void SetStageTable(List<Master_Stage> lstStage)
	{
		_dicStage.Clear();
		_dicChapter.Clear();
		if (lstStage == null)
			return;

		foreach (Master_Stage stage in lstStage)
		{
			Def.EGAME_MODE_TYPE key = getTableMode(stage.GameMode);
			Dictionary<int, Master_Stage> dic;
			if (!_dicStage.TryGetValue(key, out dic))
			{
				dic = new Dictionary<int, Master_Stage>();
				_dicStage.Add(key, dic);
			}
			dic[stage.iPID] = stage;
		}

		foreach (var pair in _dicStage)
		{
			if (!Check_CampaignMode(pair.Key))
				continue;

			SortedDictionary<int, Master_Chapter> chapters = new SortedDictionary<int, Master_Chapter>();
			foreach (int pid in getSortedPIDs(pair.Key))
			{
				Master_Stage stage = pair.Value[pid];
				if (stage.iChapterIndex < 0)
					continue;

				Master_Chapter chapter;
				if (!chapters.TryGetValue(stage.iChapterIndex, out chapter))
				{
					chapter = new Master_Chapter { GameMode = pair.Key, iChapterIndex = stage.iChapterIndex };
					chapters.Add(stage.iChapterIndex, chapter);
				}
				chapter.lstStage.Add(stage);
			}
			_dicChapter[pair.Key] = chapters;
		}
	}

	public void SetCharStartPosTable(List<CharStartPosInfo> lstPos)
	{
		_lstCharStartPos = lstPos ?? new List<CharStartPosInfo>();
	}

	public void SetMonsterRewardGoldTable(List<Master_MonsterRewardGold> lstGold)
	{
		_dicRewardGold.Clear();
		if (lstGold == null)
			return;
		foreach (Master_MonsterRewardGold gold in lstGold)
			_dicRewardGold[gold.iRewardGoldType] = gold;
	}

	/// <summary>
	/// Sum of the stage checksums of the mode's table; 0 for a mode without one.
	/// </summary>
	public int Get_Map_CheckSum(Def.EGAME_MODE_TYPE gameMode)
	{
		int iSum = 0;
		Dictionary<int, Master_Stage> dic;
		if (_dicStage.TryGetValue(getTableMode(gameMode), out dic))
		{
			foreach (Master_Stage stage in dic.Values)
				iSum += stage.GetCheckSum();
		}
		return iSum;
	}

	#endregion

	#region Game mode

	/// <summary>
	/// The weekday dungeons of one kind share a table, so a lookup under any of them finds the
	/// others' stages too.
	/// </summary>
	private static Def.EGAME_MODE_TYPE getTableMode(Def.EGAME_MODE_TYPE gameMode)
	{
		switch (gameMode)
		{
			case Def.EGAME_MODE_TYPE.HERO_TEST1:
			case Def.EGAME_MODE_TYPE.HERO_TEST2:
			case Def.EGAME_MODE_TYPE.HERO_TEST3:
				return Def.EGAME_MODE_TYPE.HERO_TEST1;
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
				return Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1;
		}
		return gameMode;
	}

	public void SetGameMode(Def.EGAME_MODE_TYPE gameMode)
	{
		_eLastGameMode = gameMode;
	}

	public Def.EGAME_MODE_TYPE GetLastGameMode()
	{
		return _eLastGameMode;
	}

	public bool IsLastGameMode(Def.EGAME_MODE_TYPE gameMode)
	{
		return _eLastGameMode == gameMode;
	}

	public bool Check_SameGameMode(Def.EGAME_MODE_TYPE gameMode)
	{
		return _eLastGameMode == gameMode;
	}

	/// <summary>
	/// bExactly compares the mode itself; otherwise any mode of the same table group matches
	/// (HERO_TEST2 counts as HERO_TEST1).
	/// </summary>
	public bool Check_GameMode(Def.EGAME_MODE_TYPE gameMode, bool bExactly)
	{
		if (bExactly)
			return _eLastGameMode == gameMode;
		return getTableMode(_eLastGameMode) == getTableMode(gameMode);
	}

	/// <summary>
	/// The tutorial battle is the first normal campaign stage.
	/// </summary>
	public void SetTutorialGameMode()
	{
		SetGameMode(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
		MonoSingleton<StageManager>.instance.SetCurrentStageID(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, Info_NavigationData.TUTORIAL_STAGE_PID);
	}

	public static bool Check_CampaignMode(Def.EGAME_MODE_TYPE gameMode)
	{
		return gameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL || gameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
	}

	public bool Check_CampaignMode()
	{
		return Check_CampaignMode(_eLastGameMode);
	}

	/// <summary>
	/// bIncludeFriendMatch counts a friend match as an arena match.
	/// </summary>
	public static bool Check_ArenaMode(Def.EGAME_MODE_TYPE gameMode, bool bIncludeFriendMatch = false)
	{
		return gameMode == Def.EGAME_MODE_TYPE.ARENA
			|| (bIncludeFriendMatch && gameMode == Def.EGAME_MODE_TYPE.FRIEND_MATCH);
	}

	public bool Check_ArenaMode(bool bIncludeFriendMatch = false)
	{
		return Check_ArenaMode(_eLastGameMode, bIncludeFriendMatch);
	}

	/// <summary>
	/// Modes whose battles have no summoner: summon training sets cards alone, and an explore farm
	/// sends its cards off without one.
	/// </summary>
	public static bool Check_NonSummonerMode(Def.EGAME_MODE_TYPE gameMode)
	{
		return gameMode == Def.EGAME_MODE_TYPE.SUMMON_TRAINING || gameMode == Def.EGAME_MODE_TYPE.EXPLORE_FARM;
	}

	public bool Check_NonSummonerMode()
	{
		return Check_NonSummonerMode(_eLastGameMode);
	}

	/// <summary>
	/// Modes whose deck is kept per stage instead of per mode.
	/// </summary>
	public static bool IsExceptionalDeckMode(Def.EGAME_MODE_TYPE gameMode)
	{
		return gameMode == Def.EGAME_MODE_TYPE.GUILD_DUNGEON;
	}

	public bool IsExceptionalDeckMode()
	{
		return IsExceptionalDeckMode(_eLastGameMode);
	}

	// Against another player's deck.
	public bool Check_MatchMode()
	{
		return Check_ArenaMode(true) || _eLastGameMode == Def.EGAME_MODE_TYPE.SUMMON_TRAINING;
	}

	// Both sides summon by themselves.
	public bool Check_AutoSummonMode()
	{
		return Check_ArenaMode(true);
	}

	public bool Check_ChaosTowerMode()
	{
		return _eLastGameMode == Def.EGAME_MODE_TYPE.CHAOS_TOWER;
	}

	// Boss modes with damage patterns.
	public bool Check_RaidMode()
	{
		return _eLastGameMode == Def.EGAME_MODE_TYPE.RAID
			|| _eLastGameMode == Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND
			|| _eLastGameMode == Def.EGAME_MODE_TYPE.GUILD_DUNGEON;
	}

	public bool Check_UseRaidBossInGameUIMode()
	{
		return Check_RaidMode();
	}

	// Percent buffs marked NoApplyRaid do not reach raid monsters.
	public bool Check_IgnorePercentBuffMode()
	{
		return Check_RaidMode();
	}

	public bool Check_InGameNeedBossMarkMode()
	{
		return _eLastGameMode != Def.EGAME_MODE_TYPE.END && _eLastGameMode != Def.EGAME_MODE_TYPE.NONE
			&& !Check_MatchMode() && !Check_RaidMode();
	}

	// Summon training starts and stays at the full cost.
	public bool Check_MaxCostGameMode()
	{
		return _eLastGameMode == Def.EGAME_MODE_TYPE.SUMMON_TRAINING;
	}

	public bool Check_InGamePauseButtonVisible()
	{
		return !Info_NavigationData.IsTutorialStage;
	}

	public bool IsCineBattleCryPlayableMode()
	{
		return !Info_NavigationData.IsTutorialStage;
	}

	// Modes whose start reply carries drop items.
	public bool Check_InGameItemDropEnable()
	{
		return Check_CampaignMode() || isWeekdayDungeonMode(_eLastGameMode) || Check_ChaosTowerMode();
	}

	public bool Check_AllowAutoRepeat(Def.EGAME_MODE_TYPE gameMode)
	{
		return Check_CampaignMode(gameMode) || isWeekdayDungeonMode(gameMode);
	}

	private static bool isWeekdayDungeonMode(Def.EGAME_MODE_TYPE gameMode)
	{
		Def.EGAME_MODE_TYPE tableMode = getTableMode(gameMode);
		return tableMode == Def.EGAME_MODE_TYPE.HERO_TEST1 || tableMode == Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1;
	}

	public void SetInGameToLobbyType(EINGAME_TO_LOBBY_TYPE toLobbyType)
	{
		_eInGameToLobby = toLobbyType;
	}

	public EINGAME_TO_LOBBY_TYPE GetInGameToLobbyType()
	{
		return _eInGameToLobby;
	}

	/// <summary>
	/// The lobby has reached the target, so the next lobby entry starts at home again.
	/// </summary>
	public void MoveLobbyCompete()
	{
		_eInGameToLobby = EINGAME_TO_LOBBY_TYPE.NONE;
	}

	/// <summary>
	/// The mode and stage stay for the lobby's return routing; only the battle's drops go.
	/// </summary>
	public void NotifyInGameFinished()
	{
		lstDrop_Item.Clear();
	}

	#endregion

	#region Stage data

	public Dictionary<int, Master_Stage> GetGameModeData(Def.EGAME_MODE_TYPE gameMode)
	{
		Dictionary<int, Master_Stage> dic;
		if (!_dicStage.TryGetValue(getTableMode(gameMode), out dic))
			dic = new Dictionary<int, Master_Stage>();
		return dic;
	}

	public bool TryGetStageInfo(Def.EGAME_MODE_TYPE gameMode, int iStagePID, out Master_Stage stageInfo)
	{
		stageInfo = null;
		Dictionary<int, Master_Stage> dic;
		return _dicStage.TryGetValue(getTableMode(gameMode), out dic) && dic.TryGetValue(iStagePID, out stageInfo);
	}

	public bool TryGetStageInfo(int iStagePID, out Master_Stage stageInfo)
	{
		return TryGetStageInfo(_eLastGameMode, iStagePID, out stageInfo);
	}

	/// <summary>
	/// Null for a stage the table does not hold.
	/// </summary>
	public Master_Stage GetStageInfo(Def.EGAME_MODE_TYPE gameMode, int iStagePID)
	{
		Master_Stage stageInfo;
		if (!TryGetStageInfo(gameMode, iStagePID, out stageInfo))
			Debug.LogErrorFormat("[Info_Map] no stage: mode({0}) pid({1})", gameMode, iStagePID);
		return stageInfo;
	}

	public string GetStageNameKey(Def.EGAME_MODE_TYPE gameMode, int iStagePID)
	{
		Master_Stage stageInfo;
		return TryGetStageInfo(gameMode, iStagePID, out stageInfo) ? stageInfo.StageNameKey : string.Empty;
	}

	private List<int> getSortedPIDs(Def.EGAME_MODE_TYPE gameMode)
	{
		List<int> lstPID = new List<int>(GetGameModeData(gameMode).Keys);
		lstPID.Sort();
		return lstPID;
	}

	/// <summary>
	/// The next PID of the mode's table after iStagePID; iStagePID itself when nothing follows.
	/// A PID below the first stage (0: nothing cleared) gives the first stage.
	/// </summary>
	public int GetNextStagePID(Def.EGAME_MODE_TYPE gameMode, int iStagePID)
	{
		foreach (int pid in getSortedPIDs(gameMode))
		{
			if (pid > iStagePID)
				return pid;
		}
		return iStagePID;
	}

	public int GetNextStagePID(int iStagePID)
	{
		return GetNextStagePID(_eLastGameMode, iStagePID);
	}

	/// <summary>
	/// The PID before iStagePID in the mode's table; 0 for the first stage.
	/// </summary>
	public int GetPrevStagePID(int iStagePID, Def.EGAME_MODE_TYPE gameMode)
	{
		int iPrev = 0;
		foreach (int pid in getSortedPIDs(gameMode))
		{
			if (pid >= iStagePID)
				break;
			iPrev = pid;
		}
		return iPrev;
	}

	/// <summary>
	/// False (and the level in iNeedLevel) when the user is below the stage's level; false with 0
	/// for a stage the table does not hold.
	/// </summary>
	public bool CheckRequireLvOnStage(Def.EGAME_MODE_TYPE gameMode, int iStagePID, out int iNeedLevel)
	{
		iNeedLevel = 0;
		Master_Stage stageInfo;
		if (!TryGetStageInfo(gameMode, iStagePID, out stageInfo))
			return false;

		iNeedLevel = stageInfo.byRequire_Level;
		return MonoSingleton<Info_Manager>.instance.User.GetLevel() >= iNeedLevel;
	}

	public int GetRaidTableIndex(Info_Raid.RAID_TYPE eRaidType, int iStagePID, int iPatternType)
	{
		Def.EGAME_MODE_TYPE gameMode = Def.EGAME_MODE_TYPE.RAID;
		if (eRaidType == Info_Raid.RAID_TYPE.HEAVEN)
			gameMode = Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND;
		else if (eRaidType == Info_Raid.RAID_TYPE.GUILD_DUNGEON)
			gameMode = Def.EGAME_MODE_TYPE.GUILD_DUNGEON;

		Master_Stage stageInfo;
		if (!TryGetStageInfo(gameMode, iStagePID, out stageInfo) || iPatternType < 0 || iPatternType >= stageInfo.iRaidPatternPIDs.Length)
			return 0;
		return stageInfo.iRaidPatternPIDs[iPatternType];
	}

	/// <summary>
	/// Copies of the side's start slots (0 player, 1 monster), all free.
	/// </summary>
	public void Get_MapStartInfo(int iSide, ref List<CharStartPosInfo> lstStartPos)
	{
		if (lstStartPos == null)
			lstStartPos = new List<CharStartPosInfo>();
		lstStartPos.Clear();
		foreach (CharStartPosInfo pos in _lstCharStartPos)
		{
			if (pos.iSide == iSide)
				lstStartPos.Add(pos.Clone());
		}
	}

	/// <summary>
	/// Gold a monster of the reward-gold type drops at the level; 0 for type 0 or an unknown type.
	/// </summary>
	public static int CalcMonsterRewardGold(int iRewardGoldType, int iLevel, bool bBossMob)
	{
		Master_MonsterRewardGold gold;
		if (iRewardGoldType <= 0 || !MonoSingleton<Info_Manager>.instance.Map._dicRewardGold.TryGetValue(iRewardGoldType, out gold))
			return 0;

		float fGold = gold.iBaseGold + gold.fLevelGold * Mathf.Max(0, iLevel - 1);
		if (bBossMob)
			fGold *= gold.fBossRate;
		return Mathf.RoundToInt(fGold);
	}

	/// <summary>
	/// Only campaign battles drop gold.
	/// </summary>
	public static int CalcMonsterRewardGoldByCharPID(Def.EGAME_MODE_TYPE gameMode, int iCharPID, int iLevel, bool bBossMob)
	{
		if (!Check_CampaignMode(gameMode))
			return 0;
		int iRewardGoldType = MonoSingleton<Info_Manager>.instance.Char.GetCharRewardGoldType(iCharPID);
		return CalcMonsterRewardGold(iRewardGoldType, iLevel, bBossMob);
	}

	#endregion

	#region Chapter

	public bool TryGetChapterData(Def.EGAME_MODE_TYPE gameMode, int iChapterIndex, out Master_Chapter chapter)
	{
		chapter = null;
		SortedDictionary<int, Master_Chapter> chapters;
		return _dicChapter.TryGetValue(getTableMode(gameMode), out chapters) && chapters.TryGetValue(iChapterIndex, out chapter);
	}

	/// <summary>
	/// The chapter's stages in PID order; null for a chapter the table does not hold.
	/// </summary>
	public List<KeyValuePair<int, Master_Stage>> GetChapterStage(Def.EGAME_MODE_TYPE gameMode, int iChapterIndex)
	{
		Master_Chapter chapter;
		if (!TryGetChapterData(gameMode, iChapterIndex, out chapter))
			return null;
		return chapter.lstStage.ConvertAll(stage => new KeyValuePair<int, Master_Stage>(stage.iPID, stage));
	}

	// The chapters have the same stages in both difficulties; the normal table counts them.
	public int GetChapterStageCount(int iChapterIndex)
	{
		Master_Chapter chapter;
		return TryGetChapterData(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, iChapterIndex, out chapter) ? chapter.lstStage.Count : 0;
	}

	public bool IsClearCurrentChapter(Def.EGAME_MODE_TYPE gameMode, int iChapterIndex)
	{
		Master_Chapter chapter;
		if (!TryGetChapterData(gameMode, iChapterIndex, out chapter) || chapter.lstStage.Count == 0)
			return false;
		return chapter.lstStage.TrueForAll(stage => IsClearStage(gameMode, stage.iPID));
	}

	/// <summary>
	/// The chapter the player has reached: that of the stage after the last cleared one (0 when
	/// nothing is known).
	/// </summary>
	public int GetLastClearChapterIndex(Def.EGAME_MODE_TYPE gameMode)
	{
		int iNextPID = GetNextStagePID(gameMode, GetLastClearStagePID(gameMode));
		Master_Stage stageInfo;
		if (TryGetStageInfo(gameMode, iNextPID, out stageInfo) && stageInfo.iChapterIndex >= 0)
			return stageInfo.iChapterIndex;
		return 0;
	}

	/// <summary>
	/// Level asked by the chapter after the one reached; -1 when that was the final chapter.
	/// </summary>
	public int GetNextChapterRequireLevel(Def.EGAME_MODE_TYPE gameMode)
	{
		Master_Chapter chapter;
		if (!TryGetChapterData(gameMode, GetLastClearChapterIndex(gameMode) + 1, out chapter))
			return -1;
		return chapter.GetRequireLevel();
	}

	public void SaveChapterIndex(Def.EGAME_MODE_TYPE gameMode, int iCurrChapterIndex, int iLastClearChapterIndex = -1)
	{
		_dicSavedChapterIndex[gameMode] = iCurrChapterIndex;
	}

	// -1 when none is saved.
	public int GetSavedCurrChapterIndex(Def.EGAME_MODE_TYPE gameMode)
	{
		int iChapterIndex;
		return _dicSavedChapterIndex.TryGetValue(gameMode, out iChapterIndex) ? iChapterIndex : -1;
	}

	public void ClearSavedChapterIndex()
	{
		_dicSavedChapterIndex.Clear();
	}

	#endregion

	#region Clear records

	private Dictionary<int, SStageState> getClearDic(Def.EGAME_MODE_TYPE gameMode)
	{
		switch (getTableMode(gameMode))
		{
			case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL: return dicStageNomalClear;
			case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC: return dicStageHeroClear;
			case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1: return _dicStageRiftClear;
			case Def.EGAME_MODE_TYPE.HERO_TEST1: return _dicStageHeroTestClear;
		}
		return null;
	}

	private void clearStageStates()
	{
		dicStageNomalClear.Clear();
		dicStageHeroClear.Clear();
		_dicStageRiftClear.Clear();
		_dicStageHeroTestClear.Clear();
		_dicHeroChargeCount.Clear();
		_dicWeekdayClearCount.Clear();
	}

	/// <summary>
	/// The stage's record; iStage_PID 0 when the stage has none.
	/// </summary>
	public SStageState GetStageClearInfo(int iStagePID, Def.EGAME_MODE_TYPE gameMode)
	{
		SStageState state = new SStageState();
		Dictionary<int, SStageState> dic = getClearDic(gameMode);
		if (dic != null)
			dic.TryGetValue(iStagePID, out state);
		return state;
	}

	// The chaos tower keeps its highest cleared floor (Info_ChaosTower) instead of stage records.
	public bool IsClearStage(Def.EGAME_MODE_TYPE gameMode, int iStagePID)
	{
		if (gameMode == Def.EGAME_MODE_TYPE.CHAOS_TOWER)
			return MonoSingleton<Info_Manager>.instance.ChaosTower.IsClearFloor(iStagePID);
		return GetStageClearInfo(iStagePID, gameMode).iStage_PID != 0;
	}

	// 0 when nothing is cleared.
	public int GetLastClearStagePID(Def.EGAME_MODE_TYPE gameMode)
	{
		int iLast = 0;
		Dictionary<int, SStageState> dic = getClearDic(gameMode);
		if (dic != null)
		{
			foreach (int pid in dic.Keys)
				iLast = Mathf.Max(iLast, pid);
		}
		return iLast;
	}

	// VIP resets bought for a heroic stage.
	public int GetHeroChargeCount(int iStagePID)
	{
		int iCount;
		return _dicHeroChargeCount.TryGetValue(iStagePID, out iCount) ? iCount : 0;
	}

	public void SetHeroChargeCount(int iStagePID, int iCount)
	{
		_dicHeroChargeCount[iStagePID] = iCount;
	}

	public bool ContianStageWeekdayClearInfo(Def.EGAME_MODE_TYPE gameMode)
	{
		return _dicWeekdayClearCount.ContainsKey(gameMode);
	}

	// Entries left today.
	public byte GetStageWeekdayClearCount(Def.EGAME_MODE_TYPE gameMode)
	{
		byte byCount;
		return _dicWeekdayClearCount.TryGetValue(gameMode, out byCount) ? byCount : (byte)0;
	}

	/// <summary>
	/// The login's stage records come in pages from 0; the first page replaces what was held.
	/// </summary>
	public void Recv_Rpy_Stage(Rpy_Stage rpy)
	{
		if (rpy.iPageCurCount <= 0)
		{
			dicStageNomalClear.Clear();
			dicStageHeroClear.Clear();
			_dicStageRiftClear.Clear();
			_dicStageHeroTestClear.Clear();
			_dicHeroChargeCount.Clear();
		}

		addStates(dicStageNomalClear, rpy.listNormalStage);
		addStates(_dicStageRiftClear, rpy.listRiftStage);
		addStates(_dicStageHeroTestClear, rpy.listHeroTestStage);
		if (rpy.listHeroStage != null)
		{
			foreach (SStageState_Hero hero in rpy.listHeroStage)
			{
				dicStageHeroClear[hero.tStateState.iStage_PID] = hero.tStateState;
				_dicHeroChargeCount[hero.tStateState.iStage_PID] = hero.byResetTryCnt;
			}
		}
	}

	private static void addStates(Dictionary<int, SStageState> dic, List<SStageState> lstState)
	{
		if (lstState == null)
			return;
		foreach (SStageState state in lstState)
			dic[state.iStage_PID] = state;
	}

	public void Recv_Rpy_WeekDay_Dungeon_Info(Rpy_WeekDay_Dungeon_Info rpy)
	{
		_dicWeekdayClearCount.Clear();
		if (rpy.listSWday_Dungeon == null)
			return;
		foreach (SWeekday_Dungeon wday in rpy.listSWday_Dungeon)
			_dicWeekdayClearCount[(Def.EGAME_MODE_TYPE)wday.byGameMode] = wday.byClear_Count;
	}

	// The mode itself was set by the deck screen before the request.
	public void Recv_Rpy_Game_Start(Rpy_Game_Start rpy)
	{
		lstDrop_Item = rpy.listDrop_Item ?? new List<SDrop_Item>();
	}

	public void Recv_Rpy_ChaosTower_Start(Rpy_ChaosTower_Start rpy)
	{
		lstDrop_Item = rpy.listDrop_Item ?? new List<SDrop_Item>();
	}

	/// <summary>
	/// Keeps the best star count and the server's clear count. bFirstClear tells whether a normal
	/// campaign stage was cleared for the first time.
	/// </summary>
	public void Recv_Rpy_Game_Success(Rpy_Game_Success rpy, out bool bFirstClearIfGameModeIsCampainNormal)
	{
		Def.EGAME_MODE_TYPE gameMode = (Def.EGAME_MODE_TYPE)rpy.byGameMode;
		bFirstClearIfGameModeIsCampainNormal = gameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL && !dicStageNomalClear.ContainsKey(rpy.iStage_PID);

		Dictionary<int, SStageState> dic = getClearDic(gameMode);
		if (dic != null)
		{
			SStageState state;
			dic.TryGetValue(rpy.iStage_PID, out state);
			state.iStage_PID = rpy.iStage_PID;
			state.byStar_Count = (byte)Mathf.Max(state.byStar_Count, rpy.byStar_Count);
			state.byClear_Count = rpy.byClear_Count;
			dic[rpy.iStage_PID] = state;
		}

		if (isWeekdayDungeonMode(gameMode))
			_dicWeekdayClearCount[gameMode] = rpy.byWday_Dungeon_Count;
	}

	/// <summary>
	/// A clear ticket used: a heroic stage keeps the tries left, a weekday dungeon its entries.
	/// </summary>
	public void Recv_Rpy_ClearCount(byte byGameMode, int iStagePID, byte byRemainClearCount)
	{
		Def.EGAME_MODE_TYPE gameMode = (Def.EGAME_MODE_TYPE)byGameMode;
		if (gameMode == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
		{
			SStageState state;
			if (dicStageHeroClear.TryGetValue(iStagePID, out state))
			{
				state.byClear_Count = byRemainClearCount;
				dicStageHeroClear[iStagePID] = state;
			}
		}
		else if (isWeekdayDungeonMode(gameMode))
		{
			_dicWeekdayClearCount[gameMode] = byRemainClearCount;
		}
	}

	#endregion
}

/// <summary>
/// Where the adventure map should lead after an item search: the place kind, the item, its stage
/// and the quantity still wanted (-1: no count shown).
/// </summary>
public class SAppearPlaceInfo
{
	public enum ETYPE_APPEAR_PLACE_INFO
	{
		INFO_NONE,
		INFO_NORMAL,
		INFO_ARTEFACT,
		INFO_SUMMONSTONE,
	}

	private Info_Map.eAPPEARPLACE _ePlaceType = Info_Map.eAPPEARPLACE.NOT;
	private int _iItemPID;
	private int _iStagePID;
	private int _iNeedQty;

	public void InitAppearPlace()
	{
		_ePlaceType = Info_Map.eAPPEARPLACE.NOT;
		_iItemPID = 0;
		_iStagePID = 0;
		_iNeedQty = 0;
	}

	public void SetAppearPlace(Info_Map.eAPPEARPLACE placeType, int iItemPID, int iStagePID, int iNeedQty)
	{
		_ePlaceType = placeType;
		_iItemPID = iItemPID;
		_iStagePID = iStagePID;
		_iNeedQty = iNeedQty;
	}

	public Info_Map.eAPPEARPLACE CheckAppearPlaceType()
	{
		return _ePlaceType;
	}

	public bool CheckNeedItem(int iItemPID)
	{
		return _ePlaceType != Info_Map.eAPPEARPLACE.NOT && iItemPID > 0 && _iItemPID == iItemPID;
	}

	public int GetNeedQty()
	{
		return _iNeedQty;
	}

	public int GetStagePID()
	{
		return _iStagePID;
	}
}
