/*
 * Holds the heavenly island tables and the island state the server sends. Data_Init loads two
 * tables: islands keyed by PID, each with a stage and a reward PID per difficulty, and rewards
 * keyed by reward PID. Difficulty data finds its reward entry lazily through the HeavenlyIsland
 * instance on the Info_Manager singleton, so the reward table must be loaded before mRewardData is
 * first read. The login and island-info replies set the open flag, the current island UID and the
 * remaining time, and the remaining time is mirrored into a TimeManager countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SRNet;

public class Info_HeavenlyIsland : InfoType
{
	[System.Serializable] public class Island_DifficultyData
	{
		public readonly int iRewardPID;
		public readonly int iStagePID;

		#region Addtional
		/// <summary>
		/// Cached reward entry. It stays null if iRewardPID is not in the reward table, so the
		/// lookup runs again on each later access.
		/// </summary>
		Info_HeavenlyIsland.Island_RewardData _mRewardData;
		#endregion

		public Island_DifficultyData()
		{
		}

		/// <summary>
		/// Looks up the reward on first read and caches it. Returns null when the reward table has
		/// no entry for iRewardPID.
		/// </summary>
		public Info_HeavenlyIsland.Island_RewardData mRewardData
		{
			get
			{
				if (_mRewardData == null)
					MonoSingleton<Info_Manager>.instance.HeavenlyIsland.TryGetIslandRewardData(iRewardPID, out _mRewardData);

				return _mRewardData;
			}
		}

		/// <summary>
		/// Runs the same lookup as mRewardData without returning it, so the cache is filled ahead
		/// of use.
		/// </summary>
		public void GetRewardData()
		{
			if (_mRewardData == null)
				MonoSingleton<Info_Manager>.instance.HeavenlyIsland.TryGetIslandRewardData(iRewardPID, out _mRewardData);
		}
	}

	[System.Serializable] public class HeavenlyIslandData
	{
		public readonly int IslandPID;
		public readonly int BossIconPID;
		public readonly Dictionary<EISLAND_DIFFICULTY, Island_DifficultyData> dicDifficultyData;

		#region Addtional

		#endregion

		public HeavenlyIslandData()
		{
		}

		/// <summary>
		/// Returns the key of the first entry the dictionary enumerator yields.
		/// </summary>
		public EISLAND_DIFFICULTY GetFirstType()
		{
			var enumU_R = dicDifficultyData.GetEnumerator();
			enumU_R.MoveNext();

			return enumU_R.Current.Key;
		}

		public bool TryGetDifficultyData(EISLAND_DIFFICULTY type, out Island_DifficultyData data)
		{
			return dicDifficultyData.TryGetValue(type, out data);
		}

		/// <summary>
		/// Linear scan that returns the first difficulty whose stage PID matches. With duplicate
		/// stage PIDs, the enumeration order decides which one is returned.
		/// </summary>
		public bool TryGetDifficultyData_FromStagePID(int iStagePID, out Island_DifficultyData data)
		{
			//열거자 얻기.
			var enumU_R = dicDifficultyData.GetEnumerator();
			while (enumU_R.MoveNext())
			{
				if (enumU_R.Current.Value.iStagePID == iStagePID)
				{
					data = enumU_R.Current.Value;
					return true;
				}
			}

			data = null;
			return false;
		}

		/// <summary>
		/// A miss falls back to GetFirstType, so an unknown stage PID still returns a valid
		/// difficulty and the caller cannot tell it was not found.
		/// </summary>
		public EISLAND_DIFFICULTY GetStageDifficulty(int iStagePID)
		{
			//열거자 얻기.
			var enumU_R = dicDifficultyData.GetEnumerator();
			while (enumU_R.MoveNext())
			{
				if (enumU_R.Current.Value.iStagePID == iStagePID)
				{
					return enumU_R.Current.Key;
				}
			}

			return GetFirstType();

		}
	}

	[System.Serializable] public class Island_RewardData
	{
		const int iDefinite_Col = 2;
		const int iProbabillty_Col = 5;

		public readonly int iRewardPID;
		public readonly SReward_Value FirstTimeReward;
		public readonly List<SReward_Value> lstDefinite_Reward;
		public readonly List<SReward_Value> lstProbabillty_Reward;

		#region 추가된 것들.

		#endregion
		public Island_RewardData()
		{
		}
	}

	const string c_HeavenlyIsland_Folder = "HeavenlyIsland/";
	const string c_HeavenlyIsland_Table = "HeavenlyIsland_Table";
	const string c_HI_Reward_Table = "HeavenlyIsland_Reward_Table";

	/// <summary>
	/// 24 * 3600 = 86400 seconds, one day.
	/// </summary>
	public static readonly int HEAVENLY_ISLAND_SHOW_TIME_SEC = 24 * 3600;
	/// <summary>
	/// Filled only by LoadFile in Data_Init and emptied by Data_Release.
	/// </summary>
	[NonSerialized]Dictionary<int, HeavenlyIslandData> dicHeavenlyIsland_Table;
	[NonSerialized]Dictionary<int, Island_RewardData> dicHI_Reward_Table;

	#region Load
	void Load_Heavenly_Island_Table()
	{
		string tableName = string.Format("{0}{1}", c_HeavenlyIsland_Folder, c_HeavenlyIsland_Table);
		dicHeavenlyIsland_Table = LoadFile<Dictionary<int, HeavenlyIslandData>>(tableName);
	}

	void Load_Heavenly_Island_Reward_Table()
	{
		string tableName = string.Format("{0}{1}", c_HeavenlyIsland_Folder, c_HI_Reward_Table);
		dicHI_Reward_Table = LoadFile<Dictionary<int, Island_RewardData>>(tableName);
	}
	#endregion
	/// <summary>
	/// Both tables are loaded before base.Data_Init runs.
	/// </summary>
	public override void Data_Init()
	{
		Load_Heavenly_Island_Table();
		Load_Heavenly_Island_Reward_Table();

		base.Data_Init();
	}
	public override void Data_Release()
	{
		Util.DicDeleteAll(ref dicHeavenlyIsland_Table);
		Util.DicDeleteAll(ref dicHI_Reward_Table);
	}

	#region public method.
	public bool TryGetIslandRewardData(int irewardPID,out Island_RewardData data)
	{
		return dicHI_Reward_Table.TryGetValue(irewardPID, out data);
	}

	public bool TryGetIslandData(int iPID, out HeavenlyIslandData data)
	{
		return dicHeavenlyIsland_Table.TryGetValue(iPID, out data);
	}
	#endregion

	#region Public Method.
	public bool IsOpenHeavenlyIsland()
	{
		return bHeavenlyIsland_Open;
	}
	public void SetOpenHeavenlyIsland(bool bState)
	{
		bHeavenlyIsland_Open = bState;
	}

	/// <summary>
	/// Stores the time and keeps the HEAVENLY_ISLAND time work in step with it. An existing entry
	/// is updated; otherwise a new REMAIN_TIME entry is added, so repeated calls reuse one key.
	/// </summary>
	public void SetHeavenlyIslandTime(long time)
	{
		lHeavenlyIsland_RemainTime = time;

		//추가된 시간에 맞춰서 넣기.
		TimeManager tm = MonoSingleton<TimeManager>.instance;
		if (tm.IsContainTimeWork(TimeWork.ETIME_KEY.HEAVENLY_ISLAND))
		{
			tm.SetTimeWork(TimeWork.ETIME_KEY.HEAVENLY_ISLAND, lHeavenlyIsland_RemainTime);
		}
		else
		{
			tm.AddTimeWork(TimeWork.ETIME_KEY.HEAVENLY_ISLAND, lHeavenlyIsland_RemainTime,TimeWork.ETIME_FLOW.REMAIN_TIME, null);
		}
	}

	public long GetHeavenlyIslandTime()
	{
		return lHeavenlyIsland_RemainTime;
	}

	/// <summary>
	/// Returns null when the UID last set by login or the info reply is not a key in the island
	/// table.
	/// </summary>
	public HeavenlyIslandData GetCurIslandData()
	{
		HeavenlyIslandData data = null;
		TryGetIslandData(iHeavenlyIsland_UID, out data);

		return data;
	}

	/// <summary>
	/// Searches the decks from the last island-info reply by stage PID. Login does not set this
	/// list.
	/// </summary>
	public List<DeckSlot> GetIslandRecommendDeck(int iStage)
	{
		SHeavenlyRecommendDeck data = lst_RecommendDeck.Find( item=> item.iStagePID == iStage );
		return data.lst_RecommendDeck;
	}
	#endregion
	#region Protocl Receive

	List<SHeavenlyRecommendDeck> lst_RecommendDeck;
	bool bHeavenlyIsland_Open;
	int iHeavenlyIsland_UID;
	long lHeavenlyIsland_RemainTime;

	/// <summary>
	/// Stores all state first, then updates the UI. With byRefresh 0, byRet 3 while the
	/// HEAVENLY_ISLAND panel is showing moves back a panel; otherwise the reply goes on to the
	/// island panel. A nonzero byRefresh only refreshes the home panel.
	/// </summary>
	public void Recv_Rpy_Heavenly_Island_Info(Rpy_Heavenly_Island_Info rpy)
	{
		// Convert.ToBoolean on a byte treats any nonzero value as true.
		bHeavenlyIsland_Open = System.Convert.ToBoolean(rpy.byHeavenlyIsland_Open);
		iHeavenlyIsland_UID = rpy.iHeavenlyIsland_UID;
		lst_RecommendDeck = rpy.lst_RecommendDeck;
		SetHeavenlyIslandTime(rpy.lHeavenlyIsland_RemainTime);

		if ( rpy.byRefresh == 0 )
		{
			if( rpy.byRet == 3 && rpy.byRefresh == 0 && MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.HEAVENLY_ISLAND)
			{
				MonoSingleton<PanelManager>.instance.MovePrev();
			}
			else
			{
				MonoSingleton<PanelManager>.instance.HeavenlyIsland.Recv_Rpy_Heavenly_Island_Info(rpy);
			}
		}
		else
		{
			MonoSingleton<PanelManager>.instance.Home.Refresh();
		}
	}

	#region Call From Other Protocol.
	/// <summary>
	/// Sets the open flag, UID and timer the same way as the info reply, but leaves the recommended
	/// decks unchanged.
	/// </summary>
	public void Recv_Rpy_Login(Rpy_Login rpy)
	{
		bHeavenlyIsland_Open = System.Convert.ToBoolean(rpy.byHeavenlyIsland_Open);
		iHeavenlyIsland_UID = rpy.iHeavenlyIsland_UID;
		SetHeavenlyIslandTime( rpy.lHeavenlyIsland_RemainTime );
	}
	#endregion
	#endregion

	#region 인터페이스
	/// <summary>
	/// END marks that no difficulty has been chosen yet.
	/// </summary>
	EISLAND_DIFFICULTY _userSelDifficulty = EISLAND_DIFFICULTY.END;
	public void SetUserSelDifficultyType(EISLAND_DIFFICULTY type)
	{
		_userSelDifficulty = type;
	}
	public EISLAND_DIFFICULTY GetUserSelDifficultyType()
	{
		return _userSelDifficulty;
	}

	#endregion
	/// <summary>
	/// END follows the real difficulties.
	/// </summary>
	public enum EISLAND_DIFFICULTY : byte
	{
		EASY,
		NORMAL,
		HARD,

		END
	}
}
