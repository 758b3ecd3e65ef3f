// Stand-in for the game server (GS), the guild journey (guild dungeon): kept per guild (on StandInGuild, so a guild a
// player made keeps it with the maker's account). A master or sub-master opens a stage for guild points; its
// monsters' HP is the guild's and goes down with every member's battle; one member plays a stage at a time (from the
// deck screen to the result); each member's damage and tries count for the stage's rankings, and a member may give
// up a share of the clear reward. The dungeons, stages, costs and monster counts mirror the client's tables
// (tools/TableWriter/GuildJourneyTables.cs). Refusals answer with the EN_Network_Result codes the client reads them as
// (NetManager_GS.ErrorMessage_Guild); the deck screen's reply alone reads EGUILD_RESULT (1, and ALEADY_PLAYING).
using System;
using System.Collections.Generic;
using SRNet;

// One stage of a guild's journey.
public class StandInGuildStage
{
	// 1 while open (TGuildDungeonStage.byState); 0 before it is opened and after it is cleared.
	public byte State;
	public long OpenTime;
	// The monsters' HP in the order of the stage's spawns (-1: untouched, 0: dead).
	public List<int> MonsterHp = new List<int>();
	// Damage dealt and battles fought by user number, since the stage opened.
	public Dictionary<long, int> Damage = new Dictionary<long, int>();
	public Dictionary<long, int> Tries = new Dictionary<long, int>();
	public List<TGuildDungeon_GiveUp> Giveups = new List<TGuildDungeon_GiveUp>();
	// The fastest clear, in seconds from the opening (0: never cleared).
	public long BestClearSeconds;
	// Who plays the stage now, and until when (Unix seconds).
	public long PlayingUserNo;
	public long PlayingUntil;
}

public class StandInGuildJourney
{
	// The guild's stages by stage PID (a stage not listed was never opened).
	public Dictionary<int, StandInGuildStage> Stages = new Dictionary<int, StandInGuildStage>();
}

public partial class StandInGuild
{
	public StandInGuildJourney Journey = new StandInGuildJourney();
}

// The stand-in's own data of the guild journey.
public static class StandInGuildJourneyData
{
	// Dungeons (GuildDungeon_Master_Table) and their stages.
	public static readonly Dictionary<int, int[]> Dungeons = new Dictionary<int, int[]> { { 1, new[] { 1, 2 } }, { 2, new[] { 3, 4 } } };
	// Stage PID -> guild points that open it (Cost_Guild_Participation) and its monsters (spawns of its Stage_Table row).
	public static readonly Dictionary<int, int> Costs = new Dictionary<int, int> { { 1, 50 }, { 2, 100 }, { 3, 100 }, { 4, 200 } };
	public static readonly Dictionary<int, int> Monsters = new Dictionary<int, int> { { 1, 3 }, { 2, 3 }, { 3, 3 }, { 4, 4 } };
	// How long the deck screen (UI_DeckSetting's limit) and a battle (Info_Def maxGuildDungeon, with the loading)
	// hold a stage for the member playing it.
	public static int DeckSeconds = 60;
	public static int BattleSeconds = 180;
}

internal partial class StandInGameServer
{
	partial void RegisterGuildJourney()
	{
		On<Req_GuildDungeon_Info, Rpy_GuildDungeon_Info>("P_Req_GuildDungeon_Info", JourneyInfo);
		On<Req_GuildDungeon_Detail_Info, Rpy_GuildDungeon_Detail_Info>("P_Req_GuildDungeon_Detail_Info", JourneyDetail);
		On<Req_GuildDungeon_Open, Rpy_GuildDungeon_Open>("P_Req_GuildDungeon_Open", JourneyOpen);
		On<Req_GuildDungeon_DeckSet, Rpy_GuildDungeon_DeckSet>("P_Req_GuildDungeon_DeckSet", JourneyDeckSet);
		On<Req_GuildDungeon_DeckSet_Back, Rpy_GuildDungeon_DeckSet_Back>("P_Req_GuildDungeon_DeckSet_Back", JourneyDeckSetBack);
		On<Req_GuildDungeon_Start, Rpy_GuildDungeon_Start>("P_Req_GuildDungeon_Start", JourneyStart);
		On<Req_GuildDungeon_Finish, Rpy_GuildDungeon_Finish>("P_Req_GuildDungeon_Finish", JourneyFinish);
		On<Req_GuildDungeon_GiveupList, Rpy_GuildDungeon_GiveupList>("P_Req_GuildDungeon_GiveupList", JourneyGiveupList);
		On<Req_GuildDungeon_Giveup, Rpy_GuildDungeon_Giveup>("P_Req_GuildDungeon_Giveup", JourneyGiveup);
		On<Req_GuildDungeon_Rank_List, Rpy_GuildDungeon_Rank_List>("P_Req_GuildDungeon_Rank_List", JourneyRankList);
	}

	// The guild the account is a member of (not one it only asked to join), or null.
	private StandInGuild JourneyGuild(StandInAccount a)
	{
		StandInGuild guild = GuildOf(a);
		return IsMember(MemberOf(guild, a.UserNo)) ? guild : null;
	}

	// The guild's open stage, or null (refused with Not_Exist_GuildDungeon).
	private static StandInGuildStage OpenStage(StandInGuild guild, int stagePID)
	{
		StandInGuildStage st;
		return guild.Journey.Stages.TryGetValue(stagePID, out st) && st.State == 1 ? st : null;
	}

	private static int Count(Dictionary<long, int> counts, long userNo)
	{
		int n;
		return counts.TryGetValue(userNo, out n) ? n : 0;
	}

	// Another member holds the stage (the holder's own requests go through).
	private static bool HeldByOther(StandInGuildStage st, long userNo, long now)
	{
		return st.PlayingUserNo != 0 && st.PlayingUserNo != userNo && st.PlayingUntil > now;
	}

	// A player's place by damage on the stage among the members of every guild who dealt any (0: none dealt).
	private byte DamageRank(int stagePID, int damage)
	{
		if (damage <= 0)
			return 0;
		int rank = 1;
		foreach (StandInGuild g in Guilds().Values)
		{
			StandInGuildStage st;
			if (g.Journey.Stages.TryGetValue(stagePID, out st))
				foreach (int d in st.Damage.Values)
					if (d > damage)
						rank++;
		}
		return (byte)Math.Min(rank, byte.MaxValue);
	}

	// The stage as the member sees it: its state and monsters, who plays it now, the member's damage, place and tries.
	private TGuildDungeonStage StageView(StandInGuild guild, int stagePID, StandInGuildStage st, long userNo)
	{
		long now = StandInServers.Now();
		TGuildDungeonStage v = new TGuildDungeonStage();
		v.iStagePID = stagePID;
		v.lst_MonsterHp = new List<int>(st.MonsterHp);
		v.byState = st.State;
		v.iSumDamage = Count(st.Damage, userNo);
		v.byRank = DamageRank(stagePID, v.iSumDamage);
		v.byTryCnt = (byte)Math.Min(Count(st.Tries, userNo), byte.MaxValue);
		v.iHourSinceOpen = st.State == 1 ? (int)(now - st.OpenTime) : 0;
		v.byGiveupCount = (byte)st.Giveups.Count;
		v.strPlaying_UserName = string.Empty;
		StandInGuildMember player = HeldByOther(st, userNo, now) ? MemberOf(guild, st.PlayingUserNo) : null;
		if (player != null)
		{
			RefreshMember(player);
			v.iPlaying_RemainTime = (int)(st.PlayingUntil - now);
			v.strPlaying_UserName = player.Name ?? string.Empty;
			v.iPlying_UserLevel = player.Level;
			v.iPlying_IconPID = player.CharIcon;
		}
		return v;
	}

	// The dungeons with an open stage; a player outside a guild sees none.
	private void JourneyInfo(Session s, Req_GuildDungeon_Info req, ref Rpy_GuildDungeon_Info rpy)
	{
		StandInGuild guild = JourneyGuild(s.Account);
		if (guild == null)
			return;
		foreach (KeyValuePair<int, int[]> d in StandInGuildJourneyData.Dungeons)
			if (Array.Exists(d.Value, pid => OpenStage(guild, pid) != null))
				rpy.lst_GuildDungeon.Add(new TGuildDungeon { iOpenDungeonPID = d.Key });
	}

	// The stages of a dungeon the guild has opened (now or before) and the guild's member count.
	private void JourneyDetail(Session s, Req_GuildDungeon_Detail_Info req, ref Rpy_GuildDungeon_Detail_Info rpy)
	{
		StandInGuild guild = JourneyGuild(s.Account);
		int[] stages;
		if (guild == null || !StandInGuildJourneyData.Dungeons.TryGetValue(req.iDungeonPID, out stages))
			return;
		rpy.byGuildMemberCnt = (byte)guild.Members.FindAll(IsMember).Count;
		foreach (int pid in stages)
		{
			StandInGuildStage st;
			if (guild.Journey.Stages.TryGetValue(pid, out st))
				rpy.lst_GuildDungeonStage.Add(StageView(guild, pid, st, s.Account.UserNo));
		}
	}

	// A master or sub-master opens a closed stage for its guild points: its monsters come back whole, its damage,
	// tries and give-ups start again.
	private void JourneyOpen(Session s, Req_GuildDungeon_Open req, ref Rpy_GuildDungeon_Open rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = JourneyGuild(a);
		int cost;
		if (guild == null)
		{
			rpy.byRet = (byte)EN_Network_Result.NotJoinGuild;
			return;
		}
		if (!CanManage(MemberOf(guild, a.UserNo)))
		{
			rpy.byRet = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			return;
		}
		if (!StandInGuildJourneyData.Costs.TryGetValue(req.iStagePID, out cost))
		{
			rpy.byRet = (byte)EN_Network_Result.Not_Exist_GuildDungeon;
			return;
		}
		if (OpenStage(guild, req.iStagePID) != null)
		{
			rpy.byRet = (byte)EN_Network_Result.Already_GuildDungeon_Play;
			return;
		}
		if (guild.Donate < cost)
		{
			rpy.byRet = (byte)EN_Network_Result.Not_Enough_RemainDungeonPoint;
			return;
		}
		guild.Donate -= cost;
		StandInGuildStage st;
		if (!guild.Journey.Stages.TryGetValue(req.iStagePID, out st))
			guild.Journey.Stages[req.iStagePID] = st = new StandInGuildStage();
		st.State = 1;
		st.OpenTime = StandInServers.Now();
		st.MonsterHp = new List<int>();
		for (int i = 0; i < StandInGuildJourneyData.Monsters[req.iStagePID]; i++)
			st.MonsterHp.Add(-1);
		st.Damage.Clear();
		st.Tries.Clear();
		st.Giveups.Clear();
		st.PlayingUserNo = 0;
		rpy.iGuildDonate = (int)Math.Min(guild.Donate, int.MaxValue);
		rpy.tGuildDungeonStage = StageView(guild, req.iStagePID, st, a.UserNo);
	}

	// The deck screen of an open stage holds it for the member; while another member holds it, the answer is
	// ALEADY_PLAYING with who plays (the client shows it).
	private void JourneyDeckSet(Session s, Req_GuildDungeon_DeckSet req, ref Rpy_GuildDungeon_DeckSet rpy)
	{
		StandInGuild guild = JourneyGuild(s.Account);
		StandInGuildStage st = guild == null ? null : OpenStage(guild, req.iStagePID);
		if (st == null)
		{
			rpy.byRet = (byte)(guild == null ? EN_Network_Result.NotJoinGuild : EN_Network_Result.Not_Exist_GuildDungeon);
			return;
		}
		long now = StandInServers.Now();
		if (HeldByOther(st, s.Account.UserNo, now))
			rpy.byRet = (byte)EGUILD_RESULT.EGUILD_ALEADY_PLAYING;
		else
		{
			st.PlayingUserNo = s.Account.UserNo;
			st.PlayingUntil = now + StandInGuildJourneyData.DeckSeconds;
		}
		rpy.tGuildDungeonStage = StageView(guild, req.iStagePID, st, s.Account.UserNo);
	}

	// Leaving the deck screen lets the stage go.
	private void JourneyDeckSetBack(Session s, Req_GuildDungeon_DeckSet_Back req, ref Rpy_GuildDungeon_DeckSet_Back rpy)
	{
		StandInGuild guild = JourneyGuild(s.Account);
		StandInGuildStage st = guild == null ? null : OpenStage(guild, req.iStagePID);
		if (st != null && st.PlayingUserNo == s.Account.UserNo)
			st.PlayingUserNo = 0;
	}

	// A battle on an open stage the member holds (or nobody does): counts a try and answers the guild's monster HP.
	private void JourneyStart(Session s, Req_GuildDungeon_Start req, ref Rpy_GuildDungeon_Start rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = JourneyGuild(a);
		StandInGuildStage st = guild == null ? null : OpenStage(guild, req.iStage_PID);
		long now = StandInServers.Now();
		if (st == null)
		{
			rpy.byRet = (byte)(guild == null ? EN_Network_Result.NotJoinGuild : EN_Network_Result.Not_Exist_GuildDungeon);
			return;
		}
		if (HeldByOther(st, a.UserNo, now))
		{
			rpy.byRet = (byte)EN_Network_Result.Already_GuildDungeon_Play;
			return;
		}
		st.PlayingUserNo = a.UserNo;
		st.PlayingUntil = now + StandInGuildJourneyData.BattleSeconds;
		st.Tries[a.UserNo] = Count(st.Tries, a.UserNo) + 1;
		s.BattleMode = (byte)Def.EGAME_MODE_TYPE.GUILD_DUNGEON;
		s.BattleStage = req.iStage_PID;
		s.BattleDeck = new List<DeckSlot>(req.lstDeckSlot ?? new List<DeckSlot>());
		a.Decks[req.byDeckType] = new List<DeckSlot>(s.BattleDeck);
		rpy.byDungeonTryCnt = (byte)Math.Min(st.Tries[a.UserNo], byte.MaxValue);
		rpy.lst_MonsterHp = new List<int>(st.MonsterHp);
	}

	// The battle's end: the member's damage is added, the monsters keep the HP they were left with (never more than
	// before); a stage whose monsters are all dead is cleared (closed, its clear time kept). Answers the member's
	// damage and place before and after.
	private void JourneyFinish(Session s, Req_GuildDungeon_Finish req, ref Rpy_GuildDungeon_Finish rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = JourneyGuild(a);
		StandInGuildStage st = guild == null ? null : OpenStage(guild, req.iStage_PID);
		if (st == null || s.BattleMode != (byte)Def.EGAME_MODE_TYPE.GUILD_DUNGEON || s.BattleStage != req.iStage_PID)
		{
			rpy.byRet = (byte)EN_Network_Result.Not_Exist_GuildDungeon;
			return;
		}
		int before = Count(st.Damage, a.UserNo);
		rpy.iBeforeDamage = before;
		rpy.byBeforeRank = DamageRank(req.iStage_PID, before);
		st.Damage[a.UserNo] = before + Math.Max(0, req.iDamage);
		List<int> left = req.lst_MonsterHp ?? new List<int>();
		bool allDead = true;
		for (int i = 0; i < st.MonsterHp.Count; i++)
		{
			int hp = i < left.Count ? Math.Max(0, left[i]) : 0;
			if (st.MonsterHp[i] >= 0)
				hp = Math.Min(hp, st.MonsterHp[i]);
			st.MonsterHp[i] = hp;
			allDead &= hp == 0;
		}
		if (allDead)
		{
			long seconds = Math.Max(1, StandInServers.Now() - st.OpenTime);
			st.BestClearSeconds = st.BestClearSeconds == 0 ? seconds : Math.Min(st.BestClearSeconds, seconds);
			st.State = 0;
		}
		st.PlayingUserNo = 0;
		rpy.iCurDamage = st.Damage[a.UserNo];
		rpy.byCurRank = DamageRank(req.iStage_PID, rpy.iCurDamage);
		s.BattleDeck.Clear();
		s.BattleMode = 0;
	}

	private void JourneyGiveupList(Session s, Req_GuildDungeon_GiveupList req, ref Rpy_GuildDungeon_GiveupList rpy)
	{
		StandInGuild guild = JourneyGuild(s.Account);
		StandInGuildStage st;
		if (guild == null)
			rpy.byRet = (byte)EN_Network_Result.NotJoinGuild;
		else if (guild.Journey.Stages.TryGetValue(req.iStagePID, out st))
			rpy.lst_GiveupUser = new List<TGuildDungeon_GiveUp>(st.Giveups);
	}

	// A member gives up a share of an open stage's clear reward, once.
	private void JourneyGiveup(Session s, Req_GuildDungeon_Giveup req, ref Rpy_GuildDungeon_Giveup rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = JourneyGuild(a);
		StandInGuildStage st = guild == null ? null : OpenStage(guild, req.iStagePID);
		if (st == null)
		{
			rpy.byRet = (byte)(guild == null ? EN_Network_Result.NotJoinGuild : EN_Network_Result.Not_Exist_GuildDungeon);
			return;
		}
		if (st.Giveups.Exists(g => g.lUserNo == a.UserNo))
		{
			rpy.byRet = (byte)EN_Network_Result.Already_Allotted_Reward;
			return;
		}
		TGuildDungeon_GiveUp me = new TGuildDungeon_GiveUp();
		me.lUserNo = a.UserNo;
		me.strUserName = a.NickName ?? string.Empty;
		me.iUserLevel = UserLevel(a);
		me.iCharIcon = a.CharIconPID;
		st.Giveups.Add(me);
	}

	// A stage's rankings (ERANK_TYPE): damage among the members of the player's guild, damage among every guild's
	// members, and the guilds by their fastest clear.
	private void JourneyRankList(Session s, Req_GuildDungeon_Rank_List req, ref Rpy_GuildDungeon_Rank_List rpy)
	{
		List<SRank> rows = new List<SRank>();
		StandInGuild mine = JourneyGuild(s.Account);
		foreach (StandInGuild g in Guilds().Values)
		{
			StandInGuildStage st;
			if (!g.Journey.Stages.TryGetValue(req.iStagePID, out st))
				continue;
			if ((ERANK_TYPE)req.byRankType == ERANK_TYPE.GUILDDUNGEON)
			{
				if (st.BestClearSeconds > 0)
					rows.Add(RankRow(g.Name, (int)st.BestClearSeconds, g.Level, 0, g.GuildNo));
				continue;
			}
			if ((ERANK_TYPE)req.byRankType == ERANK_TYPE.GUILDDUNGEON_GUILD_INDIVIDUAL && g != mine)
				continue;
			foreach (KeyValuePair<long, int> d in st.Damage)
			{
				StandInGuildMember m = MemberOf(g, d.Key);
				if (m == null || d.Value <= 0)
					continue;
				RefreshMember(m);
				rows.Add(RankRow(m.Name ?? string.Empty, d.Value, m.Level, m.CharIcon, m.UserNo));
			}
		}
		// Damage: the most first; clear time: the fastest first.
		if ((ERANK_TYPE)req.byRankType == ERANK_TYPE.GUILDDUNGEON)
			rows.Sort((x, y) => x.iCommonValue.CompareTo(y.iCommonValue));
		else
			rows.Sort((x, y) => y.iCommonValue.CompareTo(x.iCommonValue));
		for (int i = 0; i < rows.Count; i++)
		{
			SRank r = rows[i];
			r.iRank = i + 1;
			rows[i] = r;
		}
		rpy.lst_Rank = rows;
	}
}
