/*
 * Drives a spawned object's skill loop: Init collects up to three skill IDs and maps the ORDER and
 * RANDOM use patterns to handlers, and StartPattern sets the caller and cooldown and enables the
 * component, which Awake leaves disabled. Each FixedUpdate counts the cooldown down, fires one
 * skill through the chosen handler when it reaches zero, then calls UpdatePlay for subclass
 * movement. All of this is skipped while SkillManager.bBtnSkill is raised during an account skill
 * motion.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPattern_Base : CachingMonoBehaviour
{
    protected Info_AddObject.cAddObject_Base addObjectBase;

    int useSkill_Index;

    protected float fSkill_CoolTime;
    protected float fSkill_CurrentCoolTime;

    /// <summary>
    /// Holds only IDs greater than zero, in ID1, ID2, ID3 order.
    /// </summary>
    List<int> listSkill_ID = new List<int>();

    protected Char myChar;
    protected int iCalledSkillID;

    SkillTable_Data useSkillTableData;      //Skill Effect 출력에 사용되는 Class 정보.

    protected Dictionary<Info_AddObject.eSKILL_USE_PATTERN, deleCallBackFunction> dicUseSkillType = new Dictionary<Info_AddObject.eSKILL_USE_PATTERN, deleCallBackFunction>();

    protected override void OnDestroy()
    {
        addObjectBase = null;
        myChar = null;

        Util.ListDeleteAll(ref listSkill_ID);

        Util.DicDeleteAll(ref dicUseSkillType);

        base.OnDestroy();
    }

    public virtual void Init( Info_AddObject.cAddObject_Base addObjectBase_ )
    {
        addObjectBase = addObjectBase_;

        useSkill_Index = 0;

        if (addObjectBase.iSkill_ID1 > 0)
            listSkill_ID.Add(addObjectBase.iSkill_ID1);

        if (addObjectBase.iSkill_ID2 > 0)
            listSkill_ID.Add(addObjectBase.iSkill_ID2);

        if (addObjectBase.iSkill_ID3 > 0)
            listSkill_ID.Add(addObjectBase.iSkill_ID3);

        dicUseSkillType.Clear();
        dicUseSkillType.Add(Info_AddObject.eSKILL_USE_PATTERN.ORDER, UseSkill);
        dicUseSkillType.Add(Info_AddObject.eSKILL_USE_PATTERN.RANDOM, UseSkillRandom);
    }

    public virtual void StartPattern(Char callChar, int calledSkillID)
    {
        fSkill_CoolTime = addObjectBase.fSkill_CoolTime;
        // Starting at zero makes the first skill fire on the first active frame.
        fSkill_CurrentCoolTime = 0;

        myChar = callChar;
        iCalledSkillID = calledSkillID;

        enabled = true;
    }

    public void ResetPattern()
    {
        useSkill_Index = 0;

        fSkill_CoolTime = addObjectBase.fSkill_CoolTime;
        fSkill_CurrentCoolTime = 0;
    }

    protected virtual void Awake()
    {
        enabled = false;
    }

    void UseSkillPlay()
    {
        if (listSkill_ID.Count <= 0 && useSkillTableData == null)
            return;

        fSkill_CurrentCoolTime -= Time.deltaTime;
        // Example: with a cooldown of 3, a skill fires on the first frame, then about every 3
        // seconds.
        if (fSkill_CurrentCoolTime <= 0)
        {
            // Only ORDER and RANDOM are registered in Init, so eSkillUsePattern must be one of
            // them.
            dicUseSkillType[addObjectBase.eSkillUsePattern].Invoke();
            fSkill_CurrentCoolTime = fSkill_CoolTime;
        }
    }

    protected virtual void UpdatePlay() { }

    void UseSkill()
    {
        // Cycles in list order: with IDs [10, 20], calls use 10, 20, 10 and so on.
        int skill_ID = listSkill_ID[useSkill_Index];

        if (skill_ID > 0)
        {
            UseSkillProcess(skill_ID);
        }

        useSkill_Index++;

        if (useSkill_Index >= listSkill_ID.Count)
        {
            useSkill_Index = 0;
        }
    }

    void UseSkillRandom()
    {
        // The int overload of Random.Range excludes the upper bound, so any list position can be
        // picked.
        useSkill_Index = Random.Range(0, listSkill_ID.Count);
        int skill_ID = listSkill_ID[useSkill_Index];

        UseSkillProcess(skill_ID);
    }

    void UseSkillProcess(int skill_ID)
    {
        GameObject skillGo = gameObject;
        if (useSkillTableData != null)
        {
        }
        else
        {
            // Registers this object for a layer change only when the pause manager asks for it for
            // this caster and called skill.
            if ( MonoSingleton<SkillObjectPauseManager>.instance.IsNeedChangeLayer(myChar.cachingGO, iCalledSkillID) )
                MonoSingleton<SkillObjectPauseManager>.instance.AddSkillUsePlayer(skillGo, skill_ID);
            // useSkill_Index is passed as the slot, so the position in listSkill_ID picks the
            // skill created on this object.
            MonoSingleton<SkillManager>.instance.CreateSkill_Object(skillGo, useSkill_Index, true);

        }
    }

    protected virtual void FixedUpdate()
    {
        if (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
            return;

        UseSkillPlay();
        UpdatePlay();
    }
}

/// <summary>
/// Adds nothing, so it behaves exactly as the base pattern.
/// </summary>
public class ObjectPattern_FollowCreator : ObjectPattern_Base
{

}
