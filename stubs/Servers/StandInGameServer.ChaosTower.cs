// Stand-in for the game server (GS), the chaos tower: the floors a user has cleared (kept on the account and sent
// with the login), the tries of a day, a floor's battle (open up to the floor after the highest cleared one; the
// Goblin Chief commands monster cards picked at random; the floor's reward box planned as its drops) and its
// result (a win records the floor, so the next one opens, and gives the drops). No boss event and no monthly
// reward boxes are run.
using System;
using System.Collections.Generic;
using SRNet;

// What the stand-in keeps of one account's chaos tower (saved with the account).
public class StandInChaosTowerState
{
	// The highest floor cleared (0: none), the tries left today and the day they were counted for (days since 1970,
	// local time).
	public int ClearFloor;
	public int Tries = StandInChaosTowerData.Tries;
	public long Day;
	// The drops planned for the floor's battle under way.
	public List<SReward_Item> Drops = new List<SReward_Item>();
}

// The stand-in's own data of the chaos tower (the values of Map/Stage_Table, Reward_Box_Table and VIP_Table that
// tools/TableWriter/ChaosTowerTables.cs writes).
public static class StandInChaosTowerData
{
	public static int Floors = 15;
	public static int Tries = 3;
	// The commander of every floor and the monster cards it may bring.
	public static int Commander = 590;
	public static int[] Monsters = { 501, 502, 503 };
	// Floors 1..LowerFloors drop a chaos shard, the others an enhance stone: one, at this chance.
	public static int LowerFloors = 5;
	public static int LowerDropPID = 4101;
	public static int UpperDropPID = 5001;
	public static float DropChance = 1f;

	// The monster cards the commander brings on a floor (Master_ChaosTowerMonster.iCardCount).
	public static int CardCount(int floor)
	{
		return 1 + floor / 5;
	}
}

internal partial class StandInGameServer
{
	private readonly Random m_towerRandom = new Random();

	partial void RegisterChaosTower()
	{
		On<Req_ChaosTower_Info, Rpy_ChaosTower_Info>("P_Req_ChaosTower_Info", TowerInfo);
		On<Req_ChaosTower_Start, Rpy_ChaosTower_Start>("P_Req_ChaosTower_Start", TowerStart);
		On<Req_ChaosTower_Finish, Rpy_ChaosTower_Finish>("P_Req_ChaosTower_Finish", TowerFinish);
	}

	// The account's tower, its tries given back on a new day.
	private static StandInChaosTowerState TowerOf(StandInAccount a)
	{
		if (a.Tower == null)
			a.Tower = new StandInChaosTowerState();
		StandInChaosTowerState t = a.Tower;
		if (t.Day != ModesToday())
		{
			t.Day = ModesToday();
			t.Tries = StandInChaosTowerData.Tries;
		}
		return t;
	}

	private void TowerInfo(Session s, Req_ChaosTower_Info req, ref Rpy_ChaosTower_Info rpy)
	{
		StandInChaosTowerState t = TowerOf(s.Account);
		rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
		rpy.byTryCnt = (byte)t.Tries;
		rpy.iLastClear_StagePID = t.ClearFloor;
		rpy.lst_MonthRewardInfo = new List<SChaosTower_Month_RewardInfo>();
	}

	// A floor up to the one after the highest cleared, with a try left: spends the try, keeps the deck, picks the
	// commander's cards and plans the floor's drops.
	private void TowerStart(Session s, Req_ChaosTower_Start req, ref Rpy_ChaosTower_Start rpy)
	{
		StandInChaosTowerState t = TowerOf(s.Account);
		int floor = req.iStage_PID;
		if (floor < 1 || floor > StandInChaosTowerData.Floors || floor > t.ClearFloor + 1)
		{
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_CHAOSTOWER_UNAVAILABLE_AREA;
			return;
		}
		if (t.Tries <= 0)
		{
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_NOT_CHARGE_STAMINA;
			return;
		}
		t.Tries--;
		s.BattleMode = (byte)Def.EGAME_MODE_TYPE.CHAOS_TOWER;
		s.BattleStage = floor;
		s.BattleDeck = new List<DeckSlot>(req.lstDeckSlot ?? new List<DeckSlot>());
		s.Account.Decks[req.byDeckType] = new List<DeckSlot>(s.BattleDeck);

		rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
		rpy.iStage_PID = floor;
		rpy.lst_RandMonsterPID = new List<int> { StandInChaosTowerData.Commander };
		int[] monsters = StandInChaosTowerData.Monsters;
		for (int i = 0; i < StandInChaosTowerData.CardCount(floor); i++)
			rpy.lst_RandMonsterPID.Add(monsters[m_towerRandom.Next(monsters.Length)]);
		rpy.lst_MyGuildBattleBuff = new List<SGuild_Buff>();

		int drop = floor <= StandInChaosTowerData.LowerFloors ? StandInChaosTowerData.LowerDropPID : StandInChaosTowerData.UpperDropPID;
		t.Drops = new List<SReward_Item>();
		if (m_towerRandom.NextDouble() < StandInChaosTowerData.DropChance)
			t.Drops.Add(new SReward_Item { iItem_PID = drop, iItem_Qty = 1 });
		rpy.listDrop_Item = new List<SDrop_Item> { new SDrop_Item { iStep_PID = floor, bySlot = 0, listReward_Item = new List<SReward_Item>(t.Drops) } };
	}

	// The result of the floor started: a win records the floor (the next one opens) and gives the planned drops.
	private void TowerFinish(Session s, Req_ChaosTower_Finish req, ref Rpy_ChaosTower_Finish rpy)
	{
		StandInAccount a = s.Account;
		StandInChaosTowerState t = TowerOf(a);
		if (s.BattleMode != (byte)Def.EGAME_MODE_TYPE.CHAOS_TOWER || req.iStage_PID != s.BattleStage)
		{
			rpy.byRet = (byte)NET_ERROR_CODE.NEC_CHAOSTOWER_INVALID_ROOM_RECORD;
			return;
		}
		rpy.listReward = new List<SItem>();
		if (req.byGamemodeResult == (byte)Def.EGAME_MODE_RESULT.SUCCESS)
		{
			t.ClearFloor = Math.Max(t.ClearFloor, req.iStage_PID);
			foreach (SReward_Item drop in t.Drops)
				rpy.listReward.Add(a.AddItem(drop.iItem_PID, drop.iItem_Qty));
		}
		t.Drops.Clear();
		s.BattleDeck.Clear();
		s.BattleMode = 0;

		rpy.byRet = (byte)NET_ERROR_CODE.NEC_SUCCESS;
		rpy.byGamemodeResult = req.byGamemodeResult;
		rpy.byTryCnt = (byte)t.Tries;
		rpy.iLastClear_StagePID = t.ClearFloor;
		rpy.lstEventReward = new List<SItem>();
	}
}
