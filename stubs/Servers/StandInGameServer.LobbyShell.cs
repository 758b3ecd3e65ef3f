// Stand-in for the game server (GS), the lobby shell's part: missions (achievements and daily), the quest line,
// monthly and newcomer attendance, events with step rewards, the roulette and the profile icon; the alarm bits of
// every reply header (red dots) and what the server pushes on its own (mission toasts, quest progress).
// The missions, quests, events and gifts here are the rows of the client's tables (tools/TableWriter
// ProgressTables.cs, TextTables.cs): the stand-in keeps its own copy of what it must count and grant.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Nettention.Proud;
using SRNet;

// The lobby shell's part of an account (StandInAccount.Shell): missions claimed (achievements; daily ones by day),
// claims ever and the ones announced, the day's clear count at its start, attendance (days claimed and the last day;
// days as StandInGameServer.Today() counts them), login days, event steps claimed (event UID * 100 + step), roulette
// plays and points, and the profile's frame and unlocked icons.
public class StandInLobbyShellState
{
	public HashSet<int> MissionsClaimed = new HashSet<int>();
	public Dictionary<int, long> DailyClaimed = new Dictionary<int, long>();
	public int MissionClaims;
	public HashSet<long> MissionsAnnounced = new HashSet<long>();
	public long ClearsDay = -1;
	public int ClearsBase;
	public int AttendCount;
	public long AttendDay = -1;
	public int NewbieDays;
	public long NewbieDay = -1;
	public HashSet<long> LoginDays = new HashSet<long>();
	public HashSet<long> EventStepsClaimed = new HashSet<long>();
	public int RouletteCount = Info_User.ROULETTE_TIME_BONUS_COUNT_MAX;
	public long RouletteRefillAt;
	public int RouletteBattlePoint;
	public int FrameIconPID;
	public List<int> UniqueIcons = new List<int>();
	public List<int> FrameIcons = new List<int>();
}

internal partial class StandInGameServer
{
	// ---- the server's data ----

	// What a mission or quest mission counts.
	private enum Counter
	{
		Cards,              // unit and summoner cards owned
		StagesCleared,      // normal campaign stages cleared
		ClearsToday,        // campaign clears today
		CheckIn,            // monthly attendance claimed today (1)
		TimeWindow,         // a reset-TIME mission: claimable between the hours X and N
		MissionClaims,      // missions claimed ever
		Stage,              // normal campaign stage X cleared (1)
	}

	private sealed class MissionDef
	{
		public int PID, X, N, RewardPID, RewardQty, Next;
		public Info_Mission.EMISSION_TYPE Type;
		public Counter Count;
		public MissionDef(int pid, Info_Mission.EMISSION_TYPE type, Counter count, int x, int n, int rewardPID, int rewardQty, int next)
		{
			PID = pid; Type = type; Count = count; X = x; N = n; RewardPID = rewardPID; RewardQty = rewardQty; Next = next;
		}
		public bool IsDaily { get { return Type == Info_Mission.EMISSION_TYPE.DAY_MISSION; } }
	}

	// Daily missions, then the achievement chains (a chain starts at a PID no other mission names as next).
	private static readonly MissionDef[] s_Missions =
	{
		new MissionDef(1, Info_Mission.EMISSION_TYPE.DAY_MISSION, Counter.ClearsToday, 0, 3, (int)Def.ENONE_ITEM_PID.GOLD, 1000, 0),
		new MissionDef(12, Info_Mission.EMISSION_TYPE.DAY_MISSION, Counter.CheckIn, 0, 1, (int)Def.ENONE_ITEM_PID.DIA, 10, 0),
		new MissionDef(14, Info_Mission.EMISSION_TYPE.DAY_MISSION, Counter.TimeWindow, 12, 14, (int)Def.ENONE_ITEM_PID.STAMINA, 30, 0),
		new MissionDef(1001, Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION, Counter.Cards, 0, 7, (int)Def.ENONE_ITEM_PID.DIA, 50, 1002),
		new MissionDef(1002, Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION, Counter.Cards, 0, 10, (int)Def.ENONE_ITEM_PID.GOLD, 2000, 0),
		new MissionDef(1011, Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION, Counter.StagesCleared, 0, 1, (int)Def.ENONE_ITEM_PID.DIA, 50, 1012),
		new MissionDef(1012, Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION, Counter.StagesCleared, 0, 3, (int)Def.ENONE_ITEM_PID.GOLD, 3000, 0),
	};

	private sealed class QuestDef
	{
		public int PID, Next, X, N;
		public Counter Count;
		public int[,] Rewards;
		public QuestDef(int pid, int next, Counter count, int x, int n, int[,] rewards)
		{
			PID = pid; Next = next; Count = count; X = x; N = n; Rewards = rewards;
		}
	}

	// The quest line: one mission a quest; when it is done the rewards come by mail and the next quest begins.
	private static readonly QuestDef[] s_Quests =
	{
		new QuestDef(1, 2, Counter.MissionClaims, 0, 1, new int[,] { { (int)Def.ENONE_ITEM_PID.GOLD, 500 }, { (int)Def.ENONE_ITEM_PID.DIA, 20 }, { StandInSocialData.HeroChest, 1 } }),
		new QuestDef(2, 3, Counter.Stage, 1, 1, new int[,] { { (int)Def.ENONE_ITEM_PID.GOLD, 1000 }, { (int)Def.ENONE_ITEM_PID.DIA, 30 }, { 1002, 1 } }),
		new QuestDef(3, 0, Counter.Stage, 3, 1, new int[,] { { (int)Def.ENONE_ITEM_PID.GOLD, 2000 }, { (int)Def.ENONE_ITEM_PID.DIA, 50 }, { 2001, 10 } }),
	};

	// Monthly attendance: one reward a day claimed (object type 1 item, 0 card), VIP grade and rate of a doubled day.
	private static readonly int[,] s_MonthRewards =
	{
		{ 1, (int)Def.ENONE_ITEM_PID.DIA, 20 }, { 1, 1001, 2 }, { 1, 1002, 1 }, { 1, (int)Def.ENONE_ITEM_PID.DIA, 30 },
		{ 1, 1001, 3 }, { 1, 2001, 5 }, { 1, (int)Def.ENONE_ITEM_PID.DIA, 50 },
		{ 1, 1001, 2 }, { 1, 1002, 1 }, { 1, (int)Def.ENONE_ITEM_PID.DIA, 20 }, { 1, 1001, 3 },
		{ 1, 1002, 2 }, { 1, 2001, 5 }, { 1, (int)Def.ENONE_ITEM_PID.DIA, 60 },
		{ 1, 1001, 2 }, { 1, 1002, 1 }, { 1, (int)Def.ENONE_ITEM_PID.DIA, 20 }, { 1, 1001, 3 },
		{ 1, 1002, 2 }, { 1, 2001, 5 }, { 1, (int)Def.ENONE_ITEM_PID.DIA, 70 },
		{ 1, 1001, 2 }, { 1, 1002, 1 }, { 1, (int)Def.ENONE_ITEM_PID.DIA, 20 }, { 1, 1001, 3 },
		{ 1, 1002, 2 }, { 1, 2001, 5 }, { 1, (int)Def.ENONE_ITEM_PID.DIA, 100 },
	};

	// Newcomer attendance, days 1 to 7: reward PID, quantity, bonus PID, quantity (all items, object type 1).
	private static readonly int[,] s_NewbieRewards =
	{
		{ (int)Def.ENONE_ITEM_PID.GOLD, 2000, 1001, 1 },
		{ 1002, 2, 0, 0 },
		{ (int)Def.ENONE_ITEM_PID.DIA, 50, 1001, 2 },
		{ 2001, 5, 0, 0 },
		{ (int)Def.ENONE_ITEM_PID.GOLD, 5000, 1002, 1 },
		{ 1001, 5, 0, 0 },
		{ (int)Def.ENONE_ITEM_PID.DIA, 200, 2001, 10 },
	};
	private const int NewbieDayCount = 7;

	// Events: a notice of the campaign's double gold, the 7-day login event (Info_Event.e7DayEvent_*) and the newcomers'
	// login event that the event screen opens on after an attendance reward (UI_Event_Panel.Recv_Event_List: login
	// subtypes 2 and 1); login events have a reward for a number of days logged in: days, item PID, quantity.
	private const long NoticeEventUID = 1, LoginEventUID = 2, NewcomerEventUID = 3;
	private static readonly int[,] s_LoginEventSteps =
	{
		{ 1, (int)Def.ENONE_ITEM_PID.DIA, 30 }, { 2, 1001, 3 }, { 3, (int)Def.ENONE_ITEM_PID.GOLD, 3000 },
		{ 5, 1002, 3 }, { 7, (int)Def.ENONE_ITEM_PID.DIA, 100 },
	};
	private static readonly int[,] s_NewcomerEventSteps =
	{
		{ 2, 1002, 2 }, { 3, 1001, 5 },
	};
	private const long EventLength = 14 * 24 * 3600;

	// Roulette gifts (Gift_Table): PID, item PID, quantity, sent by mail (1) or applied at once (0), weight.
	private static readonly int[,] s_Gifts =
	{
		{ 1, (int)Def.ENONE_ITEM_PID.GOLD, 1000, 1, 30 },
		{ 2, (int)Def.ENONE_ITEM_PID.DIA, 20, 1, 10 },
		{ 3, (int)Def.ENONE_ITEM_PID.USER_EXP, 50, 0, 20 },
		{ 4, 1001, 3, 1, 25 },
		{ 5, 1002, 1, 1, 15 },
	};
	private readonly Random m_rouletteRandom = new Random();

	// What the server knows of a lobby session beyond Session: whether the login chain is over (pushes wait for it)
	// and which completed missions it has announced.
	private sealed class ShellSession
	{
		public bool InLobby;
	}
	private readonly ConditionalWeakTable<Session, ShellSession> m_shell = new ConditionalWeakTable<Session, ShellSession>();

	partial void RegisterLobbyShell()
	{
		On<Req_MissionList, Rpy_MissionList>("P_Req_MissionList", MissionList);
		On<Req_MissionComplete, Rpy_MissionComplete>("P_Req_MissionComplete", MissionComplete);
		On<Req_Quest_Info, Rpy_Quest_Info>("P_Req_Quest_Info", ShellQuestInfo);
		On<Req_Attendance_RewardList, Rpy_Attendance_RewardList>("P_Req_Attendance_RewardList", AttendanceRewardList);
		On<Req_Attendance_Reward_Item, Rpy_Attendance_Reward_Item>("P_Req_Attendance_Reward_Item", AttendanceRewardItem);
		On<Req_New_User_Attendance, Rpy_New_User_Attendance>("P_Req_New_User_Attendance", NewUserAttendance);
		On<Req_Event_List, Rpy_Event_List>("P_Req_Event_List", EventList);
		On<Req_Event_Reward, Rpy_Event_Reward>("P_Req_Event_Reward", EventReward);
		On<Req_Roulette_Gift_Info, Rpy_Roulette_Gift_Info>("P_Req_Roulette_Gift_Info", RouletteGiftInfo);
		On<Req_Roulette_Gift_Play, Rpy_Roulette_Gift_Play>("P_Req_Roulette_Gift_Play", RouletteGiftPlay);
		On<Req_Icon_Change, Rpy_Icon_Change>("P_Req_Icon_Change", IconChange);
	}

	// ---- days and counters ----

	// Days are counted in the server's local time (the daily reset at midnight).
	private static long Today()
	{
		return (long)(DateTime.Now.Date - new DateTime(1970, 1, 1)).TotalDays;
	}

	private static int TotalClears(StandInAccount a)
	{
		int total = 0;
		foreach (Dictionary<int, SStageState> mode in a.ClearedStages.Values)
			foreach (SStageState st in mode.Values)
				total += st.byClear_Count;
		return total;
	}

	private static int CountOf(StandInAccount a, Counter counter, int x)
	{
		switch (counter)
		{
		case Counter.Cards:
			return a.Cards.Count;
		case Counter.StagesCleared:
			return a.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL).Count;
		case Counter.ClearsToday:
			if (a.Shell.ClearsDay != Today())
			{
				a.Shell.ClearsDay = Today();
				a.Shell.ClearsBase = TotalClears(a);
			}
			return TotalClears(a) - a.Shell.ClearsBase;
		case Counter.CheckIn:
			return a.Shell.AttendDay == Today() ? 1 : 0;
		case Counter.MissionClaims:
			return a.Shell.MissionClaims;
		case Counter.Stage:
			return a.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL).ContainsKey(x) ? 1 : 0;
		}
		return 0;
	}

	private static MissionDef FindMission(int pid)
	{
		return Array.Find(s_Missions, m => m.PID == pid);
	}

	// The missions open to the account: every daily one not claimed today, and the first unclaimed one of each chain.
	private static List<MissionDef> ActiveMissions(StandInAccount a)
	{
		List<MissionDef> list = new List<MissionDef>();
		long today = Today();
		foreach (MissionDef m in s_Missions)
		{
			if (m.IsDaily)
			{
				long day;
				if (!a.Shell.DailyClaimed.TryGetValue(m.PID, out day) || day != today)
					list.Add(m);
				continue;
			}
			if (Array.Exists(s_Missions, o => o.Next == m.PID))
				continue;
			MissionDef step = m;
			while (step != null && a.Shell.MissionsClaimed.Contains(step.PID))
				step = step.Next != 0 ? FindMission(step.Next) : null;
			if (step != null)
				list.Add(step);
		}
		return list;
	}

	private static bool IsDone(StandInAccount a, MissionDef m)
	{
		if (m.Count == Counter.TimeWindow)
		{
			int hour = DateTime.Now.Hour;
			return hour >= m.X && hour < m.N;
		}
		return CountOf(a, m.Count, m.X) >= m.N;
	}

	private static Info_Mission.SMission_User MissionState(StandInAccount a, MissionDef m)
	{
		Info_Mission.SMission_User u = new Info_Mission.SMission_User();
		u.iPID = m.PID;
		u.iCurCount = m.Count == Counter.TimeWindow ? 0 : Math.Min(CountOf(a, m.Count, m.X), m.N);
		u.iRequire = m.N;
		u.byState = 1;
		return u;
	}

	// A reward as the replies carry it: a currency with the amount given, an item with its new stack.
	private static SItem Grant(StandInAccount a, int pid, int qty)
	{
		if (a.AddCurrency(pid, qty))
		{
			SItem given = new SItem();
			given.iPID = pid;
			given.iQty = qty;
			given.iDeltaQty = qty;
			return given;
		}
		return a.AddItem(pid, qty);
	}

	// ---- missions ----

	// Every open mission whatever kind was asked: the client replaces its whole list with the reply.
	private void MissionList(Session s, Req_MissionList req, ref Rpy_MissionList rpy)
	{
		rpy.byRet = (byte)SRRmi.FLAG.SUCCESS;
		rpy.lstMissionList = new List<Info_Mission.SMission_User>();
		foreach (MissionDef m in ActiveMissions(s.Account))
			rpy.lstMissionList.Add(MissionState(s.Account, m));
	}

	// Grants an open, completed mission's reward and opens the next one of its chain.
	private void MissionComplete(Session s, Req_MissionComplete req, ref Rpy_MissionComplete rpy)
	{
		StandInAccount a = s.Account;
		MissionDef m = ActiveMissions(a).Find(o => o.PID == req.iPid);
		rpy.iPid = req.iPid;
		rpy.lst_Reward = new List<SItem>();
		rpy.lstNextMission = new List<Info_Mission.SMission_User>();
		if (m == null || !IsDone(a, m))
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_Mission.FAIL;
			return;
		}
		if (m.IsDaily)
			a.Shell.DailyClaimed[m.PID] = Today();
		else
			a.Shell.MissionsClaimed.Add(m.PID);
		a.Shell.MissionClaims++;
		rpy.lst_Reward.Add(Grant(a, m.RewardPID, m.RewardQty));
		rpy.iUserExp = a.Exp;
		rpy.iUserStamina = a.Stamina;
		rpy.iOverlapped_Dia = a.PurchaseDia;
		MissionDef next = m.Next != 0 ? FindMission(m.Next) : null;
		if (next != null)
			rpy.lstNextMission.Add(MissionState(a, next));
		rpy.byRet = (byte)SRRmi.FLAG.SUCCESS;
	}

	// ---- the quest line ----

	private static QuestDef FindQuest(int pid)
	{
		return Array.Find(s_Quests, q => q.PID == pid);
	}

	// Brings the account's quest up to date: counts its mission, and when it is done mails the quest's rewards and
	// moves on to the next one (0 after the last). True when anything changed.
	private static bool AdvanceQuest(StandInAccount a)
	{
		bool changed = false;
		QuestDef q;
		while ((q = FindQuest(a.QuestPID)) != null)
		{
			int count = Math.Min(CountOf(a, q.Count, q.X), q.N);
			if (count != a.QuestCount)
			{
				a.QuestCount = count;
				changed = true;
			}
			if (count < q.N)
				break;
			SMail mail = NewMail(a, "Quest Complete", "The rewards of a finished quest.");
			for (int i = 0; i < q.Rewards.GetLength(0); i++)
				mail.lstAppendItem.Add(new SAppendItem { iAdd_PID = q.Rewards[i, 0], iAdd_Qty = q.Rewards[i, 1] });
			a.Mails.Add(mail);
			a.QuestPID = q.Next;
			a.QuestCount = 0;
			changed = true;
		}
		return changed;
	}

	private static void FillQuestInfo(StandInAccount a, ref Rpy_Quest_Info rpy)
	{
		rpy.iQuestPID = a.QuestPID;
		rpy.iRequireCnt1 = a.QuestCount;
		rpy.byQuestAllComplete = (byte)(a.QuestPID == 0 ? 1 : 0);
	}

	private void ShellQuestInfo(Session s, Req_Quest_Info req, ref Rpy_Quest_Info rpy)
	{
		AdvanceQuest(s.Account);
		FillQuestInfo(s.Account, ref rpy);
	}

	// ---- monthly attendance ----

	private static EATTENDANCE_REWARD AttendState(StandInAccount a)
	{
		if (a.Shell.AttendCount >= s_MonthRewards.GetLength(0))
			return EATTENDANCE_REWARD.ALL_RECV;
		return a.Shell.AttendDay == Today() ? EATTENDANCE_REWARD.YET_NOT_THE_TIME : EATTENDANCE_REWARD.SUCCESS;
	}

	private void AttendanceRewardList(Session s, Req_Attendance_RewardList req, ref Rpy_Attendance_RewardList rpy)
	{
		StandInAccount a = s.Account;
		rpy.byRet = (byte)AttendState(a);
		rpy.byRecv_AttendReward_Count = (byte)a.Shell.AttendCount;
		rpy.lstRewardList = new List<SAttendance_RewardList>();
		for (int i = 0; i < s_MonthRewards.GetLength(0); i++)
		{
			SAttendance_RewardList r = new SAttendance_RewardList();
			r.byObject_type = (byte)s_MonthRewards[i, 0];
			r.iPid = s_MonthRewards[i, 1];
			r.iQty = s_MonthRewards[i, 2];
			rpy.lstRewardList.Add(r);
		}
	}

	// Today's reward, once a day; diamonds come back as the amount given (the client adds it), items as the stack.
	private void AttendanceRewardItem(Session s, Req_Attendance_Reward_Item req, ref Rpy_Attendance_Reward_Item rpy)
	{
		StandInAccount a = s.Account;
		EATTENDANCE_REWARD state = AttendState(a);
		if (state != EATTENDANCE_REWARD.SUCCESS)
		{
			rpy.byRet = (byte)state;
			return;
		}
		int day = a.Shell.AttendCount;
		a.Shell.AttendCount++;
		a.Shell.AttendDay = Today();
		rpy.byRet = (byte)EATTENDANCE_REWARD.SUCCESS;
		rpy.byObjectType = (byte)s_MonthRewards[day, 0];
		rpy.sItem = Grant(a, s_MonthRewards[day, 1], s_MonthRewards[day, 2]);
	}

	// ---- newcomer attendance ----

	private static bool IsNewcomer(StandInAccount a)
	{
		return a.Shell.NewbieDays < NewbieDayCount && StandInServers.Now() - a.CreateTime < NewbieDayCount * 24 * 3600;
	}

	// The next day's reward (and bonus), once a day during the newcomer's first week; the list of all seven days.
	private void NewUserAttendance(Session s, Req_New_User_Attendance req, ref Rpy_New_User_Attendance rpy)
	{
		StandInAccount a = s.Account;
		rpy.sListReward = new SNew_User_Attendance_Reward();
		rpy.sListReward.lstCardList = new List<SCard>();
		rpy.sListReward.lstItemList = new List<SItem>();
		if (a.Shell.NewbieDays >= NewbieDayCount)
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_NEWUSER_ATTENDANCE_ALLCOMPLETE;
		else if (!IsNewcomer(a))
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_INVALID_DATE;
		else if (a.Shell.NewbieDay == Today())
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_NEWUSER_ATTENDANCE_DAY_NOT_PASS;
		else
		{
			int day = a.Shell.NewbieDays;
			a.Shell.NewbieDays++;
			a.Shell.NewbieDay = Today();
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
			rpy.sListReward.byDays = (byte)(day + 1);
			rpy.sListReward.lstItemList.Add(Grant(a, s_NewbieRewards[day, 0], s_NewbieRewards[day, 1]));
			if (s_NewbieRewards[day, 2] > 0)
				rpy.sListReward.lstItemList.Add(Grant(a, s_NewbieRewards[day, 2], s_NewbieRewards[day, 3]));
		}
		rpy.sList_NewUserAttendProduct = new List<SNew_User_Attendance_List>();
		for (int i = 0; i < NewbieDayCount; i++)
		{
			SNew_User_Attendance_List d = new SNew_User_Attendance_List();
			d.byDays = (byte)(i + 1);
			d.byRecv = (byte)(i < a.Shell.NewbieDays ? 1 : 0);
			d.sProduct = new Info.SReward { byObjectType = 1, iPID = s_NewbieRewards[i, 0], iQty = s_NewbieRewards[i, 1] };
			d.sBonusProduct = new Info.SReward { byObjectType = 1, iPID = s_NewbieRewards[i, 2], iQty = s_NewbieRewards[i, 3] };
			rpy.sList_NewUserAttendProduct.Add(d);
		}
	}

	// ---- events ----

	// The events run for two weeks from the account's creation (the stand-in has no calendar of its own).
	private static SEvent MakeEvent(StandInAccount a, long uid, string title, string text, EEVENT_TYPE type, EEVENT_SUBTYPE_ENUM sub1,
		int sub1Value, EEVENT_SUBTYPE_ENUM sub2, int sub2Value, EEVENT_ALARM alarm)
	{
		long now = StandInServers.Now();
		SEvent e = new SEvent();
		e.lUID = uid;
		e.strEventTitle = title;
		e.strEventText = text;
		e.byEventType = (byte)type;
		e.byEventSubTypeEnum1 = (byte)sub1;
		e.iEventSubType1 = sub1Value;
		e.byEventSubTypeEnum2 = (byte)sub2;
		e.iEventSubType2 = sub2Value;
		e.byAlarmType = (byte)alarm;
		e.lEventStartDate = a.CreateTime;
		e.lEventEndDate = a.CreateTime + EventLength;
		e.lEventRemainTime = Math.Max(0, e.lEventEndDate - now);
		e.byState = (byte)(e.lEventRemainTime > 0 ? EEVENT_STATE.EVENT_PROGRESSING : EEVENT_STATE.EVENT_COMPLETE);
		e.lstEventReward = new List<SEvent_Reward>();
		return e;
	}

	private static List<SEvent> Events(StandInAccount a)
	{
		List<SEvent> list = new List<SEvent>();
		list.Add(MakeEvent(a, NoticeEventUID, "Double Gold Week", "Every campaign stage gives double gold while the event lasts.",
			EEVENT_TYPE.CONTENTS_MULTYPLE_EVENT, EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_GAMEMODE_, (int)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL,
			EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_NONEITEM_PID_, (int)Def.ENONE_ITEM_PID.GOLD, EEVENT_ALARM.EGAMEMODE_NORMAL));

		list.Add(LoginEvent(a, MakeEvent(a, LoginEventUID, "7-Day Login Event", "Log in on seven days to collect a reward for each.",
			Info_Event.e7DayEvent_Type, Info_Event.e7DayEvent_SubType_1, (int)Info_Event.e7DayEvent_SubType_1_Value,
			Info_Event.e7DayEvent_SubType_2, (int)Info_Event.e7DayEvent_SubType_2_Value, EEVENT_ALARM.EALARM_NONE), s_LoginEventSteps));
		list.Add(LoginEvent(a, MakeEvent(a, NewcomerEventUID, "Newcomer Login Event", "A welcome gift for your first days.",
			EEVENT_TYPE.LOGIN_EVENT, EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_LOGIN_, (int)EEVENT_SUBTYPE_LOGIN.ELOGIN_DAILY,
			EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_LOGIN2_, (int)EEVENT_SUBTYPE_LOGIN.ELOGIN_ONLY_ONE, EEVENT_ALARM.EALARM_NONE), s_NewcomerEventSteps));
		return list;
	}

	// A login event's steps: reached when the account has logged in on that many days.
	private static SEvent LoginEvent(StandInAccount a, SEvent login, int[,] steps)
	{
		login.iEventUserValue = a.Shell.LoginDays.Count;
		for (int i = 0; i < steps.GetLength(0); i++)
		{
			SEvent_Reward step = new SEvent_Reward();
			step.iSeqNo = i + 1;
			step.iAchiveStatValue = steps[i, 0];
			step.byIsReward = (byte)(a.Shell.EventStepsClaimed.Contains(login.lUID * 100 + step.iSeqNo) ? EEVENT_REWARD.RECEIVED
				: login.iEventUserValue >= step.iAchiveStatValue && login.byState == (byte)EEVENT_STATE.EVENT_PROGRESSING ? EEVENT_REWARD.ALRAM
				: EEVENT_REWARD.NONE);
			step.lstReward_Value = new List<SEvent_Reward_Value>();
			SEvent_Reward_Value v = new SEvent_Reward_Value();
			v.byObj_Type = (byte)SEvent_Reward_Value.EREWARD_TYPE.ITEM;
			v.iPID = steps[i, 1];
			v.iQty = steps[i, 2];
			step.lstReward_Value.Add(v);
			login.lstEventReward.Add(step);
		}
		return login;
	}

	private void EventList(Session s, Req_Event_List req, ref Rpy_Event_List rpy)
	{
		rpy.byRet = (byte)Protocol_Result.SUCCESS;
		rpy.lstEvent = Events(s.Account);
	}

	// A reached step's rewards, once.
	private void EventReward(Session s, Req_Event_Reward req, ref Rpy_Event_Reward rpy)
	{
		StandInAccount a = s.Account;
		SEvent e = Events(a).Find(o => o.lUID == req.lEventUID);
		int index = e.lstEventReward == null ? -1 : e.lstEventReward.FindIndex(o => o.iSeqNo == req.iSeqNo);
		rpy.lstItem = new List<SItem>();
		if (index < 0)
		{
			rpy.byRet = (byte)EN_Network_Result.NotExist_EventInfo;
			return;
		}
		SEvent_Reward step = e.lstEventReward[index];
		if (step.byIsReward != (byte)EEVENT_REWARD.ALRAM)
		{
			rpy.byRet = (byte)EN_Network_Result.Already_Checked_Day;
			return;
		}
		a.Shell.EventStepsClaimed.Add(req.lEventUID * 100 + req.iSeqNo);
		foreach (SEvent_Reward_Value v in step.lstReward_Value)
			rpy.lstItem.Add(Grant(a, v.iPID, v.iQty));
		rpy.byRet = (byte)Protocol_Result.SUCCESS;
	}

	// ---- roulette ----

	// Free plays refill one at a time, every Info_User.ROULETTE_TIME_BONUS_COUNT_REFILL seconds, up to the maximum.
	private static void RefillRoulette(StandInAccount a)
	{
		long now = StandInServers.Now();
		while (a.Shell.RouletteCount < Info_User.ROULETTE_TIME_BONUS_COUNT_MAX && a.Shell.RouletteRefillAt > 0 && a.Shell.RouletteRefillAt <= now)
		{
			a.Shell.RouletteCount++;
			a.Shell.RouletteRefillAt = a.Shell.RouletteCount < Info_User.ROULETTE_TIME_BONUS_COUNT_MAX ? a.Shell.RouletteRefillAt + Info_User.ROULETTE_TIME_BONUS_COUNT_REFILL : 0;
		}
	}

	private void RouletteGiftInfo(Session s, Req_Roulette_Gift_Info req, ref Rpy_Roulette_Gift_Info rpy)
	{
		StandInAccount a = s.Account;
		RefillRoulette(a);
		rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
		rpy.iRoulette_Count = a.Shell.RouletteCount;
		rpy.IRoulette_NextTime = a.Shell.RouletteRefillAt;
		rpy.iBattlePoint = a.Shell.RouletteBattlePoint;
	}

	// A free play or one paid with battle points draws a gift by weight; mail gifts arrive in the mailbox, the others
	// are applied at once.
	private void RouletteGiftPlay(Session s, Req_Roulette_Gift_Play req, ref Rpy_Roulette_Gift_Play rpy)
	{
		StandInAccount a = s.Account;
		RefillRoulette(a);
		rpy.byRoulette_Type = req.byRoulette_Type;
		bool free = req.byRoulette_Type == 0;	// SRNet.EROULETTE_TYPE.ETIME_BONUS (internal to the game)
		if (free ? a.Shell.RouletteCount <= 0 : a.Shell.RouletteBattlePoint < Info_User.ROULETTE_BATTLE_BONUS_POINT_ROULETTE_COST)
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_ROULETTEGIFT_LACK_COIN;
		else
		{
			if (free)
			{
				if (a.Shell.RouletteCount == Info_User.ROULETTE_TIME_BONUS_COUNT_MAX)
					a.Shell.RouletteRefillAt = StandInServers.Now() + Info_User.ROULETTE_TIME_BONUS_COUNT_REFILL;
				a.Shell.RouletteCount--;
			}
			else
				a.Shell.RouletteBattlePoint -= Info_User.ROULETTE_BATTLE_BONUS_POINT_ROULETTE_COST;

			int total = 0;
			for (int i = 0; i < s_Gifts.GetLength(0); i++)
				total += s_Gifts[i, 4];
			int roll = m_rouletteRandom.Next(total), g = 0;
			while (roll >= s_Gifts[g, 4])
				roll -= s_Gifts[g++, 4];
			if (s_Gifts[g, 3] == 1)
			{
				SMail mail = NewMail(a, "Roulette Gift", "Your prize from the roulette.");
				mail.lstAppendItem.Add(new SAppendItem { iAdd_PID = s_Gifts[g, 1], iAdd_Qty = s_Gifts[g, 2] });
				a.Mails.Add(mail);
			}
			else
				Grant(a, s_Gifts[g, 1], s_Gifts[g, 2]);
			rpy.iGiftPID = s_Gifts[g, 0];
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
		}
		rpy.iRoulette_Count = a.Shell.RouletteCount;
		rpy.IRoulette_NextTime = a.Shell.RouletteRefillAt;
		rpy.iBattlePoint = a.Shell.RouletteBattlePoint;
		rpy.iUserExp = a.Exp;
		rpy.iClearTicket = a.ClearTicket;
	}

	private static SMail NewMail(StandInAccount a, string title, string text)
	{
		SMail mail = new SMail();
		mail.lMail_UID = a.NextUID();
		mail.byMailType = (byte)Info_Mail.EMAILTYPE.REWARD;
		mail.strSenderName = StandInData.ChannelName;
		mail.lSec = StandInServers.Now();
		mail.lRemainTime = 7 * 24 * 3600;
		mail.byState = 1;
		mail.strTitle = title;
		mail.strText = text;
		mail.lstAppendItem = new List<SAppendItem>();
		return mail;
	}

	// ---- profile ----

	// A portrait of a card the account owns or a unique icon it unlocked (type 0), or a frame it holds (type 1).
	private void IconChange(Session s, Req_Icon_Change req, ref Rpy_Icon_Change rpy)
	{
		StandInAccount a = s.Account;
		rpy.byIconType = req.byIconType;
		rpy.iPID = req.iPID;
		if (req.byIconType == 0 && (a.Cards.Exists(c => c.iChar_PID == req.iPID) || a.Shell.UniqueIcons.Contains(req.iPID)))
			a.CharIconPID = req.iPID;
		else if (req.byIconType == 1 && a.Shell.FrameIcons.Contains(req.iPID))
			a.Shell.FrameIconPID = req.iPID;
		else
		{
			rpy.byRet = 0;
			return;
		}
		rpy.byRet = 1;
	}

	// ---- every reply ----

	// The red dots of the reply header (bit i-1 for UI_Alarm type i): missions to claim, mail, attendance, events
	// and free roulette plays. The attendance dots, which open the attendance panels on entering the lobby, follow
	// StandInData.AttendanceAlarms.
	private static int AlarmBits(StandInAccount a)
	{
		int bits = 0;
		foreach (MissionDef m in ActiveMissions(a))
			if (IsDone(a, m))
				bits |= Bit(m.IsDaily ? UI_Alarm.EALARM_TPYE.EALARM_DAY_MISSION : UI_Alarm.EALARM_TPYE.EALARM_MISSION);
		if (a.Mails.Count > 0)
			bits |= Bit(UI_Alarm.EALARM_TPYE.EALARM_MAIL);
		if (StandInData.AttendanceAlarms && AttendState(a) == EATTENDANCE_REWARD.SUCCESS)
			bits |= Bit(UI_Alarm.EALARM_TPYE.EALARM_ATTENDANCE);
		if (StandInData.AttendanceAlarms && IsNewcomer(a) && a.Shell.NewbieDay != Today())
			bits |= Bit(UI_Alarm.EALARM_TPYE.EALARM_NEW_USER_ATTENDANCE);
		foreach (SEvent e in Events(a))
			if (e.lstEventReward.Exists(r => r.byIsReward == (byte)EEVENT_REWARD.ALRAM))
				bits |= Bit(UI_Alarm.EALARM_TPYE.EALARM_EVENT);
		RefillRoulette(a);
		if (a.Shell.RouletteCount > 0 || a.Shell.RouletteBattlePoint >= Info_User.ROULETTE_BATTLE_BONUS_POINT_ROULETTE_COST)
			bits |= Bit(UI_Alarm.EALARM_TPYE.EALARM_RUOLETTE);
		return bits;
	}

	private static int Bit(UI_Alarm.EALARM_TPYE type)
	{
		return 1 << ((int)type - 1);
	}

	// Before a reply goes out: the login reply gets the lobby shell's parts of the account (icons, frames, roulette),
	// the login counts a day of the login event, and every header gets the alarm bits.
	partial void LobbyShellReplying(Session s, string name, ref object rpy, _CommonHeader hd)
	{
		StandInAccount a = s.Account;
		if (a == null)
			return;
		if (name == "P_Req_Login" && rpy is Rpy_Login login && login.byRet == (byte)ERROR_LOGIN.REF_ERROR_LOGIN_OK)
		{
			a.Shell.LoginDays.Add(Today());
			RefillRoulette(a);
			login.iCharIcon_PID = a.CharIconPID;
			login.iFrameIcon_PID = a.Shell.FrameIconPID;
			login.list_Unique_Icon = Icons(a.Shell.UniqueIcons);
			login.list_Frame_Icon = Icons(a.Shell.FrameIcons);
			login.iRoulette_Count = a.Shell.RouletteCount;
			login.IRoulette_NextTime = a.Shell.RouletteRefillAt;
			login.iBattlePoint = a.Shell.RouletteBattlePoint;
			ShellOf(s).InLobby = false;
		}
		if (hd != null)
			hd.iAlarm = AlarmBits(a);
	}

	private static List<SIcon> Icons(List<int> pids)
	{
		List<SIcon> list = new List<SIcon>();
		for (int i = 0; i < pids.Count; i++)
			list.Add(new SIcon { byIndex = (byte)i, iPID = pids[i] });
		return list;
	}

	private ShellSession ShellOf(Session s)
	{
		return m_shell.GetValue(s, k => new ShellSession());
	}

	// After a reply: once the login chain is over (its last request is the mission list), progress on the quest is
	// pushed as a quest reply and missions that became claimable are announced (the real-time mission toast).
	partial void LobbyShellReplied(Session s, string name)
	{
		StandInAccount a = s.Account;
		if (a == null)
			return;
		ShellSession shell = ShellOf(s);
		bool changed = AdvanceQuest(a);
		List<int> done = new List<int>();
		foreach (MissionDef m in ActiveMissions(a))
			if (m.Count != Counter.TimeWindow && IsDone(a, m) && a.Shell.MissionsAnnounced.Add(AnnounceKey(m)))
				done.Add(m.PID);
		if (!shell.InLobby)
		{
			// What is done when the lobby is entered is not news.
			if (name == "P_Req_MissionList")
				shell.InLobby = true;
			return;
		}
		if (changed)
		{
			Rpy_Quest_Info quest = new Rpy_Quest_Info();
			FillQuestInfo(a, ref quest);
			m_proxy.P_Rpy_Quest_Info(s.Host, RmiContext.ReliableSend, PushHeader(s), quest);
		}
		if (done.Count > 0)
		{
			Ntf_Mission_Complete_Popup ntf = new Ntf_Mission_Complete_Popup();
			ntf.lst_CompletePID = done;
			m_proxy.P_Ntf_Mission_Complete_Popup(s.Host, RmiContext.ReliableSend, PushHeader(s), ntf);
		}
		m_accounts.Save();
	}

	// A daily mission is announced once a day, an achievement once.
	private static long AnnounceKey(MissionDef m)
	{
		return m.IsDaily ? Today() * 100000 + m.PID : m.PID;
	}

	// A pushed message answers no request (iRmiNo 0).
	private static _CommonHeader PushHeader(Session s)
	{
		_CommonHeader hd = ReplyHeader(null, s);
		hd.iAlarm = AlarmBits(s.Account);
		return hd;
	}
}
