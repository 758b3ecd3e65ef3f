/*
 * Runs a summoner's spell-card skills from an account object: LoadSkill_Object_Account builds one
 * skill component per spell slot, and UseSpellSkill plays the card cut-in, pauses other skills and
 * animations, and arms the timers. FixedUpdate counts those timers down, firing the USE_SPELL
 * trigger and UseSkill_Coroutine after about one second and releasing the pause at 1.5 seconds.
 * CheckSkillCut then hides the card UI and starts the parent character's summon animation. The
 * slot index and timers are shared state, so a new UseSpellSkill overwrites any pending one, and
 * game end cancels pending timers once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Char_Object_Account : Char_Object
{
    const float fMotionPreezeTime = 0.6f;

    private float fReleaseSkillMotionTime;  //** 캐릭터. 스킬쓰는 에니메이션을 1회 실행하는 시간.
    private float fUseSkillTime;             //** 스킬 쓰는 모션 타이머
    /// <summary>
    /// When this counts down to zero, parentChar.Ani_Pause runs; the game-end branch clears it.
    /// </summary>
    private float fCharPreezeTime;          //** 캐릭터. 스킬 쓰는 모션 타이머
    private int iCurrentSkillSlotIndex;
    private Char parentChar;

    /// <summary>
    /// Makes the game-end cleanup in FixedUpdate run once; LoadSkill_Object_Account clears it for
    /// the next battle.
    /// </summary>
    private bool bCheckGameEnd = false;

    /// <summary>
    /// Picks the layer UID in MoveLayer_AccountDest and whether Release_SkillPauseMotion shows the
    /// in-game UI again.
    /// </summary>
    private bool bSummonerTypeIsPlayer = true;      //if player, true

    public void SetParentChar(Char parent) { parentChar = parent; }

    public void LoadSkill_Object_Account(List<PlayerSpellInfo> lstSpell)
    {
        bCheckGameEnd = false;
        // ObjectSkillManager assigns CreatorChar just before this load, so the parent follows it.
        parentChar = CreatorChar;

        ReleaseSkillBaseData();

        // Slots line up with the spell list, so slot i is the slotIndex UseSpellSkill later
        // receives.
        SkillBaseData = new Skill_Base[lstSpell.Count];

        GameObject accountGO = this.cachingGO;

        for (int i = 0; i < lstSpell.Count; i++)
        {
            PlayerSpellInfo spellInfo = lstSpell[i];
            int iSkillPID = spellInfo.GetSkillPID();
              
            // A PID of zero or less leaves the slot empty.
            if (iSkillPID > 0)
            {
                Info_Skill.Master_Skill hSkillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillPID, false);
                SkillBaseData[i] = MonoSingleton<SkillManager>.instance.Add_Skill_Object(accountGO, spellInfo.byEnhance, 0, hSkillData, accountGO);

                // Lets ObjectSkillManager pre-create the disabled object this skill later drives.
                MonoSingleton<ObjectSkillManager>.instance.CheckObjectSkill_Init(CreatorChar, hSkillData);
            }
            else
            {
                SkillBaseData[i] = null;
            }
        }

        AddInitSkillCustom_Check();
    }

    public void UseSpellSkill(bool bMyTeam, int slotIndex, byte byEvolution, int iDeckSlotCost, int skillPID)
    {
        bool logError = false;
        int arrLength = 0;

        // A null array or a negative index logs Length 0; an index past the end logs the real
        // length.
        if (SkillBaseData == null || slotIndex < 0)
        {
            logError = true;
        }
        else if (SkillBaseData.Length <= slotIndex)
        {
            logError = true;
            arrLength = SkillBaseData.Length;
        }

        if (logError)
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "UseSkill() :: SkillBaseData{0} Index Error - slotIndex:{1}, Length: {2}",
                SkillBaseData == null ? "(null)" : string.Empty, slotIndex, arrLength);
            return;
        }

        // In arena mode the caller's skillPID replaces the slot's skill number for the cut-in,
        // motion and summon animation, while UseSkill_Coroutine still reads the slot.
        int skillPID2 = SkillBaseData[slotIndex].nSkillNum;
        if (MonoSingleton<Info_Manager>.instance.Map.Check_ArenaMode(true))
        {
            skillPID2 = skillPID;
        }

        Info_Spell.Master_Spell hSpell;
        // Returns before any timer is armed, so nothing fires for a skill without a spell entry.
        if (!MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfoBySkillPID(skillPID2, out hSpell))
            return;

        MonoSingleton<UI_InGameUI_Manager>.instance.ShowSpellCardSkillCutEffect(bMyTeam, hSpell, byEvolution, iDeckSlotCost);

        iCurrentSkillSlotIndex = slotIndex;

        fUseSkillTime = 1f;
        fReleaseSkillMotionTime = 2f;

        // An enemy spell during a battle cry skips the global pause, but the release timer still
        // runs and later calls Release_SkillPauseMotion.
        if (!bMyTeam && MonoSingleton<BattleCryEfxMgr>.instance.IsPlayBattleCry())
        { }
        else
        { Skill_PauseAnimation_Account(skillPID2); }

        // Example: the motion timer is 2 when Skill_PauseAnimation_Account passes it to
        // SetPauseSkillTime, then drops to 1.5 here, matching this 1.5 second wait.
        float fWaitTime = 1.5f;
        if (fReleaseSkillMotionTime > 0.5)
        {
            fReleaseSkillMotionTime -= 0.5f;
        }

        // StartCoroutine needs an active object, so the account is switched on first.
        if (!gameObject.activeSelf)
            SetActive(true);

        StartCoroutine(CheckSkillCut(skillPID2, fWaitTime));
    }

    private IEnumerator CheckSkillCut(int iSkillIndex, float fTime)
    {
        yield return new WaitForSeconds(fTime);

        MonoSingleton<UI_InGameUI_Manager>.instance.Hide_CardSpellUI();
        Debug.LogWarningFormat("CreateSkillCut() :: Show_CardSpellUI1(false)\n");

        parentChar.SetSummonAnimation_AccountSkill(iSkillIndex);
    }

    protected override void FixedUpdate()
    {
        bool bActiveSkill = true;

        // 게임 종료되면 모든 타이머 중지.
        if (MonoSingleton<StageManager>.instance.isGameEnd && !bCheckGameEnd)
        {
            // The frame's spell firing is suppressed, the spell timer is cleared so a pending
            // spell never fires, and a pause still running is released at once.
            bCheckGameEnd = true;
            bActiveSkill = false;
            fUseSkillTime = 0;

            if (fReleaseSkillMotionTime > 0)
            {
                fCharPreezeTime = 0;
                fReleaseSkillMotionTime = 0;

                Release_SkillPauseMotion();
            }
        }

        if (fUseSkillTime > 0 && bActiveSkill)
        {
            fUseSkillTime -= Time.deltaTime;

            if (fUseSkillTime <= 0)
            {
                MonoSingleton<TriggerManager>.instance.SetEvent(CreatorChar, CreatorChar, TriggerManager.EEventType.USE_SPELL);
                StartCoroutine(UseSkill_Coroutine());
            }
        }

        if (fReleaseSkillMotionTime > 0)
        {
            fReleaseSkillMotionTime -= Time.deltaTime;

            if (fReleaseSkillMotionTime <= 0)
            {
                Release_SkillPauseMotion();
            }
        }

        if (fCharPreezeTime > 0)
        {
            fCharPreezeTime -= Time.deltaTime;

            if (fCharPreezeTime <= 0)
            {
                parentChar.Ani_Pause();
            }
        }
    }

    private IEnumerator UseSkill_Coroutine()
    {
        yield return new WaitForSeconds(0.05f);

        // Reads iCurrentSkillSlotIndex after the 0.05 second wait, so the latest UseSpellSkill
        // decides the slot.
        int objectSkill_Index = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(SkillBaseData[iCurrentSkillSlotIndex].nSkillNum, false).iObjectSkillTable_Index;

        // A positive object-skill index uses the object pre-created by CheckObjectSkill_Init;
        // otherwise the slot's own skill object is created.
        if (objectSkill_Index > 0)
        {
            MonoSingleton<ObjectSkillManager>.instance.UseSkill(CreatorChar, objectSkill_Index, iCurrentSkillSlotIndex);
        }
        else
        {
            MonoSingleton<SkillManager>.instance.CreateSkill_Object(this, iCurrentSkillSlotIndex, true);
        }

        MonoSingleton<BattleCryEfxMgr>.instance.ResetSkillTarget(0);
    }

    /// <summary>
    /// Destroys the GameObject of every non-null slot and nulls each entry, keeping the array
    /// length.
    /// </summary>
    public void ReleaseSkillBaseData()
    {
        if (SkillBaseData != null && SkillBaseData.Length > 0)
        {
            for (int i = 0; i < SkillBaseData.Length; i++)
            {
                if (SkillBaseData[i] != null)
                    Destroy(SkillBaseData[i].gameObject);
                SkillBaseData[i] = null;
            }
        }
    }

    // 스킬 에니메이션 실행(전체 pause 및 1회 실행) 후 resume
    private void Skill_PauseAnimation_Account(int skillIndex)
    {
        if (MonoSingleton<StageManager>.instance.isGameEnd)
        {
            return;
        }

        // While bBtnSkill is raised, every ObjectPattern_Base skips its FixedUpdate.
        MonoSingleton<SkillManager>.instance.bBtnSkill = true;

        MonoSingleton<SkillManager>.instance.SetPauseSkillTime(fReleaseSkillMotionTime);

        MonoSingleton<SkillObjectPauseManager>.instance.PauseAllSkill(GetHashCode());

        MonoSingleton<CharManager>.instance.AddSkillMotionPlayer(parentChar, skillIndex, true, false);
        MonoSingleton<CharManager>.instance.StartOtherUserPause(null);

        MonoSingleton<SkillObjectPauseManager>.instance.AddSkillUsePlayer(gameObject, skillIndex);

        // The account's layer moves to the front for the motion; Release_SkillPauseMotion sends it
        // back.
        MoveLayer_AccountDest(true);
    }

    /// <summary>
    /// bFront :: True면 맨앞으로, False면 맨뒤로
    /// </summary>
    private void MoveLayer_AccountDest(bool bFront)
    {
        int iLayer = (bFront)? 6 : 0;

        // -1 is used for the player account and -2 for the monster account.
        long iCharUID = bSummonerTypeIsPlayer ? -1 : -2;
        MonoSingleton<BattleCryEfxMgr>.instance.SetBattleCryCharLayer(iCharUID, iLayer);
    }

    public float Get_SkillMotionTime() { return fReleaseSkillMotionTime; }

    public void Set_SummonerType(bool bPlayer) { bSummonerTypeIsPlayer = bPlayer; }
    public bool Get_SummonerTypeIsPlayer() { return bSummonerTypeIsPlayer; }

    private void Release_SkillPauseMotion()
    {
        // Undoes Skill_PauseAnimation_Account: unregisters the parent, resumes its animation,
        // sends the layer back and, for the player account, shows the UI; the unregister call runs
        // before the null check.
        MonoSingleton<CharManager>.instance.DelSkillMotionPlayer(parentChar);

        if (parentChar != null)
        {
            parentChar.Ani_Resume();
        }

        MoveLayer_AccountDest(false);

        if (bSummonerTypeIsPlayer)
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.SetVisible(true);
        }
    }
}
