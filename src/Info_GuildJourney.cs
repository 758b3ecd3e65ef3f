/*
 * Loads the guild dungeon stage and master tables, answers lookups against them, and keeps runtime
 * state for dungeons, stages and the battle in progress. Network reply handlers fill per-dungeon
 * and per-stage runtime objects, which are created on first lookup and cached even when the table
 * lookup fails; bInit marks whether the lookup succeeded. SetCurrDungeon picks the dungeon and
 * stage that the HP and in-rush queries read. Recv_Rpy_GuildDungeon_Start must come after it,
 * because it walks the current stage's spawn list. The nested table-row classes resolve related
 * map, character and stage data on first access through the Info_Manager singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using UnityEngine;
using SBGameScene;
using SBDefine;
using SBSerialize;
using SBJsonUtil;
using SRNet;

public class Info_GuildJourney : InfoType 
{
	const string c_GuildDungeon_Folder		= "GuildDungeon/";
	const string c_GuildDungeon_Stage_Table   = "GuildDungeon_Stage_Table";
	const string c_GuildDungeon_Master_Table   = "GuildDungeon_Master_Table";
	
	/// <summary>
	/// Keyed by stage PID and null until Data_Init loads it, so any lookup needs Data_Init to have
	/// run first.
	/// </summary>
	Dictionary<int, GuildDungeon_Stage> _dicStage;
	Dictionary<int, GuildDungeon_Master> _dicDungeon;
	/// <summary>
	/// These runtime caches are not cleared by Data_Release or ClearCurrInfo, so their entries
	/// persist across a release.
	/// </summary>
	Dictionary<int, RunTime_GuildDungeonData> _dicRunTimeDungeonData = new Dictionary<int, RunTime_GuildDungeonData>();
	Dictionary<int, RunTime_GuildDungeonStageData> _dicRunTimeStageData = new Dictionary<int, RunTime_GuildDungeonStageData>();
	/// <summary>
	/// Null until a deck-set reply arrives.
	/// </summary>
	public List<DeckSlot> lst_RecommendDeck { get; private set;}

	/// <summary>
	/// Written only by the detail-info reply.
	/// </summary>
	byte byCurGuildMemberCnt;

	public override void Data_Init()
	{
		// Tables are loaded before base initialisation runs.
		Load_GuildDungeonTable();
		
		base.Data_Init();
	}

	public override void Data_Release()
	{
		Util.DicDeleteAll(ref _dicStage);
		Util.DicDeleteAll(ref _dicDungeon);

		// Also drops the in-battle monster HP dictionary.
		ClearCurrInfo();
	}

	void Load_GuildDungeonTable()
	{
		// Builds the path "GuildDungeon/GuildDungeon_Stage_Table" from the folder and table
		// constants.
		string filenameStageTbl		= string.Format("{0}{1}", c_GuildDungeon_Folder, c_GuildDungeon_Stage_Table);
		_dicStage = LoadFile< Dictionary< int, GuildDungeon_Stage >	>( filenameStageTbl );

		string filenameMasterTbl		= string.Format("{0}{1}", c_GuildDungeon_Folder, c_GuildDungeon_Master_Table);
		_dicDungeon = LoadFile< Dictionary< int, GuildDungeon_Master >	>( filenameMasterTbl );
	}

	public bool TryGetGuildDungeonStage(int iStagePID, out GuildDungeon_Stage master )
	{
		return _dicStage.TryGetValue(iStagePID, out master);
	}

	public bool TryGetGuildDungeonMaster(int iDungeonPID, out GuildDungeon_Master master )
	{
		return _dicDungeon.TryGetValue(iDungeonPID, out master);
	}

	public string GetStageName(int iStagePID)
	{
		GuildDungeon_Stage stageData;
		if (TryGetGuildDungeonStage(iStagePID, out stageData))
		{
			return stageData.GetStageName();			
		}

		return string.Empty;
	}

	/// <summary>
	/// The first request for a PID always creates and caches an entry, even for a PID missing from
	/// the master table. For example, an unknown PID 999 caches an entry whose bInit is false, and
	/// every later call returns false with a null result without checking the table again.
	/// </summary>
	public bool TryGetRunTimeGuildDungeonData(int iDungeonPID, out RunTime_GuildDungeonData data )
	{
		if (!_dicRunTimeDungeonData.ContainsKey(iDungeonPID))
		{
			data = new RunTime_GuildDungeonData(iDungeonPID);
			_dicRunTimeDungeonData.Add(iDungeonPID, data);
		}
		else
		{
			data = _dicRunTimeDungeonData[iDungeonPID];
		}

		// Once a failed entry is nulled here, the return reduces to whether data is non-null.
		if (!data.bInit) data = null;
		return data != null ? data.bInit : false;
	}
	
	/// <summary>
	/// Same lazy create-and-cache pattern as the dungeon lookup, keyed by stage PID against the
	/// stage table.
	/// </summary>
	public bool TryGetRunTimeGuildStageData(int stagePID, out RunTime_GuildDungeonStageData data)
	{
		if (!_dicRunTimeStageData.ContainsKey(stagePID))
		{
			data = new RunTime_GuildDungeonStageData(stagePID);
			_dicRunTimeStageData.Add(stagePID, data);
		}
		else
		{
			data = _dicRunTimeStageData[stagePID];
		}

		if (!data.bInit) data = null;
		return data != null ? data.bInit : false;
	}

	/// <summary>
	/// Returns the dictionary's struct enumerator, so the table must not change while a caller
	/// iterates it.
	/// </summary>
	public Dictionary<int, GuildDungeon_Master>.Enumerator GetGuildDungeonMasterDicEnumerator()
	{ 
		return _dicDungeon.GetEnumerator();
	}

	public byte GetCurGuildMemeberCount()
	{
		return byCurGuildMemberCnt;
	}

	#region Current_Info
	
	/// <summary>
	/// The current selection, read by every HP, progress and in-rush query below; both stay null
	/// until SetCurrDungeon succeeds.
	/// </summary>
	GuildDungeon_Master _currDungeon;
	GuildDungeon_Stage _currDungeonStage;
	/// <summary>
	/// Stage choice is left to SetCurrStage, which falls back to the dungeon's first stage when the
	/// PID is non-positive or not found. An unknown dungeon clears both selections.
	/// </summary>
	public GuildDungeon_Master SetCurrDungeon(int iDungeonPID, int iStagePID, out GuildDungeon_Stage stage)
	{
		if (TryGetGuildDungeonMaster(iDungeonPID, out _currDungeon))
		{
			stage = SetCurrStage(iStagePID);
		}
		else
		{
			_currDungeon = null;
			stage = _currDungeonStage = null;
		}
		return _currDungeon;
	}

	public GuildDungeon_Stage SetCurrStage(int iStagePID)
	{
		if (_currDungeon != null)
		{
			_currDungeonStage = _currDungeon.GetStage(iStagePID);
		}
		else
		{
			_currDungeonStage = null;
		}

		return _currDungeonStage;
	}

	public void ClearCurrInfo()
	{
		_currDungeon = null;
		_currDungeonStage = null;
		Util.DicDeleteAll(ref _inGame_dicMonsterHp);
	}

	public GuildDungeon_Master GetCurrDungeon()
	{ 
		return _currDungeon;
	}

	public GuildDungeon_Stage GetCurrDungeonStage()
	{ 
		return _currDungeonStage;
	}

	public int GetCurrDungeonStagePID()
	{
		// Returns 0 when no stage is selected.
		return _currDungeonStage == null ? 0 : _currDungeonStage.iPID;
	}

	public string GetCurrDungeonStageName()
	{
		return _currDungeonStage == null ? string.Empty : _currDungeonStage.GetStageName();
	}
	
	/// <returns>
	///		현재 스테이지의 몬스터 합 체력과 넘겨주는 hpRemain 값을 비교 하여 몇 퍼센트인지.
	///		오버킬 감안.
	/// </returns>
	public float CalcMonstersHpRatio(float hpRemain)
	{
		// Returns 0 with no current stage; otherwise the stage caps the result at 100.
		return _currDungeonStage == null ? 0f : _currDungeonStage.CalcMonstersHpRatio(hpRemain);
	}

	public float GetMonsterInitHpSum()
	{
		return _currDungeonStage == null ? 0f : _currDungeonStage.GetMonsterInitHpSum();
	}

	/// <returns>
	///		스테이지 몬스터 초기 hp 가져오기.
	/// </returns>
	public int GetMonsterInitHP(int pid)
	{
		return _currDungeonStage == null ? 0: _currDungeonStage.GetMonsterInitHP(pid);
	}
	
	/// <returns>
	///		스테이지 몬스터 현재 hp 가져오기.
	/// </returns>
	public int GetMonsterCurrHP(int pid)
	{
		// Reads the HP recorded by the start reply. The result is 0 before that reply, after
		// ClearCurrInfo, or for a monster whose HP was zero or missing.
		int hp;
		if (_inGame_dicMonsterHp == null || !_inGame_dicMonsterHp.TryGetValue(pid, out hp))
		{
			hp = 0;
		}
		return hp;
	}

	/// <summary>
	/// True only when the stage boss is a summoner and its recorded HP is above zero. A boss that
	/// is not a summoner gives PID 0, which normally has no HP entry.
	/// </summary>
	public bool IsMonsterSummonerAlive()
	{
		bool ret = false;
		if (_currDungeonStage != null)
		{
			int pid = _currDungeonStage.GetMonsterSummonerPID();
			ret = GetMonsterCurrHP(pid) > 0;
		}

		return ret;
	}

	/// <summary>
	/// Computed once by the start reply; nothing here lowers it as monsters take damage.
	/// </summary>
	public int GetMonsterCurrHpSum()
	{
		return _inGame_iMonsterHpSum;
	}

	/// <summary>
	/// Needs a positive in-rush time from the start reply and a table row whose character resolves.
	/// </summary>
	public GuildDungeon_StageInRushMonster GetInRushMonster()
	{
		GuildDungeon_StageInRushMonster ret = null;
		if (_inGame_iInRushTime > 0 && _currDungeonStage != null)
		{
			if (_currDungeonStage.InRushMonster.masterChar != null)
			{
				ret = _currDungeonStage.InRushMonster;
			}
		}

		return ret;
	}

	public bool IsExistInRushMonster()
	{
		// Also requires the current map to be in guild dungeon mode.
		return MonoSingleton<Info_Manager>.instance.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON) 
			&& GetInRushMonster() != null;
	}

	/// <summary>
	/// Returns null when there is no in-rush monster, so no play-time check is registered.
	/// </summary>
	public StageManager.FuncCheckPlayTimeEvent GetInRushCheckTimeFunc()
	{
		StageManager.FuncCheckPlayTimeEvent ret = null;
		if (IsExistInRushMonster())
		{
			ret = new StageManager.FuncCheckPlayTimeEvent(CheckInRushMonsterCreate);
		}

		return ret;
	}

	/// <summary>
	/// Fires once accumulated play time reaches the in-rush time. For example, with an in-rush time
	/// of 30, a call with 29 returns false and a call with 30 plays the effect and returns true.
	/// </summary>
	bool CheckInRushMonsterCreate(int accumPlayTime)
	{
		bool ret = false;
		if (accumPlayTime >= _inGame_iInRushTime)
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.PlayGuildDungeonInRushEffect(_currDungeonStage);
			ret = true;
		}

		return ret;
	}
	#endregion // Current_Info
	
	#region Recv_Rpy
	/* 서버에서 몬스터별 HP를 담아 응답 했지만 몬스터 종류가 많아 데이터량이 많기 때문에(50몬스터 X 각 최대 21억까지 가능 int형 * N웨이브) 
	   몬스터별 hp는 클라에서 관리하기 위해 현재는 웨이브까지만 관리한다. */
	int _inGame_iInRushTime;
	/// <summary>
	/// Current HP keyed by spawn monster PID, filled only by the start reply.
	/// </summary>
	Dictionary<int, int> _inGame_dicMonsterHp;
	int _inGame_iMonsterHpSum;
	
	/// <summary>
	/// Pairs the current stage's spawn list with the server HP list by position and stops at the
	/// shorter of the two. A zero HP is skipped and a negative HP means the monster's initial HP.
	/// For example, HPs [-1, 0, 500] with the first monster's initial HP at 1200 give entries for
	/// the first and third monsters and a sum of 1700. A PID that appears twice in the spawn list
	/// makes Add throw.
	/// </summary>
	public void Recv_Rpy_GuildDungeon_Start(SRNet.Rpy_GuildDungeon_Start rpy)
	{
		_inGame_iInRushTime = rpy.iInRushTime;
		// A new dictionary replaces any values left from the previous battle.
		_inGame_dicMonsterHp = new Dictionary<int, int>();
		_inGame_iMonsterHpSum = 0;
		
		IEnumerator itrMonsterPID = _currDungeonStage.masterStage.Monster.SpawnMonsters.GetEnumerator();
		List<int>.Enumerator itrMonsterHp = rpy.lst_MonsterHp.GetEnumerator();

		// 서버에서 제대로 지금 보유중인 몬스터별 hp 목록을 내려줬다고 가정(몬스터 종류가 리소스종류 * wave 로 분리 돌아가지만.)
		while (itrMonsterPID.MoveNext() && itrMonsterHp.MoveNext())
		{
			int pidMonster = ((Info_Map.Master_SpawnMonster)itrMonsterPID.Current).iPID;
			int hpMonster = itrMonsterHp.Current;
			if (hpMonster != 0)
			{
				// 현재 남은 hp 없으므로 최초 hp로 넣어줌.
				if (hpMonster < 0)
					hpMonster = GetMonsterInitHP(pidMonster);

				// GetMonsterInitHP yields 0 for an unknown PID or an uncomputed stage, and this
				// check keeps such monsters out of the dictionary and the sum.
				if (hpMonster > 0)
				{
					_inGame_dicMonsterHp.Add(pidMonster, hpMonster);
					_inGame_iMonsterHpSum += hpMonster;
				}
			}
		}
	}

	/// <summary>
	/// For each dungeon in the master table, records whether the reply lists it as an open dungeon.
	/// Dungeons missing from the reply are set to false.
	/// </summary>
	public void Recv_Rpy_GuildDungeon_Info(SRNet.Rpy_GuildDungeon_Info rpy)
	{
		Dictionary<int,GuildDungeon_Master>.KeyCollection.Enumerator itr = _dicDungeon.Keys.GetEnumerator();
		while(itr.MoveNext())
		{
			RunTime_GuildDungeonData data = null;
			if (TryGetRunTimeGuildDungeonData(itr.Current, out data))
			{
				bool bHave = rpy.lst_GuildDungeon.FindIndex(item => item.iOpenDungeonPID == itr.Current) != -1;

				data.SetHaveOpenedStage(bHave);
			}
		}
	}

	/// <summary>
	/// Stores the member count, then gives each stage of the dungeon either its server entry or a
	/// fresh TGuildDungeonStage. Stages left out of the reply therefore lose any older server data.
	/// </summary>
	public void Recv_Rpy_GuildDungeon_Detail_Info(SRNet.Rpy_GuildDungeon_Detail_Info rpy)
	{
		byCurGuildMemberCnt = rpy.byGuildMemberCnt;

		RunTime_GuildDungeonData data = null;
		if(TryGetRunTimeGuildDungeonData(rpy.iDungeonPID,out data))
		{
			List<int>.Enumerator itr = data._masterDungeon.lstStagePID.GetEnumerator();
			while(itr.MoveNext())
			{
				RunTime_GuildDungeonStageData stageData = null;
				// Goes through the dungeon's own per-stage cache, which wraps the outer stage
				// cache.
				if (data.TryGetRunTimeStageData(itr.Current, out stageData))
				{
					int index = rpy.lst_GuildDungeonStage.FindIndex(item => item.iStagePID == itr.Current);
				
					stageData.SetNetStageData(index != -1 ? rpy.lst_GuildDungeonStage[index] : new TGuildDungeonStage());
				}
			}
		}
	}

	/// <summary>
	/// Replaces the stage's give-up list with the server's list.
	/// </summary>
	public void Recv_Rpy_GuildDungeon_GiveupList(SRNet.Rpy_GuildDungeon_GiveupList rpy)
	{
		RunTime_GuildDungeonStageData stageData = null;
		if (TryGetRunTimeGuildStageData(rpy.iStagePID, out stageData))
		{
			stageData.SetNetGiveUpData(rpy.lst_GiveupUser);
		}
	}

	public void Recv_Rpy_GuildDungeon_Open(SRNet.Rpy_GuildDungeon_Open rpy)
	{
		RunTime_GuildDungeonStageData stageData = null;
		if (TryGetRunTimeGuildStageData(rpy.iStagePID, out stageData))
		{
			stageData.SetNetStageData(rpy.tGuildDungeonStage);
		}

	}

	public void Recv_Rpy_GuildDungeon_DeckSet(SRNet.Rpy_GuildDungeon_DeckSet rpy)
	{
		// The recommended deck is stored even when the stage lookup fails.
		lst_RecommendDeck = rpy.lst_RecommendDeck;
		RunTime_GuildDungeonStageData stageData = null;
		if (TryGetRunTimeGuildStageData(rpy.iStagePID, out stageData))
		{
			stageData.SetNetStageData(rpy.tGuildDungeonStage);
		}
	}

	/// <summary>
	/// Appends the local user to the cached give-up list; the server list is not fetched again.
	/// </summary>
	public void Recv_Rpy_GuildDungeon_Giveup(SRNet.Rpy_GuildDungeon_Giveup rpy)
	{
		RunTime_GuildDungeonStageData stageData = null;
		if (TryGetRunTimeGuildStageData(rpy.iStagePID, out stageData))
		{
			stageData.AddMyGiveUpData();
		}
	}

	#endregion //Recv_Rpy
	#region Sub_Class
	[System.Serializable]
	public class GuildDungeon_StageRewardItem
	{
		public readonly int		iItemPID;
		public readonly int		iQty;
		
	}

	/// <summary>
	/// An hour band that GetCurClearReward compares against the hours since opening.
	/// </summary>
	[System.Serializable]
	public class GuildDungeon_StageClearRewardItem
	{
		public readonly int		iHourMin;
		public readonly int		iHourMax;
		public readonly GuildDungeon_StageRewardItem	Reward;
	}

	[System.Serializable]
	public class GuildDungeon_StageRankRewardItem
	{
		public readonly GuildDungeon_StageRewardItem[] Rewards;
	}


	[System.Serializable]
	public class GuildDungeon_StageInRushMonster
	{
		public readonly int iCharPID;
		public readonly int iStart_Point_No;
		public readonly Info_Map.Master_StageMonsterSimple Monster;
		[System.NonSerialized]
		Info_Char.Master_Char _masterChar;


		// member methods.
		public Info_Char.Master_Char masterChar { get { validateMasterChar(); return _masterChar; } }

		/// <summary>
		/// Looks up the character once. If iCharPID is not positive or the lookup fails, the field
		/// stays null and the lookup is retried on the next access.
		/// </summary>
		void validateMasterChar()
		{
			if (_masterChar == null && iCharPID > 0)
			{
				MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(iCharPID, out _masterChar);
			}
		}

		/// <summary>
		/// Returns 0 when the character cannot be resolved.
		/// </summary>
		public int GetInRushMonsetrPositionType()
		{
			Info_Char.Master_Char monsterCharData = masterChar;
			return monsterCharData == null ? 0 : monsterCharData.iPositionType;
		}
	}

	[System.Serializable]
	public class GuildDungeon_Stage
	{
		public readonly int		iPID;
		public readonly int		Cost_Guild_Participation;
		public readonly string	strStory;
		public readonly string	strTip;
		public readonly string	strStageImagePath;
		public readonly GuildDungeon_StageInRushMonster			InRushMonster;
		public readonly GuildDungeon_StageClearRewardItem[]		RewardsByClear;
		public readonly GuildDungeon_StageRankRewardItem[]		RewardsByRank;
		[System.NonSerialized]
		Info_Map.Master_Stage _masterStage;
		[System.NonSerialized]
		Dictionary<int, int> _dicMonsterInitHp;
		[System.NonSerialized]
		float _monstersInitHpSum;
		
		// member methods.
		public Info_Map.Master_Stage masterStage { get { validateMasterStage(); return _masterStage; } }

		/// <summary>
		/// On first access, resolves the map stage and fills both the initial HP dictionary and
		/// their sum. GetMonsterInitHpSum, GetMonsterInitHP and CalcMonstersHpRatio read these
		/// fields directly, so they return 0 until something reads masterStage.
		/// </summary>
		void validateMasterStage()
		{
			if (_masterStage == null)
			{
				_masterStage = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(Def.EGAME_MODE_TYPE.GUILD_DUNGEON, this.iPID);
				_monstersInitHpSum = _masterStage.FillMonsterInitHP(out _dicMonsterInitHp);
			}
		}

		public string GetStageName()
		{
			Info_Map.Master_Stage stageData = masterStage;
			return stageData == null ? string.Empty : MonoSingleton<Info_Manager>.instance.String.GetString(stageData.StageNameKey);
		}

		public string GetStageStory()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(this.strStory);
		}

		public string GetStageTip()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(this.strTip);
		}

		/// <summary>
		/// Returns 0 when the stage has no boss or the boss is not a summoner.
		/// </summary>
		public int GetMonsterSummonerPID()
		{
			int pid = 0;
			Info_Map.Master_Stage stageData = masterStage;
			if (stageData != null)
			{
				Info_Map.Master_SpawnMonster monster = stageData.Monster.BossMonster;
				if (monster != null && monster.isSummoner)
				{
					pid = monster.iPID;
				}
			}
			return pid;
		}

		public float GetMonsterInitHpSum()
		{
			return _monstersInitHpSum;
		}
	
		/// <returns>
		///		initial HP by monster pid.
		/// </returns>
		public int GetMonsterInitHP(int pid)
		{
			int outHp = 0;
			if (_dicMonsterInitHp != null)
			{
				_dicMonsterInitHp.TryGetValue(pid, out outHp);
			}
			return outHp;
		}
			
		
		/// <returns>
		///		현재 스테이지의 몬스터 합 체력과 넘겨주는 hpRemain 값을 비교 하여 몇 퍼센트인지.
		///		오버킬 감안.
		/// </returns>
		public float CalcMonstersHpRatio(float hpRemain)
		{
			// For example, an initial sum of 2000 with hpRemain 500 gives 25, and hpRemain 2600 is
			// capped at 100. A sum not yet computed gives 0.
			return _monstersInitHpSum <= 0 ? 0 : Mathf.Min(100F, (hpRemain / _monstersInitHpSum) * 100.0F); 
		}
		/// <returns>
		///		for inrush monster.
		/// </returns>
		public int GetInRushMonserMapStartPosX()
		{
			Info_Map.Master_Stage stageData = masterStage;
			// Uses the in-rush monster's start point number to find its start X on the stage map.
			return stageData == null ? 0 : stageData.GetMapStartPosX(InRushMonster.iStart_Point_No);
		}

		/// <returns>
		///		현재 스테이지의 몬스터 합 체력과 넘겨주는 hpRemain 값을 비교 하여 몇 퍼센트인지.
		///		스테이지 기준이므로 오버킬 되면 0이다.
		/// </returns>
		public float CalcStageProgress(float hpRemain)
		{
			// For example, 500 remaining of 2000 gives a ratio of 25 and a progress of 75; any
			// overkill caps the ratio at 100, so progress becomes 0.
			float progress = this.CalcMonstersHpRatio(hpRemain);
			return 100.0F - progress;
		}

		/// <returns>
		///		lstMonsterHP : 몬스터 pid 순서대로 hp 합. 단, 특정몬스터 남은 체력 - 1 인 경우 해당 몬스터는 최초 hp.
		/// </returns>
		public float CalcCurMonsterSumHP(List<int> lstMonsterHP)
		{
			float temp = 0f;
			int index = 0;
			// Matches list positions to the dictionary's enumeration order, and any extra
			// dictionary entries add nothing. For example, initial {A:1000, B:800} with list [-1,
			// 300] gives 1300. The dictionary must already be filled through masterStage.
			Dictionary<int, int>.Enumerator itr = _dicMonsterInitHp.GetEnumerator();
			while (itr.MoveNext())
			{
				if (lstMonsterHP.Count > index)
				{
					temp += lstMonsterHP[index] == -1 ? itr.Current.Value : lstMonsterHP[index];
				}
				index++;
			}
			
			return temp;
		}

		public void SetStageImage(UITexture tex)
		{
			IconUtil.SetTexture(tex, strStageImagePath);
		}
	}


	[System.Serializable]
	public class GuildDungeon_Master
	{
		public readonly int		iPID;	
		public readonly string	strName;
		public readonly List<int>	lstStagePID;
		[System.NonSerialized]
		Dictionary<int, GuildDungeon_Stage> _dicStage;

		//member methods.
		public Dictionary<int, GuildDungeon_Stage> StageDic { get { validateStageDic(); return _dicStage; } }

		/// <summary>
		/// Built once from lstStagePID, keeping only PIDs found in the outer stage table. A
		/// duplicate PID in the list makes Add throw.
		/// </summary>
		void validateStageDic()
		{
			if (_dicStage == null)
			{
				_dicStage = new Dictionary<int, GuildDungeon_Stage>();
				if (lstStagePID.Count > 0)
				{
					Info_GuildJourney guildDungeon = MonoSingleton<Info_Manager>.instance.GuildJourney;
					List<int>.Enumerator itr = lstStagePID.GetEnumerator();
					while (itr.MoveNext())
					{
						int iPid = itr.Current;
						GuildDungeon_Stage stageData;
						if (guildDungeon.TryGetGuildDungeonStage(iPid, out stageData))
						{
							_dicStage.Add(iPid, stageData);
						}
					}
				}
			}
		}

		public string GetDungeonName()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(this.strName);
		}

		public bool TryGetStage(int stagePID, out GuildDungeon_Stage stage)
		{
			return this.StageDic.TryGetValue(stagePID, out stage);
		}

		/// <summary>
		/// Uses the first entry the dictionary enumerates when the PID is non-positive or unknown.
		/// Returns null only when the dungeon has no resolvable stages.
		/// </summary>
		public GuildDungeon_Stage GetStage(int stagePID)
		{
			GuildDungeon_Stage stageData = null;
			Dictionary<int, GuildDungeon_Stage> dic = this.StageDic;
			/* 인자값 없으면 1스테이지로 설정. */
			if (stagePID > 0) 
			{
				dic.TryGetValue(stagePID, out stageData);
			}	
			if (stageData == null)
			{
				Dictionary<int, GuildDungeon_Stage>.Enumerator itr = dic.GetEnumerator();
				if(itr.MoveNext())
				{
					stageData = itr.Current.Value;
				}
			}
			return stageData;
		}
	}

	public class RunTime_GuildDungeonData
	{
		public bool bInit;
		public readonly GuildDungeon_Master _masterDungeon;
		Dictionary<int, RunTime_GuildDungeonStageData> _runTimeStageData;
		bool bHaveOpenedStage;
		public RunTime_GuildDungeonData(int dungeonPID)
		{
			Info_GuildJourney data = MonoSingleton<Info_Manager>.instance.GuildJourney;
			// bInit is true only if the PID is in the master table; otherwise _masterDungeon is
			// null.
			bInit = data.TryGetGuildDungeonMaster(dungeonPID, out _masterDungeon);
			_runTimeStageData = new Dictionary<int, RunTime_GuildDungeonStageData>();
		}

		/// <summary>
		/// Caches per dungeon on top of the outer stage cache; a stage PID is fetched from the
		/// outer cache only the first time it is requested here.
		/// </summary>
		public bool TryGetRunTimeStageData(int stagePID, out RunTime_GuildDungeonStageData stageData)
		{
			bool ret = false;
			if (_runTimeStageData.ContainsKey(stagePID))
			{
				stageData = _runTimeStageData[stagePID];
				ret = stageData != null;
			}
			else
			{
				// Stores whatever the outer lookup returned, even null on failure. The next call
				// then finds the key and returns false with a null stageData.
				RunTime_GuildDungeonStageData data = null;
				ret = MonoSingleton<Info_Manager>.instance.GuildJourney.TryGetRunTimeGuildStageData(stagePID, out data);
				_runTimeStageData.Add(stagePID, data);
				stageData = data;
			}
			return ret;
		}

		public void SetHaveOpenedStage(bool bOnOff)
		{
			bHaveOpenedStage = bOnOff;
		}

		public bool IsHaveOpenedStage()
		{
			return bHaveOpenedStage;
		}
		
	}

	public class RunTime_GuildDungeonStageData
	{
		public bool bInit;
		public readonly GuildDungeon_Stage _masterStageData;
		TGuildDungeonStage _netStageData;
		List<TGuildDungeon_GiveUp> _lstGiveupUser;
		public readonly int iStagePID;
		public RunTime_GuildDungeonStageData(int stagePID)
		{
			iStagePID = stagePID;
			Info_GuildJourney data = MonoSingleton<Info_Manager>.instance.GuildJourney;
			// bInit is true only if the stage PID is in the stage table.
			bInit = data.TryGetGuildDungeonStage(stagePID, out _masterStageData);
			_lstGiveupUser = new List<TGuildDungeon_GiveUp>();
		}

		public bool IsOpenedStage
		{
			// Counts as open only when the server data has a positive stage PID and state 1.
			get { return _netStageData.iStagePID > 0 && _netStageData.byState == 1; }
		}
		

		public TGuildDungeonStage netStageData
		{
			get { return _netStageData; }
		}
		
		public void SetNetStageData(TGuildDungeonStage netData)
		{
			_netStageData = netData;
		}

		public void SetNetGiveUpData(List<TGuildDungeon_GiveUp> lst_GiveupUser)
		{
			_lstGiveupUser = lst_GiveupUser;
		}

		public void AddMyGiveUpData()
		{
			TGuildDungeon_GiveUp myGiveUpData = new TGuildDungeon_GiveUp();
			Info_User myUser = MonoSingleton<Info_Manager>.instance.User;
			myGiveUpData.lUserNo = myUser.sUser.lUserNo;
			myGiveUpData.iUserLevel = myUser.GetLevel();
			myGiveUpData.strUserName = myUser.sUser.strNickName;
			myGiveUpData.iCharIcon = myUser.sUser.iCharIcon_PID;
			myGiveUpData.iFrameIcon = myUser.sUser.iFrameIcon_PID;
			_lstGiveupUser.Add(myGiveUpData);
		}


		/// <summary>
		/// iHourSinceOpen is passed to TimeSpan as seconds. For example, 93784 gives 1 day, 2 hours
		/// and 3 minutes, each number followed by its localized unit string. Zero units are
		/// skipped, so anything under a minute gives an empty string.
		/// </summary>
		public string GetCurSinceOpenTime()
		{
			StringBuilder sb = new StringBuilder();
			TimeSpan timeSpanOpenTime = new TimeSpan(0, 0, _netStageData.iHourSinceOpen);
			if (timeSpanOpenTime.Days > 0)
			{
				sb.Append(timeSpanOpenTime.Days.ToString());
				sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Info14+ "));
			}
			if (timeSpanOpenTime.Hours > 0)
			{
				sb.Append(timeSpanOpenTime.Hours.ToString());
				sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Info15+ "));
			}
			if (timeSpanOpenTime.Minutes > 0)
			{
				sb.Append(timeSpanOpenTime.Minutes.ToString());
				sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Info16"));
			}

			return sb.ToString();
		}

		public int GetCurGiveUpCount()
		{
			return _lstGiveupUser.Count;
		}

		public bool ContainGiveupList(long lUserNo)
		{
			return _lstGiveupUser.FindIndex(item => item.lUserNo == lUserNo) != -1;
		}

		public void ClearWaitTime()
        {
            // Changes only the locally stored server data.
            _netStageData.iPlaying_RemainTime = 0;
        }

		public List<TGuildDungeon_GiveUp> GetGuildDonationList()
		{
			// Returns the cached list object itself, so changes a caller makes show up here.
			return _lstGiveupUser;
		}

		/// <summary>
		/// Integer division turns the seconds since opening into whole hours. The loop keeps the
		/// last band whose minimum is at or below that value and stops at the first band whose
		/// maximum is above it. For example, with bands [0,2) and [2,5) and 10800 seconds (3
		/// hours), both bands are taken in turn, the second stops the loop, and the second band is
		/// returned. If no band qualifies, the result is null.
		/// </summary>
		public GuildDungeon_StageClearRewardItem GetCurClearReward()
		{
			GuildDungeon_StageClearRewardItem rewardItem = null;

			for (int i = 0; i < _masterStageData.RewardsByClear.Length; i++)
			{
				if (_masterStageData.RewardsByClear[i].iHourMin <= _netStageData.iHourSinceOpen / 3600)
				{
					rewardItem = _masterStageData.RewardsByClear[i];
				}
				if (_masterStageData.RewardsByClear[i].iHourMax > _netStageData.iHourSinceOpen / 3600)
				{
					break;
				}
			}

			return rewardItem;
		}
	}
	#endregion
}
