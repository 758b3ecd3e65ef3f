// Stand-in for the game server (GS), the game modes reached from the lobby: arena (made-up rivals, tries, points,
// tiers, records), rankings and seasons, daily dungeons and heroic tries (after the lobby's battle start and win),
// clear tickets (and their refill), raid, summoner's training, friend matches and the campaign chapters' star rewards.
// Each answers from the account's StandInModeState; every battle start checks and spends what the mode costs and keeps
// the rival or stage for the finish.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using SRNet;

// What the stand-in keeps of one account's game modes (saved with the account).
public class StandInModeState
{
	// Arena: tries left, the time the next try comes back (Unix seconds, 0: full), points and results.
	public byte ArenaTries = StandInModeData.ArenaMaxTries;
	public long ArenaNextTime;
	public int ArenaPoint = StandInModeData.ArenaStartPoint;
	public int ArenaBestPoint = StandInModeData.ArenaStartPoint;
	public int ArenaWins;
	public int ArenaLosses;
	public int ArenaStreak;
	public long ArenaRivalUID;
	public List<TARENA_RECORD> ArenaRecords = new List<TARENA_RECORD>();
	// Raid: the best damage dealt to the boss, the tries left today and the day they were counted for.
	public int RaidBestDamage;
	public int RaidTries = StandInModeData.RaidTries;
	public long RaidDay;

	// Daily dungeons: entries left today by mode (Def.EGAME_MODE_TYPE), and the day (days since 1970, local time)
	// they were counted for.
	public Dictionary<int, int> DungeonEntries = new Dictionary<int, int>();
	public long DungeonDay;
	// Heroic campaign: tries left today by stage PID (a stage not listed has them all).
	public Dictionary<int, int> HeroicTries = new Dictionary<int, int>();

	// Summoner's training: the board step (even: a reward board reached, odd: its battle won and not yet
	// rewarded), resets left, the cost of the cards summoned so far, the rival card of the next battle (0: none).
	public int TrainingStep;
	public int TrainingResets = StandInModeData.TrainingResets;
	public int TrainingUsedCost;
	public int TrainingRivalPID;

	// Chapter star rewards claimed (their mission PIDs).
	public List<int> ChapterRewards = new List<int>();

	// Clear tickets: the time the next one comes back (Unix seconds, 0: not counting, the tickets are full).
	public long ClearTicketNextTime;
	// Friend match: the friend fought now (user number, 0: none), and the matches won and lost.
	public long FriendMatchNo;
	public int FriendMatchWins;
	public int FriendMatchLosses;
}

// The stand-in's own data of the game modes: starting values and the made-up rivals.
public static class StandInModeData
{
	public static byte ArenaMaxTries = 5;
	// Seconds until one spent arena try comes back.
	public static int ArenaRefillSeconds = 1200;
	public static int ArenaStartPoint = 1000;
	// Points won (lost: half of it, rounded down) against a rival, and arena coins for a win.
	public static int ArenaWinPoint = 30;
	public static int ArenaWinCoin = 20;
	// Arena tiers (ArenaReward_Table TearNumber 1 = best): the least points of tier 1, 2, ...; below the last one
	// the last tier + 1.
	public static int[] ArenaTierPoints = { 2000, 1500, 1200 };

	// The made-up rivals: name, arena points, summoner PID, cards (Char_Table PIDs), level (user exp).
	public static readonly string[] RivalNames = { "Brannoc", "Ysolde", "Tarquin", "Mireille", "Osric", "Liesel" };
	public static readonly int[] RivalPoints = { 2150, 1620, 1280, 1050, 930, 870 };
	public static readonly int[] RivalSummoners = { 2, 3, 1, 2, 3, 1 };
	public static readonly int[] RivalCards = { 101, 102, 103, 104, 105, 106 };
	public static readonly int[] RivalExp = { 8000, 6000, 4000, 3000, 2000, 1000 };
	public static readonly int[] RivalRaidDamage = { 48000, 35500, 27200, 19800, 12400, 6100 };

	// Rival user ids follow this (no real account gets one).
	public const long RivalUIDBase = 900000;
	// Past arena seasons the season ranking lists.
	public static int ArenaSeasons = 2;

	// Daily dungeons open every day: the entries of a day by mode (dimensional rifts 2, hero tests 5).
	public static int RiftEntries = 2;
	public static int HeroTestEntries = 5;
	// Tries a day of each heroic campaign stage.
	public static int HeroicTries = 3;

	// Summoner's training: resets of a run, the last step (Info_SummonTraining.MAX_SUMMONTRAINING_STEP), the rival
	// cards by stage (one a battle, stronger as the steps go), the cost a summoned card adds, and what a reward
	// board gives: gold and training coins, both times the stage (1..15).
	public static int TrainingResets = 3;
	public static int TrainingLastStep = 30;
	public static readonly int[] TrainingRivals = { 501, 502, 503, 101, 102, 103, 104, 105, 106, 590 };
	public static int TrainingCardCost = 3;
	public static int TrainingRewardGold = 300;
	public static int TrainingRewardCoin = 10;

	// The raid boss on now (its stage PID of mode RAID in Map/Stage_Table) and the tries of a day.
	public static int RaidPID = 1;
	public static int RaidTries = 3;

	// What one run swept with a clear ticket gives: gold, user exp (StandInData.StageClearUserExp) and one item.
	public static int ClearTicketGold = 150;
	public static int ClearTicketItemPID = 1001;
	// Clear tickets come back one at a time up to the client's cap (Info_User.SClearTicket: 10, every 10 minutes).
	public static int ClearTicketMax = 10;
	public static int ClearTicketRefillSeconds = 600;

	// Friend match: the roulette's battle points a win gives (up to Info_User.ROULETTE_BATTLE_BONUS_POINT_MAX), and
	// the cards a made-up friend fights with besides its summoner (one more a ten levels).
	public static int FriendMatchBattlePoint = 10;
	public static int FriendMatchCards = 3;

	// The star rewards of the normal campaign's first chapter (its stages 1..5; Mission_Table CLEAR_CHAPTER, written
	// by ModeTables): mission PID, stars needed, diamonds given.
	public static readonly int[] ChapterStages = { 1, 2, 3, 4, 5 };
	public static readonly int[,] ChapterMissions = { { 2001, 10, 100 }, { 2002, 20, 200 }, { 2003, 30, 300 } };
}

internal partial class StandInGameServer
{
	partial void RegisterModes()
	{
		On<Req_Arena_My_Info, Rpy_Arena_My_Info>("P_Req_Arena_My_Info", ArenaMyInfo);
		On<Req_Arena_MatchUserList, Rpy_Arena_MatchUserList>("P_Req_Arena_MatchUserList", ArenaMatchUserList);
		On<Req_Arena_Record, Rpy_Arena_Record>("P_Req_Arena_Record", ArenaRecord);
		On<Req_Arena_Start, Rpy_Arena_Start>("P_Req_Arena_Start", ArenaStart);
		On<Req_Arena_Finish, Rpy_Arena_Finish>("P_Req_Arena_Finish", ArenaFinish);
		On<Req_Rank_List, Rpy_Rank_List>("P_Req_Rank_List", RankList);
		On<Req_WeekDay_Dungeon_Info, Rpy_WeekDay_Dungeon_Info>("P_Req_WeekDay_Dungeon_Info", WeekDayDungeonInfo);
		After<Req_Game_Start, Rpy_Game_Start>("P_Req_Game_Start", DungeonStart);
		After<Req_Game_Success, Rpy_Game_Success>("P_Req_Game_Success", DungeonSuccess);
		On<Req_ClearTicket, Rpy_ClearTicket>("P_Req_ClearTicket", ClearTicket);
		On<Req_Raid_MyInfo, Rpy_Raid_MyInfo>("P_Req_Raid_MyInfo", RaidMyInfo);
		On<Req_Raid_Start, Rpy_Raid_Start>("P_Req_Raid_Start", RaidStart);
		On<Req_Raid_Finish, Rpy_Raid_Finish>("P_Req_Raid_Finish", RaidFinish);
		On<Req_SummonTraining_Info, Rpy_SummonTraining_Info>("P_Req_SummonTraining_Info", TrainingInfo);
		On<Req_SummonTraining_MatchUser, Rpy_SummonTraining_MatchUser>("P_Req_SummonTraining_MatchUser", TrainingMatchUser);
		On<Req_SummonTraining_Start, Rpy_SummonTraining_Start>("P_Req_SummonTraining_Start", TrainingStart);
		On<Req_SummonTraining_Card_Summon, Rpy_SummonTraining_Card_Summon>("P_Req_SummonTraining_Card_Summon", TrainingCardSummon);
		On<Req_SummonTraining_Finish, Rpy_SummonTraining_Finish>("P_Req_SummonTraining_Finish", TrainingFinish);
		On<Req_SummonTraining_Reward, Rpy_SummonTraining_Reward>("P_Req_SummonTraining_Reward", TrainingReward);
		On<Req_SummonTraining_Reset, Rpy_SummonTraining_Reset>("P_Req_SummonTraining_Reset", TrainingReset);
		After<Req_MissionList, Rpy_MissionList>("P_Req_MissionList", ChapterMissionList);
		After<Req_MissionComplete, Rpy_MissionComplete>("P_Req_MissionComplete", ChapterMissionComplete);
		On<Req_Friend_Arena_Start, Rpy_Friend_Arena_Start>("P_Req_Friend_Arena_Start", FriendArenaStart);
		On<Req_Friend_Arena_Finish, Rpy_Friend_Arena_Finish>("P_Req_Friend_Arena_Finish", FriendArenaFinish);
	}

	// Days since 1970 (local time) and the seconds left of today.
	private static long ModesToday()
	{
		return (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalDays;
	}

	private static long ModesSecondsToMidnight()
	{
		return (long)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
	}

	// A handler run after the one registered before for the request (on the reply it made); it needs a signed-in
	// account when that one does.
	private void After<TReq, TRpy>(string name, Handler<TReq, TRpy> handler)
	{
		Route before;
		m_routes.TryGetValue(name, out before);
		On<TReq, TRpy>(name, (Session s, TReq req, ref TRpy rpy) =>
		{
			if (before != null)
				rpy = (TRpy)before.Run(s, req, rpy);
			handler(s, req, ref rpy);
		}, before == null || before.NeedsAccount);
	}

	private static StandInModeState ModesOf(StandInAccount a)
	{
		if (a.Modes == null)
			a.Modes = new StandInModeState();
		return a.Modes;
	}

	// ---- arena ----

	private static byte ArenaTier(int point)
	{
		int[] steps = StandInModeData.ArenaTierPoints;
		for (int i = 0; i < steps.Length; i++)
			if (point >= steps[i])
				return (byte)(i + 1);
		return (byte)(steps.Length + 1);
	}

	// Gives back the tries whose refill time has passed.
	private static void RefillArenaTries(StandInModeState m, long now)
	{
		while (m.ArenaTries < StandInModeData.ArenaMaxTries && m.ArenaNextTime != 0 && m.ArenaNextTime <= now)
		{
			m.ArenaTries++;
			m.ArenaNextTime = m.ArenaTries < StandInModeData.ArenaMaxTries ? m.ArenaNextTime + StandInModeData.ArenaRefillSeconds : 0;
		}
		if (m.ArenaTries >= StandInModeData.ArenaMaxTries)
			m.ArenaNextTime = 0;
	}

	// The player's place in the arena ranking (1 = best).
	internal long ArenaRankOf(StandInAccount self)
	{
		return ArenaRanking().Find(r => r.nUID == self.UserNo).iRank;
	}

	private void ArenaMyInfo(Session s, Req_Arena_My_Info req, ref Rpy_Arena_My_Info rpy)
	{
		StandInAccount a = s.Account;
		StandInModeState m = ModesOf(a);
		RefillArenaTries(m, StandInServers.Now());
		long rank = ArenaRankOf(a);
		rpy.iArenaCoin = a.ArenaCoin;
		rpy.lRank = rank;
		rpy.iBattle_Power = 0;
		rpy.byArenaCnt = m.ArenaTries;
		rpy.lArenaNextTime = m.ArenaNextTime;
		rpy.fRankPer = ArenaRankPer(rank);
		rpy.byArenaTear = ArenaTier(m.ArenaPoint);
		rpy.iArenaPoint = m.ArenaPoint;
		rpy.iWin_Cnt = m.ArenaWins;
		rpy.iLose_Cnt = m.ArenaLosses;
		rpy.iStraight_Cnt = m.ArenaStreak;
		rpy.lBestRank = rank;
		rpy.iBestPoint = m.ArenaBestPoint;
		rpy.iFirstDia_Display = 0;
		rpy.iFirstArenaCoin_Display = 0;
		List<DeckSlot> defence;
		rpy.lstArenaDefenceDeck = a.Decks.TryGetValue((byte)Def.EDECK_TYPE.ARENA_DEFENSE, out defence) ? new List<DeckSlot>(defence) : new List<DeckSlot>();
	}

	// The share of the ranking at or above a place, in percent.
	private float ArenaRankPer(long rank)
	{
		int total = StandInModeData.RivalPoints.Length + m_accounts.Count;
		return total > 0 ? 100f * rank / total : 100f;
	}

	// After the arena info (which opens the panel): the player's place and tier, the reply whose rank the panel shows.
	partial void ModesReplied(Session s, string name)
	{
		if (name != "P_Req_Arena_My_Info" || s.Account == null)
			return;
		Rpy_Arena_My_Info_Redis rpy = new Rpy_Arena_My_Info_Redis();
		rpy.tArena_Redis_Rank.lUserNo = s.Account.UserNo;
		rpy.tArena_Redis_Rank.lRank = ArenaRankOf(s.Account);
		rpy.fRankPer = ArenaRankPer(rpy.tArena_Redis_Rank.lRank);
		rpy.byArenaTear = ArenaTier(ModesOf(s.Account).ArenaPoint);
		m_proxy.P_Rpy_Arena_My_Info_Redis(s.Host, RmiContext.ReliableSend, PushHeader(s), rpy);
	}

	// One made-up rival: the summoner first, then the cards, at the rival's level.
	private static SArenaMatchUser Rival(int index, byte slot, int myPoint)
	{
		SArenaMatchUser u = new SArenaMatchUser();
		u.bySlotNum = slot;
		u.lUser_UID = StandInModeData.RivalUIDBase + index + 1;
		u.strName = StandInModeData.RivalNames[index];
		u.iExp = StandInModeData.RivalExp[index];
		u.iCharIconPID = StandInModeData.RivalSummoners[index];
		u.iFrameIconPID = 0;
		u.lRank = index + 1;
		u.lArenaPoint = StandInModeData.RivalPoints[index];
		u.byArenaTear = ArenaTier(StandInModeData.RivalPoints[index]);
		u.iWinCnt = 10 - index;
		u.iLoseCnt = index;
		u.iStraight_Win_Cnt = 0;
		u.iAddPossible_ArenaPoint = ArenaWinPoint(myPoint, StandInModeData.RivalPoints[index]);
		u.lstMatchChar = new List<SArenaMatchChar>();
		u.lstMatchChar.Add(MatchChar(StandInModeData.RivalSummoners[index], u.iExp));
		int cards = 3 + index % 3;
		for (int i = 0; i < cards; i++)
			u.lstMatchChar.Add(MatchChar(StandInModeData.RivalCards[(index + i) % StandInModeData.RivalCards.Length], u.iExp / 10));
		u.iBattle_Power = 100 * u.lstMatchChar.Count + u.iExp / 20;
		return u;
	}

	private static SArenaMatchChar MatchChar(int pid, int exp)
	{
		SArenaMatchChar c = new SArenaMatchChar();
		c.byDeckType = (byte)Def.EDECKSLOT_TYPE.CARD;
		c.iChar_PID = pid;
		c.iExp = exp;
		c.byEvolution = 1;
		c.byEnhance = 0;
		return c;
	}

	// A win against a stronger rival is worth more: the base plus a tenth of the point gap (at least 10).
	private static int ArenaWinPoint(int myPoint, int rivalPoint)
	{
		return Math.Max(10, StandInModeData.ArenaWinPoint + (rivalPoint - myPoint) / 10);
	}

	private static int RivalIndex(long uid)
	{
		long index = uid - StandInModeData.RivalUIDBase - 1;
		return index >= 0 && index < StandInModeData.RivalNames.Length ? (int)index : -1;
	}

	// Four rivals, one a slot: the nearest above the player's points first, then the nearest below.
	private void ArenaMatchUserList(Session s, Req_Arena_MatchUserList req, ref Rpy_Arena_MatchUserList rpy)
	{
		int point = ModesOf(s.Account).ArenaPoint;
		List<int> order = new List<int>();
		for (int i = 0; i < StandInModeData.RivalNames.Length; i++)
			order.Add(i);
		order.Sort((x, y) => Math.Abs(StandInModeData.RivalPoints[x] - point).CompareTo(Math.Abs(StandInModeData.RivalPoints[y] - point)));
		rpy.lstMatchUser = new List<SArenaMatchUser>();
		for (int i = 0; i < 4 && i < order.Count; i++)
			rpy.lstMatchUser.Add(Rival(order[i], (byte)i, point));
	}

	private void ArenaRecord(Session s, Req_Arena_Record req, ref Rpy_Arena_Record rpy)
	{
		// Oldest first: the client shows them the other way round.
		rpy.lst_ArenaRecord = new List<TARENA_RECORD>(ModesOf(s.Account).ArenaRecords);
	}

	// Spends a try (the refill clock starts when the tries leave full) and answers the rival's cards.
	private void ArenaStart(Session s, Req_Arena_Start req, ref Rpy_Arena_Start rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		long now = StandInServers.Now();
		RefillArenaTries(m, now);
		int rival = RivalIndex(req.lMatchUser_UID);
		if (rival < 0)
		{
			rpy.byRet = 5;	// the rival
			return;
		}
		if (m.ArenaTries == 0)
		{
			rpy.byRet = 10;	// no try left
			return;
		}
		if (m.ArenaTries == StandInModeData.ArenaMaxTries)
			m.ArenaNextTime = now + StandInModeData.ArenaRefillSeconds;
		m.ArenaTries--;
		m.ArenaRivalUID = req.lMatchUser_UID;
		s.BattleMode = (byte)Def.EGAME_MODE_TYPE.ARENA;
		s.BattleStage = 0;
		s.BattleDeck = new List<DeckSlot>(req.lstDeckSlot ?? new List<DeckSlot>());
		s.Account.Decks[req.byDeckType] = new List<DeckSlot>(s.BattleDeck);

		SArenaMatchUser user = Rival(rival, 0, m.ArenaPoint);
		rpy.lstMatchUser_CardList = new List<SCard>();
		long uid = 1;
		foreach (SArenaMatchChar c in user.lstMatchChar)
		{
			SCard card = new SCard();
			card.lCard_UID = uid++;
			card.iChar_PID = c.iChar_PID;
			card.iExp = c.iExp;
			card.byEvolution = c.byEvolution;
			card.byEnhance = c.byEnhance;
			card.list_Artifact_PID = new List<int>();
			card.list_Artifact_EnhancePoint = new List<int>();
			card.list_Skill_Level = new List<byte>();
			rpy.lstMatchUser_CardList.Add(card);
		}
		rpy.lstMatchUser_lstSpell = new List<SSpell>();
		rpy.lstMatchUser_GuildBattleBuff = new List<SGuild_Buff>();
		rpy.lst_MyGuildBattleBuff = new List<SGuild_Buff>();
		rpy.byDeckType = req.byDeckType;
		rpy.lstDeckSlot = new List<DeckSlot>(s.BattleDeck);
	}

	// A win adds the rival's points and the arena coins; a loss takes half of it; both are recorded.
	private void ArenaFinish(Session s, Req_Arena_Finish req, ref Rpy_Arena_Finish rpy)
	{
		StandInAccount a = s.Account;
		StandInModeState m = ModesOf(a);
		int rival = RivalIndex(req.lMatchUser_UID);
		if (rival < 0 || req.lMatchUser_UID != m.ArenaRivalUID)
		{
			rpy.byRet = 5;
			return;
		}
		bool win = req.byGamemodeResult == (byte)Def.EGAME_MODE_RESULT.SUCCESS;
		int gain = ArenaWinPoint(m.ArenaPoint, StandInModeData.RivalPoints[rival]);
		int change = win ? gain : -Math.Min(m.ArenaPoint, gain / 2);
		m.ArenaPoint += change;
		m.ArenaBestPoint = Math.Max(m.ArenaBestPoint, m.ArenaPoint);
		rpy.lstWinReward = new List<SItem>();
		if (win)
		{
			m.ArenaWins++;
			m.ArenaStreak++;
			a.ArenaCoin += StandInModeData.ArenaWinCoin;
			// A reward that is no item (lUID 0) is added by its quantity (Panel_ArenaResult).
			SItem coin = new SItem();
			coin.iPID = (int)Def.ENONE_ITEM_PID.ARENA_COIN;
			coin.iQty = StandInModeData.ArenaWinCoin;
			coin.iDeltaQty = StandInModeData.ArenaWinCoin;
			rpy.lstWinReward.Add(coin);
		}
		else
		{
			m.ArenaLosses++;
			m.ArenaStreak = 0;
		}
		TARENA_RECORD record = new TARENA_RECORD();
		record.byWin = (byte)(win ? 1 : 0);
		record.iCardIcon = StandInModeData.RivalSummoners[rival];
		record.iAddPoint = change;
		record.lArenaPoint = m.ArenaPoint;
		record.szEnemyName = StandInModeData.RivalNames[rival];
		record.lRegTime = StandInServers.Now();
		record.byTear = ArenaTier(StandInModeData.RivalPoints[rival]);
		m.ArenaRecords.Add(record);
		m.ArenaRivalUID = 0;
		RefillArenaTries(m, StandInServers.Now());

		rpy.byGamemodeResult = req.byGamemodeResult;
		rpy.byArenaCnt = m.ArenaTries;
		rpy.lArenaNextTime = m.ArenaNextTime;
		rpy.lArenaPoint = m.ArenaPoint;
		rpy.iArenaAddPoint = change;
		s.BattleDeck.Clear();
	}

	// ---- rankings ----

	private static SRank RankRow(string name, int value, int level, int icon, long uid)
	{
		SRank r = new SRank();
		r.strName = name;
		r.iCommonValue = value;
		r.iLevel = level;
		r.iCharIcon_PID = icon;
		r.iFrameIcon_PID = 0;
		r.nUID = uid;
		r.nUserNo = uid;
		r.iBattlePower = 0;
		r.lstMatchChar = new List<SArenaMatchChar>();
		return r;
	}

	// Arena points, best cards and raid damage of the rivals and the real accounts, best first; arena seasons: the past
	// seasons' finals of the rivals; guild rankings: no guilds.
	private void RankList(Session s, Req_Rank_List req, ref Rpy_Rank_List rpy)
	{
		List<SRank> rows = new List<SRank>();
		ERANK_TYPE type = (ERANK_TYPE)req.byRankType;
		switch (type)
		{
		case ERANK_TYPE.ARENA:
			rpy.byRankType = req.byRankType;
			rpy.RankList = ArenaRanking();
			return;
		case ERANK_TYPE.CARD_EVOLUTION:
			// The evolution stars of each player's best card.
			for (int i = 0; i < StandInModeData.RivalNames.Length; i++)
				rows.Add(RankRow(StandInModeData.RivalNames[i], 5 - i / 2, UserLevel(StandInModeData.RivalExp[i]), StandInModeData.RivalSummoners[i], StandInModeData.RivalUIDBase + i + 1));
			foreach (StandInAccount a in m_accounts.All())
			{
				int best = 0;
				foreach (SCard c in a.Cards)
					best = Math.Max(best, c.byEvolution);
				rows.Add(RankRow(a.NickName, best, UserLevel(a.Exp), a.CharIconPID, a.UserNo));
			}
			break;
		case ERANK_TYPE.RAID:
			// The best damage on the raid boss.
			for (int i = 0; i < StandInModeData.RivalNames.Length; i++)
				rows.Add(RankRow(StandInModeData.RivalNames[i], StandInModeData.RivalRaidDamage[i], UserLevel(StandInModeData.RivalExp[i]), StandInModeData.RivalSummoners[i], StandInModeData.RivalUIDBase + i + 1));
			foreach (StandInAccount a in m_accounts.All())
				if (ModesOf(a).RaidBestDamage > 0)
					rows.Add(RankRow(a.NickName, ModesOf(a).RaidBestDamage, UserLevel(a.Exp), a.CharIconPID, a.UserNo));
			break;
		case ERANK_TYPE.ARENA_SEASON:
			// iBattlePower carries the season number.
			for (int season = 1; season <= StandInModeData.ArenaSeasons; season++)
			{
				List<SRank> one = new List<SRank>();
				for (int i = 0; i < StandInModeData.RivalNames.Length; i++)
				{
					int j = (i + season) % StandInModeData.RivalNames.Length;
					SRank r = RankRow(StandInModeData.RivalNames[j], StandInModeData.RivalPoints[i] - 50 * season, UserLevel(StandInModeData.RivalExp[j]), StandInModeData.RivalSummoners[j], StandInModeData.RivalUIDBase + j + 1);
					r.iBattlePower = season;
					one.Add(r);
				}
				RankPlaces(one);
				rows.AddRange(one);
			}
			rpy.byRankType = req.byRankType;
			rpy.RankList = rows;
			return;
		}
		RankPlaces(rows);
		rpy.byRankType = req.byRankType;
		rpy.RankList = rows;
	}

	// The rivals and the real accounts by arena points, best first, with their places.
	private List<SRank> ArenaRanking()
	{
		List<SRank> rows = new List<SRank>();
		for (int i = 0; i < StandInModeData.RivalNames.Length; i++)
		{
			SArenaMatchUser u = Rival(i, 0, 0);
			SRank r = RankRow(u.strName, (int)u.lArenaPoint, UserLevel(u.iExp), u.iCharIconPID, u.lUser_UID);
			r.iBattlePower = u.iBattle_Power;
			r.lstMatchChar = u.lstMatchChar;
			rows.Add(r);
		}
		foreach (StandInAccount a in m_accounts.All())
			rows.Add(RankRow(a.NickName, ModesOf(a).ArenaPoint, UserLevel(a.Exp), a.CharIconPID, a.UserNo));
		RankPlaces(rows);
		return rows;
	}

	// Sorts best first and numbers the places.
	private static void RankPlaces(List<SRank> rows)
	{
		rows.Sort((x, y) => y.iCommonValue.CompareTo(x.iCommonValue));
		for (int i = 0; i < rows.Count; i++)
		{
			SRank r = rows[i];
			r.iRank = i + 1;
			rows[i] = r;
		}
	}

	// ---- daily dungeons and clear tickets ----

	private static readonly Def.EGAME_MODE_TYPE[] s_Dungeons =
	{
		Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1, Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2,
		Def.EGAME_MODE_TYPE.HERO_TEST1, Def.EGAME_MODE_TYPE.HERO_TEST2, Def.EGAME_MODE_TYPE.HERO_TEST3,
	};

	private static bool IsDungeon(byte mode)
	{
		return Array.IndexOf(s_Dungeons, (Def.EGAME_MODE_TYPE)mode) >= 0;
	}

	// Today's entries of every daily dungeon (a new day gives them all back, and the heroic stages' tries).
	private static Dictionary<int, int> DungeonEntries(StandInAccount a)
	{
		StandInModeState m = ModesOf(a);
		long today = ModesToday();
		if (m.DungeonDay != today || m.DungeonEntries.Count == 0)
		{
			m.DungeonDay = today;
			m.DungeonEntries.Clear();
			m.HeroicTries.Clear();
			Dictionary<int, SStageState> heroic = a.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
			foreach (int pid in new List<int>(heroic.Keys))
			{
				SStageState state = heroic[pid];
				state.byClear_Count = (byte)StandInModeData.HeroicTries;
				heroic[pid] = state;
			}
			foreach (Def.EGAME_MODE_TYPE mode in s_Dungeons)
			{
				bool rift = mode == Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 || mode == Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2;
				m.DungeonEntries[(int)mode] = rift ? StandInModeData.RiftEntries : StandInModeData.HeroTestEntries;
			}
		}
		return m.DungeonEntries;
	}

	private void WeekDayDungeonInfo(Session s, Req_WeekDay_Dungeon_Info req, ref Rpy_WeekDay_Dungeon_Info rpy)
	{
		rpy.listSWday_Dungeon = new List<SWeekday_Dungeon>();
		foreach (KeyValuePair<int, int> e in DungeonEntries(s.Account))
		{
			SWeekday_Dungeon d = new SWeekday_Dungeon();
			d.byGameMode = (byte)e.Key;
			d.byClear_Count = (byte)e.Value;
			rpy.listSWday_Dungeon.Add(d);
		}
	}

	// A daily dungeon battle needs an entry of the day (refused before the lobby's start spent stamina), and
	// spends it once started.
	private void DungeonStart(Session s, Req_Game_Start req, ref Rpy_Game_Start rpy)
	{
		bool heroic = req.byGame_Mode == (byte)Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
		if (!heroic && !IsDungeon(req.byGame_Mode) || rpy.byRet != (byte)ERROR_GAME.REF_ERROR_GAME_OK)
			return;
		StandInModeState m = ModesOf(s.Account);
		Dictionary<int, int> entries = DungeonEntries(s.Account);
		Dictionary<int, int> tries = m.HeroicTries;
		int left = heroic ? (tries.ContainsKey(req.iStage_PID) ? tries[req.iStage_PID] : StandInModeData.HeroicTries) : entries[req.byGame_Mode];
		if (left <= 0)
		{
			// Undo the lobby's start: no try left.
			s.Account.Stamina += StandInData.StageStaminaCost;
			s.BattleDeck.Clear();
			rpy.byRet = (byte)ERROR_GAME.REF_ERROR_GAME_NoCost;
			return;
		}
		if (heroic)
			tries[req.iStage_PID] = left - 1;
		else
			entries[req.byGame_Mode] = left - 1;
	}

	// The client keeps the entries a won daily dungeon reports, and a heroic stage's clear count is its tries left.
	private void DungeonSuccess(Session s, Req_Game_Success req, ref Rpy_Game_Success rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		if (IsDungeon(req.byGameMode))
			rpy.byWday_Dungeon_Count = (byte)DungeonEntries(s.Account)[req.byGameMode];
		int left;
		if (req.byGameMode == (byte)Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC && m.HeroicTries.TryGetValue(req.iStage_PID, out left))
		{
			Dictionary<int, SStageState> cleared = s.Account.ClearedStagesOf(req.byGameMode);
			SStageState state = cleared[req.iStage_PID];
			state.byClear_Count = (byte)left;
			cleared[req.iStage_PID] = state;
			rpy.byClear_Count = state.byClear_Count;
		}
	}

	// Sweeps a stage cleared with three stars: each run spends a ticket and the stage's stamina (and a heroic
	// stage's try or a daily dungeon's entry), and gives gold, user exp and an item.
	private void ClearTicket(Session s, Req_ClearTicket req, ref Rpy_ClearTicket rpy)
	{
		StandInAccount a = s.Account;
		RefillClearTickets(a);
		// Today's tries first (a new day gives the heroic stages' tries back).
		Dictionary<int, int> entries = DungeonEntries(a);
		int count = req.byClearTicketCnt;
		byte tableMode = TableMode(req.byGameMode);
		SStageState state;
		if (count <= 0 || !HasClearList(tableMode) || !a.ClearedStagesOf(tableMode).TryGetValue(req.iStage_PID, out state) || state.byStar_Count < 3)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS;
			return;
		}
		if (a.ClearTicket < count)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_ITEM;
			return;
		}
		if (a.Stamina < StandInData.StageStaminaCost * count)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_USER_STAMINA;
			return;
		}
		bool heroic = req.byGameMode == (byte)Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
		int left = heroic ? state.byClear_Count : IsDungeon(req.byGameMode) ? entries[req.byGameMode] : byte.MaxValue;
		if (left < count)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_ENERGY_COUNT;
			return;
		}

		a.ClearTicket -= count;
		a.Stamina -= StandInData.StageStaminaCost * count;
		a.Gold += StandInModeData.ClearTicketGold * count;
		a.Exp += StandInData.StageClearUserExp * count;
		if (heroic)
		{
			state.byClear_Count = (byte)(state.byClear_Count - count);
			a.ClearedStagesOf(tableMode)[req.iStage_PID] = state;
			ModesOf(a).HeroicTries[req.iStage_PID] = state.byClear_Count;
			left = state.byClear_Count;
		}
		else if (IsDungeon(req.byGameMode))
		{
			entries[req.byGameMode] -= count;
			left = entries[req.byGameMode];
		}
		else
		{
			left = 0;
		}
		// A list a run, then the sweep's bonus list last (UI_ClearTicket shows the last one as the bonus; none here).
		rpy.listDrop_Item = new List<SReward_ClearTicket>();
		for (int i = 0; i <= count; i++)
		{
			SReward_ClearTicket run = new SReward_ClearTicket();
			run.iCount = i + 1;
			run.listReward_Item = i < count ? new List<SItem> { a.AddItem(StandInModeData.ClearTicketItemPID, 1) } : new List<SItem>();
			rpy.listDrop_Item.Add(run);
		}
		rpy.byRet = (byte)SRRmi.FLAG.SUCCESS;
		rpy.byGameMode = req.byGameMode;
		rpy.iStage_PID = req.iStage_PID;
		rpy.byRemain_ClearCnt = (byte)left;
		rpy.byClearTicketCnt = (byte)count;
		rpy.iGold = a.Gold;
		rpy.iUserExp = a.Exp;
		rpy.iStamina = a.Stamina;
		rpy.iClearTicket = a.ClearTicket;
	}

	// Gives back the clear tickets whose time has come; below the cap the clock runs (a ticket every
	// ClearTicketRefillSeconds), at or over it it stops.
	private static void RefillClearTickets(StandInAccount a)
	{
		StandInModeState m = ModesOf(a);
		long now = StandInServers.Now();
		if (a.ClearTicket < StandInModeData.ClearTicketMax && m.ClearTicketNextTime == 0)
			m.ClearTicketNextTime = now + StandInModeData.ClearTicketRefillSeconds;
		while (a.ClearTicket < StandInModeData.ClearTicketMax && m.ClearTicketNextTime <= now)
		{
			a.ClearTicket++;
			m.ClearTicketNextTime += StandInModeData.ClearTicketRefillSeconds;
		}
		if (a.ClearTicket >= StandInModeData.ClearTicketMax)
			m.ClearTicketNextTime = 0;
	}

	// Every reply that tells the tickets (login, sweep, roulette) tells when the next one comes, as the client
	// counts the refill from it (Info_User.SClearTicket).
	static partial void SyncClearTickets(object rpy, StandInAccount a)
	{
		RefillClearTickets(a);
		StandInReplies.SetField(rpy, "lClearTicketNextTime", ModesOf(a).ClearTicketNextTime);
	}

	// ---- chapter star rewards ----

	private static int ChapterMissionRow(int pid)
	{
		for (int i = 0; i < StandInModeData.ChapterMissions.GetLength(0); i++)
			if (StandInModeData.ChapterMissions[i, 0] == pid)
				return i;
		return -1;
	}

	// The stars of the first normal chapter.
	private static int ChapterStars(StandInAccount a)
	{
		Dictionary<int, SStageState> cleared = a.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
		int stars = 0;
		SStageState state;
		foreach (int pid in StandInModeData.ChapterStages)
			if (cleared.TryGetValue(pid, out state))
				stars += state.byStar_Count;
		return stars;
	}

	// The chapter's star rewards not yet claimed are open missions (the client's chapter reward boxes).
	private void ChapterMissionList(Session s, Req_MissionList req, ref Rpy_MissionList rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		int stars = ChapterStars(s.Account);
		for (int i = 0; i < StandInModeData.ChapterMissions.GetLength(0); i++)
		{
			int pid = StandInModeData.ChapterMissions[i, 0], need = StandInModeData.ChapterMissions[i, 1];
			if (m.ChapterRewards.Contains(pid))
				continue;
			Info_Mission.SMission_User u = new Info_Mission.SMission_User();
			u.iPID = pid;
			u.iCurCount = Math.Min(stars, need);
			u.iRequire = need;
			u.byState = 1;
			rpy.lstMissionList.Add(u);
		}
	}

	// A star reward is given once, when the chapter has its stars.
	private void ChapterMissionComplete(Session s, Req_MissionComplete req, ref Rpy_MissionComplete rpy)
	{
		int row = ChapterMissionRow(req.iPid);
		if (row < 0)
			return;
		StandInAccount a = s.Account;
		StandInModeState m = ModesOf(a);
		rpy.iUserExp = a.Exp;
		rpy.iUserStamina = a.Stamina;
		if (m.ChapterRewards.Contains(req.iPid) || ChapterStars(a) < StandInModeData.ChapterMissions[row, 1])
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_Mission.FAIL;
			return;
		}
		m.ChapterRewards.Add(req.iPid);
		rpy.lst_Reward.Add(Grant(a, (int)Def.ENONE_ITEM_PID.DIA, StandInModeData.ChapterMissions[row, 2]));
		rpy.byRet = (byte)SRRmi.FLAG.SUCCESS;
	}

	// ---- raid ----

	// A new day gives the raid tries back.
	private static StandInModeState RaidState(StandInAccount a)
	{
		StandInModeState m = ModesOf(a);
		if (m.RaidDay != ModesToday())
		{
			m.RaidDay = ModesToday();
			m.RaidTries = StandInModeData.RaidTries;
		}
		return m;
	}

	// The place of a damage among the rivals and the real accounts (0: no damage yet).
	private long RaidRankOf(StandInAccount self, int damage)
	{
		if (damage <= 0)
			return 0;
		long rank = 1;
		foreach (int d in StandInModeData.RivalRaidDamage)
			if (d > damage)
				rank++;
		foreach (StandInAccount other in m_accounts.All())
			if (other != self && ModesOf(other).RaidBestDamage > damage)
				rank++;
		return rank;
	}

	private void RaidMyInfo(Session s, Req_Raid_MyInfo req, ref Rpy_Raid_MyInfo rpy)
	{
		StandInModeState m = RaidState(s.Account);
		rpy.iRaidPID = StandInModeData.RaidPID;
		rpy.iDamage = m.RaidBestDamage;
		rpy.lRank = RaidRankOf(s.Account, m.RaidBestDamage);
		rpy.byRaidChallengeCnt = (byte)m.RaidTries;
		rpy.lReset_RemainTime = ModesSecondsToMidnight();
		rpy.iRaidCoin = (int)s.Account.RaidCoin;
		rpy.lst_RecommendDeck = new List<DeckSlot>();
	}

	// Spends a try of the day on the boss on now.
	private void RaidStart(Session s, Req_Raid_Start req, ref Rpy_Raid_Start rpy)
	{
		StandInModeState m = RaidState(s.Account);
		if (req.iRaidPID != StandInModeData.RaidPID)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS;
			return;
		}
		if (m.RaidTries <= 0)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_ENERGY_COUNT;
			return;
		}
		m.RaidTries--;
		s.BattleMode = (byte)Def.EGAME_MODE_TYPE.RAID;
		s.BattleStage = req.iRaidPID;
		s.BattleDeck = new List<DeckSlot>(req.lstDeckSlot ?? new List<DeckSlot>());
		s.Account.Decks[req.byDeckType] = new List<DeckSlot>(s.BattleDeck);
		rpy.byRaidChallengeCnt = (byte)m.RaidTries;
		rpy.lst_MyGuildBattleBuff = new List<SGuild_Buff>();
	}

	// Keeps the best damage; answers the place before and after.
	private void RaidFinish(Session s, Req_Raid_Finish req, ref Rpy_Raid_Finish rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		if (s.BattleMode != (byte)Def.EGAME_MODE_TYPE.RAID || req.iRaidPID != s.BattleStage)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS;
			return;
		}
		rpy.iBefore_BestDamage = m.RaidBestDamage;
		rpy.lBefore_Rank = RaidRankOf(s.Account, m.RaidBestDamage);
		m.RaidBestDamage = Math.Max(m.RaidBestDamage, Math.Max(0, req.iDamage));
		rpy.iCur_Damage = req.iDamage;
		rpy.lCur_Rank = RaidRankOf(s.Account, m.RaidBestDamage);
		s.BattleDeck.Clear();
		s.BattleMode = 0;
	}

	// ---- summoner's training ----

	// The training stage (1..15) of a board step.
	private static int TrainingStage(int step)
	{
		return (step >> 1) + 1;
	}

	// The account's cards may all be used; the board, resets and used cost are the account's.
	private void TrainingInfo(Session s, Req_SummonTraining_Info req, ref Rpy_SummonTraining_Info rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		rpy.byMatch_Step = (byte)m.TrainingStep;
		rpy.byResetCnt = (byte)m.TrainingResets;
		rpy.iSummonTrainingCoin = s.Account.SummonTrainingCoin;
		rpy.iUsedCost = m.TrainingUsedCost;
		rpy.lst_AvailableCardPID = new List<int>();
		foreach (SCard c in s.Account.Cards)
			if (!rpy.lst_AvailableCardPID.Contains(c.iChar_PID))
				rpy.lst_AvailableCardPID.Add(c.iChar_PID);
	}

	// The rival card of the next battle (only from a reward board before the last step).
	private void TrainingMatchUser(Session s, Req_SummonTraining_MatchUser req, ref Rpy_SummonTraining_MatchUser rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		if ((m.TrainingStep & 1) == 1 || m.TrainingStep >= StandInModeData.TrainingLastStep)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS;
			return;
		}
		int stage = TrainingStage(m.TrainingStep);
		int[] rivals = StandInModeData.TrainingRivals;
		m.TrainingRivalPID = rivals[(stage - 1) * rivals.Length / 15];
		SSummonTrainingMatchInfo info = new SSummonTrainingMatchInfo();
		info.byStep = (byte)m.TrainingStep;
		info.iPID = m.TrainingRivalPID;
		info.iExp = 100 * stage * stage;
		info.byEnhance = (byte)(stage / 4);
		info.byEvolution = (byte)(1 + stage / 5);
		info.lst_ArtifactPuton_Cnt = new List<byte>();
		info.lst_Artifact_Enhance = new List<byte>();
		rpy.sMatchInfo = info;
	}

	private void TrainingStart(Session s, Req_SummonTraining_Start req, ref Rpy_SummonTraining_Start rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		if (m.TrainingRivalPID == 0)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS;
			return;
		}
		s.BattleMode = (byte)Def.EGAME_MODE_TYPE.SUMMON_TRAINING;
		s.BattleStage = TrainingStage(m.TrainingStep);
		s.BattleDeck = new List<DeckSlot>(req.lstDeckSlot ?? new List<DeckSlot>());
		s.Account.Decks[req.byDeckType] = new List<DeckSlot>(s.BattleDeck);
		rpy.byDeckType = req.byDeckType;
		rpy.lstDeckSlot = new List<DeckSlot>(s.BattleDeck);
		rpy.lst_MyGuildBattleBuff = new List<SGuild_Buff>();
	}

	// Each card summoned in a training battle adds to the run's used cost (fewer stars, smaller rewards).
	private void TrainingCardSummon(Session s, Req_SummonTraining_Card_Summon req, ref Rpy_SummonTraining_Card_Summon rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		if (s.BattleMode != (byte)Def.EGAME_MODE_TYPE.SUMMON_TRAINING)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS;
			return;
		}
		m.TrainingUsedCost += StandInModeData.TrainingCardCost;
		rpy.iUsed_SumCost = m.TrainingUsedCost;
		rpy.iCardPID = req.iCardPID;
	}

	// A win moves onto the battle board (its reward is taken next); a loss keeps the step.
	private void TrainingFinish(Session s, Req_SummonTraining_Finish req, ref Rpy_SummonTraining_Finish rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		if (s.BattleMode != (byte)Def.EGAME_MODE_TYPE.SUMMON_TRAINING)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS;
			return;
		}
		if (req.byGamemodeResult == (byte)Def.EGAME_MODE_RESULT.SUCCESS)
		{
			m.TrainingStep++;
			m.TrainingRivalPID = 0;
		}
		rpy.byGamemodeResult = req.byGamemodeResult;
		rpy.byMatch_Step = (byte)m.TrainingStep;
		s.BattleDeck.Clear();
		s.BattleMode = 0;
	}

	// The reward of a won battle board: gold and training coins by its stage; the step moves to the next board.
	private void TrainingReward(Session s, Req_SummonTraining_Reward req, ref Rpy_SummonTraining_Reward rpy)
	{
		StandInAccount a = s.Account;
		StandInModeState m = ModesOf(a);
		if ((m.TrainingStep & 1) == 0)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS;
			return;
		}
		int stage = TrainingStage(m.TrainingStep);
		a.Gold += StandInModeData.TrainingRewardGold * stage;
		a.SummonTrainingCoin += StandInModeData.TrainingRewardCoin * stage;
		m.TrainingStep++;
		rpy.byMatch_Step = (byte)m.TrainingStep;
		rpy.iGold = a.Gold;
		rpy.iSummonTrainingCoin = a.SummonTrainingCoin;
		rpy.lst_RewardCard = new List<SCard>();
		rpy.lst_RewardItem = new List<SItem>();
	}

	// Starts the board again from its first step, if resets are left.
	private void TrainingReset(Session s, Req_SummonTraining_Reset req, ref Rpy_SummonTraining_Reset rpy)
	{
		StandInModeState m = ModesOf(s.Account);
		if (m.TrainingResets <= 0)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_ENERGY_COUNT;
			return;
		}
		m.TrainingResets--;
		m.TrainingStep = 0;
		m.TrainingUsedCost = 0;
		m.TrainingRivalPID = 0;
		rpy.byResetCnt = (byte)m.TrainingResets;
	}

	// ---- friend match ----

	// The friend's side: a real friend's first deck and its cards, a made-up friend's summoner and cards at its level.
	private void FriendArenaStart(Session s, Req_Friend_Arena_Start req, ref Rpy_Friend_Arena_Start rpy)
	{
		StandInAccount a = s.Account;
		rpy.lstMatchUser_CardList = new List<SCard>();
		rpy.lstMatchUser_Spell = new List<SSpell>();
		rpy.lstMatchUser_GuildBattleBuff = new List<SGuild_Buff>();
		rpy.lstDeckSlot = new List<DeckSlot>();
		rpy.lst_MyGuildBattleBuff = new List<SGuild_Buff>();
		StandInAccount friend = AccountOf(req.lFriendUserNo);
		int madeUp = MadeUpPlayer(req.lFriendUserNo);
		List<DeckSlot> deck;
		if (!a.Social.Friends.Contains(req.lFriendUserNo) || madeUp < 0 && friend == null)
		{
			rpy.byRet = 0;	// not a friend
			return;
		}
		if (friend != null && friend.Decks.TryGetValue((byte)Def.EDECK_TYPE.CAMPAIGN_NORMAL, out deck))
		{
			foreach (DeckSlot slot in deck)
			{
				int card = friend.Cards.FindIndex(c => c.lCard_UID == slot.lUID);
				int spell = friend.Spells.FindIndex(c => c.lSpell_UID == slot.lUID);
				if (slot.byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.CARD && card >= 0)
					rpy.lstMatchUser_CardList.Add(friend.Cards[card]);
				else if (slot.byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.SPELL && spell >= 0)
					rpy.lstMatchUser_Spell.Add(friend.Spells[spell]);
				else
					continue;
				rpy.lstDeckSlot.Add(slot);
			}
		}
		else if (madeUp >= 0)
		{
			object[,] p = StandInSocialGuilds.Players;
			int level = (int)p[madeUp, 1];
			int cards = StandInModeData.FriendMatchCards + level / 10;
			for (int i = 0; i <= cards; i++)
			{
				SArenaMatchChar c = MatchChar(i == 0 ? (int)p[madeUp, 2] : StandInModeData.RivalCards[(madeUp + i - 1) % StandInModeData.RivalCards.Length], 10 * level);
				SCard card = new SCard();
				card.lCard_UID = i + 1;
				card.iChar_PID = c.iChar_PID;
				card.iExp = c.iExp;
				card.byEvolution = c.byEvolution;
				card.list_Artifact_PID = new List<int>();
				card.list_Artifact_EnhancePoint = new List<int>();
				card.list_Skill_Level = new List<byte>();
				rpy.lstMatchUser_CardList.Add(card);
				DeckSlot slot = new DeckSlot();
				slot.lUID = card.lCard_UID;
				slot.byDeckSlotType = (byte)Def.EDECKSLOT_TYPE.CARD;
				rpy.lstDeckSlot.Add(slot);
			}
		}
		ModesOf(a).FriendMatchNo = req.lFriendUserNo;
		s.BattleMode = (byte)Def.EGAME_MODE_TYPE.FRIEND_MATCH;
		s.BattleStage = 0;
		rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
	}

	// A win gives the roulette's battle points (up to the client's cap); both results are counted. The reply
	// carries the points held now (the client shows what they grew by).
	private void FriendArenaFinish(Session s, Req_Friend_Arena_Finish req, ref Rpy_Friend_Arena_Finish rpy)
	{
		StandInAccount a = s.Account;
		StandInModeState m = ModesOf(a);
		if (s.BattleMode != (byte)Def.EGAME_MODE_TYPE.FRIEND_MATCH || m.FriendMatchNo == 0)
		{
			rpy.byRet = 0;
			return;
		}
		if (req.byGamemodeResult == (byte)Def.EGAME_MODE_RESULT.SUCCESS)
		{
			m.FriendMatchWins++;
			a.Shell.RouletteBattlePoint = Math.Min(Info_User.ROULETTE_BATTLE_BONUS_POINT_MAX, a.Shell.RouletteBattlePoint + StandInModeData.FriendMatchBattlePoint);
		}
		else
		{
			m.FriendMatchLosses++;
		}
		m.FriendMatchNo = 0;
		s.BattleMode = 0;
		rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
		rpy.byGamemodeResult = req.byGamemodeResult;
		rpy.iBattlePoint = a.Shell.RouletteBattlePoint;
	}
}
