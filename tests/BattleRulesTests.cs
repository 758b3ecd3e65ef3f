/*
 * Checks the game's battle rules against small hand-built data. MakeMap builds an Info_Map with a
 * fixed stage table that feeds the stage order, chapter, clear record, weekday dungeon, raid,
 * lobby return and game mode tests. The UtilStatus tests pin damage, hit, heal and drain formulas
 * to worked numbers. Unit makes Char objects whose private passive methods are reached through
 * Call. Several tests share singletons (Info_Manager, StageManager, TriggerManager,
 * EventSysManager), and the xUnit collection keeps this class from running in parallel with the
 * others that use the engine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using SRNet;
using UnityEngine;
using Xunit;

// In the engine's collection: the raid fact loads the char table into the one Info_Manager.
[Collection("EngineHost")]
public class BattleRulesTests
{
	const Def.EGAME_MODE_TYPE NORMAL = Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL;

	/// <summary>
	/// Builds one stage row of the given mode and PID. requireLevel defaults to 1, so in MakeMap
	/// only the two chapter-1 stages get a real level requirement (10 and 12).
	/// </summary>
	static Info_Map.Master_Stage Stage(Def.EGAME_MODE_TYPE mode, int pid, int chapter, byte requireLevel = 1)
	{
		Info_Map.Master_Stage stage = new Info_Map.Master_Stage(mode, pid);
		stage.iChapterIndex = chapter;
		stage.byRequire_Level = requireLevel;
		return stage;
	}

	// Chapter 0: stages 1-3, chapter 1: stages 4-5 (level 10), two hero test stages, one raid stage.
	static Info_Map MakeMap()
	{
		// CreateInstance puts the map among the engine's assets and sends it Awake and OnEnable,
		// as for a loaded asset.
		Info_Map map = ScriptableObject.CreateInstance<Info_Map>();
		// Char_Table's goblin chief (TREE), goblin (TREE, spawned twice) and skeleton (DARK).
		Info_Map.Master_Stage raid = Stage(Def.EGAME_MODE_TYPE.RAID, 900, 0);
		// The boss PID 590 is also the first spawn entry and the only summoner, so the raid test
		// can check that BossMonster resolves to that entry.
		raid.Monster.iBossPID = 590;
		// Goblin 501 is listed twice so the gathering test can show that duplicates are counted
		// once.
		raid.Monster.SpawnMonsters = new[]
		{
			new Info_Map.Master_SpawnMonster { iPID = 590, isSummoner = true },
			new Info_Map.Master_SpawnMonster { iPID = 501 },
			new Info_Map.Master_SpawnMonster { iPID = 503 },
			new Info_Map.Master_SpawnMonster { iPID = 501 },
		};
		// With the AKA raid type and the SUB pattern, the raid test expects the second of these,
		// 32.
		raid.iRaidPatternPIDs = new[] { 31, 32 };

		// The stages are listed out of PID order (3, 1, 2), so the tests show that order comes
		// from the PIDs and not from the list.
		map.SetStageTable(new List<Info_Map.Master_Stage>
		{
			Stage(NORMAL, 3, 0), Stage(NORMAL, 1, 0), Stage(NORMAL, 2, 0),
			Stage(NORMAL, 4, 1, 10), Stage(NORMAL, 5, 1, 12),
			Stage(Def.EGAME_MODE_TYPE.HERO_TEST1, 501, 0), Stage(Def.EGAME_MODE_TYPE.HERO_TEST2, 502, 0),
			raid,
		});
		return map;
	}

	static SStageState Clear(int pid, byte stars)
	{
		return new SStageState { iStage_PID = pid, byStar_Count = stars, byClear_Count = 1 };
	}

	[Fact]
	public void StagesFollowEachOtherByPidWithinTheirMode()
	{
		Info_Map map = MakeMap();

		Assert.Equal(1, map.GetNextStagePID(NORMAL, 0));		// nothing cleared: the first stage
		Assert.Equal(4, map.GetNextStagePID(NORMAL, 3));
		Assert.Equal(5, map.GetNextStagePID(NORMAL, 5));		// the last stage has no next
		// Stage 1 has no previous stage (0), and stage 4's previous stage crosses back into
		// chapter 0 and gives 3.
		Assert.Equal(0, map.GetPrevStagePID(1, NORMAL));
		Assert.Equal(3, map.GetPrevStagePID(4, NORMAL));
	}

	[Fact]
	public void ChaptersGroupTheCampaignStagesInPidOrder()
	{
		Info_Map map = MakeMap();

		Assert.Equal(3, map.GetChapterStageCount(0));
		Assert.Equal(new[] { 1, 2, 3 }, map.GetChapterStage(NORMAL, 0).ConvertAll(kv => kv.Key));
		// A chapter with no stages gives null, not an empty list.
		Assert.Null(map.GetChapterStage(NORMAL, 7));
		// 10 is stage 4's level and not stage 5's 12, so the first stage of the next chapter sets
		// the requirement.
		Assert.Equal(10, map.GetNextChapterRequireLevel(NORMAL));
	}

	[Fact]
	public void ClearRecordsDecideTheChapterReachedAndTheChapterClear()
	{
		Info_Map map = MakeMap();
		// The first page (page count 0) brings stages 1 and 2 as cleared.
		map.Recv_Rpy_Stage(new Rpy_Stage
		{
			iPageCurCount = 0,
			listNormalStage = new List<SStageState> { Clear(1, 3), Clear(2, 2) },
		});

		Assert.True(map.IsClearStage(NORMAL, 2));
		// A stage without a record gives a record with PID 0, not null.
		Assert.Equal(0, map.GetStageClearInfo(3, NORMAL).iStage_PID);
		Assert.Equal(2, map.GetLastClearStagePID(NORMAL));
		Assert.Equal(0, map.GetLastClearChapterIndex(NORMAL));
		Assert.False(map.IsClearCurrentChapter(NORMAL, 0));

		// After the second page, stage 3 is cleared too, which completes chapter 0.
		map.Recv_Rpy_Stage(new Rpy_Stage { iPageCurCount = 1, listNormalStage = new List<SStageState> { Clear(3, 1) } });
		Assert.True(map.IsClearCurrentChapter(NORMAL, 0));
		Assert.Equal(1, map.GetLastClearChapterIndex(NORMAL));		// the next stage (4) lies in chapter 1
		Assert.Equal(-1, map.GetNextChapterRequireLevel(NORMAL));	// chapter 1 is the last
	}

	[Fact]
	public void AWinKeepsTheBestStarsAndTellsAFirstNormalClear()
	{
		Info_Map map = MakeMap();
		bool bFirst;

		// The first win on stage 2 reports a first normal clear.
		map.Recv_Rpy_Game_Success(new Rpy_Game_Success { byGameMode = (byte)NORMAL, iStage_PID = 2, byStar_Count = 3, byClear_Count = 1 }, out bFirst);
		Assert.True(bFirst);
		map.Recv_Rpy_Game_Success(new Rpy_Game_Success { byGameMode = (byte)NORMAL, iStage_PID = 2, byStar_Count = 1, byClear_Count = 2 }, out bFirst);
		Assert.False(bFirst);
		// The 3 stars from the first win are kept over the later 1, while the clear count takes
		// the later reply's 2.
		Assert.Equal(3, map.GetStageClearInfo(2, NORMAL).byStar_Count);
		Assert.Equal(2, map.GetStageClearInfo(2, NORMAL).byClear_Count);
	}

	[Fact]
	public void WeekdayDungeonsShareATableAndCountTheirEntries()
	{
		Info_Map map = MakeMap();

		// Asking for PID 502 under HERO_TEST1 still finds the HERO_TEST2 row, so both weekday
		// modes are looked up in the same table.
		Assert.Equal(Def.EGAME_MODE_TYPE.HERO_TEST2, map.GetStageInfo(Def.EGAME_MODE_TYPE.HERO_TEST1, 502).GameMode);
		Assert.False(map.ContianStageWeekdayClearInfo(Def.EGAME_MODE_TYPE.HERO_TEST2));

		map.Recv_Rpy_WeekDay_Dungeon_Info(new Rpy_WeekDay_Dungeon_Info
		{
			listSWday_Dungeon = new List<SWeekday_Dungeon> { new SWeekday_Dungeon { byGameMode = (byte)Def.EGAME_MODE_TYPE.HERO_TEST2, byClear_Count = 3 } },
		});
		Assert.Equal(3, map.GetStageWeekdayClearCount(Def.EGAME_MODE_TYPE.HERO_TEST2));

		// The count becomes the reply's value, going from 3 to 1.
		map.Recv_Rpy_ClearCount((byte)Def.EGAME_MODE_TYPE.HERO_TEST2, 502, 1);		// a clear ticket used
		Assert.Equal(1, map.GetStageWeekdayClearCount(Def.EGAME_MODE_TYPE.HERO_TEST2));
	}

	[Fact]
	public void ARaidStageGivesItsBossAndPatterns()
	{
		Info_Map map = MakeMap();
		Info_Map.Master_Stage raid = map.GetStageInfo(Def.EGAME_MODE_TYPE.RAID, 900);

		Assert.Equal(590, raid.Monster.BossMonster.iPID);
		Assert.True(raid.Monster.BossMonster.isSummoner);

		// Every monster once, in spawn order; the stage info's attribute graph gets their count by element,
		// DARK..FIRE.
		Info_Manager im = MonoSingleton<Info_Manager>.instance;
		// The char table is loaded only once per run, but Data_Init is called every time.
		if (im.Char == null)
			im.Init();
		im.Char.Data_Init();
		// The list goes in as null through ref and comes back filled.
		List<int> lstMonster = null;
		List<int> lstAttrCount = raid.Monster.GetherAllMonsters(ref lstMonster);
		Assert.Equal(new[] { 590, 501, 503 }, lstMonster);
		// Worked example: 590 and 501 are TREE and 503 is DARK. Counting each monster once gives
		// DARK 1 at index 0 and TREE 2 at index 3.
		Assert.Equal(new[] { 1, 0, 0, 2, 0 }, lstAttrCount);
		Assert.Equal(32, map.GetRaidTableIndex(Info_Raid.RAID_TYPE.AKA, 900, (int)RaidManager.PATTERN_TYPE.SUB));
		// The same stage under the HEAVEN raid type gives 0.
		Assert.Equal(0, map.GetRaidTableIndex(Info_Raid.RAID_TYPE.HEAVEN, 900, 0));
	}

	[Fact]
	public void TheLobbyReturnTargetHoldsUntilTheLobbyGetsThere()
	{
		Info_Map map = MakeMap();
		map.SetGameMode(NORMAL);
		// A drop is queued so the test can show that finishing the battle empties the drop list.
		map.lstDrop_Item.Add(new SDrop_Item { iStep_PID = 1 });

		map.SetInGameToLobbyType(Info_Map.EINGAME_TO_LOBBY_TYPE.NEXT_STAGE);
		map.NotifyInGameFinished();		// leaving the battle keeps the mode and the target
		Assert.Equal(Info_Map.EINGAME_TO_LOBBY_TYPE.NEXT_STAGE, map.GetInGameToLobbyType());
		Assert.Equal(NORMAL, map.GetLastGameMode());
		Assert.Empty(map.lstDrop_Item);

		// Only reaching the lobby clears the return target back to NONE.
		map.MoveLobbyCompete();
		Assert.Equal(Info_Map.EINGAME_TO_LOBBY_TYPE.NONE, map.GetInGameToLobbyType());
	}

	[Fact]
	public void GameModesSortIntoArenaRaidAndSummonerRules()
	{
		Info_Map map = MakeMap();

		map.SetGameMode(Def.EGAME_MODE_TYPE.FRIEND_MATCH);
		Assert.False(map.Check_ArenaMode());
		// A friend match counts as an arena mode only when true is passed.
		Assert.True(map.Check_ArenaMode(true));
		Assert.True(map.Check_AutoSummonMode());

		map.SetGameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON);
		// A guild dungeon counts as a raid, uses an exceptional deck, and drops no items in
		// battle.
		Assert.True(map.Check_RaidMode());
		Assert.True(map.IsExceptionalDeckMode());
		Assert.False(map.Check_InGameItemDropEnable());

		// These two checks take the mode as an argument instead of reading the mode that was set.
		Assert.True(Info_Map.Check_NonSummonerMode(Def.EGAME_MODE_TYPE.SUMMON_TRAINING));
		Assert.True(map.Check_AllowAutoRepeat(Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2));
	}

	[Fact]
	public void StartSlotsComeAsFreshCopiesPerSide()
	{
		Info_Map map = MakeMap();
		// Each side gets one start position; side 1's position has Y = 40.
		map.SetCharStartPosTable(new List<Info_Map.CharStartPosInfo>
		{
			new Info_Map.CharStartPosInfo { iSide = 0, iPositionType = 1, vecStartPos = new Vector3ex(10, 20, 0) },
			new Info_Map.CharStartPosInfo { iSide = 1, iPositionType = 2, vecStartPos = new Vector3ex(30, 40, 0) },
		});
		List<Info_Map.CharStartPosInfo> lstPos = null;

		map.Get_MapStartInfo(1, ref lstPos);
		Assert.Single(lstPos);
		Assert.Equal(40f, lstPos[0].posY);
		// A flag set on a returned entry is gone on the next call, because each call hands out
		// fresh copies.
		lstPos[0].bUseFlag = true;

		map.Get_MapStartInfo(1, ref lstPos);
		Assert.False(lstPos[0].bUseFlag);
	}

	[Fact]
	public void AnItemSearchLeadsToItsStageUntilCleared()
	{
		SAppearPlaceInfo place = new SAppearPlaceInfo();
		// The place points at item 1234 and stage 3.
		place.SetAppearPlace(Info_Map.eAPPEARPLACE.ARTEFACT, 1234, 3, 5);

		Assert.True(place.CheckNeedItem(1234));
		Assert.False(place.CheckNeedItem(99));
		Assert.Equal(3, place.GetStagePID());

		// Resetting the place sets its type to NOT, and the item no longer matches.
		place.InitAppearPlace();
		Assert.Equal(Info_Map.eAPPEARPLACE.NOT, place.CheckAppearPlaceType());
		Assert.False(place.CheckNeedItem(1234));
	}

	[Fact]
	public void DefenceAndPenetrationShapeTheDamage()
	{
		Assert.Equal(100f, UtilStatus.CalculateDamage(100f, 0f));
		// The expected values fit damage × 100 / (100 + defence), rounded down. For example, 100 ×
		// 100 / 300 gives 33.3, which becomes 33.
		Assert.Equal(50f, UtilStatus.CalculateDamage(100f, 100f));		// 100 defence halves
		Assert.Equal(33f, UtilStatus.CalculateDamage(100f, 200f));		// rounded down
		Assert.Equal(0f, UtilStatus.CalculateDamage(0f, 50f));
		// Penetration is a plain difference: 100 − 70 = 30, and 10 − 30 = −20, which is not
		// clamped here.
		Assert.Equal(30f, UtilStatus.PhysicalPenetration(100f, 70f));
		Assert.Equal(-20f, UtilStatus.MagicalPenetration(10f, 30f));	// the caller clamps at 0
	}

	[Fact]
	public void HitsHealsAndDrainFollowTheirStats()
	{
		Assert.Equal(100, UtilStatus.AccuracyRate(0f, 0f));
		// The three cases fit 100 − the first value + the second, with a floor of 0. For example,
		// 100 − 40 + 15 = 75, and 100 − 300 gives 0.
		Assert.Equal(75, UtilStatus.AccuracyRate(40f, 15f));
		Assert.Equal(0, UtilStatus.AccuracyRate(300f, 0f));
		// 165 fits 100 × (1 + 0.2 + 0.3) × 1.1.
		Assert.Equal(165f, UtilStatus.HealIncrease(100f, 20f, 30f, 10f));
		// 12.5% of 200 gives the 25 drained.
		Assert.Equal(25f, UtilStatus.CaculateLifeDrain(200f, 12.5f, 10, 0));
		Assert.Equal(25f, UtilStatus.EnergyRecovery(-250f, 1000f, 0));
		// A fixed-damage skill is expected not to crit even at 1000, and a physic skill not at 0.
		Assert.False(UtilStatus.Calculate_Critical(Info_Skill.eDAMAGE_STYLE.FIXED, 1000f, 1));
		Assert.False(UtilStatus.Calculate_Critical(Info_Skill.eDAMAGE_STYLE.PHYSIC, 0f, 1));
	}

	// A unit on the field, by default with the goblin's stats (Char_Table).
	static Char Unit(int pid = 501)
	{
		Info_Manager im = MonoSingleton<Info_Manager>.instance;
		if (im.Char == null)
			im.Init();
		im.Char.Data_Init();
		// The unit gets a fresh GameObject, so each call makes a new unit that later tests do not
		// reuse.
		Char unit = new GameObject("unit").AddComponent<Char>();
		unit.Info.Init(1, PlayerCharInfo.CreateEmptyInfo(pid));
		return unit;
	}

	static object Call(Char unit, string method, params object[] args)
	{
		// Looks up a private instance method by name. A missing name makes GetMethod return null
		// and the call then throw, and an overloaded name makes GetMethod throw
		// AmbiguousMatchException.
		return typeof(Char).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(unit, args);
	}

	static Info_Skill.Master_Skill SkillOf(Info_Skill.eSKILL_BASE_TYPE type)
	{
		// The skill has only its base type set, which is all the passive add and remove methods
		// are given here.
		Info_Skill.Master_Skill skill = new Info_Skill.Master_Skill();
		Placeholders.Set(skill, "eSkillBaseType", type);
		return skill;
	}

	[Fact]
	public void APassiveImmunityOutlastsBuffImmunityAndGoesWithThePassive()
	{
		Char unit = Unit();
		RealTimeBuff buff = new GameObject("buff").AddComponent<RealTimeBuff>();
		buff.bHavePhysicImmunityFlag = true;
		buff.fChangeSpriteScale = 0f;
		// The unit's Buff_Data gets ten slots, with the physic immunity buff in slot 0 so that
		// EndBuff(0, true) ends it.
		RealTimeBuff[] slots = new RealTimeBuff[10];
		slots[0] = buff;
		Placeholders.Set(unit, "Buff_Data", slots);

		Call(unit, "Add_PassiveSkill_ETC", SkillOf(Info_Skill.eSKILL_BASE_TYPE.SKILL_PHYSIC_IMMUNITY), 1);
		unit.Info.sBuff_PhysicDamage_Immunity.bFlag = true;		// a physic immunity buff on top
		// Ending the buff must not remove the immunity that the passive skill still grants.
		unit.EndBuff(0, true);
		Assert.True(unit.Info.sHaveSkill_PhysicImmunity.bFlag || unit.Info.sBuff_PhysicDamage_Immunity.bFlag);

		// Removing the passive clears the immunity from both sources.
		Call(unit, "Del_PassiveSkill_ETC", SkillOf(Info_Skill.eSKILL_BASE_TYPE.SKILL_PHYSIC_IMMUNITY));
		Assert.False(unit.Info.sHaveSkill_PhysicImmunity.bFlag || unit.Info.sBuff_PhysicDamage_Immunity.bFlag);

		Call(unit, "Add_PassiveSkill_ETC", SkillOf(Info_Skill.eSKILL_BASE_TYPE.SKILL_MAGIC_IMMUNITY), 1);
		// Clearing all passives removes the magic immunity as well.
		Call(unit, "Clear_PassiveSkill_ETC");
		Assert.False(unit.Info.sHaveSkill_MagicImmunity.bFlag || unit.Info.sBuff_MagicDamage_Immunity.bFlag);
	}

	[Fact]
	public void AnAuraTakesItsAreaDamageAndAvoidWithItWhenRemoved()
	{
		Char unit = Unit();
		Info_Skill.Master_SkillBuff aura = new Info_Skill.Master_SkillBuff();
		// The aura gets a 25-entry sState array alongside its area damage change and its avoid
		// bonus.
		aura.sState = new Info_Skill.sValue[25];
		aura.sAreaDamage_ChangeValue.fValPer = 0.3f;
		aura.fAdd_Avoid_Value = 15f;
		CharManager.sStagePassiveBuff sAura = new CharManager.sStagePassiveBuff { sBuffInfo = aura };

		unit.Set_StageBuff_Value(ref sAura);
		Assert.True(unit.Info.sArea_Damage_ChangeValue.bFlag);
		Assert.Equal(15f, unit.Info.sBuff_Avoid_Increase.fValue);

		// Removing the aura takes back both the area damage flag and the avoid increase.
		unit.Delete_Aura_BuffInfo(ref sAura);
		Assert.False(unit.Info.sArea_Damage_ChangeValue.bFlag);
		Assert.False(unit.Info.sBuff_Avoid_Increase.bFlag);
	}

	// The skeleton and a fallen goblin are tossed to a resurrection that only takes TREE (the goblin's attribute):
	// the filter leaves the skeleton's entry empty, and the goblin is still reached.
	[Theory]
	[InlineData(Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)]
	[InlineData(Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION_ZOMBIE)]
	public void AResurrectionGoesOnPastTheTargetsItsFilterTookOut(Info_Skill.eSKILL_BASE_TYPE type)
	{
		Char goblin = Unit();
		// The inactive goblin is the fallen target to be resurrected.
		goblin.cachingGO.SetActive(false);
		Info_Skill.Master_Skill skill = SkillOf(type);
		// The target filter accepts only the goblin's attribute, TREE.
		Placeholders.Set(skill.TargetCharType, "AttrType", goblin.Info.AttrType);
		Skill_Base cast = new GameObject("skill").AddComponent<Skill_Base>();
		cast.Base_Info = skill;
		cast.CastChar = Unit();
		// The skeleton comes first, so the entry the filter empties comes before the target that
		// passes.
		cast.TargetTossChars = new[] { Unit(503), goblin };
		Weapon weapon = new GameObject("weapon").AddComponent<Weapon>();
		weapon._MyChar_ = cast.CastChar;
		weapon.skillBase = new GameObject("tosser").AddComponent<Skill_Base>();
		StageManager stage = MonoSingleton<StageManager>.instance;
		object before = Placeholders.Get(stage, "_gameState");
		// The stage is set to BattlePlay for the run, and the finally block puts the old state
		// back for the other tests.
		Placeholders.Set(stage, "_gameState", System.Enum.Parse(before.GetType(), "BattlePlay"));

		IEnumerator run = (IEnumerator)typeof(Skill_Base).GetMethod("co_CreateSkillArgument", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cast, new object[] { weapon });
		// Calling MoveNext until it returns false runs the coroutine to its end at once, with no
		// frames passing between yields.
		try { while (run.MoveNext()) { } }
		finally { Placeholders.Set(stage, "_gameState", before); }
		// Only the zombie variant leaves the goblin ZOMBIED.
		Assert.Equal(type == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION_ZOMBIE, goblin.zombieState == Char.ZOMBIE_STATE.ZOMBIED);
	}

	[Fact]
	public void TriggersAreLookedUpAndCopiedWithTheirUseCount()
	{
		Info_Trigger trigger = ScriptableObject.CreateInstance<Info_Trigger>();
		trigger.SetTriggerTable(new List<Info_Trigger.Master_Trigger>
		{
			new Info_Trigger.Master_Trigger { TriggerID = 11, DataKind1 = Info_Trigger.Define_KindData.KIND_CHAR, iUseCount = 2 },
			new Info_Trigger.Master_Trigger { TriggerID = 12, DataKind1 = Info_Trigger.Define_KindData.KIND_GRAVE },
		});

		// Only trigger 11, whose data kind is KIND_CHAR, is a create/delete trigger. The grave
		// trigger and the unknown ID are not.
		Assert.True(trigger.Check_CreateDelete(11));
		Assert.False(trigger.Check_CreateDelete(12));
		Assert.False(trigger.Check_CreateDelete(99));
		Assert.Null(trigger.GetTriggerInfo(99));

		// A run-time trigger copies its table row's use count of 2. Trigger 12, which sets none,
		// gets −1.
		Info_Trigger.RunTime_Trigger run = new Info_Trigger.RunTime_Trigger(trigger.GetTriggerInfo(11));
		Assert.Equal(2, run.iUseCount);
		Assert.Equal(-1, new Info_Trigger.RunTime_Trigger(trigger.GetTriggerInfo(12)).iUseCount);	// unlimited
	}

	// A unit's creation removes only the triggers it names (by the positions Add_Trigger gave them); the others stay.
	[Fact]
	public void ACreatedUnitLosesOnlyTheTriggersItNames()
	{
		Info_Manager im = MonoSingleton<Info_Manager>.instance;
		if (im.Trigger == null)
			im.Init();
		im.Trigger.SetTriggerTable(new List<Info_Trigger.Master_Trigger>
		{
			new Info_Trigger.Master_Trigger { TriggerID = 11, DataKind1 = Info_Trigger.Define_KindData.KIND_CHAR },
			new Info_Trigger.Master_Trigger { TriggerID = 12, DataKind1 = Info_Trigger.Define_KindData.KIND_GRAVE },
		});
		TriggerManager triggers = MonoSingleton<TriggerManager>.instance;
		Char unit = new GameObject("TriggerUnit").AddComponent<Char>();
		try
		{
			// Add_Trigger numbers a unit's triggers 1, 2, 3 in the order they are added, and the
			// same ID may appear twice.
			Assert.Equal(1, triggers.Add_Trigger(unit, 11));
			Assert.Equal(2, triggers.Add_Trigger(unit, 12));
			Assert.Equal(3, triggers.Add_Trigger(unit, 11));

			// Positions 1 and 3 are removed, so only trigger 12 remains.
			triggers.Create_CharObject(unit, new List<int> { 1, 3 });
			// Trigger 12 is kept: the next one added comes second.
			Assert.Equal(2, triggers.Add_Trigger(unit, 12));
		}
		finally
		{
			// The unit's triggers are dropped and its object destroyed even when an assert fails,
			// since TriggerManager is shared.
			triggers.Delete_CharObject(unit);
			UnityEngine.Object.DestroyImmediate(unit.gameObject);
		}
	}

	// A chaos tower floor with no boss opens no boss dialog: its battle is left running, and a result that brings its
	// event goes on at once.
	[Fact]
	public void ATowerFloorWithoutABossLeavesPlayRunning()
	{
		Info_ChaosTower tower = ScriptableObject.CreateInstance<Info_ChaosTower>();
		// Floor 99 has no boss, so the in-game state is not paused.
		tower.OnBattleBossDialog(99);
		Assert.False(MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause);

		bool bResult = false;
		// With the event data for floor 99 set, the callback runs at once instead of waiting for a
		// dialog.
		tower.SetTowerEventData(99, 3600);
		tower.OnAppearBossDialog(() => bResult = true);
		Assert.True(bResult);
	}

	// A sprite with one idle clip, as a mutation's prefab.
	static GameObject VariationPrefab(string name)
	{
		GameObject go = new GameObject(name);
		AnimationClip clip = new AnimationClip();
		clip.name = "idle";
		// The Animation gets one clip named "idle", and SpriteInfo maps the Idle motion to that
		// clip.
		Placeholders.Set(go.AddComponent<Animation>(), "m_Clips", new List<AnimationClip> { clip });
		go.AddComponent<SpriteInfo>().motionTable = new List<SpriteInfo.MOTION_DATA> { new SpriteInfo.MOTION_DATA(SpriteAniName.E_TYPE.Idle, clip) };
		return go;
	}

	// A returned mutation serves again only a request of its own type.
	[Fact]
	public void AReturnedMutationServesOnlyItsOwnType()
	{
		const int SHEEP = (int)CharEffectLinker.MUTATION_TYPE.SHEEP, SLIME = (int)CharEffectLinker.MUTATION_TYPE.FIRE_SLIME;
		CharEffectLinker linker = new GameObject("CharEffects").AddComponent<CharEffectLinker>();
		linker._sheepPrefab = VariationPrefab("Sheep");
		linker._slimePrefab = VariationPrefab("FireSlime");

		SpriteDataPackVariation sheep = linker.GetVariationInst(null, linker.transform, SHEEP);
		// The sheep goes back to the linker so that the next requests can reuse it.
		linker.SheepReturn(sheep, linker.transform);
		SpriteDataPackVariation slime = linker.GetVariationInst(null, linker.transform, SLIME);
		// A slime request does not take the returned sheep and makes its own copy instead.
		Assert.NotSame(sheep, slime);
		Assert.StartsWith("FireSlime", slime.gameObject.name);
		// A second sheep request gets the very object that was returned.
		Assert.Same(sheep, linker.GetVariationInst(null, linker.transform, SHEEP));

		// The prefabs, both copies and the linker are destroyed at once, so they do not reach
		// later tests.
		foreach (GameObject go in new[] { linker._sheepPrefab, linker._slimePrefab, sheep.gameObject, slime.gameObject, linker.gameObject })
			UnityEngine.Object.DestroyImmediate(go);
	}

	[Fact]
	public void StatArraysCopyAndAddOverTheirSharedLength()
	{
		Info_Stat.CharStat_Values stat = new Info_Stat.CharStat_Values();
		stat.HP = 120f;
		stat.Attack = 30f;

		// The copy starts from stat's values, so adding stat to it doubles them: HP goes from 120
		// to 240 and attack from 30 to 60.
		Info_Stat.CharStat_Values copy = new Info_Stat.CharStat_Values(stat);
		copy.AddValue(stat);
		Assert.Equal(240f, copy.HP);
		// The ATK stat type and STATUS_INDEX.ATTACK index the same attack value.
		Assert.Equal(60f, copy[Info_Stat.ECHAR_STAT_TYPE.ATK]);

		copy.CopyFrom(stat);
		Assert.Equal(120f, copy.HP);
		// Clearing the copy zeroes its values while stat keeps its attack of 30, so the two do not
		// share storage.
		copy.Clear();
		Assert.Equal(0f, copy[(int)STATUS_INDEX.HP]);
		Assert.Equal(30f, stat[(int)STATUS_INDEX.ATTACK]);
	}
}
