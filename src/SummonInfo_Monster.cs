/*
 * Builds the enemy side's summon state from the current match deck. Order and pattern are fixed in
 * auto mode or taken from the stage's monster settings. A valid card is spawned as the summoner
 * character while none is set, and the other valid cards and spells become deck entries, shuffled
 * afterward when the order is random. The overrides track the number of summoned units, let
 * ALL_SUMMON allow spawning while fewer than two are out, and list which patterns spend cost.
 */
using System.Collections.Generic;

public class SummonInfo_Monster : SummonInfo_Char
{
	#region variable
	/// <summary>
	/// Goes up on each successful Auto_UseCard and down in DecSummonCard, which never takes it
	/// below zero.
	/// </summary>
	int iSummonUnitCount;
	#endregion

	public SummonInfo_Monster(bool bAutoSummonMode, Info_Map.Master_Stage stageInfo, ref List<Char> lstCreatedChar)
	{
		iSummonUnitCount = 0;

		Info_Summon_Deck.ESUMMON_ORDER eSummonOrder;
		Info_Summon_Deck.ESUMMON_PATTERN eSummonPattern;
		// In auto mode stageInfo is never read.
		if (bAutoSummonMode)
		{
			eSummonOrder = Info_Summon_Deck.ESUMMON_ORDER.SEQUENCE;
			eSummonPattern = Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME;
		}
		else
		{
			Info_Map.Master_StageMonster stageMonster = stageInfo.Monster;
			eSummonOrder = stageMonster.SummonOrder;
			eSummonPattern = stageMonster.SummonPattern;
		}

		int iDeckIndex = 0;
		Info_Manager mgr = MonoSingleton<Info_Manager>.instance;
		List<Info_InGame.MatchDeckSlotData>.Enumerator slotEnumerator = mgr.InGame.GetMatchDeckSlotEnumerator();
		while (slotEnumerator.MoveNext())
		{
			Info_InGame.MatchDeckSlotData slotData = slotEnumerator.Current;
			int iSlotCost = slotData.iSlotCost;

			if (slotData.eSlotType == Def.EDECKSLOT_TYPE.CARD)
			{
				if (slotData.card.iCard_PID > 0)
				{
					// While no summoner is set, a valid card is spawned as a monster for that
					// role; once a summoner exists, later cards become deck entries. A failed
					// spawn adds nothing.
					if (_charSummoner == null)
					{
						PlayerCharInfo enemyInfo = mgr.InGame.GetEnemyCharInfo(slotData.card.iCard_PID);
						bool bRaidBossUI = mgr.Map.Check_UseRaidBossInGameUIMode();
						Char charMonster = MonoSingleton<CharManager>.instance.SpawnMonster(enemyInfo, true, bRaidBossUI);
						if (charMonster != null)
						{
							charMonster.SetCreatedOnLoadingScene();
							// The caller receives each character created here through the list
							// passed by ref.
							lstCreatedChar.Add(charMonster);
							Init_Summoner(charMonster, eSummonPattern);
						}
					}
					else
					{
						SummonInfo.sDeckInfo deckInfo = new SummonInfo.sDeckInfo();
						deckInfo.InitAsCard(slotData.card, iDeckIndex, iSlotCost);
						Add_DeckInfo(deckInfo);
					}

					// The card used for the summoner also advances the index, so the first deck
					// entry after it gets index 1.
					iDeckIndex++;
				}
			}
			else if (slotData.eSlotType == Def.EDECKSLOT_TYPE.SPELL && slotData.spell.iSpell_PID > 0)
			{
				SummonInfo.sDeckInfo deckInfo = new SummonInfo.sDeckInfo();
				// Spell entries take the slot's own iSlotIndex, yet iDeckIndex still advances for
				// them.
				deckInfo.InitAsSpell(slotData.spell, slotData.iSlotIndex, iSlotCost);
				Add_DeckInfo(deckInfo);
				iDeckIndex++;
			}
		}

		// The random order is applied only after every entry has been added.
		if (eSummonOrder == Info_Summon_Deck.ESUMMON_ORDER.RANDOM)
		{
			Card_RandomList();
		}
	}

	public override bool isPlayer
	{
		get { return false; }
	}

	protected override bool Auto_UseCard(int iPID, int iSlotIndex, int iNeedCostIfUseCostSummonPattern)
	{
		Char charSummoned = MonoSingleton<CharManager>.instance.Summon_CardMonster(iPID, this, iSlotIndex, iNeedCostIfUseCostSummonPattern);
		if (charSummoned == null)
			return false;

		iSummonUnitCount++;
		return true;
	}

	protected override void DecSummonCard()
	{
		if (iSummonUnitCount > 0)
		{
			iSummonUnitCount--;
			SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "SummonUnitCount Sub: {0}", iSummonUnitCount);
		}
	}

	protected override void Check_All_Summon_Condition()
	{
		// Only ever sets the flag to true, when the pattern is ALL_SUMMON and 0 or 1 units are
		// summoned.
		if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON && iSummonUnitCount < 2)
		{
			bCardSpawnAble = true;
		}
	}

	/// <summary>
	/// The listed patterns return false, marking summons that do not spend cost; every other
	/// pattern returns true.
	/// </summary>
	protected override bool Check_UseCostSummonPattern()
	{
		switch (_eCardSpawnPattern)
		{
			case Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_1:
			case Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME2:
			case Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME3:
			case Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON:
			case Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME_NOT_USECOST:
				return false;
			default:
				return true;
		}
	}
}
