// Stand-in for the game server (GS), the explore farms: the farms digging (one a slot, kept on the account), a
// farm started with a deck on a free slot the player's VIP grade opens, and its reward (gold, user exp or stamina,
// by the hour) once its time is over.
using System;
using System.Collections.Generic;
using SRNet;

// The stand-in's own data of the explore farms.
public static class StandInExploreData
{
	// Slots open by VIP grade (VIP_Table iMax_Cave_Cnt, written by ProgressTables).
	public static readonly int[] CavesByGrade = { 3, 4, 5 };
	// What a farm digs an hour, by type (EFARM_TYPE: gold, user exp, stamina), and the PID it is given as.
	public static readonly int[] PerHour = { 600, 60, 6 };
	public static readonly int[] RewardPIDs = { (int)Def.ENONE_ITEM_PID.GOLD, (int)Def.ENONE_ITEM_PID.USER_EXP, (int)Def.ENONE_ITEM_PID.STAMINA };
}

internal partial class StandInGameServer
{
	partial void RegisterExplore()
	{
		On<Req_Explore_My_Farm_State, Rpy_Explore_My_Farm_State>("P_Req_Explore_My_Farm_State", ExploreMyFarmState);
		On<Req_Explore_Farm_Start, Rpy_Explore_Farm_Start>("P_Req_Explore_Farm_Start", ExploreFarmStart);
		On<Req_Explore_Farm_Reward, Rpy_Explore_Farm_Reward>("P_Req_Explore_Farm_Reward", ExploreFarmReward);
	}

	private static int FarmIndex(StandInAccount a, int slot)
	{
		return a.Farms.FindIndex(f => f.bySlotNum == slot);
	}

	private void ExploreMyFarmState(Session s, Req_Explore_My_Farm_State req, ref Rpy_Explore_My_Farm_State rpy)
	{
		rpy.lstFarmUser = new List<SFarmUser>(s.Account.Farms);
	}

	// The deck type names the slot (Def.EDECK_TYPE.EXPLORE_FARM_1 + slot); the slot must be open and free (or the
	// farm on it changed: byRegType 1), the deck hold a card, the type and time be known ones.
	private void ExploreFarmStart(Session s, Req_Explore_Farm_Start req, ref Rpy_Explore_Farm_Start rpy)
	{
		StandInAccount a = s.Account;
		int slot = req.byDeckType - (int)Def.EDECK_TYPE.EXPLORE_FARM_1;
		int grade = Math.Min(VipGrade(a), StandInExploreData.CavesByGrade.Length - 1);
		int hours = req.byExplore_FarmTime;
		int index = FarmIndex(a, slot);
		if (slot < 0 || slot >= StandInExploreData.CavesByGrade[grade] || (index >= 0 && req.byRegType == 0))
		{
			rpy.byRet = (byte)RESULT_EXPLORE_FARM.FARM_SLOT;
			return;
		}
		if (req.byExplore_FarmType >= StandInExploreData.PerHour.Length || Array.IndexOf(new[] { 1, 3, 10 }, hours) < 0
			|| req.lstDeckSlot == null || req.lstDeckSlot.Count == 0)
		{
			rpy.byRet = (byte)RESULT_EXPLORE_FARM.FAIL;
			return;
		}

		SFarmUser farm = new SFarmUser();
		farm.lExploreUID = a.NextUID();
		farm.bySlotNum = (byte)slot;
		farm.lUser_UID = a.UserNo;
		farm.strName = a.NickName;
		farm.iExp = a.Exp;
		farm.iCharIconPID = a.CharIconPID;
		farm.byExplore_FarmType = req.byExplore_FarmType;
		farm.byExplore_FarmTime = req.byExplore_FarmTime;
		farm.iFarmEndTime = (int)(StandInServers.Now() + hours * 3600L);
		farm.iValuePerHour = StandInExploreData.PerHour[req.byExplore_FarmType];
		farm.iValue = farm.iValuePerHour * hours;
		farm.lstFarmMatchChar = new List<SFarmChar>();
		foreach (DeckSlot d in req.lstDeckSlot)
		{
			int i = a.CardIndex(d.lUID);
			if (i < 0)
				continue;
			SCard card = a.Cards[i];
			farm.lstFarmMatchChar.Add(new SFarmChar { byDeckType = req.byDeckType, iChar_PID = card.iChar_PID, iExp = card.iExp, byEvolution = card.byEvolution, byEnhance = card.byEnhance });
		}
		if (index >= 0)
			a.Farms[index] = farm;
		else
			a.Farms.Add(farm);
		a.Decks[req.byDeckType] = new List<DeckSlot>(req.lstDeckSlot);
		rpy.lRegExploreUID = farm.lExploreUID;
	}

	// A farm whose time is over gives what it dug and frees its slot and deck.
	private void ExploreFarmReward(Session s, Req_Explore_Farm_Reward req, ref Rpy_Explore_Farm_Reward rpy)
	{
		StandInAccount a = s.Account;
		int index = FarmIndex(a, req.byExplore_SlotNum);
		if (index < 0 || a.Farms[index].iFarmEndTime > StandInServers.Now())
		{
			rpy.byRet = (byte)RESULT_EXPLORE_FARM.FAIL;
			return;
		}
		SFarmUser farm = a.Farms[index];
		a.Farms.RemoveAt(index);
		a.Decks.Remove((byte)((int)Def.EDECK_TYPE.EXPLORE_FARM_1 + farm.bySlotNum));
		int pid = StandInExploreData.RewardPIDs[farm.byExplore_FarmType];
		a.AddCurrency(pid, farm.iValue);
		rpy.lstReward_Item = new List<SItem> { new SItem { iPID = pid, iQty = farm.iValue } };
	}
}
