// Stand-in for the game server (GS), the heavenly island: the island it holds open all day, every day a new
// opening (whose first-clear rewards are won again), in the login reply and the island's info (open, island, time
// left, the rewards whose first clear was won this opening, a recommended deck a stage: the cards of the player's
// last win there); a battle start (the island's level, a stage of the island, the difficulty before it cleared, its
// stamina) and finish (a win gives user and card exp, the first clear's diamonds once an opening, the definite
// rewards and one of the probable ones); and the open notice to a signed-in client when a new opening begins.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Nettention.Proud;
using SRNet;

// What the stand-in keeps of one account's heavenly island (saved with the account).
public class StandInIslandState
{
	// The opening (days since 1970, local time) the cleared rewards are of.
	public long Opening;
	// The reward PIDs whose first clear was won this opening.
	public List<int> ClearedRewards = new List<int>();
	// The cards and spells (by PID) of the player's last win, by stage PID.
	public Dictionary<int, List<DeckSlot>> WonDecks = new Dictionary<int, List<DeckSlot>>();
}

// The stand-in's own data of the heavenly island: the island of HeavenlyIsland_Table and, by difficulty (EASY,
// NORMAL, HARD), its stage PIDs (= their reward PIDs), their stamina and rewards (HeavenlyIslandTables).
public static class StandInHeavenlyIslandData
{
	public static int IslandPID = 1;
	public static readonly int[] StagePIDs = { 1, 2, 3 };
	public static readonly int[] Stamina = { 10, 12, 15 };
	public static readonly int[] FirstClearDia = { 100, 200, 300 };
	// Item PID and qty pairs (Item_Table: exp potion 1001, stamina potion 1002, hero card ticket 1003, enhance
	// stone 5001).
	public static readonly int[][] Definite = { new[] { 1001, 2, 5001, 1 }, new[] { 1001, 3, 5001, 2 }, new[] { 1001, 4, 5001, 3 } };
	public static readonly int[] Probable = { 1002, 1, 1003, 1 };
}

internal partial class StandInGameServer
{
	private sealed class IslandSession
	{
		// The opening the client was told of (0: none yet).
		public long Announced;
	}

	private readonly ConditionalWeakTable<Session, IslandSession> m_island = new ConditionalWeakTable<Session, IslandSession>();
	private readonly Random m_islandRandom = new Random();

	partial void RegisterHeavenlyIsland()
	{
		After<Req_Login, Rpy_Login>("P_Req_Login", IslandLogin);
		On<Req_Heavenly_Island_Info, Rpy_Heavenly_Island_Info>("P_Req_Heavenly_Island_Info", IslandInfo);
		On<Req_Heavenly_Island_Start, Rpy_Heavenly_Island_Start>("P_Req_Heavenly_Island_Start", IslandStart);
		On<Req_Heavenly_Island_Finish, Rpy_Heavenly_Island_Finish>("P_Req_Heavenly_Island_Finish", IslandFinish);
	}

	// The account's island state of today's opening (a new opening clears the rewards won).
	private static StandInIslandState IslandOf(StandInAccount a)
	{
		if (a.Island == null)
			a.Island = new StandInIslandState();
		long today = ModesToday();
		if (a.Island.Opening != today)
		{
			a.Island.Opening = today;
			a.Island.ClearedRewards.Clear();
		}
		return a.Island;
	}

	private static int IslandDifficulty(int stagePID)
	{
		return Array.IndexOf(StandInHeavenlyIslandData.StagePIDs, stagePID);
	}

	private void IslandLogin(Session s, Req_Login req, ref Rpy_Login rpy)
	{
		if (rpy.byRet != (byte)ERROR_LOGIN.REF_ERROR_LOGIN_OK || s.Account == null)
			return;
		rpy.byHeavenlyIsland_Open = 1;
		rpy.iHeavenlyIsland_UID = StandInHeavenlyIslandData.IslandPID;
		rpy.lHeavenlyIsland_RemainTime = ModesSecondsToMidnight();
		m_island.GetValue(s, k => new IslandSession()).Announced = ModesToday();
	}

	// All three first clears won: code 9 (the client reads it as a success).
	private void IslandInfo(Session s, Req_Heavenly_Island_Info req, ref Rpy_Heavenly_Island_Info rpy)
	{
		StandInIslandState st = IslandOf(s.Account);
		rpy.byHeavenlyIsland_Open = 1;
		rpy.iHeavenlyIsland_UID = StandInHeavenlyIslandData.IslandPID;
		rpy.lHeavenlyIsland_RemainTime = ModesSecondsToMidnight();
		rpy.lst_Clear_RewardPID = new List<int>(st.ClearedRewards);
		rpy.lst_RecommendDeck = new List<SHeavenlyRecommendDeck>();
		foreach (int pid in StandInHeavenlyIslandData.StagePIDs)
		{
			List<DeckSlot> deck;
			st.WonDecks.TryGetValue(pid, out deck);
			rpy.lst_RecommendDeck.Add(new SHeavenlyRecommendDeck { iStagePID = pid, lst_RecommendDeck = new List<DeckSlot>(deck ?? new List<DeckSlot>()) });
		}
		if (st.ClearedRewards.Count == StandInHeavenlyIslandData.StagePIDs.Length)
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_HEAVENLYISLAND_CLAER_ALL_STAGE;
	}

	private void IslandStart(Session s, Req_Heavenly_Island_Start req, ref Rpy_Heavenly_Island_Start rpy)
	{
		StandInAccount a = s.Account;
		StandInIslandState st = IslandOf(a);
		int d = IslandDifficulty(req.iStage_PID);
		if (d < 0 || UserLevel(a.Exp) < (int)Def.ECONTENTS_NEEDLEVEL.HEAVENLY_ISLAND)
		{
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_INVALID_DATA;
			return;
		}
		if (d > 0 && !st.ClearedRewards.Contains(StandInHeavenlyIslandData.StagePIDs[d - 1]))
		{
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_HEAVENLYISLAND_ENTER_ONLY_CLEARAREA;
			return;
		}
		if (a.Stamina < StandInHeavenlyIslandData.Stamina[d])
		{
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_NOT_CHARGE_STAMINA;
			return;
		}
		a.Stamina -= StandInHeavenlyIslandData.Stamina[d];
		s.BattleMode = (byte)Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND;
		s.BattleStage = req.iStage_PID;
		s.BattleDeck = new List<DeckSlot>(req.lstDeckSlot ?? new List<DeckSlot>());
		a.Decks[req.byDeckType] = new List<DeckSlot>(s.BattleDeck);
		rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
		rpy.lst_MyGuildBattleBuff = new List<SGuild_Buff>();
	}

	// Only the battle the start let in is finished; a loss or a give-up gives nothing.
	private void IslandFinish(Session s, Req_Heavenly_Island_Finish req, ref Rpy_Heavenly_Island_Finish rpy)
	{
		StandInAccount a = s.Account;
		StandInIslandState st = IslandOf(a);
		int d = IslandDifficulty(req.iStage_PID);
		if (s.BattleMode != (byte)Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND || s.BattleStage != req.iStage_PID || d < 0)
		{
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_HEAVENLYISLAND_INVALID_ROOM_RECORD;
			return;
		}
		int reward = StandInHeavenlyIslandData.StagePIDs[d];
		rpy.iHeavenlyIsland_RewardPID = reward;
		rpy.listItem = new List<SItem>();
		if (req.byGamemodeResult == (byte)Def.EGAME_MODE_RESULT.SUCCESS)
		{
			a.Exp += StandInData.StageClearUserExp;
			rpy.iAddCardExp = GiveDeckCardExp(s);
			if (!st.ClearedRewards.Contains(reward))
			{
				st.ClearedRewards.Add(reward);
				a.Dia += StandInHeavenlyIslandData.FirstClearDia[d];
				rpy.iFirstRewardDia = StandInHeavenlyIslandData.FirstClearDia[d];
			}
			int[] definite = StandInHeavenlyIslandData.Definite[d];
			for (int i = 0; i + 1 < definite.Length; i += 2)
				rpy.listItem.Add(a.AddItem(definite[i], definite[i + 1]));
			int[] probable = StandInHeavenlyIslandData.Probable;
			int pick = 2 * m_islandRandom.Next(probable.Length / 2);
			rpy.listItem.Add(a.AddItem(probable[pick], probable[pick + 1]));
			st.WonDecks[req.iStage_PID] = RecommendedDeck(a, s.BattleDeck);
		}
		rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
		rpy.iUserDia = a.Dia;
		s.BattleDeck.Clear();
		s.BattleMode = 0;
	}

	// A recommended deck names its cards and spells by PID (in lUID), as UI_RecommendDeck_Icon reads it.
	private static List<DeckSlot> RecommendedDeck(StandInAccount a, List<DeckSlot> deck)
	{
		List<DeckSlot> list = new List<DeckSlot>();
		foreach (DeckSlot slot in deck)
		{
			long pid = 0;
			if (slot.byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.CARD && a.CardIndex(slot.lUID) >= 0)
				pid = a.Cards[a.CardIndex(slot.lUID)].iChar_PID;
			else if (slot.byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.SPELL)
				pid = a.Spells.Find(sp => sp.lSpell_UID == slot.lUID).iSpell_PID;
			if (pid > 0)
				list.Add(new DeckSlot { lUID = pid, byDeckSlotType = slot.byDeckSlotType });
		}
		return list;
	}

	// After a reply to a signed-in client: a new opening since the one it was told of is announced.
	partial void HeavenlyIslandReplied(Session s, string name)
	{
		IslandSession island;
		long today = ModesToday();
		if (s.Account == null || !m_island.TryGetValue(s, out island) || island.Announced == today)
			return;
		island.Announced = today;
		Ntf_Event_Heavenly_Island_Open ntf = new Ntf_Event_Heavenly_Island_Open();
		ntf.iHeavenly_Island_UID = StandInHeavenlyIslandData.IslandPID;
		ntf.lOpen_RemainTime = ModesSecondsToMidnight();
		m_proxy.P_Ntf_Event_Heavenly_Island_Open(s.Host, RmiContext.ReliableSend, PushHeader(s), ntf);
	}
}
