// Progress tables: reward boxes, shop, missions, spells, guild, VIP, quests, deck slots, roulette gifts and summon
// training rewards. The tables the path reads get a few rows; the others are written empty, a valid table that
// their Data_Init loads. The spell PIDs are the stand-in servers' (StandInData.StartSpellPIDs).
using System.Collections.Generic;

public static class ProgressTables
{
	// Reward boxes (Reward_Box_Table) the stages name: what the three stages of chapter 1 drop, and the first clear's.
	public const int BOX_STAGE = 1, BOX_FIRST_CLEAR = 2, BOX_STAGE_2 = 3, BOX_STAGE_3 = 4;
	// Spells of a new user.
	public const int SPELL_FLAME_BURST = 1, SPELL_FROST_SHARD = 2;

	static Info_Reward.SItemBox Drop(int itemPID, float chance, int count)
	{
		return new Info_Reward.SItemBox { iPID = itemPID, fPer = chance, iCount = count };
	}

	static Info.SReward_Item Reward(int pid, int qty)
	{
		return new Info.SReward_Item(pid, qty);
	}

	// A mission: kind, reset (normal, daily or a time window), what it needs (its text names the count: X and N are the
	// window's hours for a time mission), its reward and the next mission of its chain. The stand-in game server
	// (StandInGameServer.LobbyShell.cs) counts and grants the same missions.
	static Info_Mission.Master_Mission Mission(int pid, Info_Mission.EMISSION_TYPE type, Info_Mission.EMISSION_RESET reset, string name,
		string desc, int requireX, int requireN, Info.SReward_Item reward, int next = 0)
	{
		return Tables.Row<Info_Mission.Master_Mission>(new
		{
			iPID = pid,
			strName = StringTables.Text("MissionName_" + pid, name),
			strDesc = StringTables.Text("MissionDesc_" + pid, desc),
			byMissionType = (byte)type,
			iRequire_X = requireX,
			iRequire_N = requireN,
			byResetType = (byte)reset,
			byRequire_User_Level = (byte)1,
			Next_Mission1_PID = next,
			fRewardExp_20lvLessPer = -1f,
			lstReward_Item = new List<Info.SReward_Item> { reward },
		});
	}

	static Info_Quest.CQuestData Quest(int pid, int next, string name, string mission, int needValue, Info_Quest.EQUEST_MISSION_LOCATION location,
		params int[] rewards)
	{
		Info_Quest.CQuestData q = new Info_Quest.CQuestData
		{
			iQuestPID = pid, iNextQuestPID = next, iNeedLevel = 1,
			strQuestName = StringTables.Text("QuestName_" + pid, name),
			lstQuestMission = new List<Info_Quest.CQuest_Mission>
			{
				new Info_Quest.CQuest_Mission(pid, needValue, StringTables.Text("QuestMission_" + pid, mission), 0, (byte)location),
			},
			lstReward = new List<Info_Quest.SQuest_Reward>(),
		};
		for (int i = 0; i + 1 < rewards.Length; i += 2)
			q.lstReward.Add(new Info_Quest.SQuest_Reward { iPID = rewards[i], iQty = rewards[i + 1] });
		return q;
	}

	static Info_Roulette.RouletteGift_Master Gift(int pid, int itemPID, string icon, int qty, Info_Roulette.E_REWARD_RECV_TYPE recv)
	{
		return Tables.Row<Info_Roulette.RouletteGift_Master>(new { iPID = pid, iItemPID = itemPID, strIconName = icon, recvType = recv, iRewardQty = qty });
	}

	static Info_Spell.Master_Spell Spell(int pid, string name, string spirit, Def.E_ATTRIBUTE attr, int cost, int skillPID)
	{
		return Tables.Row<Info_Spell.Master_Spell>(new
		{
			iPID = pid,
			strSpellName = StringTables.Text("SpellName_" + pid, name),
			strSpiritName = StringTables.Text("SpiritName_" + pid, spirit),
			strSpiritIcon = "icon_spirit_" + pid,
			strSpiritImage = "spirit_" + pid,
			strSpellIcon = "icon_spell_" + pid,
			strSkillCutEffectName = string.Empty,
			eAttribute = attr,
			iUseCost = cost,
			bUserSpell = true,
			iNeedSummonerPID = CharTables.SUMMONER_ALDRIC,
			eNeedSummonGrade = Info_Spell.ESUMMON_GRADE.LIGHT,
			iNeedLevel = 1,
			EvolutionSkillPIDs = new[] { skillPID },
			EvolutionCosts = new Info_Spell.SpellEvolutionCost[0],
			EnhanceValues = new[] { 0f, 0.05f, 0.1f },
		});
	}

	// A VIP grade: its diamonds, limits, whether it sweeps ten times at once, and the four slots of its daily rewards
	// (PID, quantity; PID 0 leaves a slot empty; UI_BMShop_Benefit shows all four).
	static Info_VIP.Master_VIP Vip(int needDia, int staminaBuys, int skillPointBuys, int maxSkillPoint, int caves, bool sweep10, params int[] rewards)
	{
		List<Info_VIP.Master_VIP.SVIP_Reward> lstReward = new List<Info_VIP.Master_VIP.SVIP_Reward>();
		for (int i = 0; i < 4; i++)
		{
			bool set = 2 * i + 1 < rewards.Length;
			lstReward.Add(new Info_VIP.Master_VIP.SVIP_Reward { iPID = set ? rewards[2 * i] : 0, iQty = set ? rewards[2 * i + 1] : 0 });
		}
		return Tables.Row<Info_VIP.Master_VIP>(new
		{
			iNeed_Dia = needDia,
			iMaxCnt_Buy_Stamina = staminaBuys,
			iMaxCnt_Reset_Hero_Try = 1,
			iMaxCnt_Buy_SkillPoint = skillPointBuys,
			iMaxCnt_Reset_Arena_Try = 1,
			iMax_SkillPoint = maxSkillPoint,
			iMax_Cave_Cnt = caves,
			iClearTicket_DailyCnt = 5,
			bTF_Use_Clearticket = true,
			bTF_Use_Clearticket_10 = sweep10,
			lstReward,
		});
	}

	static Info_Deck.Master_DeckSlot DeckSlot(int openLevel, Info_Deck.Master_DeckSlot.E_FUNC func, int funcValue)
	{
		return Tables.Row<Info_Deck.Master_DeckSlot>(new { iOpenUserLevel = openLevel, iStartCost = 5, iMaxCost = 10, eFunc = func, iFuncValue = funcValue });
	}

	public static void Write()
	{
		int gold = (int)Def.ENONE_ITEM_PID.GOLD, dia = (int)Def.ENONE_ITEM_PID.DIA;

		// What a stage may drop (chance 0..1), and what its first clear gives. The artifacts of the first enhance step,
		// the steel fragment and the enhance stone each drop in a stage, which their "where to find" lists
		// (Master_Item.TryGetAppearStagePIDs).
		Tables.Save("Reward_Box_Table", new Dictionary<int, Info_Reward.SRewardBox>
		{
			{ BOX_STAGE, new Info_Reward.SRewardBox { iBoxPID = BOX_STAGE, iPerType = 0, sListItemBox = new List<Info_Reward.SItemBox>
				{ Drop(ItemTables.EXP_POTION, 0.3f, 1), Drop(ItemTables.SQUIRE_STONE, 0.5f, 2), Drop(ItemTables.IRON_SWORD, 0.1f, 1),
					Drop(ItemTables.LEATHER_ARMOR, 0.1f, 1) } } },
			{ BOX_STAGE_2, new Info_Reward.SRewardBox { iBoxPID = BOX_STAGE_2, iPerType = 0, sListItemBox = new List<Info_Reward.SItemBox>
				{ Drop(ItemTables.EXP_POTION, 0.3f, 1), Drop(ItemTables.WOODEN_SHIELD, 0.1f, 1), Drop(ItemTables.BRONZE_RING, 0.1f, 1),
					Drop(ItemTables.STEEL_FRAGMENT, 0.3f, 1) } } },
			{ BOX_STAGE_3, new Info_Reward.SRewardBox { iBoxPID = BOX_STAGE_3, iPerType = 0, sListItemBox = new List<Info_Reward.SItemBox>
				{ Drop(ItemTables.CLOTH_BOOTS, 0.1f, 1), Drop(ItemTables.OLD_AMULET, 0.1f, 1), Drop(ItemTables.STEEL_FRAGMENT, 0.3f, 1),
					Drop(ItemTables.ENHANCE_STONE, 0.3f, 1) } } },
			{ BOX_FIRST_CLEAR, new Info_Reward.SRewardBox { iBoxPID = BOX_FIRST_CLEAR, iPerType = 0, sListItemBox = new List<Info_Reward.SItemBox>
				{ Drop(ItemTables.STAMINA_POTION, 1f, 1) } } },
		});
		Tables.Save("ArenaReward_Table", ModeTables.ArenaRewards());

		// Shop: the real-money products (EconomySocialTables) and no rate-up events.
		Tables.Save("Taiwan/Market_Cash_Table", EconomySocialTables.CashProducts());
		Tables.Save("Probability_Event_Table", new Dictionary<byte, Info_Market.BMMarket_EventData>());

		// Missions by kind, then PID (PIDs unique over all kinds). Daily missions: their PIDs pick the screen their
		// button moves to (UI_Mission_ListItem: 1 the campaign; 12 and 14 have no button). Achievements: chains by
		// Next_Mission1_PID. Chapter missions: none.
		const Info_Mission.EMISSION_RESET NORMAL = Info_Mission.EMISSION_RESET.NORMAL, DAILY = Info_Mission.EMISSION_RESET.DAILY,
			TIME = Info_Mission.EMISSION_RESET.TIME;
		const Info_Mission.EMISSION_TYPE ACHIEVE = Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION, DAY = Info_Mission.EMISSION_TYPE.DAY_MISSION;
		int stamina = (int)Def.ENONE_ITEM_PID.STAMINA;
		Tables.Save("Taiwan/Mission_Table", new Dictionary<Info_Mission.EMISSION_TYPE, Dictionary<int, Info_Mission.Master_Mission>>
		{
			{ ACHIEVE, Tables.Dic(m => m.iPID,
				Mission(1001, ACHIEVE, NORMAL, "Gather Your Party", "Own 7 cards.", 0, 7, Reward(dia, 50), 1002),
				Mission(1002, ACHIEVE, NORMAL, "A Growing Army", "Own 10 cards.", 0, 10, Reward(gold, 2000)),
				Mission(1011, ACHIEVE, NORMAL, "First Victory", "Clear a stage of the campaign.", 0, 1, Reward(dia, 50), 1012),
				Mission(1012, ACHIEVE, NORMAL, "Campaigner", "Clear 3 stages of the campaign.", 0, 3, Reward(gold, 3000))) },
			{ DAY, Tables.Dic(m => m.iPID,
				Mission(1, DAY, DAILY, "Daily Battles", "Clear 3 campaign stages today.", 0, 3, Reward(gold, 1000)),
				Mission(12, DAY, DAILY, "Daily Check-In", "Claim today's attendance reward.", 0, 1, Reward(dia, 10)),
				Mission(14, DAY, TIME, "Lunch Break", "Collect stamina between 12:00 and 14:00.", 12, 14, Reward(stamina, 30))) },
			{ Info_Mission.EMISSION_TYPE.CLEAR_CHAPTER, new Dictionary<int, Info_Mission.Master_Mission>() },
		});

		// Spells: the two a new user owns, each with the skill of its first evolution.
		Tables.Save("Spell_Table", Tables.Dic(s => s.iPID,
			Spell(SPELL_FLAME_BURST, "Flame Burst", "Salamander", Def.E_ATTRIBUTE.FIRE, 4, SkillTables.FLAME_BURST),
			Spell(SPELL_FROST_SHARD, "Frost Shard", "Undine", Def.E_ATTRIBUTE.WATER, 5, SkillTables.FROST_SHARD)));

		// Summoner classes by training experience, in ascending order.
		Dictionary<int, Info_Spell.Master_SummonExp> summonExp = new Dictionary<int, Info_Spell.Master_SummonExp>();
		int[] startExp = { 0, 100, 250, 450, 700 };
		for (int i = 0; i < startExp.Length; i++)
		{
			int end = i + 1 < startExp.Length ? startExp[i + 1] - 1 : 999;
			summonExp.Add(i + 1, Tables.Row<Info_Spell.Master_SummonExp>(new
			{
				iNum = i + 1,
				eSummonGrade = (Info_Spell.ESUMMON_GRADE)(i < 4 ? i : 3),
				iSumLevel = i + 1,
				iSummonExp = end + 1 - startExp[i],
				iStartExp = startExp[i],
				iEndExp = end,
				iCom_StartExp = startExp[i],
				iCom_EndExp = end,
				iGoldCost = 500 * (i + 1),
				iCrystalCost = 0,
			}));
		}
		Tables.Save("SpellSummonerExp_Table", summonExp);

		// Spell enhance steps: chance and gold, no items.
		Dictionary<byte, Info_Spell.Master_SpellEnhance> spellEnhance = new Dictionary<byte, Info_Spell.Master_SpellEnhance>();
		for (byte step = 1; step <= 3; step++)
		{
			spellEnhance.Add(step, Tables.Row<Info_Spell.Master_SpellEnhance>(new
			{
				byEnhance = step,
				fOpenProb = 1f - 0.2f * step,
				fHideProb = 0f,
				lstNeedItem = new List<Info_Spell.SpellEnhanceNeedItem>(),
				iGoldCost = 1000 * step,
				iDiaCost = 0,
			}));
		}
		Tables.Save("SpellEnhanceCost_Table", spellEnhance);

		// Guild tables (EconomySocialTables): levels, donations, buff point costs, buffs.
		Tables.Save("Guild/Guild_Level_Table", EconomySocialTables.GuildLevels());
		Tables.Save("Guild/Guild_GoldDonate_Table", EconomySocialTables.GuildDonations());
		Tables.Save("Guild/GuildBuff_Point_Table", EconomySocialTables.GuildBuffPointCosts());
		Tables.Save("Guild/Guild_Buff_Table", EconomySocialTables.GuildBuffs());

		// VIP grades from 0 (a new user's; its explore farm slots; ten sweeps at once from VIP 1), and diamond prices of
		// the n-th purchase of a day.
		Tables.Save("Taiwan/VIP_Table", new Dictionary<int, Info_VIP.Master_VIP>
		{
			{ 0, Vip(0, 3, 3, 10, 3, false) },
			{ 1, Vip(100, 5, 5, 20, 4, true, gold, 1000, ItemTables.STAMINA_POTION, 1) },
			{ 2, Vip(500, 8, 8, 30, 5, true, gold, 2000, ItemTables.STAMINA_POTION, 2, ItemTables.EXP_POTION, 2) },
		});
		Dictionary<int, Info_VIP.Master_VIPCost> vipCost = new Dictionary<int, Info_VIP.Master_VIPCost>();
		for (int n = 1; n <= 8; n++)
		{
			vipCost.Add(n, Tables.Row<Info_VIP.Master_VIPCost>(new
			{
				iBuy_Stamina = 50 * n,
				iReset_Hero_Try = 50 * n,
				iBuy_SkillPoint = 20 * n,
				iReset_Arena_Try = 50 * n,
				iBuy_ClearPoint = 10 * n,
				iReset_Raid_Try = 50 * n,
			}));
		}
		Tables.Save("VIP_Cost_Table", vipCost);

		// The quest line: a mission each, then the first stages of the campaign; three rewards each, the last one of the
		// last quest its special reward. The stand-in game server counts the missions (MissionClaims, stage cleared).
		Tables.Save("Quest_Table", Tables.Dic(q => q.iQuestPID,
			Quest(1, 2, "First Steps", "Complete {0} mission.", 1, Info_Quest.EQUEST_MISSION_LOCATION.MISSION, gold, 500, dia, 20, EconomySocialTables.HERO_CHEST, 1),
			Quest(2, 3, "Into the Woods", "Clear stage 1 ({0} time).", 1, Info_Quest.EQUEST_MISSION_LOCATION.ADVENTURE_NORMAL, gold, 1000, dia, 30, ItemTables.STAMINA_POTION, 1),
			Quest(3, 0, "The Goblin Camp", "Clear stage 3 ({0} time).", 1, Info_Quest.EQUEST_MISSION_LOCATION.ADVENTURE_NORMAL, gold, 2000, dia, 50, ItemTables.SQUIRE_STONE, 10)));

		// Deck slots in ascending opening level: six at level 1 (a new user's summoner and six cards fit), then more.
		Tables.Save("DeckSlot_Table", new List<Info_Deck.Master_DeckSlot>
		{
			DeckSlot(1, Info_Deck.Master_DeckSlot.E_FUNC.None, 0),
			DeckSlot(1, Info_Deck.Master_DeckSlot.E_FUNC.None, 0),
			DeckSlot(1, Info_Deck.Master_DeckSlot.E_FUNC.None, 0),
			DeckSlot(1, Info_Deck.Master_DeckSlot.E_FUNC.None, 0),
			DeckSlot(1, Info_Deck.Master_DeckSlot.E_FUNC.None, 0),
			DeckSlot(1, Info_Deck.Master_DeckSlot.E_FUNC.None, 0),
			DeckSlot(5, Info_Deck.Master_DeckSlot.E_FUNC.SlotCost, 1),
			DeckSlot(10, Info_Deck.Master_DeckSlot.E_FUNC.StartCost, 1),
		});

		// Roulette gifts (the stand-in game server draws them by weight): mail gifts go to the mailbox, experience is
		// applied at once.
		Tables.Save("Gift_Table", Tables.Dic(g => g.iPID,
			Gift(1, gold, "icon_item_2", 1000, Info_Roulette.E_REWARD_RECV_TYPE.MAIL),
			Gift(2, dia, "icon_item_1", 20, Info_Roulette.E_REWARD_RECV_TYPE.MAIL),
			Gift(3, (int)Def.ENONE_ITEM_PID.USER_EXP, "icon_item_6", 50, Info_Roulette.E_REWARD_RECV_TYPE.APPLY),
			Gift(4, ItemTables.EXP_POTION, "icon_item_1001", 3, Info_Roulette.E_REWARD_RECV_TYPE.MAIL),
			Gift(5, ItemTables.STAMINA_POTION, "icon_item_1002", 1, Info_Roulette.E_REWARD_RECV_TYPE.MAIL)));

		// Summon training rewards by the cost of a run (ModeTables).
		Tables.Save("SummonTraining_Reward_Table", ModeTables.TrainingRewards());
	}
}
