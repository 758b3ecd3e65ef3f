/*
 * Loads raid definitions for three raid kinds, boss damage patterns, condition changes and rank
 * reward bands from data files, and keeps the player's raid state taken from server replies.
 * Data_Init must run first, because every getter walks the collections that Load_Table assigns.
 * The per-raid getters pick the AKA or HEAVEN table by RAID_TYPE and scan the values for a
 * matching raidNo instead of using the dictionary key. A GUILD_DUNGEON request falls through to
 * each getter's fallback value. Reply handlers overwrite the player-state properties, and
 * Get_Raid_CheckSum reduces the AKA table to one integer.
 */
using UnityEngine;
using System.Collections.Generic;
using SRNet;

public class Info_Raid : InfoType
{
	/// <summary>
	/// Each table path is a folder plus a table name, so "Raid/" + "Raid_Table" gives
	/// "Raid/Raid_Table", which is passed to LoadFile.
	/// </summary>
	const string c_Raid_Folder = "Raid/";
	const string c_HeavenRaid_Folder = "HeavenlyIsland/";
	const string c_GuildDungeon_Folder = "GuildDungeon/";
	const string c_Raid_Table = "Raid_Table";
	const string c_HeavenlyIsland_Raid_Table = "HeavenlyIsland_Raid_Table";
	const string c_GuildDungeon_Raid_Table = "GuildDungeon_Raid_Table";
	const string c_Condition_Change_Table = "Condition_Change_Table";
	const string c_Boss_Damage_Pattern_Table = "Boss_Damage_Pattern_Table";
	const string c_Raid_Reward_Table = "Raid_Reward_Table";
	const string c_Raid_GuildReward_Table = "Raid_Guild_Reward_Table";

	/// <summary>
	/// Selects which raid table the per-raid getters search: AKA uses dicRaidInfo, HEAVEN uses
	/// dicHeavenRaidInfo, and GUILD_DUNGEON matches no branch in any getter.
	/// </summary>
	public enum RAID_TYPE
	{
		AKA,
		HEAVEN,
		GUILD_DUNGEON
	}

	/// <summary>
	/// One boss skill slot of a raid. GetRaidSkillByListRef copies four of these per raid, and the
	/// checksum adds the three int fields but not warningEffect.
	/// </summary>
	[System.Serializable]
	public struct sRaidSkill
	{
		public int useSkillType;
		public int useSkillValue;
		public int UnitSkill;
		public bool warningEffect;
	}

	[System.Serializable]
	public struct sRaidCondition
	{
		public int value;
		public int type;
		public int changeValue;
	}

	/// <summary>
	/// The loaders replace these instances wholesale with the deserialized collections, so the
	/// initializers only matter before Data_Init runs.
	/// </summary>
	[System.NonSerialized]
	Dictionary<int, RaidInfo> dicRaidInfo = new Dictionary<int, RaidInfo>();
	[System.NonSerialized]
	Dictionary<int, RaidInfo> dicHeavenRaidInfo = new Dictionary<int, RaidInfo>();
	[System.NonSerialized]
	Dictionary<int, RaidInfo> dicGuildDungeonRaidInfo = new Dictionary<int, RaidInfo>();

	[System.NonSerialized]
	Dictionary<int, RaidConditionChange> dicRaidConditionChange = new Dictionary<int, RaidConditionChange>();
	[System.NonSerialized]
	Dictionary<int, RaidDamagePattern> dicRaidDamagePattern = new Dictionary<int, RaidDamagePattern>();

	/// <summary>
	/// Reward bands are kept in file order. Find returns the first band that covers a rank, so that
	/// order decides the result when bands overlap.
	/// </summary>
	[System.NonSerialized]
	List<RaidReward> lstRaidReward = new List<RaidReward>();
	[System.NonSerialized]
	List<RaidReward> lstRaidGuildReward = new List<RaidReward>();

	/// <summary>
	/// 현재 레이드 PID
	/// </summary>
	public int iCurRaidPID { get; private set; }
	/// <summary>
	/// 내 레이드 데미지
	/// </summary>
	public int iMyRaidDamage { get; private set; }
	/// <summary>
	/// 레이드 갱신 주기 남은 시간
	/// </summary>
	public long lReset_RemainTime { get; private set; }
	/// <summary>
	/// 내 레이더 랭킹 정보
	/// </summary>
	public long lMyRaidRank { get; private set; }
	/// <summary>
	/// 레이드 도전 횟차
	/// </summary>
	public byte byRaidChallengeCnt { get; private set; }
	/// <summary>
	/// 레이드추천덱
	/// </summary>
	public List<SRNet.DeckSlot> lst_RecommendRaidDeck { get; private set; }

	public override void Data_Init()
	{
		Load_Table();
	}

	#region 테이블로딩함수
	/// <summary>
	/// Each loader assigns a fresh collection, so calling this again replaces the earlier data
	/// instead of merging into it.
	/// </summary>
	void Load_Table()
	{
		Debug.Log("Load_Table");
		Load_RaidTable();
		Load_HeavenlyRaidTable();
		Load_GuildDungeonTable();

		Load_RaidDamagePattern();
		Load_RaidConditionChange();

		Load_RaidReward();
	}

	void Load_RaidTable()
	{
		string fileName = c_Raid_Folder + c_Raid_Table;
		dicRaidInfo = LoadFile<Dictionary<int, RaidInfo>>(fileName);
	}
	
	void Load_HeavenlyRaidTable()
	{
		string fileName = c_HeavenRaid_Folder + c_HeavenlyIsland_Raid_Table;
		dicHeavenRaidInfo = LoadFile<Dictionary<int, RaidInfo>>(fileName);
	}

	void Load_GuildDungeonTable()
	{
		string fileName = c_GuildDungeon_Folder + c_GuildDungeon_Raid_Table;
		dicGuildDungeonRaidInfo = LoadFile<Dictionary<int, RaidInfo>>(fileName);
	}

	void Load_RaidConditionChange()
	{
		string fileName = c_Raid_Folder + c_Condition_Change_Table;
		dicRaidConditionChange = LoadFile<Dictionary<int, RaidConditionChange>>(fileName);
	}

	void Load_RaidDamagePattern()
	{
		string fileName = c_Raid_Folder + c_Boss_Damage_Pattern_Table;
		dicRaidDamagePattern = LoadFile<Dictionary<int, RaidDamagePattern>>(fileName);
	}

	void Load_RaidReward()
	{
		string fileName = c_Raid_Folder + c_Raid_Reward_Table;
		lstRaidReward = LoadFile<List<RaidReward>>(fileName);

		fileName = c_Raid_Folder + c_Raid_GuildReward_Table;
		lstRaidGuildReward = LoadFile<List<RaidReward>>(fileName);
	}
	#endregion

	public override void Data_Release()
	{
		Util.DicDeleteAll<int, RaidInfo>(ref dicRaidInfo);
		Util.DicDeleteAll<int, RaidInfo>(ref dicHeavenRaidInfo);
		Util.DicDeleteAll<int, RaidConditionChange>(ref dicRaidConditionChange);
		Util.DicDeleteAll<int, RaidDamagePattern>(ref dicRaidDamagePattern);
	}

	/// <summary>
	/// 나의 레이드 정보 수신
	/// </summary>
	public void Recv_Rpy_Raid_MyInfo(SRNet.Rpy_Raid_MyInfo rpy)
	{
		iCurRaidPID = rpy.iRaidPID;
		lReset_RemainTime = rpy.lReset_RemainTime;
		lMyRaidRank = rpy.lRank;
		iMyRaidDamage = rpy.iDamage;
		byRaidChallengeCnt = rpy.byRaidChallengeCnt;
		lst_RecommendRaidDeck = rpy.lst_RecommendDeck;
		// The property holds the same list object as the reply, so this removal of slots whose
		// lUID is 0 also changes rpy.lst_RecommendDeck.
		lst_RecommendRaidDeck.RemoveAll(item => item.lUID == 0);

		// If the raid panel is already showing, it is reactivated so that it picks up the values
		// just stored.
		if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.RAID)
		{
			MonoSingleton<PanelManager>.instance.Raid.SetActive(true);
		}
	}

	public void Recv_Rpy_Raid_Start(SRNet.Rpy_Raid_Start rpy)
	{
		// Starting a raid only updates the challenge count. Rank, damage and remaining time keep
		// their last MyInfo values.
		byRaidChallengeCnt = rpy.byRaidChallengeCnt;
	}

	public void Recv_Rpy_VIP_ResetRaidTry(SRNet.Rpy_VIP rpy)
	{
		// The int is cast to byte without a check, so only the low 8 bits are kept. For example,
		// 300 becomes 44.
		byRaidChallengeCnt = (byte)rpy.iValue1;
	}

	/// <summary>
	/// Appends, without clearing, the first four raidSkill entries of every raid whose raidNo
	/// equals pid. The scan does not stop at the first match, so two rows with the same raidNo add
	/// eight entries. With no match, or with GUILD_DUNGEON, the list is left as it was.
	/// </summary>
	public void GetRaidSkillByListRef(RAID_TYPE eType, int pid, ref List<sRaidSkill> list)
	{
		sRaidSkill sSkill;
		if (eType == RAID_TYPE.AKA)
		{
			 Dictionary<int, RaidInfo>.Enumerator aka = dicRaidInfo.GetEnumerator();
			while (aka.MoveNext())
			{
				if (pid == aka.Current.Value.raidNo)
				{
					// Four slots are read whatever the array holds, so each matching row needs a
					// raidSkill array of at least four entries.
					for (int i = 0; i < 4; ++i)
					{
						sSkill = aka.Current.Value.raidSkill[i];
						list.Add(sSkill);
					}
				}
			}
		}
		else if (eType == RAID_TYPE.HEAVEN)
		{
			Dictionary<int, RaidInfo>.Enumerator heaven = dicHeavenRaidInfo.GetEnumerator();
			while (heaven.MoveNext())
			{
				if (pid == heaven.Current.Value.raidNo)
				{
					for (int i = 0; i < 4; ++i)
					{
						sSkill = heaven.Current.Value.raidSkill[i];
						list.Add(sSkill);
					}
				}
			}
		}
		else if (eType == RAID_TYPE.GUILD_DUNGEON)
		{
		}
	}

	/// <summary>
	/// Like the getters below, this does a linear scan of the selected table and returns the field
	/// from the first row whose raidNo equals pid. It returns -1 when no row matches or the type is
	/// GUILD_DUNGEON.
	/// </summary>
	public int GetRaidSkillRepetition(RAID_TYPE eType, int pid)
	{
		if (eType == RAID_TYPE.AKA)
		{
			Dictionary<int, RaidInfo>.Enumerator aka = dicRaidInfo.GetEnumerator();
			while (aka.MoveNext())
			{
				if (pid == aka.Current.Value.raidNo)
				{
					return aka.Current.Value.repetition;
				}
			}
		}
		else if (eType == RAID_TYPE.HEAVEN)
		{
			Dictionary<int, RaidInfo>.Enumerator heaven = dicHeavenRaidInfo.GetEnumerator();
			while (heaven.MoveNext())
			{
				if (pid == heaven.Current.Value.raidNo)
				{
					return heaven.Current.Value.repetition;
				}
			}
		}
		else if (eType == RAID_TYPE.GUILD_DUNGEON)
		{
		}

		return -1;
	}

	/// <summary>
	/// Returns the raid's damagePatten value, which GetDamagePatternType and the related methods
	/// below take as a pid. Returns -1 when nothing matches.
	/// </summary>
	public int GetRaidSkillDamagePattern(RAID_TYPE eType, int pid)
	{
		if (eType == RAID_TYPE.AKA)
		{
			Dictionary<int, RaidInfo>.Enumerator aka = dicRaidInfo.GetEnumerator();
			while (aka.MoveNext())
			{
				if (pid == aka.Current.Value.raidNo)
				{
					return aka.Current.Value.damagePatten;
				}
			}
		}
		else if (eType == RAID_TYPE.HEAVEN)
		{
			Dictionary<int, RaidInfo>.Enumerator heaven = dicHeavenRaidInfo.GetEnumerator();
			while (heaven.MoveNext())
			{
				if (pid == heaven.Current.Value.raidNo)
				{
					return heaven.Current.Value.damagePatten;
				}
			}
		}
		else if (eType == RAID_TYPE.GUILD_DUNGEON)
		{
		}

		return -1;
	}

	/// <summary>
	/// Returns the raid's conditionChange value, which the condition-change lookups below take as a
	/// pid. Returns -1 when nothing matches.
	/// </summary>
	public int GetRaidSkillConditionChange(RAID_TYPE eType, int pid)
	{
		if (eType == RAID_TYPE.AKA)
		{
			Dictionary<int, RaidInfo>.Enumerator aka = dicRaidInfo.GetEnumerator();
			while (aka.MoveNext())
			{
				if (pid == aka.Current.Value.raidNo)
				{
					return aka.Current.Value.conditionChange;
				}
			}
		}
		else if (eType == RAID_TYPE.HEAVEN)
		{
			Dictionary<int, RaidInfo>.Enumerator heaven = dicHeavenRaidInfo.GetEnumerator();
			while (heaven.MoveNext())
			{
				if (pid == heaven.Current.Value.raidNo)
				{
					return heaven.Current.Value.conditionChange;
				}
			}
		}
		else if (eType == RAID_TYPE.GUILD_DUNGEON)
		{
		}

		return -1;
	}

	public int GetRaidSkillImmune(RAID_TYPE eType, int pid)
	{
		if (eType == RAID_TYPE.AKA)
		{
			Dictionary<int, RaidInfo>.Enumerator aka = dicRaidInfo.GetEnumerator();
			while (aka.MoveNext())
			{
				if (pid == aka.Current.Value.raidNo)
				{
					return aka.Current.Value.immuneType;
				}
			}
		}
		else if (eType == RAID_TYPE.HEAVEN)
		{
			Dictionary<int, RaidInfo>.Enumerator heaven = dicHeavenRaidInfo.GetEnumerator();
			while (heaven.MoveNext())
			{
				if (pid == heaven.Current.Value.raidNo)
				{
					return heaven.Current.Value.immuneType;
				}
			}
		}
		else if (eType == RAID_TYPE.GUILD_DUNGEON)
		{
		}

		return -1;
	}

	/// <summary>
	/// The stored immuneTribeIdx int is cast straight to E_TRIBE, with no range check. E_TRIBE.NONE
	/// is the not-found result.
	/// </summary>
	public Info_Char.E_TRIBE GetRaidTribeImmune(RAID_TYPE eType, int pid)
	{
		if (eType == RAID_TYPE.AKA)
		{
			Dictionary<int, RaidInfo>.Enumerator aka = dicRaidInfo.GetEnumerator();
			while (aka.MoveNext())
			{
				if (pid == aka.Current.Value.raidNo)
				{
					return (Info_Char.E_TRIBE)aka.Current.Value.immuneTribeIdx;
				}
			}
		}
		else if (eType == RAID_TYPE.HEAVEN)
		{
			Dictionary<int, RaidInfo>.Enumerator heaven = dicHeavenRaidInfo.GetEnumerator();
			while (heaven.MoveNext())
			{
				if (pid == heaven.Current.Value.raidNo)
				{
					return (Info_Char.E_TRIBE)heaven.Current.Value.immuneTribeIdx;
				}
			}
		}
		else if (eType == RAID_TYPE.GUILD_DUNGEON)
		{
		}

		return Info_Char.E_TRIBE.NONE;
	}

	/// <summary>
	/// idx indexes immuneIdx directly, so it must lie within that array. An index past the end
	/// throws instead of returning -1.
	/// </summary>
	public int GetRaidSkillStateType(RAID_TYPE eType, int pid, int idx)
	{
		if (eType == RAID_TYPE.AKA)
		{
			Dictionary<int, RaidInfo>.Enumerator aka = dicRaidInfo.GetEnumerator();
			while (aka.MoveNext())
			{
				if (pid == aka.Current.Value.raidNo)
				{
					return aka.Current.Value.immuneIdx[idx];
				}
			}
		}
		else if (eType == RAID_TYPE.HEAVEN)
		{
			Dictionary<int, RaidInfo>.Enumerator heaven = dicHeavenRaidInfo.GetEnumerator();
			while (heaven.MoveNext())
			{
				if (pid == heaven.Current.Value.raidNo)
				{
					return heaven.Current.Value.immuneIdx[idx];
				}
			}
		}
		else if (eType == RAID_TYPE.GUILD_DUNGEON)
		{
		}

		return -1;
	}

	/// <summary>
	/// Sums, over all AKA raid rows, the raidNo, the three int fields of every skill, repetition,
	/// conditionChange, damagePatten, immuneType and the first three immuneIdx values. For example,
	/// a single row with raidNo 1, one skill (2, 3, 4), repetition 5 and all other fields 0 gives
	/// 15. Int addition wraps on overflow in the default unchecked context, and immuneTribeIdx and
	/// the HEAVEN table are not included.
	/// </summary>
	public int Get_Raid_CheckSum()
	{
		int iReturn = 0;

		Dictionary<int, RaidInfo>.Enumerator raid = dicRaidInfo.GetEnumerator();
		while (raid.MoveNext())
		{
			KeyValuePair<int, RaidInfo> kvp = raid.Current;
			RaidInfo curInfo = kvp.Value;

			iReturn += curInfo.raidNo;
			for (int i = 0; i < curInfo.raidSkill.Length; ++i)
			{
				iReturn += curInfo.raidSkill[i].useSkillValue;
				iReturn += curInfo.raidSkill[i].useSkillType;
				iReturn += curInfo.raidSkill[i].UnitSkill;
			}
			iReturn += curInfo.repetition;
			iReturn += curInfo.conditionChange;
			iReturn += curInfo.damagePatten;
			iReturn += curInfo.immuneType;
			// A fixed three entries are read, so each row's immuneIdx array needs at least three
			// values.
			for (int i = 0; i < 3; i++)
			{
				iReturn += curInfo.immuneIdx[i];
			}
		}

		return iReturn;
	}

	#region RaidDamagePattern
	/// <summary>
	/// The damage-pattern lookups match the pattern's own pid field by linear scan and return the
	/// first hit, or -1 when there is none.
	/// </summary>
	public int GetDamagePatternType(int pid)
	{
		Dictionary<int, RaidDamagePattern>.Enumerator pattern =  dicRaidDamagePattern.GetEnumerator();
		while (pattern.MoveNext())
		{
			if (pid == pattern.Current.Value.pid)
			{
				return pattern.Current.Value.type;
			}
		}
		return -1;
	}

	/// <summary>
	/// Copies the first ten value entries into the caller's array, which must already have room for
	/// ten. Each later row with the same pid overwrites the copy. With no match, the array is left
	/// untouched.
	/// </summary>
	public void GetDamagePatternValue(int pid, ref int[] array)
	{
		int arrayValue;
		Dictionary<int, RaidDamagePattern>.Enumerator pattern = dicRaidDamagePattern.GetEnumerator();
		while (pattern.MoveNext())
		{
			if (pid == pattern.Current.Value.pid)
			{
				for (int i = 0; i < 10; ++i)
				{
					arrayValue = pattern.Current.Value.value[i];
					array[i] = arrayValue;
				}
			}
		}
	}

	/// <summary>
	/// -1.0f marks a pid that was not found, so a caller must tell it apart from a real multiplier.
	/// </summary>
	public float GetDamagePatternMultiply(int pid)
	{
		Dictionary<int, RaidDamagePattern>.Enumerator pattern = dicRaidDamagePattern.GetEnumerator();
		while (pattern.MoveNext())
		{
			if (pid == pattern.Current.Value.pid)
			{
				return pattern.Current.Value.multiply;
			}
		}
		return -1.0f;
	}
	#endregion

	#region RaidConditionChange
	/// <summary>
	/// Returns changeCondition from the first condition-change row whose pid field matches, or -1.
	/// </summary>
	public int GetChangeConditionType(int pid)
	{
		Dictionary<int, RaidConditionChange>.Enumerator condition = dicRaidConditionChange.GetEnumerator();
		while (condition.MoveNext())
		{
			if (pid == condition.Current.Value.pid)
			{
				return condition.Current.Value.changeCondition;
			}
		}
		return -1;
	}

	/// <summary>
	/// Appends three conditions per matching row without clearing the list, and does not stop after
	/// the first match. Each matching row's condition array needs at least three entries.
	/// </summary>
	public void GetRaidConditionByListRef(int pid, ref List<sRaidCondition> list)
	{
		sRaidCondition sCon;
		Dictionary<int, RaidConditionChange>.Enumerator condition = dicRaidConditionChange.GetEnumerator();
		while (condition.MoveNext())
		{
			if (pid == condition.Current.Value.pid)
			{
				for (int i = 0; i < 3; ++i)
				{
					sCon = condition.Current.Value.condition[i];
					list.Add(sCon);
				}
			}
		}
	}

	public int GetChangeConditionRepetition(int pid)
	{
		Dictionary<int, RaidConditionChange>.Enumerator condition = dicRaidConditionChange.GetEnumerator();
		while (condition.MoveNext())
		{
			if (pid == condition.Current.Value.pid)
			{
				return condition.Current.Value.repetition;
			}
		}
		return -1;
	}

	public int GetChangeConditionNextPattern(int pid)
	{
		Dictionary<int, RaidConditionChange>.Enumerator condition = dicRaidConditionChange.GetEnumerator();
		while (condition.MoveNext())
		{
			if (pid == condition.Current.Value.pid)
			{
				return condition.Current.Value.nextPattern;
			}
		}
		return -1;
	}
	#endregion

	#region Reward

	/// <summary>
	/// Picks the first band with iStart_Rank &lt;= rank &lt;= iEnd_Rank, both ends inclusive. For
	/// bands 1–10 and 11–50, rank 11 returns the second band. Because RaidReward is a class, a rank
	/// outside all bands leaves data null and returns false.
	/// </summary>
	public bool TryGetRaidReward(long rank, out RaidReward data)
	{
		data = lstRaidReward.Find(item => item.iStart_Rank <= rank && item.iEnd_Rank >= rank);
		return data != null;
	}

	public bool TryGetRaidGuildReward(long rank, out RaidReward data)
	{
		data = lstRaidGuildReward.Find(item => item.iStart_Rank <= rank && item.iEnd_Rank >= rank);
		return data != null;
	}

	/// <summary>
	/// Returns a new list, so callers can reorder or trim it without touching the table, but its
	/// elements are the same RaidReward objects.
	/// </summary>
	public List<RaidReward> GetRaidRewardListData()
	{
		return new List<RaidReward>(lstRaidReward);
	}

	public List<RaidReward> GetRaidGuildRewardListData()
	{
		return new List<RaidReward>(lstRaidGuildReward);
	}

	#endregion

	#region class
	/// <summary>
	/// One raid row as deserialized. The getters assume raidSkill has at least four entries and
	/// immuneIdx at least three.
	/// </summary>
	[System.Serializable]
	public class RaidInfo
	{
		public int raidNo;
		public sRaidSkill[] raidSkill;
		public int repetition;
		public int damagePatten;
		public int conditionChange;
		public int immuneType;
		public int[] immuneIdx;
		public int immuneTribeIdx;
	}


	[System.Serializable]
	public class RaidConditionChange
	{
		public int pid;
		public int changeCondition;
		public sRaidCondition[] condition;
		public int repetition;
		public int nextPattern;
		public int order;

		
	}

	[System.Serializable]
	public class RaidDamagePattern
	{
		public int pid;
		public int type;
		public int[] value;
		public float multiply;
	}

	/// <summary>
	/// A rank band and its reward entries. iStart_Rank and iEnd_Rank are read-only after
	/// construction and are compared inclusively against a rank.
	/// </summary>
	[System.Serializable]
	public class RaidReward
	{
		public readonly int iStart_Rank;
		public readonly int iEnd_Rank;

		List<SReward_Value> lstReward;

		/// <summary>
		/// Each read returns a new struct enumerator at the start of lstReward, so a caller must
		/// store it in a local before calling MoveNext.
		/// </summary>
		public List<SReward_Value>.Enumerator rewardData
		{
			get { return lstReward.GetEnumerator(); }
		}
	}
	#endregion
}
