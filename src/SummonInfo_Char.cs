/*
 * Automates summoning for a Char-driven summoner. Each frame Update_State stops if
 * Check_Exception_Summon finds a blocking state, then runs Check_All_Summon_Condition, the HP
 * check and Check_Summon_Deck in that order. Readiness is held in bCardSpawnAble: the countdown
 * sets it for tick patterns, HP loss for HP patterns, and ADD_MAXCOST starts ready.
 * Check_Summon_Deck picks a deck entry and asks the Char to play a card or spell motion.
 * Summon_Card and Use_Spell then consume or flag the entry, clear readiness and restart the
 * countdown.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class SummonInfo_Char : SummonInfo
{
    protected Char _charSummoner = null;

    /// <summary>
    /// Delay for the first countdown only; TimeCheck_Start may add 0.5 seconds to it.
    /// </summary>
    private float fStartDelayTime = 1.0f;
    /// <summary>
    /// Seconds left in the current countdown, lowered by Card_SpawnDelayTime.
    /// </summary>
    private float fOldDelayTime = 0.0f;
    /// <summary>
    /// Overwritten by Check_TimePattern with the pattern's delay before each countdown starts.
    /// </summary>
    protected float fCardSpawnDelayTime = 1.0f;
    protected bool bCardSpawnAble = false;
    protected Info_Summon_Deck.ESUMMON_PATTERN _eCardSpawnPattern = Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME;

    private bool bFirstSummon = true;

    // 공격받을 때 일정양의 체력이 없어지면 또는 매 hp 10% 감소마다 소환
    private float iSummonerLastHP = 0;
    /// <summary>
    /// True while a countdown runs; TimeCheck_Start sets it, and only a full run of
    /// Check_Summon_Deck clears it, so early returns leave the countdown running.
    /// </summary>
    private bool bTimeCheck = false;

    public override void Release()
    {
        _charSummoner = null;
        base.Release();
    }

    public void Init_Summoner(Char charInfo, Info_Summon_Deck.ESUMMON_PATTERN summonPattern)
    {
        _charSummoner = charInfo;
        _charSummoner.LinkSummonInfo(this);
        _eCardSpawnPattern = summonPattern;

        // The HP baseline starts at full HP, so the first HP check measures damage from the
        // maximum.
        iSummonerLastHP = _charSummoner.MaxHP;

        // ADD_MAXCOST starts ready, and Check_Summon_Deck lets it through even when the flag is
        // false.
        if(_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.ADD_MAXCOST)
        {
            bCardSpawnAble = true;
        }
    }

    public override void Add_SummonCost(int iAddCost)
    {
        _charSummoner.Add_SummonCost(iAddCost);
    }

    public override void Sub_SummonCost(int iSubCost)
    {
        _charSummoner.Sub_SummonCost(iSubCost);
    }

	/// <summary>
	/// 몬스터 소환을 위한 자동화 설정 체크
	/// </summary>
    private void Check_Summon_Deck()
	{
        // The countdown ticks here, so it advances only on frames where Update_State passes
        // Check_Exception_Summon.
        if(bTimeCheck)
        {
            Card_SpawnDelayTime();
        }

        if (bCardSpawnAble == false && _eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.ADD_MAXCOST)
            return;

        List<int> lstCardSlotIndex = new List<int>();
        int iReadyCardSlotIndex = -1;
        int iReadyDeckIndex = -1;

        //전투 시작 시 우선 소환만 하고 대기해야해서 따로 처리
        if ( _eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON)
        {
            // Every entry without bSummonFlag and without bUseFlag is started together, with no
            // cost or summon-limit check; if the last entry is already used, all use flags are
            // cleared and collection stops.
            for (int i = 0; i < _lstSummonDeckInfo.Count; ++i)
            {
                if (_lstSummonDeckInfo[i].bSummonFlag)
                    continue;

                iReadyCardSlotIndex = _lstSummonDeckInfo[i].iCardSlotIndex;
                iReadyDeckIndex = i;

                if (_lstSummonDeckInfo[i].bUseFlag)
                {
                    if (i == _lstSummonDeckInfo.Count - 1)
                    {
                        Clear_CardUseFlag();
                        break;
                    }
                    else
                        continue;
                }

                lstCardSlotIndex.Add(iReadyCardSlotIndex);
            }

            if (lstCardSlotIndex.Count >= 1)
                CardMotion_Start(lstCardSlotIndex);

            return;
        }

		// for문에서 되도록 많은 공통부분을 처리하도록 개편함.
		for (int i = 0; i < _lstSummonDeckInfo.Count; ++i)
        {
            if (_lstSummonDeckInfo[i].bSummonFlag)
                continue;

            iReadyCardSlotIndex = _lstSummonDeckInfo[i].iCardSlotIndex;
            iReadyDeckIndex = i;

            if (_lstSummonDeckInfo[i].bUseFlag)
            {
                if (i == _lstSummonDeckInfo.Count - 1)
                {
                    Clear_CardUseFlag();
                    break;
                }
                else
                    continue;
            }
            else
            {
                if (Check_UseCostSummonPattern())
                {
                    if (_charSummoner.Get_SummonCost() < _lstSummonDeckInfo[i].iNeedCost)
                        return;
                }

                break;
            }
        }

        if (iReadyCardSlotIndex >= 0)
        {
            if (_lstSummonDeckInfo[iReadyDeckIndex].eDeckUseType == Def.EDECKSLOT_TYPE.CARD)
            {
                // Cards also need room for one more summon, checked against the player or monster
                // limit by the summoner's load type.
                if (_charSummoner.charLoadType == Info_Char.E_LOAD_TYPE.PLAYER)
                {
                    if (!MonoSingleton<CharManager>.instance.PlayerSummoner_IsEnableSummonMore(1))
                        return;
                }
                else
                {
                    if (!MonoSingleton<CharManager>.instance.MonsterSummoner_IsEnableSummonMore(1))
                        return;
                }

                lstCardSlotIndex.Add(iReadyCardSlotIndex);
                CardMotion_Start(lstCardSlotIndex);
            }
            else
            {
                int iSummonCost = _charSummoner.Get_SummonCost();
                int iNeedCost = _lstSummonDeckInfo[iReadyDeckIndex].iNeedCost;
                // Spells repeat the cost check, since a used last entry reaches here without the
                // loop's check.
                if (Check_UseCostSummonPattern() && iSummonCost < iNeedCost)
                    return;

                SpellMotion_Start(_lstSummonDeckInfo[iReadyDeckIndex]);
            }

            // 몬스터 소환의 경우 다시 소환 불가능
            if (!Check_TimePattern())
                bCardSpawnAble = false;
        }

        bTimeCheck = false;
    }

    private void CardMotion_Start(List<int> lstSlotIndex)
    {
        _charSummoner.SetMonsterCardSpawn(lstSlotIndex);
	}

    // 모션 종료시 소환
    public override void Summon_Card(int iSlotIndex)
    {
        // Finds the first card entry with this slot index, skipping spell entries; under a cost
        // pattern its iNeedCost is passed to Auto_UseCard, otherwise 0.
        int iPID = -1;
        int removeIdx = -1;
        int iSummonCnt = _lstSummonDeckInfo.Count;
        bool bReSummon = false;

        bool bUseCostSummonPattern = Check_UseCostSummonPattern();
        int iNeedCostIfUseCostSummonPattern = 0;

        for (int i = 0; i < iSummonCnt; ++i)
        {
            sDeckInfo sInfo = _lstSummonDeckInfo[i];
            if(sInfo.eDeckUseType == Def.EDECKSLOT_TYPE.SPELL)
            {
                continue;
            }
            if (_lstSummonDeckInfo[i].iCardSlotIndex == iSlotIndex)
            {
                iPID = _lstSummonDeckInfo[i].iPID;
                removeIdx = i;
                bReSummon = _lstSummonDeckInfo[i].bReSummon;

                if (bUseCostSummonPattern)
                {
                    iNeedCostIfUseCostSummonPattern = _lstSummonDeckInfo[i].iNeedCost;
                }
                break;
            }
        }

        if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON)
            bReSummon = true;

        // When Auto_UseCard refuses, the deck, readiness and countdown stay unchanged.
        bool bSummonAble = Auto_UseCard(iPID, iSlotIndex, iNeedCostIfUseCostSummonPattern);

        if (!bSummonAble)
            return;

        // One-shot entries are removed; resummon entries stay marked used and summoned until
        // Summon_Card_Dead clears bSummonFlag so they can be picked again.
        if (!bReSummon)
        {
            Sub_DeckInfo(_lstSummonDeckInfo[removeIdx]);
        }
        else
        {
            sDeckInfo sInfo = _lstSummonDeckInfo[removeIdx];
            sInfo.bUseFlag = true;
            sInfo.bSummonFlag = true;
            _lstSummonDeckInfo[removeIdx] = sInfo;
        }

        // 소환 패턴이 매 코스트 마다 일때는 소환시 초기화 안한다.
        if(_eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.ADD_MAXCOST)
            bCardSpawnAble = false;

        // Tick patterns restart the countdown after each summon.
        if (Check_TimePattern())
            TimeCheck_Start();
    }

    private void Card_SpawnDelayTime()
    {
        if(MonoSingleton<SkillManager>.instance.bBtnSkill || MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
        {
            return;
        }

        // Skill-button and pause frames do not count, so with TICK_TIME2 the 3 seconds take about
        // 180 unpaused frames at 60 frames per second.
        fOldDelayTime -= Time.deltaTime;

        if (fOldDelayTime <= 0)
            bCardSpawnAble = true;
    }

    private void Check_Summoner_HP_Change()
    {
        // Runs only for HP_CHANGE_1 and HP_CHANGE_2, while not yet ready and with entries left.
        if (Check_TimePattern())
            return;

        if (bCardSpawnAble)
            return;

        if (_lstSummonDeckInfo.Count < 1)
            return;

        if (_eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_1 &&
            _eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_2)
            return;

        // HP is read from CharManager's monster summoner, not from _charSummoner.
        Char summoner = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char();
        if (null == summoner)
            return;

        float maxHP = summoner.MaxHP;
        float curHP = summoner.GetHP();

        if(iSummonerLastHP != curHP)
        {
            bool bSpawnAble = false;
            // Two triggers: damage since the baseline of at least 10% of max HP, or current HP
            // landing exactly on a multiple of 10% of max. With max 1000, baseline 1000 and HP 880
            // give damage 120 and ratio 0.12, so it fires and the baseline becomes 880; HP 800
            // then gives only 80 damage, but 800 % 100 is 0, so it fires too.
            float fDmg = iSummonerLastHP - curHP;
            float fAmount = maxHP * (0.1f);

            if (fDmg / maxHP >= 0.1f)
                bSpawnAble = true;

            if(curHP % fAmount == 0)
            {
                // On an exact multiple, HP_CHANGE_1 fires on any change, healing included, while
                // HP_CHANGE_2 fires only on a drop.
                if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_1)
                    bSpawnAble = true;
                else if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.HP_CHANGE_2)
                {
                    if (curHP < iSummonerLastHP)
                        bSpawnAble = true;
                    else
                        bSpawnAble = false;
                }
            }

            if (bSpawnAble)
            {
                bCardSpawnAble = true;
                // The baseline moves only when a trigger fires, so smaller hits add up until they
                // reach 10%.
                iSummonerLastHP = summoner.GetHP();
            }
        }
    }

    public void Card_RandomList()
    {
        List<sDeckInfo> tempList = new List<sDeckInfo>();
        tempList.AddRange(_lstSummonDeckInfo);

        List<sDeckInfo> newList = new List<sDeckInfo>();

        // Draws an index from SR_Global.Rand over the remaining count and moves that entry,
        // emptying the old list; the field then points to the new, reordered list.
        while (_lstSummonDeckInfo.Count > 0)
        {
            int randomIndex = SR_Global.Rand(_lstSummonDeckInfo.Count);
            newList.Add(_lstSummonDeckInfo[randomIndex]);
            _lstSummonDeckInfo.RemoveAt(randomIndex);
        }

        _lstSummonDeckInfo = newList;
    }

    public override void Update_State()
    {
        if (null != _charSummoner)
        {
            if (Check_Exception_Summon())
                return;

            Check_All_Summon_Condition();
            Check_Summoner_HP_Change();
            Check_Summon_Deck();
        }
    }

    public override void TimeCheck_Start()
    {
        // Only tick patterns start a countdown, and Check_TimePattern sets fCardSpawnDelayTime
        // before it is copied.
        if (Check_TimePattern())
        {
            bTimeCheck = true;
            fOldDelayTime = fCardSpawnDelayTime;

            // The first countdown uses fStartDelayTime instead: 1.0 seconds, or 1.5 in story mode
            // on a stage with no normal clear recorded.
            if (bFirstSummon)
            {
                bool bFirstStageCheck = false;

                if (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode() == Def.EGAME_MODE_TYPE.STORY)
                {
                    int iCurrentStageID = MonoSingleton<StageManager>.instance.GetCurrentStageID();
                    if (false == MonoSingleton<Info_Manager>.instance.Map.dicStageNomalClear.ContainsKey(iCurrentStageID))
                    {
                        //튜토리얼 스테이지는 필요하다면 따로 ENEMY_WAVE_BASE에서 튜토리얼에 맞춰 처리 따로 분류해야할 수 있음
                        fOldDelayTime = fStartDelayTime + 0.5f;
                        bFirstStageCheck = true;
                    }
                }

                if (!bFirstStageCheck)
                {
                    fOldDelayTime = fStartDelayTime;
                }

                bFirstSummon = false;
            }
        }
    }

    private void SpellMotion_Start(sDeckInfo sInfo)
    {
        _charSummoner.Set_UseSummoner_Spell(ref sInfo);
    }

    public override void Use_Spell(ref sDeckInfo sInfo)
    {
		// 스펠 사용 카드 조각 출력 용도
		MonoSingleton<BattleCryEfxMgr>.instance.ReadyMagicBook(isPlayer, sInfo.iPID);

        // The spell is resolved before its entry is removed, and on the monster side
        // IsSummonCostNeedCheck receives the spell's iNeedCost.
        Auto_UseSpell(sInfo.iPID);
		MonoSingleton<ObjectSkillManager>.instance.UseSkill_Account(isPlayer, ref sInfo);

		if (!isPlayer)
			MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char().IsSummonCostNeedCheck(sInfo.iNeedCost);

        // Removal matches by value, so sInfo must still equal its list entry when it gets here.
        Sub_DeckInfo(sInfo);

        //몬스터 소환의 경우 다시 소환 불가능
        if (_eCardSpawnPattern != Info_Summon_Deck.ESUMMON_PATTERN.ADD_MAXCOST)
            bCardSpawnAble = false;

        if (Check_TimePattern())
            TimeCheck_Start();
    }

    private bool Check_Exception_Summon()
    {
        // Any of these states skips the whole update, so the countdown and HP tracking pause too.
        if (null == _charSummoner)
        {
            return true;
        }

        if (_lstSummonDeckInfo.Count == 0)
        {
            return true;
        }

        if (_charSummoner.IsDead())
        {
            return true;
        }

        if (_charSummoner.Get_SummonerSpawnMotionFlag())
        {
            return true;
        }

        if (_charSummoner.Ani_IsPlayingSortOfAttackOrSkill())
        {
            return true;
        }

        if (_charSummoner.Check_Stop_State())
        {
            return true;
        }

        if (_charSummoner.GetBuffTypeOn(Info_Skill.eSTATE_TYPE.SILENCE))
        {
            return true;
        }

        return false;
    }

    private bool Check_TimePattern()
    {
        // Sets the countdown length as a side effect: 1 second for TICK_TIME and
        // TICK_TIME_NOT_USECOST, 3 for TICK_TIME2 and 10 for TICK_TIME3; other patterns return
        // false and leave it unchanged.
        if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME ||
            _eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME_NOT_USECOST)
        {
            fCardSpawnDelayTime = 1.0f;
            return true;
        }
        else if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME2)
        {
            fCardSpawnDelayTime = 3.0f;
            return true;
        }
        else if (_eCardSpawnPattern == Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME3)
        {
            fCardSpawnDelayTime = 10.0f;
            return true;
        }

        return false;
    }
}
