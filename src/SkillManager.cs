/*
 * Runs battle skills as one shared manager object. It attaches the right Skill_Base subclass to a
 * skill GameObject based on the skill's range type. It fires skills for characters by one of three
 * paths: the object skill path, a skill action, or the skill component itself. It resolves target
 * arrays through a dictionary that maps each eTARGET_TYPE to a private TargetType_ handler; all
 * handlers share one signature. Awake must run before any damage or target lookup, because it
 * fills both dispatch tables. Effect prefabs and skill tables are cached by path until UnLoad.
 * Spawned effects sit under one persistent root so they can be paused, resumed or hidden together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Other code reaches this class through MonoSingleton&lt;SkillManager&gt;.instance or
/// SkillManager.instance. The fields below are marked NonSerialized, so they hold only runtime
/// battle state and are not saved with the scene or prefab.
/// </summary>
public class SkillManager : MonoSingleton< SkillManager>
{
    public enum eSKILL_STATE
    {
        SKILL_NONE,
        SKILL_ACTIVE,
        SKILL_USING,
    }
    //-----------------------------------------------------------------------------------------
    [NonSerialized]
    public bool bAllSkillCooltimeMode = false;
    [NonSerialized]
    public GameObject goActive;
    /// <summary>
    /// Holds the array reference given to SetSkillNum, without copying it. Changes the caller later
    /// makes to that array also show up here.
    /// </summary>
    [NonSerialized]
    public int[] nSkillNum;
    [NonSerialized]
    public eSKILL_STATE eSkillState;
    //-----------------------------------------------------------------------------------------
    [NonSerialized]
    public bool bBtnSkill = false;
    [NonSerialized]
    public Char currentBattleCryChar;       //battle cry 연출 캐릭터들
    //-----------------------------------------------------------------------------------------
    [NonSerialized]
    public float fPauseSkillRealTime;       //타격당 Skill Pause
    /// <summary>
    /// Time left on the current skill pause. SetPauseSkillTime raises it to the new total.
    /// FixedUpdate lowers it by the frame step while the GAME scene is loaded and clamps it at 0.
    /// </summary>
    [NonSerialized]
    public float fPauseSkillCurrentTime;    //타격당 Skill Pause
    /// <summary>
    /// Last total motion time passed to SetPauseSkillTime. fPauseSkillRealTime, declared above,
    /// holds how far that total went past the time still left when the call was made.
    /// </summary>
    [NonSerialized]
    public float fPauseSkillTime;           //타격당 Skill Pause
    //-----------------------------------------------------------------------------------------
    [NonSerialized]
    public Char goHitSkill_CreateSkillCastChar = null;    //피격시 True로 생성되는 스킬의 경우 스킬을 사용한 ActorChar
    
    //-----------------------------------------------------------------------------------------
	[NonSerialized]
	public  List<int>		ApplyPlayer = new List<int>();
	[NonSerialized]
	public  List<int>		ApplyEnemy  = new List<int>();
    [NonSerialized]
    public  Dictionary<GameObject, Dictionary<GameObject, List<string>>> dicPassiveSkillArea = new Dictionary<GameObject, Dictionary<GameObject, List<string>>>();
    //-----------------------------------------------------------------------------------------
    public List<GameObject> lstBattleCryEffect = new List<GameObject>();
    //-----------------------------------------------------------------------------------------
    private readonly string strTableMainPrefabResourcePath = "Prefab/Effect/SkillAttribute";
    /// <summary>
    /// Shared root for spawned skill effects. CheckSkillEffectRoot creates it on first use and it
    /// survives scene loads. PauseSkillEffect, ResumeSkillEffect and Hide_SkillObject act on it,
    /// and UnLoad destroys it together with its children.
    /// </summary>
    private GameObject goSkillEffectObject;
    //-----------------------------------------------------------------------------------------
    private Dictionary<int, deleAccountSkillDamage_Calculate> dicAttackDamageAccount_Calculate = new Dictionary<int, deleAccountSkillDamage_Calculate>();
    /// <summary>
    /// Keys of dicAttackDamageAccount_Calculate, cast to int. The values are implicitly ADD=0,
    /// SUB=1, MULTI=2 and DIVIDE=3. GetAttackDamage_Account casts each listbyCalculate entry to int
    /// to choose the operator, so the data's values must match this order.
    /// </summary>
    private enum eAttackDamage_AccountCalculate
    {
        ADD,
        SUB,
        MULTI,
        DIVIDE,
    }
    //-----------------------------------------------------------------------------------------
    private List<GameObject> listNeedDestroyAttachPrefabObject_HitEffect = new List<GameObject>();
    //-----------------------------------------------------------------------------------------
    private Dictionary<Info_Skill.eTARGET_TYPE, deleTargetTypeFunction> dicTargetType = new Dictionary<Info_Skill.eTARGET_TYPE, deleTargetTypeFunction>();
    //-----------------------------------------------------------------------------------------
    public Info_Skill.eTARGET_TYPE eMagicZoneIfNonTarget_TargetType;
    //-----------------------------------------------------------------------------------------
    private Dictionary<string, GameObject> _dicEffectPrefab = new Dictionary<string, GameObject>();

    /// <summary>
    /// Cache of SkillTable_Data keyed by the full resource path. A failed load is stored as null,
    /// so a missing table is requested only once until UnLoad clears the cache.
    /// </summary>
    private Dictionary<string, SkillTable_Data> _dicEffectSTA = new Dictionary<string, SkillTable_Data>();  // skill effect table

	/// <summary>
	/// Awake this instance.
	/// </summary>
	protected override void	Awake () 
	{
        base.Awake();

        // Clearing first keeps Dictionary.Add from throwing on a duplicate key if Awake runs again
        // on this instance.
        dicAttackDamageAccount_Calculate.Clear();
        // Each operator's enum value, cast to int, is its key. GetAttackDamage_Account finds the
        // operator for each step by that key.
        dicAttackDamageAccount_Calculate.Add((int)eAttackDamage_AccountCalculate.ADD,   new deleAccountSkillDamage_Calculate(deleAttackDamageAccount_ADD));
        dicAttackDamageAccount_Calculate.Add((int)eAttackDamage_AccountCalculate.SUB,   new deleAccountSkillDamage_Calculate(deleAttackDamageAccount_SUB));
        dicAttackDamageAccount_Calculate.Add((int)eAttackDamage_AccountCalculate.MULTI, new deleAccountSkillDamage_Calculate(deleAttackDamageAccount_MULTI));
        dicAttackDamageAccount_Calculate.Add((int)eAttackDamage_AccountCalculate.DIVIDE,new deleAccountSkillDamage_Calculate(deleAttackDamageAccount_DIVIDE));

        // The target type table is built here too, so TargetSetting and every handler lookup work
        // only after Awake.
        InitTargetType();
    }
    //-----------------------------------------------------------------------------------------
    private void InitTargetType()
    {
        // Cleared before filling, for the same duplicate-key reason as the damage operator table.
        dicTargetType.Clear();
        // Every handler has the deleTargetTypeFunction signature and writes its result through the
        // ref array. TargetSetting calls the entry for the requested type. A type that is not
        // registered here makes the dictionary indexer throw KeyNotFoundException.
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.NONE,                                 TargetType_None);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ONESELF,                              TargetType_OneSelf);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM,                              TargetType_MyTeam);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY,                                TargetType_Enemy);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ALL,                            TargetType_Enemy_All);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_NOT_WATER,                      TargetType_Enemy_NotWater);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ALL,                                  TargetType_All);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_SUMMONER,                          TargetType_My_Summoner);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.OTHER_SUMMONER,                       TargetType_Other_Summoner);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TWO_SUMMONER,                         TargetType_Two_Summoner);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE,                           TargetType_Enemy_Once);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_RANDOM,                         TargetType_Enemy_Random);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_NEAR_ONCE,                    TargetType_My_Team_Near_Once);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE_REALTIME,                  TargetType_Enemy_Once_RealTime);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_LOWER_MP,                     TargetType_My_Team_Lower_MP);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_HIGHER_HP,                 TargetType_Enemy_Team_Higher_HP);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_LOWER_HP,                     TargetType_My_Team_Lower_HP);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.HIT_ME_CHAR,                          TargetType_Hit_Me_Char);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE_LONG,                      TargetType_Enemy_Once_Long);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_HIGHER_INT,                     TargetType_Enemy_Higher_Int);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_NEAR_ENEMY,                   TargetType_My_Team_Near_Enemy);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.LOWER_HP,                             TargetType_Lower_HP);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_RANDOM_NON_DUPLICATE,           TargetType_Enemy_Random_Non_Duplicate);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_I_SUMMONED,                   TargetType_My_Team_I_Summoned);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_DEAD_BATTLE_POWER_TOP,        TargetType_My_Team_Dead_Battle_Power_Top);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.OTHER_SUMMONER_AND_HIT_ME_CHAR,       TargetType_Other_Summoner_And_Hit_Me_Char);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_DFENSE_TOP,                     TargetType_Enemy_Dfense_Top);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TOMBSTONE,                            TargetType_Tombstone);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_LOWER_HP,                       TargetType_Enemy_Lower_HP);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.CAST_POSITION,                        TargetType_Cast_Position);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TARGET_PASS,                          TargetType_Target_Pass);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.SET_NONTARGET,                        TargetType_Set_NonTarget);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ALL_FAR_FIRST,                  TargetType_Enemy_All_Far_First);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.HIT_ME_CHAR_SUMMONER,                 TargetType_Hit_Me_Char_Summoner);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.HIT_TARGET,                           TargetType_Hit_Target);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE_NEAR,                      TargetType_Enemy_Once_Near);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE_NEARS,                     TargetType_Enemy_Once_Nears);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_ONCE_LONG_MYSUMMONER,           TargetType_Enemy_Once_Long_MySummoner);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_RANDOM_ONCE,                  TargetType_MyTeam_Random_Once);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_RANDOM_ONCE_BATTLECRY,        TargetType_MyTeam_Random_Once_BattleCry);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_RANDOM_SUMMONCHAR_ONCE,    TargetType_EnemyTeam_Random_SummonChar_Once);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_SUMMONCHAR_ORDER,          TargetType_EnemyTeam_SummonChar_Order);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_LAST_SUMMON_CHAR,             TargetType_MyTeam_Last_SummonChar);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.LAST_SUMMON_CHAR,                     TargetType_Last_SummonChar);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_LIGHT_SUMMON_CHAR,            TargetType_Element_Light_SummonChar);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_DARK_SUMMON_CHAR,             TargetType_Element_Dark_SummonChar);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_NATURE_SUMMON_CHAR,           TargetType_Element_Nature_SummonChar);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_FIRE_SUMMON_CHAR,             TargetType_Element_Fire_SummonChar);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ELEMENT_WATER_SUMMON_CHAR,            TargetType_Element_Water_SummonChar);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_BATTLE_POWER_TOP,          TargetType_Enemy_Team_Battle_Power_Top);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_BATTLE_POWER_TOP_COST,     TargetType_Enemy_Team_Battle_Power_Top_Cost);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_DEAD_COST,                    TargetType_MyTeamDeadCost);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_HIGHER_MPS,                TargetType_EnemyTeamHigherMPs);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_LOWER_HPS,                    TargetType_MyTeamLowerHPs);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_TEAM_BATTLE_POWER_TOPS,         TargetType_EnemyTeamBattlePowerTops);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_BATTLE_POWER_TOPS,            TargetType_MyTeamBattlePowerTops);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.BATTLE_POWER_TOPS,                    TargetType_BattlePowerTops);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.MY_TEAM_PETS,                         TargetType_MyTeamPets);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_PETS,                           TargetType_EnemyPets);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.DEBUFF_TOPS,                          TargetType_DebuffTops);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ENEMY_BUFF_TOPS,                      TargetType_EnemyBuffTops);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_NORMAL_BEAST,                   TargetType_Tribe_NormalBeast);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_HOLY_BEAST,                     TargetType_Tribe_HolyBeast);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_DEVIL_BEAST,                    TargetType_Tribe_DevilBeast);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_HUMAN,                          TargetType_Tribe_Human);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_ANGEL,                          TargetType_Tribe_Angel);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_DEVIL,                          TargetType_Tribe_Devil);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_GOD,                            TargetType_Tribe_God);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_DARK_ELF,                       TargetType_Tribe_DarkElf);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_ELF,                            TargetType_Tribe_Elf);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_DRAGON,                         TargetType_Tribe_Dragon);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_VAMPIRE,                        TargetType_Tribe_Vampire);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_UNDEAD,                         TargetType_Tribe_Undead);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_SPIRIT,                         TargetType_Tribe_Spirit);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_GOBLIN,                         TargetType_Tribe_Goblin);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_GIANT,                          TargetType_Tribe_Giant);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.TRIBE_ORGE,                           TargetType_Tribe_Orge);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.DARK_DEAD_LOWER_COST,                 TargetType_DarkDeadLowerCost);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.ZOMEBIE_STATE,                        TargetType_ZombieState);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.REGENED_STATE,                        TargetType_RegenedState);

        // All three custom team types map to one handler. That handler never checks which of the
        // three was requested, so they behave the same.
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.CUSTOM_MY_TEAM_TARGET,                TargetType_Custom_Team_Target);
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.CUSTOM_OTHER_TEAM_TARGET,             TargetType_Custom_Team_Target);        
        dicTargetType.Add(Info_Skill.eTARGET_TYPE.CUSTOM_ALL_TEAM_TARGET,               TargetType_Custom_Team_Target);
    }

    //-----------------------------------------------------------------------------------------
	/// <summary>
	/// Init_Value this instance.
	/// </summary>
	public void	Init_Value()
	{
        // Resets the skill-button flag, all three pause timers and the stored hit-skill caster.
        // SkillManagerStart resets only the timers.
        bBtnSkill = false;
        fPauseSkillRealTime = 0;
        fPauseSkillCurrentTime = 0;
        fPauseSkillTime = 0;
        goHitSkill_CreateSkillCastChar = null;
	}
    /// <summary>
    /// Forgets the stored hit-skill caster when that character dies. Later CreateSkillCustom calls
    /// then no longer pass the dead caster on to new skills through goHitSkill_CreateSkillChar.
    /// </summary>
    public void OnCharDead(Char charDead)
    {
        if (charDead == goHitSkill_CreateSkillCastChar)
        {
            goHitSkill_CreateSkillCastChar = null;
        }
    }
    //-----------------------------------------------------------------------------------------
    public bool IsNeedSkillPauseTime(Char targetChar)
    {
        // A pause is needed only while bBtnSkill is set and the target is a monster. A null target
        // always returns false.
        if (bBtnSkill && (targetChar != null) && (targetChar.IsMonsterTag()))
            return true;

        return false;
    }

    /// <summary>
    /// Same rule as the Char overload. Here the monster check compares the GameObject's tag with
    /// Char.MonsterTag.
    /// </summary>
    public bool IsNeedSkillPauseTime(GameObject goTarget)
    {
        if (bBtnSkill && (goTarget != null) && (goTarget.CompareTag(Char.MonsterTag)))
            return true;

        return false;
    }


    public bool IsNeedCharacterPauseState( Char targetChar)
    {
        if (bBtnSkill)
        {
            // When not in skill-button mode, no character needs a pause state. In that mode,
            // CharManager decides for each character.
            return MonoSingleton<CharManager>.instance.IsNeedCharacterPauseState(targetChar);
        }

        return false;
    }
    /// <summary>
    /// The real pause time is how much the new total exceeds the countdown still running. Example:
    /// 0.3 s left and a new total of 1.0 gives fPauseSkillRealTime 0.7, and the countdown restarts
    /// at 1.0. If the new total is shorter than the time left, the real time comes out negative.
    /// </summary>
    public void SetPauseSkillTime( float fAni_TotalMotionTime)
    {
        fPauseSkillTime = fAni_TotalMotionTime;
        fPauseSkillRealTime = fPauseSkillTime - fPauseSkillCurrentTime;
        fPauseSkillCurrentTime = fPauseSkillTime;
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Sets the skill number.
    /// </summary>
    public void SetSkillNum ( int[] nskillnum )
	{
		nSkillNum = nskillnum;
	}
    //-----------------------------------------------------------------------------------------
    public override void  Load()
    {
        // Base loading runs first. Then SkillManagerStart resets the pause timers for the new
        // session.
        base.Load();

        SkillManagerStart();
    }
    //-----------------------------------------------------------------------------------------
    public override void UnLoad()
    {
        // Destroying the root also destroys every effect parented under it. Both caches are then
        // emptied, so the next session loads prefabs and tables again.
        if (goSkillEffectObject != null)
        {
            DestroyImmediate(goSkillEffectObject);
            goSkillEffectObject = null;
        }

        _dicEffectPrefab.Clear();
        _dicEffectSTA.Clear();

        // 메모리 릭 방지 스킬 정보 초기화.
        MonoSingleton<Info_Manager>.instance.Skill.NotifyInGameFinished();

        base.UnLoad(); 
    }

    /// <summary>
    /// Records the GameObject of a hit-effect attach prefab so
    /// DestroyNcAttachPrefabObject_HitEffect can remove it later. trans must not be null, since its
    /// gameObject is read at once.
    /// </summary>
    public void AddNeedDestroyAttachPrefabObject_HitEffect(Transform trans)
    {
        listNeedDestroyAttachPrefabObject_HitEffect.Add(trans.gameObject);
    }
    public void DestroyNcAttachPrefabObject_HitEffect()
    {
        if (listNeedDestroyAttachPrefabObject_HitEffect != null)
        {
            // Walks the list backwards and skips entries already destroyed elsewhere; Unity's null
            // check is true for destroyed objects. The list is then cleared in one step.
            for (int n = listNeedDestroyAttachPrefabObject_HitEffect.Count - 1; n >= 0; --n)
            {
                if (listNeedDestroyAttachPrefabObject_HitEffect[n] != null)
                {
                    Destroy(listNeedDestroyAttachPrefabObject_HitEffect[n]);
                }
            }
            listNeedDestroyAttachPrefabObject_HitEffect.Clear();
        }
    }
    /// <summary>
    /// Resets only the three pause timers. bBtnSkill and the stored hit-skill caster are left as
    /// they are.
    /// </summary>
    public void SkillManagerStart()
    {
        fPauseSkillRealTime = 0;
        fPauseSkillCurrentTime = 0;
        fPauseSkillTime = 0;

    }

    //-----------------------------------------------------------------------------------------
    private Info_Skill.Master_SkillEffectSoundPair GetEffectSoundPair(int iEffectPID)
    {
        // Returns whatever TryGetSkillEffectSoundPair writes to the out value. CreateCastEffect
        // treats a null result as "no effect to play".
        Info_Skill.Master_SkillEffectSoundPair efxSoundPair;
        MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillEffectSoundPair(iEffectPID, out efxSoundPair);
        return efxSoundPair;
    }

    /// <summary>
    /// Left-facing variants are separate prefabs whose path is the base path plus "L". For example
    /// "Fx/Slash" becomes "Fx/SlashL", and each variant has its own cache entry.
    /// </summary>
    public GameObject GetEffectPrefab(string path, bool bLeftDirEffect = false)
    {
        GameObject goEffect = null;

        if (!string.IsNullOrEmpty(path))
        {
            if (bLeftDirEffect)
            {
                path += "L";
            }

            // A failed load is cached as null too, so the resource is not requested again until
            // UnLoad. A null or empty path returns null and adds no cache entry.
            if (!_dicEffectPrefab.TryGetValue(path, out goEffect))
            {
                goEffect = SR_Global.Resource_Load_Prefab(path) as GameObject;
                _dicEffectPrefab.Add(path, goEffect);
            }
        }

        return goEffect;
    }

    public SkillTable_Data GetSTA(string filename)
    {
        SkillTable_Data goTable = null;
        if (!string.IsNullOrEmpty(filename))
        {
            // Table prefabs live under strTableMainPrefabResourcePath. A filename "Fire01"
            // resolves to "Prefab/Effect/SkillAttribute/Fire01", and that full path is also the
            // cache key.
            string path = string.Format("{0}/{1}", strTableMainPrefabResourcePath, filename);
            if (!_dicEffectSTA.TryGetValue(path, out goTable))
            {
                GameObject goSkillTable = SR_Global.Resource_Load_Prefab(path) as GameObject;
                if (goSkillTable != null)
                {
                    goTable = goSkillTable.GetComponent<SkillTable_Data>();
                    if (goTable != null)
                    {
                        // InitEffectBlock runs once per table, when it is first loaded. Later
                        // calls return the cached component without initializing it again.
                        goTable.InitEffectBlock();
                    }
                }
                // The entry is stored even when the prefab or its SkillTable_Data component is
                // missing, so such a path keeps returning null.
                _dicEffectSTA.Add(path, goTable);
            }
        }

        return goTable;
    }
    //-----------------------------------------------------------------------------------------
    public Skill_Base AddSkillComponentType(GameObject goSkill, Info_Skill.Master_Skill skillData)
    {
        // Picks the Skill_Base subclass from the skill's range type and adds it to goSkill. The
        // result is null for NONTARGET_LASER and for any range type not listed. Callers treat null
        // as "no skill" and skip initialization.
        Skill_Base baseInfo = null;

        switch (skillData.eRangeType)
        {
            case Info_Skill.eSKILL_RANGE_TYPE.AREA:
                baseInfo = goSkill.AddComponent(typeof(Skill_Area_Main)) as Skill_Base;
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.RANGE:
            // RANGE and RANGE_2 share the same projectile component.
            case Info_Skill.eSKILL_RANGE_TYPE.RANGE_2:
                baseInfo = goSkill.AddComponent(typeof(Skill_Long_2)) as Skill_Base;
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.HOMING_RANGE:
                baseInfo = goSkill.AddComponent(typeof(Skill_Long_Homing)) as Skill_Base;
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.CHAIN:
                // Chain skills look up their chain table entry by iChainTable_Index.
                // Skill_Chain.AddComponentType then chooses and adds the component for that style.
                int iChain_Style = MonoSingleton<Info_Manager>.instance.Skill.GetSkillChain(skillData.iChainTable_Index).iChain_Style;
                baseInfo = Skill_Chain.AddComponentType(goSkill, iChain_Style);
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.NONTARGET:
                baseInfo = goSkill.AddComponent(typeof(Skill_Long_NonTarget)) as Skill_Base;
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.RANGE_METAL_CHAIN:
                baseInfo = goSkill.AddComponent(typeof(Skill_Long_MetalChain)) as Skill_Base;
                break;

            // No component is added for this range type, so null is returned.
            case Info_Skill.eSKILL_RANGE_TYPE.NONTARGET_LASER:
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.RANGE_NON_HOMING:
                baseInfo = goSkill.AddComponent(typeof(Skill_Long_NonHoming)) as Skill_Base;
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.RANGE_TARGET_ALL:
                baseInfo = goSkill.AddComponent(typeof(Skill_Long_TargetAll)) as Skill_Base;
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.RANGE_BEZIER:
                baseInfo = goSkill.AddComponent(typeof(Skill_Long_Bezier)) as Skill_Base;
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.AREA_TARGET_ALL:
                Skill_Area_TargetAll temp_Skill_Area_TargetAll = goSkill.AddComponent(typeof(Skill_Area_TargetAll)) as Skill_Area_TargetAll;
                // SetTargetAll is applied to the area component right after it is added, before it
                // is returned as a Skill_Base.
                temp_Skill_Area_TargetAll.SetTargetAll();
                baseInfo = temp_Skill_Area_TargetAll;
                break;

            case Info_Skill.eSKILL_RANGE_TYPE.RANGE_BEZIER_TARGET_ALL:
                baseInfo = goSkill.AddComponent(typeof(Skill_Long_BezierTargetAll)) as Skill_Base;
                break;

            default:
                Debug.LogWarning("not skill setting.. SkillManager.AddSkillComponentType()");
                break;
        }

        return baseInfo;
    }
    //-----------------------------------------------------------------------------------------
    private Skill_Base Create_Skill(GameObject goSkill, Info_Skill.Master_Skill skillData, GameObject goSkillParent)
    {
        // A null GameObject only logs a warning and returns null. No component is added and
        // nothing is parented.
        if (goSkill == null)
        {
            Debug.LogWarning("error.");
            return null;
        }

        if (goSkillParent != null)
        {
            // The parent is set before the component is added, so the component starts life under
            // its final parent. With no parent the object stays at the scene root.
            goSkill.transform.parent = goSkillParent.transform;
        }

        Skill_Base baseInfo = AddSkillComponentType(goSkill, skillData);

        return baseInfo;
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Adds the skill object.
    /// </summary>
    /// <returns>The skill object.</returns>
    /// <param name="skillObject">Skill object.</param>
    /// <param name="skillLevel">Skill level.</param>
    /// <param name="skillSlot">Skill slot.</param>
    /// <param name="skillData">Skill data.</param>
    /// <param name="skillParent">Skill parent.</param>
    public Skill_Base Add_Skill_Object(GameObject skillObject, int skillLevel, int skillSlot, Info_Skill.Master_Skill skillData, GameObject skillParent)
    {
        // Same steps as Add_Skill. A new GameObject named with the localized skill name gets the
        // component for the skill's range type and is then initialized with level, slot and skill
        // PID.
        GameObject goSkill  = new GameObject(MonoSingleton<Info_Manager>.instance.String.GetString(skillData.strName));

        Skill_Base baseInfo = Create_Skill(goSkill, skillData, skillParent);
        // InitSkill runs only when a component was actually added. A null result is passed back to
        // the caller unchanged.
        if (baseInfo != null)
            baseInfo.InitSkill(skillObject, skillLevel, skillSlot, skillData.iPID, null);

        return baseInfo;
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Adds the skill.
    /// </summary>
    /// <returns>The skill.</returns>
    /// <param name="goCastChar">Go cast char.</param>
    /// <param name="iSkillLevel">Skill level.</param>
    /// <param name="iSkillSlot">Skill slot.</param>
    /// <param name="skillData">Skill data.</param>
    /// <param name="goSkillParent">Skill parent.</param>
    public Skill_Base Add_Skill(GameObject goCastChar, int iSkillLevel, int iSkillSlot, Info_Skill.Master_Skill skillData, GameObject goSkillParent)
    {        
        // Creates a fresh GameObject named from the skill's string table entry and attaches the
        // range-type component under goSkillParent. It then initializes the component with the
        // casting character, level, slot and skill PID.
        GameObject goSkill = new GameObject(MonoSingleton<Info_Manager>.instance.String.GetString(skillData.strName));

        Skill_Base baseInfo = Create_Skill(goSkill, skillData, goSkillParent);
        if (baseInfo != null)
            baseInfo.InitSkill(goCastChar, iSkillLevel, iSkillSlot, skillData.iPID, null);

        return baseInfo;
    }
    //-----------------------------------------------------------------------------------------
    public Skill_Base Add_CustomSkill( GameObject goSkill, GameObject goCastChar, Info_Skill.Master_Skill skillData, GameObject goSkillParent, Weapon straightWeapon = null)
    {
        // Unlike Add_Skill, this uses the caller's GameObject and leaves the component disabled.
        // CreateSkillCustom and CreateSkillStraight set enabled back to true when the skill is
        // fired.
        Skill_Base baseInfo = Create_Skill(goSkill, skillData, goSkillParent);
        if (baseInfo != null)
        {
            baseInfo.enabled = false;

            baseInfo.InitSkill_Custom(goCastChar, skillData.iPID, straightWeapon);
        }

        return baseInfo;
    }
    //-----------------------------------------------------------------------------------------
    #region skill create

    private bool StartUseObjectSkillProperty(Char CastChar, Info_Skill.Master_Skill skillInfo)
    {
        // A skill with an object skill table index goes to ObjectSkillManager.UseSkill. Otherwise,
        // attached objectSkillTableData goes to UseSkill_EffectEditor. Returning true tells
        // callers the object skill path has taken over, so they skip the skill action and the
        // component fire.
        if (UseObjectSkillProperty(CastChar, skillInfo.iPID))
        {
            return true;
        }

        if (skillInfo.objectSkillTableData != null)
        {
            ObjectTableData objectData = skillInfo.objectSkillTableData;
            if (objectData != null)
            {
                MonoSingleton<ObjectSkillManager>.instance.UseSkill_EffectEditor(CastChar, objectData);
                return true;
            }
        }

        return false;
    }

    private bool UseObjectSkillProperty(Char CastChar, int skill_index)
    {
        // An index of 0 or below means the skill has no object skill table. The skill data is
        // looked up again here by PID rather than taken from the caller.
        int objectSkillTable_Index = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skill_index).iObjectSkillTable_Index;

        if (objectSkillTable_Index > 0)
        {
            MonoSingleton<ObjectSkillManager>.instance.UseSkill(CastChar, objectSkillTable_Index, skill_index);
            return true;
        }
        return false;
    }
    
    public void UseObjectSkillProperty_OnlyEffectEditor(Char CastChar, ObjectTableData objectData)
    {
        MonoSingleton<ObjectSkillManager>.instance.UseSkill_OnlyEffectEditor(CastChar, objectData);
    }

    /// <summary>
    /// When posAttack is given, the slot's skill gets that attach point before it is fired, so
    /// CreateSkill sees the new point. With no position, the earlier attach point stays.
    /// </summary>
    public void CreateSkillAttachPoint(Char ch, int slotindex, int skillindex, Vector3? posAttack = null)
    {
        if (posAttack != null)
        {
            Skill_Base skill = ch.GetSkillBaseData(slotindex);
            if (skill != null)
                skill.SetAttachPoint(posAttack.Value);
        }

        CreateSkill(ch, slotindex, skillindex);
    }

    public void CreateSkill_Object(GameObject go, int slotindex, bool bPassed = false)
    {        
        // Convenience overload. A GameObject without a Char_Object component yields null, and the
        // other overload does nothing for null.
        CreateSkill_Object(go.GetComponent<Char_Object>(), slotindex, bPassed);
    }

    public void CreateSkill_Object(Char_Object charInfo, int slotindex, bool bPassed = false)
    {
        if (charInfo != null)
        {
            // Moves the object onto its creator's position before firing, so the skill starts from
            // where the creator stands.
            charInfo.transform.position = charInfo.CreatorChar.cachingTR.position;
            // slotindex is used directly as an index into SkillBaseData, so it must be within the
            // array bounds.
            Skill_Base skill = charInfo.SkillBaseData[slotindex];

            // The account skill rule applies only in arena mode and only for an object whose
            // character was loaded as a player. Every other case fires the slot's own skill if its
            // GameObject is active.
            if (MonoSingleton<Info_Manager>.instance.Map.Check_ArenaMode())
            {
                if (charInfo.GetChar().IsLoadTypePlayer())
                {
                    int skillPID = skill.Base_Info.iPID;
                    Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID);
                    if (masterSkill.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
                    {
                        // For an account skill, the requested slot is not fired. The first slot
                        // whose skill PID matches the player's spell deck card fires instead. If
                        // no slot matches, nothing fires.
                        SummonInfo.sDeckInfo sSkillCard_PID = charInfo.GetChar().GetSpellDeckInfo();
                        for (int n = 0; n < charInfo.SkillBaseData.Length; ++n)
                        {
                            Skill_Base skillOtherSlot = charInfo.SkillBaseData[n];
                            if (skillOtherSlot != null)
                            {
                                if (sSkillCard_PID.iPID == skillOtherSlot.Base_Info.iPID)
                                {
                                    skillOtherSlot.CreateSkill();
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A skill fires only while its GameObject is active in the hierarchy. An
                        // inactive one is skipped silently.
                        if (skill.gameObject.activeInHierarchy)
                        {
                            skill.CreateSkill();
                        }
                    }
                }
                else
                {
                    if (skill.gameObject.activeInHierarchy)
                    {
                        skill.CreateSkill();
                    }
                }
            }
            else
            {
                if (skill.gameObject.activeInHierarchy)
                {
                    skill.CreateSkill();
                }
            }
        }
    }
    //-----------------------------------------------------------------------------------------
    public void CreateSkill(GameObject go, int slotindex, int skillindex, bool bPassed = false)
    {
        // Convenience overload. A GameObject without a Char component does nothing.
        Char ch = go.GetComponent<Char>();
        if (ch != null)
        {
            CreateSkill(ch, slotindex, skillindex, bPassed);
        }
    }

    //-----------------------------------------------------------------------------------------
    public void CreateSkill(Char charInfo, Skill_Base skillBase)
    {
        //===========================
        int skillPID = skillBase.nSkillNum;
        // Fires a skill component the caller already found. Unlike the slot overload, it does not
        // check the stop state and adds no skill gauge.
        Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID);

        string stringPID = skillPID.ToString();
        // Reading a character of the string as int gives its char code, which the case labels
        // below compare. Example: PID 10023 ends in '3', so a living caster shows the tooltip. PID
        // 10025 ends in '5' and shows none.
        int last = stringPID[stringPID.Length - 1];

        //도움말 타입 스킬은 무시
        switch (last)
        {
            case '1':
            case '2':
            case '3':
            case '4':
            case '6':
                if (charInfo.IsAlive())
                    charInfo.ShowSkillTooltip(skillPID);
                break;
        }

        // When the object skill path takes over, only the cast effect setup and the cooldown run
        // here. The cooldown starts only if the caster is not already using a skill.
        if ( StartUseObjectSkillProperty( charInfo, masterSkill))
        {
            skillBase.CastAndSkillEffectSetting();

            if (false == charInfo.bUsingSkill)
            {
                skillBase.StartCoolTime();
            }
        }
        else
        {
            // Otherwise the skill action table, if there is one, starts on the caster whether or
            // not another skill is running.
            if( masterSkill.skillActionTableData != null)
            {
                charInfo.StartSkillAction(masterSkill.skillActionTableData, masterSkill);
            }

            // The component is enabled and fired only when the caster is not in the middle of
            // another skill. fDisableSkillBaseScriptTime is copied from the master data on every
            // fire.
            if (false == charInfo.bUsingSkill)
            {
                skillBase.enabled = true;
                skillBase.fDisableSkillBaseScriptTime = masterSkill.fDisableSkillBaseScriptTime;
                if (skillBase.gameObject.activeInHierarchy)
                {
                    skillBase.CreateSkill();
                }
            }
        }
    }
    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// Creates the skill.
    /// </summary>
    /// <param name="charInfo">Char info.</param>
    /// <param name="slotindex">Slotindex.</param>
    /// <param name="skillindex">Skillindex.</param>
    /// <param name="bPassed">If set to <c>true</c> b passed.</param>
    public void CreateSkill(Char charInfo, int slotindex, int skillindex, bool bPassed = false)
    {
        // The master skill comes from skillindex while the component comes from slotindex. The
        // caller chooses the two separately, and nothing here checks that they match.
        Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillindex);

        // hit 스킬 발동일 경우 runtime igs check 강제 실행.. 시간차 체크 해볼려구..
        if (!bPassed &&
            SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) &&
            slotindex > 0)
        {
            // A call that was not passed on, made during the GAME scene for a slot above 0, first
            // asks the in-game UI manager to check the caster's state.
            MonoSingleton<UI_InGameUI_Manager>.instance.CheckCharState(charInfo);
        }

        // Passive skills skip the stop-state check. Any other skill is dropped while the caster is
        // stopped.
        if (masterSkill.eUseType != Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL)
        {
            if (charInfo.Check_Stop_State())
                return;
        }
        Skill_Base skillBase = charInfo.GetSkillBaseData(slotindex);

        // An empty slot ends the call after the stop check but before the skill gauge is added.
        // Only a slot that has a component adds iSkillAddGauge.
        if (skillBase == null)
            return;

        //===========================
        charInfo.AddSkillUseNeedGauge(masterSkill.iSkillAddGauge);        
        //===========================

        string stringPID = skillindex.ToString();
        // Same last-digit tooltip rule as the Skill_Base overload, applied to skillindex.
        int    last      = stringPID[stringPID.Length - 1];

        //도움말 타입 스킬은 무시
        switch (last)
        {
            case '1':
            case '2':
            case '3':
            case '4':
            case '6':
                if (charInfo.IsAlive())
                    charInfo.ShowSkillTooltip(skillindex);
                break;
        }

        // The steps from here mirror CreateSkill(Char, Skill_Base): object skill path with
        // cooldown, or skill action plus component fire.
        if (StartUseObjectSkillProperty(charInfo, masterSkill))
        {
            skillBase.CastAndSkillEffectSetting();

            if (false == charInfo.bUsingSkill)
            {
                skillBase.StartCoolTime();
            }
        }
        else
        {
            if( masterSkill.skillActionTableData != null)
            {
                charInfo.StartSkillAction(masterSkill.skillActionTableData, masterSkill);
            }

            if( !charInfo.bUsingSkill)
            {
                skillBase.enabled = true;

                skillBase.fDisableSkillBaseScriptTime = masterSkill.fDisableSkillBaseScriptTime;

                if (skillBase.gameObject.activeInHierarchy)
                {
                    skillBase.CreateSkill();
                }
            }
        }
    }
    //-----------------------------------------------------------------------------------------
    public Skill_Base CreateSkillCustom(GameObject go, int skillIndex, Weapon weapon = null, Char TargetChar = null, Transform noticeTrans = null, int ifHit_DamageValue_ = 0,
                                        Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker = null, int reActionFromAttackerSkillPID_ = 0)
    {
        // Forwards to the Char overload. The int damage value widens to that overload's float
        // parameter. Change_CastChar is not passed, so it stays null.
        if (go == null)
            return null;

        return CreateSkillCustom(go.GetComponent<Char>(), skillIndex, weapon, TargetChar, noticeTrans, ifHit_DamageValue_, DamageCalculateFromCastChar_, reActionFromAttacker, reActionFromAttackerSkillPID_);
    }
    //-----------------------------------------------------------------------------------------
    public Skill_Base CreateSkillCustom( Char charInfo, int skillIndex, Weapon weapon, Char TargetChar = null, Transform noticeTrans = null, float ifHit_DamageValue_ = 0, 
                                         Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker = null, int reActionFromAttackerSkillPID_ = 0, Char Change_CastChar = null)
    {
        // Rejects a missing or inactive caster, and a caster in stop state, before any skill
        // lookup.
        if (charInfo == null || charInfo.cachingGO.activeSelf ==false)
        {
            return null;
        }

        if (charInfo.Check_Stop_State())
            return null;

        // Lookup order: the caster's own custom skill first. Then a skill spawned by
        // SpawnObjectManager for the caster, or for the reacting attacker. Then one spawned for
        // the summoner of either. The first non-null result is used.
        Skill_Base skillBase = charInfo.GetSkillCustomSkillBase(skillIndex);

        if (skillBase == null)
        {
            if (reActionFromAttacker != null)
            {
                // In reaction mode the skill is found on the attacker's object and re-owned to
                // charInfo. If the lookup returns null, the next line throws, the empty catch
                // swallows it, and skillBase stays null so the summoner step below runs.
                try
                {
                    skillBase = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other(reActionFromAttacker.cachingGO, skillIndex, reActionFromAttacker.tag);
                    skillBase.ReactionSrcChar = reActionFromAttacker;
                    skillBase.SetData_SkillObjectMyChar(charInfo);
                }
                catch
                {

                }
            }
            else
            {
                skillBase = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other(charInfo.cachingGO, skillIndex, charInfo.tag);

                // With Change_CastChar, the skill keeps its previous caster in Temp_CastChar and
                // is re-owned to the replacement caster.
                if (skillBase != null && Change_CastChar != null)
                {
                    skillBase.Temp_CastChar = skillBase.CastChar;
                    skillBase.SetData_SkillObjectMyChar(Change_CastChar);
                }
            }
        }

        if (skillBase == null)
        {
            Char Summoner = null;
            if (reActionFromAttacker != null)
            {
                // Summoner step for reactions, using the attacker's creator. A null creator or a
                // failed lookup throws inside the try, which leaves skillBase null so the method
                // returns null below.
                try
                {
                    Summoner = reActionFromAttacker.charCreator;
                    skillBase = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other_Summon(Summoner.cachingGO, skillIndex, Summoner.tag);
                    skillBase.ReactionSrcChar = reActionFromAttacker;
                    skillBase.SetData_SkillObjectMyChar(charInfo);
                }
                catch
                {

                }
            }
            else
            {
                // Summoner step without a reaction: only used when the caster has a creator.
                Summoner = charInfo.charCreator;
                if (Summoner != null)
                {
                    skillBase = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other_Summon(Summoner.cachingGO, skillIndex, Summoner.tag);
                }
            }
        }

        if (skillBase == null)
        {
            return null;
        }

        // The skill is enabled even when it is not fired below because the caster is mid-skill.
        skillBase.enabled = true;

        skillBase.fDisableSkillBaseScriptTime = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillIndex).fDisableSkillBaseScriptTime;

        // The hit context is copied onto the skill just before firing: the stored hit-skill
        // caster, the single target, the damage value and the reaction source. noticeTrans is
        // written only when given, so otherwise the skill keeps its earlier value.
        if (skillBase != null && false == charInfo.bUsingSkill)
        {
            skillBase.goHitSkill_CreateSkillChar = goHitSkill_CreateSkillCastChar;
            skillBase.TargetCharOnce     = TargetChar;
            skillBase.iIFHit_DamageValue = ifHit_DamageValue_;
            skillBase._DamageCalculateFromCastChar_ = DamageCalculateFromCastChar_;
            skillBase._ReActionFromAttacker_        = reActionFromAttacker;
            skillBase._iReActionFromAttackerSkillPID_ = reActionFromAttackerSkillPID_;
            if( noticeTrans != null)
            {
                skillBase._noticeTrans_ = noticeTrans;
            }
            skillBase.CreateSkill(weapon);
        }

        return skillBase;
    }
    //-----------------------------------------------------------------------------------------
    public Skill_Base CreateSkillStraight(Weapon weapon, int skill_ID, Char DamageCalcuateFromCastChar_, Char[] Targets)
    {
        // Fires a skill from a weapon. Nothing happens while activeInHierarchy is false or the
        // weapon is null.
        if (!activeInHierarchy)
        {
            return null;
        }

        if (weapon == null)
        {
            Debug.Log("weapon is null");
            return null;
        }

        // The weapon's owner is tried first as a Char, then as a Char_Object_Account.
        Char MyChar = weapon._MyChar_ as Char;        
        Info_Skill.Master_Skill Master_Skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skill_ID);
        Skill_Base skillBase = null;

        if (MyChar != null)
        {
            // The skill's motion plays before the object skill check. It still plays when that
            // path takes over and the method returns null.
            if (Master_Skill.bStraightSkillMotionApply)
            {
                MyChar.Ani_Play(Master_Skill.eMotionName);
            }

            if (StartUseObjectSkillProperty(MyChar, Master_Skill))
            {
                return null;
            }

            skillBase = MyChar.GetSkillCustomSkillBase(skill_ID);

            if (skillBase == null)
            {
                // Charged skills pick a spawned skill by charge level: the weapon's charge time
                // divided by the seconds per level, truncated. Example: 2.5 s of charge at 1.0 s
                // per level gives level 2. A level value of 0 or below uses the normal lookup.
                if (Master_Skill.fStraightSkillCharge_1LevelPerSecond > 0 && weapon != null)
                {
                    int ChargeLevel = (int)(weapon._fSkillChargeTime_ / Master_Skill.fStraightSkillCharge_1LevelPerSecond);

                    skillBase = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_OtherCharge(MyChar.cachingGO, skill_ID, MyChar.tag, ChargeLevel);
                }
                else
                {
                    skillBase = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other(MyChar.cachingGO, skill_ID, MyChar.tag);
                }

                if (skillBase == null)
                {
                    // Falls back to a skill spawned for the owner's summoner. An owner with no
                    // creator leaves skillBase null.
                    Char Summoner = MyChar.charCreator;

                    if (Summoner != null)
                    {
                        skillBase = MonoSingleton<SpawnObjectManager>.instance.Find_Skill_Other_Summon(Summoner.cachingGO, skill_ID, Summoner.tag);
                    }
                }
            }
        }
        else
        {
            // An account object looks up only its own custom skill. There is no spawned or
            // summoner fallback.
            Char_Object_Account temp = weapon._MyChar_ as Char_Object_Account;

            if (temp != null)
            {
                skillBase = temp.GetSkillCustomSkillBase(skill_ID);
            }
        }

        if (skillBase == null)
        {
            Debug.Log("skillBase is null");
            return null;
        }
        skillBase.enabled = true;

        skillBase.fDisableSkillBaseScriptTime = Master_Skill.fDisableSkillBaseScriptTime;
        // Unlike CreateSkillCustom, targets are passed as an array, and bUsingSkill is not checked
        // before firing.
        skillBase._DamageCalculateFromCastChar_ = DamageCalcuateFromCastChar_;
        skillBase.TargetTossChars  = Targets;
        skillBase.CreateSkill(weapon);

        return skillBase;
    }
#endregion
    //-----------------------------------------------------------------------------------------
    public void SetPassive(Char caster, int iSkillIndex, int iSkillLevel, bool bplayer)
    {
		// Grants a passive skill to every resolved target that passes the skill's target
		// conditions. Skills with a positive fGuardianSkill_Range are skipped entirely.
		Info_Skill.Master_Skill Master_Skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillIndex);

        if (Master_Skill.fGuardianSkill_Range > 0)
            return;

		// 타겟을 지정합니다. 
        Char[] TargetChars = TargetSetting( caster, (int)Master_Skill.eTagetType, new Info_Skill.Master_Skill(), null);
		if( TargetChars == null)
		{
			return ;
		}

        // A non-zero target info table index selects the multi-condition filter. Otherwise the
        // skill's own TargetCharType filter runs. Both set failing entries to null in place.
        if (Master_Skill.iTargetInfoTable_Index != 0)
        {
            TargetSetting_CompareMulti(Master_Skill, TargetChars);
        }
        else
        {
			// 타겟 조건에 해당하지 않는 타겟을 삭제 합니다. 
			TargetSetting_CompareOne( Master_Skill, TargetChars);
        }

		// 남아 있는 모든 타겟에게 버프, 디버프를 입힙니다. 
		int iTargetSize = TargetChars.Length;
		for( int i=0 ; i<iTargetSize ; ++i)
		{
			if( TargetChars[i] == null)
			{
				continue;
			}

            // Only these six base types are stored as passives on the target. Any other base type
            // leaves the target untouched.
            bool bPassiveSkill = false;

            Char Target = TargetChars[i];

            if (Master_Skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_BUFF)
            {
                bPassiveSkill = true;
            }
            else if (Master_Skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_DECREASE_DAMAGE)
            {
                bPassiveSkill = true;
            }
            else if (Master_Skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_ADD_DAMAGE)
            {
                bPassiveSkill = true;
            }
            else if (Master_Skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_PHYSIC_IMMUNITY)
            {
                bPassiveSkill = true;
            }
            else if (Master_Skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_MAGIC_IMMUNITY)
            {
                bPassiveSkill = true;
            }
            else if (Master_Skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
            {
                bPassiveSkill = true;
            }

            if (bPassiveSkill)
            {
                Target.Add_List_PassiveSkill(iSkillIndex, iSkillLevel);
            }
		}
    }
    //-----------------------------------------------------------------------------------------
    public bool bIsEmptyTargetCharacter(Char CastChar_)
    {
        // True when GetLiveCharList, called with the same true flag the enemy target handlers
        // pass, returns null or no characters for the caster's side.
        List<Char> temp_ = MonoSingleton<CharManager>.instance.GetLiveCharList(CastChar_.IsPlayerTag(), true);

        if (temp_ == null || temp_.Count == 0)
        {
            return true;
        }        

        return false;
    }
    //-----------------------------------------------------------------------------------------
    public bool Check_ActiveSkill(Char charInfo, int iSlot, int iSkillIndex, bool bShowToolTip = false, bool bMoveAble = false)
    {
        // Gate for manual activation. In order, each check returns false for one blocking
        // condition: no index, unknown skill, battle cry animation, skill damage state, casting,
        // stop state, trigger skill, dead, no-control state, empty slot.
        if (iSkillIndex == -1)
            return false;

        if (MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(iSkillIndex) == false)
            return false;
        
        if (charInfo.IsBattleCryAnimation())
            return false;

        if (charInfo.bIsSkillDamageState())
            return false;

        if (charInfo.bIsCastingState())
            return false;            

        if (charInfo.Check_Stop_State())
            return false;

        Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillIndex);
        // Skills that have a trigger table are refused by this activation check.
        if (masterSkill.iTriggerTable_Index > 0)
            return false;

        if (charInfo.IsDead())            
        {
            return false;
        }

        if(charInfo.IsDontControlState())
        {
            return false;
        }

        Skill_Base skill = charInfo.GetSkillBaseData(iSlot);

        if (skill == null)
        {
            return false;
        }

        // Range checks apply only to ENEMY, ENEMY_ALL and OTHER_SUMMONER targeting. Every other
        // target type passes once the state checks above succeed.
        if (skill.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY ||
            skill.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY_ALL ||
            skill.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.OTHER_SUMMONER)
        {
            // With no current target, the skill searches for one. bShowToolTip and bMoveAble are
            // passed to that search, and a failed search refuses activation.
            if (charInfo.Target == null)
            {
                bool bResult = skill.Find_EnemyTarget(bShowToolTip, bMoveAble);
                if (bResult == false)
                {
                    return false;
                }
            }
            else
            {
                bool bTemp = false;
                // With a target, the result is only the range check. The non-moving check gets the
                // raw ranges when moving is not allowed. Otherwise the moving check gets the
                // ranges cast to int.
                if (!bMoveAble)
                    bTemp = charInfo.Check_AttackRange_NotMove(skill.nRangeMin, skill.nRangeMax);
                else
                    bTemp = charInfo.Check_AttackRange_Move((int)skill.nRangeMin, (int)skill.nRangeMax);

                return bTemp;
            }
        }

        return true;
    }
    //-----------------------------------------------------------------------------------------
    public Char[] TargetSetting(Char_Skill_Object castChar, int targetType, Info_Skill.Master_Skill skillData, Char HitSkillCreateSkillChar = null, Skill_Base skill_base = null, Char HitTarget = null)
    {
        // Resolves targets by calling the handler registered for targetType. A null caster, or one
        // with no Char, returns null without calling any handler.
        if (castChar == null || castChar.GetChar() == null)
        {
            return null;
        }

        Char[] TargetChar = null;
        // Without skill data the range is unlimited: 0 up to ushort.MaxValue, which is 65535.
        ushort rangeMin = skillData != null ? skillData.nRangeMin : (ushort)0;
        ushort rangeMax = skillData != null ? skillData.nRangeMax : ushort.MaxValue;

        if (castChar != null)
        {
            Char charSkillCast = castChar.GetChar();
            // A summoner caster always uses the maximum range, whatever the skill data says.
            if (charSkillCast != null && charSkillCast.IsCharObjTypeSummoner())
            {
                rangeMax = ushort.MaxValue;
            }
        }

        // The caster's side chooses which lists each handler reads. Handlers pass true to
        // GetLiveCharList for the opposing side and false for the caster's own side.
        bool isPlayerCharInfo = (castChar.GetChar().IsPlayerTag());

        // The handler writes through ref. TargetChar starts as null, so a handler that returns
        // early without assigning leaves null as the result.
        dicTargetType[(Info_Skill.eTARGET_TYPE)targetType].Invoke(ref TargetChar, isPlayerCharInfo, castChar.cachingGO, castChar, rangeMin, rangeMax, skillData, HitSkillCreateSkillChar, skill_base, HitTarget);

        return TargetChar;
    }
    //-----------------------------------------------------------------------------------------
    public void TargetSetting_CompareOne(Info_Skill.Master_Skill Base_Info, Char[] TargetChar)
    {
        // Filters in place. Entries whose master card data fail TargetCharType.CheckCondition
        // become null. Array length and order stay the same, so callers must skip the null
        // entries.
        if (TargetChar == null)
        {
            Debug.LogError("TargetSetting Error!!");
            return;
        }

        for (int i = 0; i < TargetChar.Length; ++i)
        {
            if (TargetChar[i] == null)
            {
                continue;
            }

            Info_Char.Master_Char Cardinfo = TargetChar[i].Info.masterRef;

            if (!Base_Info.TargetCharType.CheckCondition(Cardinfo))
            {
                TargetChar[i] = null;
            }
        }
    }

    public void TargetSetting_CompareMulti(Info_Skill.Master_Skill Base_Info, Char[] TargetChar)
    {
        if (TargetChar == null)
        {
            Debug.LogError("TargetSetting Error!!");
            return;
        }
        // Conditions come from the skill target table entry selected by iTargetInfoTable_Index.
        Info_Skill.Master_SkillTarget skillTarget = MonoSingleton<Info_Manager>.instance.Skill.GetSkillTarget(Base_Info.iTargetInfoTable_Index);

        for (int i = 0; i < TargetChar.Length; ++i)
        {
            if (TargetChar[i] == null)
            {
                continue;
            }

            if (!skillTarget.CheckCondition(TargetChar[i].Info.masterRef))
            {
                TargetChar[i] = null;
            }
        }
    }
    //-----------------------------------------------------------------------------------------
    private void CheckSkillEffectRoot()
    {
        // The root is created once. DontDestroyOnLoad keeps it through scene changes, so only
        // UnLoad removes it.
        if (goSkillEffectObject == null)
        {
            goSkillEffectObject = new GameObject("SkillEffect_Object");
            DontDestroyOnLoad(goSkillEffectObject);
        }
    }
    //-----------------------------------------------------------------------------------------
    public void SetParent(GameObject goValue)
    {
        // Moves an effect under the shared root, creating the root on first use. A null effect is
        // ignored.
        CheckSkillEffectRoot();

        if (goValue != null && goSkillEffectObject != null)
        {
            goValue.transform.parent = goSkillEffectObject.transform;
        }
    }
    //-----------------------------------------------------------------------------------------
    public void PauseSkillEffect(float time)
    {
        // The pause comes after a delay. The coroutine handle is not kept, so a ResumeSkillEffect
        // that runs before the delay ends does not cancel the pending pause.
        StartCoroutine(CoSkillEffect(time));
    }
    //-----------------------------------------------------------------------------------------
    private IEnumerator CoSkillEffect(float timeSec)
    {
        // The loop body runs once. After waiting timeSec seconds, it pauses every direct child of
        // the effect root and ends with yield break. Deeper descendants are not visited.
        while (true)
        {
            yield return new WaitForSeconds(timeSec);

            Transform trEffect = goSkillEffectObject.transform;
            for (int i = 0; i < trEffect.childCount; i++)
            {
                Transform tr = trEffect.GetChild(i);

                // Unity's bool conversion on the Transform skips children that have been
                // destroyed.
                if (tr == true)
                {
                    Weapon weapon = tr.GetComponent<Weapon>();
                    if (weapon != null)
                    {
                        // Weapons get this manager's hash code as their pause key.
                        weapon.SetSkillPause(GetHashCode());
                    }

                    Effect3D_Destroy effect = tr.GetComponent<Effect3D_Destroy>();
                    if (effect != null)
                    {
                        effect.Pause();
                    }
                }
            }

            yield break;
        }
    }
    //-----------------------------------------------------------------------------------------
    public void ResumeSkillEffect()
    {
        // Undoes PauseSkillEffect for direct children only. The effect root must already exist,
        // since goSkillEffectObject is read here without a null check.
        Transform trEffect = goSkillEffectObject.transform;
        for (int i = 0; i < trEffect.childCount; i++)
        {
            Transform tr = trEffect.GetChild(i);

            if (tr == true)
            {
                Weapon weapon = tr.GetComponent<Weapon>();
                if (weapon != null)
                {
                    weapon.SetResumePause();
                }

                Effect3D_Destroy effect = tr.GetComponent<Effect3D_Destroy>();
                if (effect != null)
                {
                    effect.Resume();
                }
            }
        }
    }
    //-----------------------------------------------------------------------------------------
    void FixedUpdate()
    {
        // Counts the skill pause down only in the GAME scene. Inside FixedUpdate, Time.deltaTime
        // returns the fixed step. Any overshoot below 0 is clamped to 0.
        if (!SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME))
            return;
        
        if (fPauseSkillCurrentTime > 0)
        {
            fPauseSkillCurrentTime -= Time.deltaTime;

            if (fPauseSkillCurrentTime <= 0)
            {
                fPauseSkillCurrentTime = 0;
            }
        }
    }
    //-----------------------------------------------------------------------------------------
    public void Set_EffectActive(GameObject goValue, Info_Skill.Master_SkillEffectSoundPair efxSoundPair, bool bStopSoundPlayWhenEfxDisabled = true
                                , bool bValue = true, bool bAddList = true, DelegateEffectScalerAttachPrefab deleNcAttachPrefab = null)
    {
        // Turns an effect on or off and sets its sort order. On enable: plays its sound,
        // re-enables every NcAttachPrefab beneath it, and during a battle cry animation or
        // skill-button mode raises the sort order to 6 and records the effect. On disable: sort
        // order returns to 0 and the record is removed.
        if (goValue == null)
            return;

        goValue.SetActive(bValue);

        if (bValue)
        {
            if (efxSoundPair != null)
                efxSoundPair.Sound_Play(goValue, bStopSoundPlayWhenEfxDisabled);

            // Runs after the effect is active, so attach prefabs restart on a live hierarchy. The
            // optional delegate is attached to each one.
            SetActiveAllComponents(goValue.transform, deleNcAttachPrefab);

            if (MonoSingleton<StageManager>.instance.IsBattleCryAnimationing || SkillManager.instance.bBtnSkill)
            {
                int iEffectRenderQueue = 6;
                MonoSingleton<CharManager>.instance.Change_SkillEffect_SortOrder(goValue, iEffectRenderQueue);

                // With bAddList false, the sort order still changes but lstBattleCryEffect is
                // untouched, so Reset_EffectLayer will not restore that effect.
                if (bAddList)
                {
                    lstBattleCryEffect.Add(goValue);
                }
            }
        }
        else
        {
            int iEffectRenderQueue = 0;
            MonoSingleton<CharManager>.instance.Change_SkillEffect_SortOrder(goValue, iEffectRenderQueue);

            if (bAddList)
            {
                lstBattleCryEffect.Remove(goValue);
            }

        }
    }

    //=========================================================================================
    private void SetActiveAllComponents(Transform trans, DelegateEffectScalerAttachPrefab deleAttach)
    {
        // Depth-first: children are handled before their parent. Because ActiveNcAttachPrefab also
        // searches all descendants, a component N levels below trans is processed N+1 times, and
        // each time it gets deleAttach added once more.
        for (int n = 0; n < trans.childCount; ++n)
        {
            SetActiveAllComponents(trans.GetChild(n), deleAttach);
        }

        ActiveNcAttachPrefab(trans.gameObject, deleAttach);
    }
    //-----------------------------------------------------------------------------------------
    private void ActiveNcAttachPrefab(GameObject go, DelegateEffectScalerAttachPrefab deleAttach)
    {
        // GetComponentsInChildren with no argument returns the object's own components plus those
        // of active descendants. Each one found is switched on, reset, and given the delegate with
        // +=, which adds to any delegates already attached.
        NcAttachPrefab[] compAttachPrefabs = go.GetComponentsInChildren<NcAttachPrefab>();

        if (compAttachPrefabs != null)
        {
            for (int n = 0, nMax = compAttachPrefabs.Length; n < nMax; ++n)
            {
                NcAttachPrefab compAttachPrefab = compAttachPrefabs[n];

                if (!compAttachPrefab.gameObject.activeSelf)
                {
                    compAttachPrefab.gameObject.SetActive(true);
                }

                compAttachPrefab.enabled = true;
                compAttachPrefab.ResetPrefab();

                if (deleAttach != null)
                {
                    compAttachPrefab.deleEffectScalerNCAttachPrefab_Other += deleAttach;
                }
            }
        }
    }
    //-----------------------------------------------------------------------------------------
    public void Reset_EffectLayer()
    {
        // Returns every recorded effect to sort order 0 but keeps the list. Entries destroyed
        // since they were recorded are skipped through Unity's null check.
        for (int n = 0, nMax = lstBattleCryEffect.Count; n < nMax; n++)
        {
            //객체 파괴
            if (lstBattleCryEffect[n] == null)
            {
                continue;
            }

            MonoSingleton<CharManager>.instance.Change_SkillEffect_SortOrder(lstBattleCryEffect[n], 0);    //원상복귀
        }
    }
    //-----------------------------------------------------------------------------------------
    public int GetValidTargetCount(Char[] targetChars)
    {
        // Counts non-null entries. For example {A, null, B} gives 2. A null array throws
        // NullReferenceException.
        int iValidTargetCount = 0;

        for (int n = 0; n < targetChars.Length; ++n)
        {
            if (targetChars[n] == null)
                continue;

            ++iValidTargetCount;
        }

        return iValidTargetCount;
    }
    //-----------------------------------------------------------------------------------------
    public static bool Check_TargetNull(Char[] goTarget, bool bAndOP = false)
    {
        // Reports whether an array has no usable target. Null, empty and all-null arrays return
        // true in both modes; any array with a non-null entry returns false in both. bAndOP
        // changes only the path taken. Example: {null, A} is false and {null, null} is true.
        bool bValue = false;

        if ( goTarget == null || goTarget.Length <= 0)
        {
            if (bAndOP == false)
                return true;

            bValue = true;
        }

        if ( goTarget != null && goTarget.Length > 0)
        {
            int temp = 0;

            for ( int i=0 ; i<goTarget.Length ; ++i)
            {
                if( goTarget[i] == null)
                {
                    ++temp;
                }
            }

            if (temp == goTarget.Length)
            {
                bValue = true;

                if (bAndOP)
                    bValue = true;
                else
                    return true;
            }      
        }

        if (bAndOP)
            return bValue;

        return false;
    }
    //-----------------------------------------------------------------------------------------
    protected override void OnDestroy()
    {
        // Drops references to all collections before the base teardown. dicTargetType and the two
        // caches are cleared first. Any later call that uses these fields throws.
        ApplyPlayer                        = null;
        ApplyEnemy                         = null;
        dicPassiveSkillArea                = null;
        lstBattleCryEffect                 = null;
        dicAttackDamageAccount_Calculate   = null;
        listNeedDestroyAttachPrefabObject_HitEffect = null;
        
        dicTargetType.Clear();
        dicTargetType = null;
        
        _dicEffectPrefab.Clear();
        _dicEffectPrefab = null;

        _dicEffectSTA.Clear();
        _dicEffectSTA = null;

        base.OnDestroy();
    }
    //-----------------------------------------------------------------------------------------
    public int GetAttackDamage_Account( int AccountSkillID, int strengthenValue, float fPhygicAtt, float fMagicAtt)
    {
        // Evaluates an account skill's value list strictly left to right, with no operator
        // precedence. Each token is a number or a value-type name: Strengthen, PhysicAtt or
        // MagicAtt. Example: values ["PhysicAtt","2","10"] with operators [MULTI, ADD] and
        // PhysicAtt 50 gives 50*2=100, then 100+10=110.
        Info_Skill.cSkill_Account accountSkill;

        // Unknown account skill IDs give 0 damage.
        if (!MonoSingleton<Info_Manager>.instance.Skill.TryGetSkill_Account(AccountSkillID, out accountSkill))
            return 0;

        float totalDamage = 0;

        // n walks over pairs of tokens. A list with one value never enters the loop and returns 0.
        // listbyCalculate needs at least Count-1 entries.
        for ( int n=0 ; n < accountSkill.listStrValue.Count-1 ; ++n)
        {
            float firstValue = totalDamage;
            float nextValue = 0;

            // Only the first pair reads its left operand from the list. After that, the running
            // total is the left operand.
            if (n == 0)
            {
                if (!float.TryParse(accountSkill.listStrValue[n], out firstValue))
                    firstValue = GetAttackDamage_Account_ValueType(accountSkill.listStrValue[n], strengthenValue, fPhygicAtt, fMagicAtt);
            }

            // A token that does not parse as a float is resolved as a value-type name instead.
            if (!float.TryParse(accountSkill.listStrValue[n + 1], out nextValue))
                nextValue = GetAttackDamage_Account_ValueType(accountSkill.listStrValue[ n+1], strengthenValue, fPhygicAtt, fMagicAtt);
              
            // The operator for pair n is listbyCalculate[n]. An int value not registered in Awake
            // throws KeyNotFoundException.
            totalDamage = dicAttackDamageAccount_Calculate[(int)accountSkill.listbyCalculate[n]](firstValue,nextValue);
        }

        // The int cast truncates toward zero. For example 110.9 becomes 110 and -3.7 becomes -3.
        return (int)totalDamage;
    }
    //-----------------------------------------------------------------------------------------
    private float GetAttackDamage_Account_ValueType(string strValue, int strengthenValue, float fPhygicAtt, float fMagicAtt)
    {
        // Token names that match none of the three value types count as 0.
        float firstValue = 0;

        if (strValue == Info_Skill.cSkill_Account.eVALUE_TYPE.Strengthen.ToString())
        {
            firstValue = strengthenValue;
        }
        else if (strValue == Info_Skill.cSkill_Account.eVALUE_TYPE.PhysicAtt.ToString())
        {
            firstValue = fPhygicAtt;
        }
        else if (strValue == Info_Skill.cSkill_Account.eVALUE_TYPE.MagicAtt.ToString())
        {
            firstValue = fMagicAtt;
        }

        return firstValue;
    }
    //-----------------------------------------------------------------------------------------
    public float deleAttackDamageAccount_ADD(float fA, float fB)
    {
        return fA + fB;
    }
    //-----------------------------------------------------------------------------------------
    public float deleAttackDamageAccount_SUB(float fA, float fB)
    {
        return fA - fB;
    }
    //-----------------------------------------------------------------------------------------
    public float deleAttackDamageAccount_MULTI(float fA, float fB)
    {
        return fA * fB;
    }
    //-----------------------------------------------------------------------------------------
    public float deleAttackDamageAccount_DIVIDE(float fA, float fB)
    {
        // Float division: a zero divisor gives infinity or NaN instead of throwing.
        return fA / fB;
    }
    //-----------------------------------------------------------------------------------------
    public void CheckAddEffect3DDestroy_CallBack(ref GameObject goEffect, float destroyTime, deleCallBackFunction deleCallBack = null)
    {
        // Reuses an existing Effect3D_Destroy or adds one, then sets its time and callback and
        // calls Init. A null effect, or a time of 0 or less, leaves the object unchanged. The ref
        // argument is never reassigned here.
        if (goEffect != null && destroyTime > 0)
        {
            Effect3D_Destroy Destroy = goEffect.GetComponent<Effect3D_Destroy>();
            if (Destroy == null)
            {
                Destroy = goEffect.AddComponent<Effect3D_Destroy>();
            }
            Destroy.fDestroyTime = destroyTime;
            Destroy.deleCallBack = deleCallBack;
            Destroy.Init();
        }
    }
    //-----------------------------------------------------------------------------------------
    public void CreateCastEffect(Char goTarget, int iEffectPID)
    {
        // Spawns a one-second cast effect at the target's middle, at most one per target and
        // effect PID. The instance name is built from both; for a target named "Orc" and PID 42 it
        // is "Orc_TriggerCastEfx_42". GameObject.Find on that name, which sees only active
        // objects, skips the spawn while a copy exists.
        Info_Skill.Master_SkillEffectSoundPair efxSoundPair = GetEffectSoundPair(iEffectPID);

        if (efxSoundPair == null)
            return;

        GameObject goCastEffectPrefab = efxSoundPair.GetEffectPrefab(false, false);

        if (goCastEffectPrefab != null)
        {
            string pidEfxName = string.Format("{0}_TriggerCastEfx_{1}", goTarget.name, iEffectPID);
            GameObject goExistFind = GameObject.Find(pidEfxName);
            if (goExistFind == null)
            {
                Vector3 vecPos      = EffectManager.CalculatePos(goTarget, EffectManager.ORDERTYPE.MID_CENTER);
                GameObject goEffect = Instantiate(goCastEffectPrefab, vecPos, Quaternion.identity) as GameObject;

                goEffect.name = pidEfxName;

                // The destroy timer is set first, then activation with sound, then parenting under
                // the shared root so pause and resume reach this effect.
                MonoSingleton<SkillManager>.instance.CheckAddEffect3DDestroy_CallBack(ref goEffect, 1f);
                MonoSingleton<SkillManager>.instance.Set_EffectActive(goEffect, efxSoundPair, true, true);
                MonoSingleton<SkillManager>.instance.SetParent(goEffect);
            }
        }
    }
    //-----------------------------------------------------------------------------------------
    public void Hide_SkillObject() 
    {   
        // Deactivates the whole effect root and, with it, every effect beneath it. The root must
        // already exist.
        goSkillEffectObject.SetActive(false);
    }

    //=========================================================================================
    public string _strTableMainPrefabResourcePath_
    {
        get { return strTableMainPrefabResourcePath; }
    }

    //-----------------------------------------------------------------------------------------
    //=========================================================================================
    // target area function
    //=========================================================================================

    private void TargetType_None(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        // Each handler below writes its result into TargetChar. Null means no targets, and an
        // array may still contain null entries that callers skip. bPlayerChar is the caster's
        // side. This NONE handler always gives null.
        TargetChar = null;
    }

    /// <summary>
    /// Targets only the caster's own Char, as a one-element array.
    /// </summary>
    private void TargetType_OneSelf(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar    = new Char[1];
        TargetChar[0] = charObj.GetChar();
    }

    /// <summary>
    /// Live characters on the caster's side, minus any that have a creator. Removal runs from the
    /// end so the remaining indices stay valid.
    /// </summary>
    private void TargetType_MyTeam(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> list = MonoSingleton<CharManager>.instance.GetLiveCharList( bPlayerChar );

        // Pet 탱크 등 소환된 몬스터는 제외.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].charCreator != null)
            {
                list.RemoveAt(i);
            }
        }

        TargetChar = list.ToArray();
    }

    /// <summary>
    /// Same creator filter as MyTeam, then characters of summoner type are removed as well.
    /// </summary>
    private void TargetType_MyTeamPets(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> list = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar);

        // Pet 탱크 등 소환된 몬스터는 제외.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].charCreator != null)
            {
                list.RemoveAt(i);
            }
        }

        // 유닛 카드는 제외.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].IsCharObjTypeSummoner() == true)
            {
                list.RemoveAt(i);
            }
        }

        TargetChar = list.ToArray();
    }

    /// <summary>
    /// Uses the caster's current target. A dash skill takes it at any distance. Other skills need
    /// the damage-circle distance within [rangeMin, rangeMax], and then the caster turns toward it.
    /// No target, a target flagged bExceptionTargetting, or no skill data leaves TargetChar as
    /// passed in.
    /// </summary>
    private void TargetType_Enemy(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Char charInfo  = charObj.GetChar();
        Char targetChar = charInfo.target;
        float fdistance = 0;

        if (targetChar == null)
        {
            TargetChar = null;
        }
        else if( targetChar.bExceptionTargetting)
        {
            targetChar = null;
        }
        else
        {
            if (skillBase != null)
            {
                fdistance = charInfo.Calc_DamageCircle_Distance(targetChar);

                if (skillBase.bDashSkill)
                {
                    TargetChar = new Char[1];
                    TargetChar[0] = targetChar;
                }
                else if (rangeMin <= fdistance && fdistance <= rangeMax)
                {
                    TargetChar = new Char[1];
                    TargetChar[0] = targetChar;
                    charInfo.Set_Target_Direction(targetChar);
                }
                else
                {
                    TargetChar = null;
                }
            }
        }
    }

    /// <summary>
    /// All live opponents. The caster turns toward the first one when the array holds any non-null
    /// entry.
    /// </summary>
    private void TargetType_Enemy_All(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();

        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// Opponents that are neither summoners nor WATER attribute, in list order, capped at
    /// iTargetInfoValue. Example: 5 candidates and a value of 3 gives the first 3. With no live
    /// opponents, TargetChar stays as passed in.
    /// </summary>
    private void TargetType_Enemy_NotWater(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        int targetNum = skillBase.iTargetInfoValue;

        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();
        if (Check_TargetNull(tempList))
        {
            return;
        }

        List<Char> Charlist1 = new List<Char>();
        for (int i = 0; i < tempList.Length; ++i)
        {
            if (tempList[i].IsCharObjTypeSummoner())
            {
                continue;
            }

            if(tempList[i].GetAttribute() == Def.E_ATTRIBUTE.WATER)
            {
                continue;
            }
            
            Charlist1.Add(tempList[i]);
        }

        if (Charlist1.Count < targetNum)
            targetNum = Charlist1.Count;

        TargetChar = new Char[targetNum];
        for (int i = 0; i < targetNum; ++i)
        {
            TargetChar[i] = Charlist1[i];
        }
    }
    /// <summary>
    /// Opponents with the same two filters as MyTeamPets: no creator and not of summoner type. The
    /// caster turns toward the first one.
    /// </summary>
    private void TargetType_EnemyPets(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);

        // Pet 탱크 등 소환된 몬스터는 제외.
        for (int i = tempList.Count - 1; i >= 0; i--)
        {
            if (tempList[i].charCreator != null)
            {
                tempList.RemoveAt(i);
            }
        }

        // 유닛 카드는 제외.
        for (int i = tempList.Count - 1; i >= 0; i--)
        {
            if (tempList[i].IsCharObjTypeSummoner() == true)
            {
                tempList.RemoveAt(i);
            }
        }

        TargetChar = tempList.ToArray();

        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }
    /// <summary>
    /// Delegates entirely to CharManager.GetTargetListAll. No side filter or range check is
    /// applied.
    /// </summary>
    private void TargetType_All(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = MonoSingleton<CharManager>.instance.GetTargetListAll();
    }

    /// <summary>
    /// A one-element array holding the first summoner on the caster's side, or a null entry if
    /// there is none.
    /// </summary>
    private void TargetType_My_Summoner(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];

        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar);

        for (int i = 0; i < tempList.Count; ++i)
        {
            Char tempChar = tempList[i];

            if (tempChar == null)
                continue;

            if (tempChar.IsCharObjTypeSummoner() == true)
            {
                TargetChar[0] = tempChar;
                break;
            }
        }
    }

    /// <summary>
    /// Like My_Summoner, but reads the opposing side. The caster turns toward the summoner found.
    /// </summary>
    private void TargetType_Other_Summoner(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar  = new Char[1];
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar,true);

        for (int i = 0; i < tempList.Count; ++i)
        {
            Char tempChar = tempList[i];

            if (tempChar == null)
                continue;

            if (tempChar.IsCharObjTypeSummoner() == true)
            {
                TargetChar[0] = tempChar;
                break;
            }
        }

        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);

    }

    /// <summary>
    /// Slot 0 holds the caster's summoner and slot 1 the opposing one; either can stay null. The
    /// caster does not turn.
    /// </summary>
    private void TargetType_Two_Summoner(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar  = new Char[2];

        // my summoner
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar);

        for (int i = 0; i < tempList.Count; ++i)
        {
            Char tempChar = tempList[i];

            if (tempChar == null)
                continue;

            if (tempChar.IsCharObjTypeSummoner() == true)
            {
                TargetChar[0] = tempChar;
                break;
            }
        }


        // other summoner
        List<Char> tempList2 = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar,true) ;

        for (int i = 0; i < tempList2.Count; ++i)
        {
            Char tempChar = tempList2[i];

            if (tempChar == null)
                continue;

            if (tempChar.IsCharObjTypeSummoner() == true)
            {
                TargetChar[1] = tempChar;
                break;
            }
        }
    }

    /// <summary>
    /// Picks one opponent. A summoner is taken at once and stops the scan. Otherwise the comparison
    /// keeps the larger distance inside [rangeMin, rangeMax], so the farthest one wins. Each new
    /// best also becomes charInfo.Target. Distances must be above 0. Example: 3 and 5 with range
    /// 0..10 gives 5.
    /// </summary>
    private void TargetType_Enemy_Once(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar           = new Char[1];
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);
        Char             charInfo = charObj.GetChar();

        // A null list ends the call with null. An empty list also gives null, then falls through
        // to Check_TargetNull, which treats null as no target.
        if (tempList == null)
        {
            TargetChar = null;
            return;
        }
        else if (tempList.Count == 0)
        {
            TargetChar = null;
        }
        else
        {
            float distanceMin = 0;
            float ftemp       = 0;

            for (int i = 0, iMax = tempList.Count; i < iMax; ++i)
            {
                if (tempList[i] == null)
                {
                    continue;
                }

                if (tempList[i].IsCharObjTypeSummoner())
                {
                    TargetChar[0] = tempList[i];
                    break;
                }

                ftemp = charInfo.Calc_DamageCircle_Distance(tempList[i]);
                if (rangeMin <= ftemp && ftemp <= rangeMax && ftemp > distanceMin)
                {
                    distanceMin   = ftemp;
                    TargetChar[0] = tempList[i];
                    charInfo.Target = TargetChar[0];
                }
            }
        }

        if (Check_TargetNull(TargetChar) == false)
            charInfo.Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// Makes iAttackEffect_Count draws with replacement from live opponents, so the same character
    /// can appear more than once. Example: 3 draws from 2 opponents always repeats at least one.
    /// </summary>
    private void TargetType_Enemy_Random(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
         List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);

        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            TargetChar = new Char[skillBase.iAttackEffect_Count];

            for (int i=0 ; i<skillBase.iAttackEffect_Count ; ++i)
            {
                int tempMin    = UnityEngine.Random.Range(0, tempList.Count);
                TargetChar[i] = tempList[tempMin];
            }
        }

        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// The nearest ally within range, other than the caster itself, which is compared by GameObject
    /// instance ID. fMin starts at 2000, so only distances below 2000 can win. Unlike the enemy
    /// pickers, the caster does not turn.
    /// </summary>
    private void TargetType_My_Team_Near_Once(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, false);

        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            float fMin = 2000f;

            for (int i = 0, iMax = tempList.Count; i < iMax; ++i)
            {
                if (tempList[i] == null)
                    continue;

                if (castChar.GetInstanceID() == tempList[i].cachingGO.GetInstanceID())
                {
                    continue;
                }

                float ftemp = charObj.GetChar().Calc_DamageCircle_Distance(tempList[i]);
                if (rangeMin <= ftemp && ftemp <= rangeMax && ftemp < fMin)
                {
                    fMin          = ftemp;
                    TargetChar[0] = tempList[i];
                }
            }
        }
    }

    /// <summary>
    /// Marks the skill component for real-time retargeting and lets it choose the targets. Without
    /// a component, TargetChar stays as passed in.
    /// </summary>
    private void TargetType_Enemy_Once_RealTime(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        if (skill_base != null)
        {
            skill_base.bNeedTargetSetting_RealTime = true;
            TargetChar = skill_base.SetTargetSetting_EnemyOnce_RealTime();
        }
    }

    /// <summary>
    /// The ally with the lowest MP stat. The scan starts with index 0 as the current minimum, and a
    /// tie keeps the earlier character. An empty or all-null list leaves a one-element array with a
    /// null entry.
    /// </summary>
    private void TargetType_My_Team_Lower_MP(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, false).ToArray();
        if (Check_TargetNull(tempList))
        {
            return;
        }

        int imin       = 0;
        Char charMin = null;
        Char charTemp = null;

        for (int i = 1, iMax = tempList.Length; i < iMax; ++i)
        {
            if (tempList[i] == null)
            {
                continue;
            }
            charMin = tempList[imin];
            charTemp = tempList[i];
            if (charTemp.Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.MP) < charMin.Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.MP))
                imin = i;
        }
        TargetChar[0] = tempList[imin];
    }

    /// <summary>
    /// The opponent with the highest HP; a tie keeps the earlier one. An empty or all-null list
    /// leaves a one-element array with a null entry, because the array is created before the check.
    /// </summary>
    private void TargetType_Enemy_Team_Higher_HP(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();
        if (Check_TargetNull(tempList, true))
        {
            return;
        }

        int imax = 0;
        for (int i = 1, iMax = tempList.Length; i < iMax; ++i)
        {
            if (tempList[i].GetHP() > tempList[imax].GetHP())
                imax = i;
        }
        TargetChar[0] = tempList[imax];
    }

    /// <summary>
    /// The ally with the lowest HP percentage, ignoring summoners. The first non-summoner seeds the
    /// minimum. If only summoners remain, TargetChar stays as passed in.
    /// </summary>
    private void TargetType_My_Team_Lower_HP(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, false).ToArray();
        if (Check_TargetNull(tempList, true))
        {
            return;
        }

        int imin = -1;
        for (int i = 0, iMax = tempList.Length; i < iMax; ++i)
        {
            if (tempList[i].IsCharObjTypeSummoner())
            {
                continue;
            }

            if (imin == -1)
            {
                imin = i;
            }

            if (tempList[i].GetHP_Persent() < tempList[imin].GetHP_Persent())
                imin = i;
        }

        if (imin != -1)
        {
            TargetChar = new Char[1];
            TargetChar[0] = tempList[imin];
        }
    }

    /// <summary>
    /// Targets the character whose hit caused this skill, passed in as HitSkillCreateSkillChar.
    /// Without one, TargetChar stays as passed in.
    /// </summary>
    private void TargetType_Hit_Me_Char(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        if (HitSkillCreateSkillChar == null)
            return;

        TargetChar    = new Char[1];
        TargetChar[0] = HitSkillCreateSkillChar;
    }

    /// <summary>
    /// The farthest opponent within range, also stored as the caster's Target. Unlike Enemy_Once,
    /// summoners get no priority. Example: distances 2, 6 and 9 with range 0..8 pick the one at 6.
    /// </summary>
    private void TargetType_Enemy_Once_Long(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar           = new Char[1];
        Char charInfo = charObj.GetChar();
        Char[] tempList      = MonoSingleton<CharManager>.instance.GetLiveCharList( bPlayerChar, true).ToArray();

        if (Check_TargetNull(tempList))
        {
            TargetChar = null;
	        return;
        }

        float fmax = 0;
        float ftemp = 0;

        for (int i = 0, iMax = tempList.Length; i < iMax; ++i)
        {
            if (tempList[i] == null)
            {
                continue;
            }

            ftemp = charInfo.Calc_DamageCircle_Distance(tempList[i]);
            if (rangeMin <= ftemp && ftemp <= rangeMax && ftemp > fmax)
            {
                fmax          = ftemp;
                TargetChar[0] = tempList[i];
                charInfo.Target = TargetChar[0];
            }
        }
        if (Check_TargetNull(TargetChar) == false)
            charInfo.Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// The opponent with the highest INT stat. Index 0 is the starting maximum, and a tie keeps the
    /// earlier character.
    /// </summary>
    private void TargetType_Enemy_Higher_Int(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();
        if (Check_TargetNull(tempList, true))
        {
            return;
        }
        int imax = 0;
        for (int i = 1, iMax = tempList.Length; i < iMax; ++i)
        {
            if (tempList[i].Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.INT) > tempList[imax].Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.INT))
                imax = i;
        }
        TargetChar[0] = tempList[imax];
    }

    /// <summary>
    /// The ally closest to any opponent: every ally/opponent pair is measured and the smallest
    /// distance wins. Example: allies A at 4 and B at 2 from one opponent gives B. With no
    /// opponents, a random ally is picked.
    /// </summary>
    private void TargetType_My_Team_Near_Enemy(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, false);
        List<Char> tempList_E = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);

        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            if (tempList_E == null || tempList_E.Count <= 0)
            {
                TargetChar[0] = tempList[UnityEngine.Random.Range(0, tempList.Count)];
            }
            else
            {
                float imin = float.MaxValue;
                int min  = -1;

                for (int j = 0, jMax = tempList_E.Count; j < jMax; ++j)
                {
                    if (tempList_E[j] == null)
                        continue;

                    for (int i = 0, iMax = tempList.Count; i < iMax; ++i)
                    {
                        if (tempList[i] == null)
                            continue;

                        Char temp_Char = tempList[i];

                        if (temp_Char == null)
                            continue;

                        float ftemp = temp_Char.Calc_DamageCircle_Distance(tempList_E[j]);
                        if (ftemp < imin)
                        {
                            imin = ftemp;
                            min   = i;
                        }
                        TargetChar[0] = tempList[min];
                    }
                }
            }
        }
    }

    /// <summary>
    /// A one-element array holding whatever CharManager.GetTargetLowHP returns. The caster's side
    /// is not consulted.
    /// </summary>
    private void TargetType_Lower_HP(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar    = new Char[1];
        TargetChar[0] = MonoSingleton<CharManager>.instance.GetTargetLowHP();
    }

    /// <summary>
    /// Picks up to iAttackEffect_Count distinct opponents. It shuffles an index array with 20
    /// random swap attempts and takes the first entries. Example: 4 opponents and a count of 2
    /// gives two different characters. The caster turns toward the first.
    /// </summary>
    private void TargetType_Enemy_Random_Non_Duplicate(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();
        if (tempList == null || tempList.Length <= 0)
        {
            TargetChar = null;
        }
        else
        {
            if (tempList.Length < skillBase.iAttackEffect_Count)
            {
                TargetChar = new Char[tempList.Length];
            }
            else
            {
                TargetChar = new Char[skillBase.iAttackEffect_Count];
            }
            int[] temptemp = new int[tempList.Length];
            for (int i = 0; i < tempList.Length; i++)
            {
                if (tempList[i] == null)
                {
                    continue;
                }
                temptemp[i] = i;
            }

            for (int i = 0; i < 20; i++)
            {
                int ran1 = UnityEngine.Random.Range(0, tempList.Length);
                int ran2 = UnityEngine.Random.Range(0, tempList.Length);

                if (ran1 == ran2)
                {
                    continue;
                }

                // Swaps the two indices with addition and subtraction, without a temporary. Equal
                // indices are skipped above, because this trick would set the slot to 0.
                temptemp[ran1] += temptemp[ran2];
                temptemp[ran2] = temptemp[ran1] - temptemp[ran2];
                temptemp[ran1] -= temptemp[ran2];

            }

            for (int i = 0; i < TargetChar.Length; i++)
            {
                TargetChar[i] = tempList[temptemp[i]];
            }

            if (Check_TargetNull(TargetChar) == false)
                charObj.GetChar().Set_Target_Direction(TargetChar[0]);
        }
    }

    /// <summary>
    /// The first ally whose creator is the caster, or null when there is none.
    /// </summary>
    private void TargetType_My_Team_I_Summoned(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];
        List<Char> temp_ = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, false);
        if (temp_ != null && temp_.Count > 0)
        {
            for (int n = 0; n < temp_.Count; ++n)
            {
                if (temp_[n] == null)
                    continue;

                if (temp_[n].charCreator == charObj.GetChar())
                {
                    TargetChar[0] = temp_[n];
                    return;
                }
            }
        }

        TargetChar = null;
    }

    /// <summary>
    /// A one-element array with CharManager's dead character of highest battle power on the
    /// caster's side. The entry may be null.
    /// </summary>
    private void TargetType_My_Team_Dead_Battle_Power_Top(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Char Dead_CharInfo = MonoSingleton<CharManager>.instance.GetDeadCharByHighBattelPower(bPlayerChar);
        TargetChar = new Char[] { Dead_CharInfo };
    }

    /// <summary>
    /// Slot 0 holds the hitting character and slot 1 the first opposing summoner, if any. Without a
    /// hitter the result is null.
    /// </summary>
    private void TargetType_Other_Summoner_And_Hit_Me_Char(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        if (HitSkillCreateSkillChar == null)
        {
            TargetChar = null;
            return;
        }

        TargetChar    = new Char[2];
        TargetChar[0] = HitSkillCreateSkillChar;
        Char[] tempList      = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();

        for (int i = 0, iMax = tempList.Length; i < iMax; ++i)
        {
            if (tempList[i].IsCharObjTypeSummoner())
            {
                TargetChar[1] = tempList[i];
                break;
            }
        }
        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// The opponent with the highest defense, taken from CharManager's monster or player list
    /// depending on the caster's tag. Only defense above 0 can win, so if every defense is 0 the
    /// array keeps a null entry.
    /// </summary>
    private void TargetType_Enemy_Dfense_Top(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];
        List<Char> tempList = null;

        if (castChar.CompareTag(Char.PlayerTag))
        {
            tempList = MonoSingleton<CharManager>.instance.GetValidMonsterAndMonsterCardList();
        }
        else if (castChar.CompareTag(Char.MonsterTag))
        {
            tempList = MonoSingleton<CharManager>.instance.GetValidPlayerAndPlayerCardList();
        }

        int charCount = tempList.Count;
        int TargetIndex = -1;
        double HighDefence = 0;
        Char TempCharInfo = null;

        for (int i = 0; i < charCount; i++)
        {
            if (tempList[i] == null)
            {
                continue;
            }

            TempCharInfo = tempList[i];

            if (TempCharInfo == null)
            {
                continue;
            }

            // Entries sharing the caster's side tag are skipped, so only opponents compete.
            if (bPlayerChar == true)
            {
                if (TempCharInfo.IsPlayerTag() == true)
                    continue;
            }
            else
            {
                if (TempCharInfo.IsMonsterTag() == true)
                    continue;
            }

            float MyDefence = (float)TempCharInfo.GetDefense();

            if (HighDefence < MyDefence)
            {
                TargetIndex = i;
                HighDefence = MyDefence;
            }
        }

        if (TargetIndex == -1)
        {
            return;
        }

        Char TargetCharInfo = tempList[TargetIndex];
        if (TargetCharInfo != null)
        {
            TargetChar[0] = TargetCharInfo;
        }
    }

    /// <summary>
    /// Dead characters from GraveManager. A null result leaves TargetChar as passed in.
    /// </summary>
    private void TargetType_Tombstone(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Char[] dead_characters = MonoSingleton<GraveManager>.instance.GetDeadChars();

        if(dead_characters != null)
            TargetChar = dead_characters;
    }

    /// <summary>
    /// The opponent with the lowest HP, using the same side filter as Enemy_Dfense_Top. A tie keeps
    /// the earlier character.
    /// </summary>
    private void TargetType_Enemy_Lower_HP(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);

        int charCount = tempList.Count;
        int TargetIndex = -1;
        float lowHp = float.MaxValue;
        Char CharInfo_ = null;

        for (int i = 0; i < charCount; i++)
        {
            if (tempList[i] == null)
            {
                continue;
            }

            CharInfo_ = tempList[i];

            if (CharInfo_ == null)
            {
                continue;
            }

            if (bPlayerChar == true)
            {
                if (CharInfo_.IsPlayerTag() == true)
                    continue;
            }
            else
            {
                if (CharInfo_.IsMonsterTag() == true)
                    continue;
            }

            float myLowHp = (float)CharInfo_.GetHP();

            if (lowHp > myLowHp)
            {
                TargetIndex = i;
                lowHp = myLowHp;
            }
        }

        if (TargetIndex == -1)
        {
            return;
        }

        Char Temp = tempList[TargetIndex];
        if (Temp != null)
        {
            TargetChar[0] = Temp;
        }
    }

    /// <summary>
    /// These three types resolve no characters. Null tells the caller to work without a target
    /// array.
    /// </summary>
    private void TargetType_Cast_Position(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = null;
    }

    private void TargetType_Target_Pass(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = null;
    }

    private void TargetType_Set_NonTarget(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = null;
    }

    /// <summary>
    /// All live opponents sorted by distance, farthest first, and the caster turns toward the
    /// farthest. Example: distances 2, 7 and 4 give the order 7, 4, 2.
    /// </summary>
    private void TargetType_Enemy_All_Far_First(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);
        Char charInfo = charObj.GetChar();

        if (tempList == null)
        {
            TargetChar = null;
        }
        else if (tempList.Count == 0)
        {
            TargetChar = null;
        }
        else
        {
            tempList.Sort((Char a, Char b) =>
            {
                float distanceA = charInfo.Calc_DamageCircle_Distance(a);
                float distanceB = charInfo.Calc_DamageCircle_Distance(b);

                if (distanceB > distanceA)
                    return 1;
                if (distanceA > distanceB)
                    return -1;

                return 0;
            });

            TargetChar = tempList.ToArray();

            if (Check_TargetNull(TargetChar) == false)
                charInfo.Set_Target_Direction(TargetChar[0]);

            tempList = null;
        }
    }

    /// <summary>
    /// Needs a hitting character but targets the first opposing summoner. The hitter itself is not
    /// added to the result.
    /// </summary>
    private void TargetType_Hit_Me_Char_Summoner(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        if (HitSkillCreateSkillChar == null)
            return;

        Char summonChar = HitSkillCreateSkillChar;

        if (summonChar == null)
        {
            return;
        }

        TargetChar = new Char[1];
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();
        if (tempList == null || tempList.Length <= 0)
        {
            TargetChar = null;
        }
        else
        {
            for (int i = 0, iMax = tempList.Length; i < iMax; ++i)
            {
                if (tempList[i] == null)
                    continue;

                if (tempList[i].IsCharObjTypeSummoner())
                {
                    TargetChar[0] = tempList[i];
                    break;
                }
            }
        }
    }

    /// <summary>
    /// A one-element array holding HitTarget, or a null entry when none was given.
    /// </summary>
    private void TargetType_Hit_Target(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar    = new Char[1];
        Char charInfo = HitTarget;

        if (charInfo != null)
        {
            TargetChar[0] = charInfo;
        }
    }

    /// <summary>
    /// The nearest living opponent within range, after the skill component removes both exception
    /// target types from the candidates. It becomes the caster's Target and the caster turns toward
    /// it. Characters at 0 HP or below are skipped.
    /// </summary>
    private void TargetType_Enemy_Once_Near(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillData, Char HitSkillCreateSkillChar, Skill_Base skillBase, Char HitTarget)
    {
        TargetChar  = new Char[1];
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(
                                            bPlayerChar, true).ToArray();
        Char charInfo = charObj.GetChar();

        if (null != skillBase)
        {
            skillBase.ExceptionTargetTypeSetting(ref tempList, skillData.eTargetType_Exception);
            skillBase.ExceptionTargetTypeSetting(ref tempList, skillData.eTargetType_Exception2);
        }

        if (Check_TargetNull(tempList))
        {
            TargetChar = null;
        }
        else
        {
            float fmin = float.MaxValue;
            float ftemp = 0;

            for (int i = 0; i < tempList.Length; ++i)
            {
                if (tempList[i] == null)
                {
                    continue;
                }

                if (tempList[i].GetHP() <= 0f)
                {
                    continue;
                }

                ftemp = Mathf.Abs(charInfo.Calc_DamageCircle_Distance(tempList[i]));
                if (rangeMin <= ftemp && ftemp <= rangeMax && ftemp < fmin)
                {
                    fmin = ftemp;
                    TargetChar[0] = tempList[i];
                    charInfo.Target = TargetChar[0];
                }
            }
        }

        if (Check_TargetNull(TargetChar) == false)
            charInfo.Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// The farthest opponent within range, measured from the summoner that
    /// CharManager.Get_Summoner_Char returns rather than from the caster. The caster still turns
    /// toward the pick.
    /// </summary>
    private void TargetType_Enemy_Once_Long_MySummoner(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        TargetChar = new Char[1];
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList( bPlayerChar, true).ToArray();

        if (Check_TargetNull(tempList))
        {
            TargetChar = null;
        }
        else
        {
            float ftemp    = 0;
            float fmaxtemp = 0;

            Char charInfo = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
            for (int i = 0; i < tempList.Length; ++i)
            {
                if (tempList[i] == null)
                {
                    continue;
                }

                ftemp = charInfo.Calc_DamageCircle_Distance(tempList[i]);
                if (rangeMin <= ftemp && ftemp <= rangeMax && ftemp > fmaxtemp)
                {
                    fmaxtemp      = ftemp;
                    TargetChar[0] = tempList[i];
                }
            }
        }

        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// Makes iAttackEffect_Count draws with replacement from live allies, summoners included, so
    /// duplicates are possible.
    /// </summary>
    private void TargetType_MyTeam_Random_Once(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList( bPlayerChar, false);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            TargetChar = new Char[skillBase.iAttackEffect_Count];
            for (int i=0 ; i<skillBase.iAttackEffect_Count ; ++i)
            {
                int tempMin   = UnityEngine.Random.Range(0, tempList.Count);
                TargetChar[i] = tempList[tempMin];
            }
        }

        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// Random allies that have a battle cry slot (Skill_BattleCrySlot not -1), drawn with
    /// replacement. If none has one, the array stays full of null entries.
    /// </summary>
    private void TargetType_MyTeam_Random_Once_BattleCry(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, false);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> tempList2 = new List<Char>();

            tempList2 = tempList.FindAll(x =>
            {
                return (x.Info.Skill_BattleCrySlot != -1);
            });

            TargetChar = new Char[skillBase.iAttackEffect_Count];

            if (tempList2.Count > 0)
            {
                for (int i=0 ; i<skillBase.iAttackEffect_Count ; ++i)
                {
                    int tempMin   = UnityEngine.Random.Range(0, tempList2.Count);
                    TargetChar[i] = tempList2[tempMin];
                }
            }
        }

        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// Random opponents of card type, drawn with replacement. If none qualify, the array stays full
    /// of nulls.
    /// </summary>
    private void TargetType_EnemyTeam_Random_SummonChar_Once(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> tempList2 = new List<Char>();

            tempList2 = tempList.FindAll(x =>
            {
                return (x.IsCharObjTypeCard() == true);
            });

            TargetChar = new Char[skillBase.iAttackEffect_Count];

            if (tempList2.Count > 0)
            {
                for (int i=0 ; i<skillBase.iAttackEffect_Count ; ++i)
                {
                    int tempMin   = UnityEngine.Random.Range(0, tempList2.Count);
                    TargetChar[i] = tempList2[tempMin];
                }
            }
        }

        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// Fills every slot with the same living summon card, the one at 1-based position
    /// iTargetInfoValue in CharManager's list. Example: value 2 picks the second living card. Fewer
    /// living cards than that leaves null entries.
    /// </summary>
    private void TargetType_EnemyTeam_SummonChar_Order(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetSummonCardList(bPlayerChar, 2);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> tempList2 = new List<Char>();

            tempList2 = tempList.FindAll(x =>
            {
                return (x != null && x.IsDead() == false);
            });

            TargetChar = new Char[skillBase.iAttackEffect_Count];

            if (tempList2.Count > 0)
            {
                if (tempList2.Count >= skillBase.iTargetInfoValue)
                {
                    int charIndex = skillBase.iTargetInfoValue - 1;
                    for (int i = 0; i < skillBase.iAttackEffect_Count; ++i)
                    {
                        TargetChar[i] = tempList2[charIndex];
                    }
                }
            }
        }

        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// The last entry of the summon card list that CharManager returns for the value 1. The entry
    /// is not checked for being alive.
    /// </summary>
    private void TargetType_MyTeam_Last_SummonChar(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetSummonCardList(bPlayerChar, 1);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            TargetChar    = new Char[1];
            TargetChar[0] = tempList[tempList.Count - 1];

            if (Check_TargetNull(TargetChar) == false)
                charObj.GetChar().Set_Target_Direction(TargetChar[0]);
        }
    }

    /// <summary>
    /// Like MyTeam_Last_SummonChar, but the list type comes from eTargetLoadType. NONE logs a
    /// message and leaves TargetChar as passed in.
    /// </summary>
    private void TargetType_Last_SummonChar(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Info_Skill.eTARGET_LOAD_TYPE eTargetLoadType = skillBase.eTargetLoadType;
        if (eTargetLoadType == Info_Skill.eTARGET_LOAD_TYPE.NONE)
        {
            Debug.Log("Target(TargetLoadType) selection is invalid.");
            return;
        }

        int loadType = (int)eTargetLoadType;
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetSummonCardList(bPlayerChar, loadType);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            TargetChar    = new Char[1];
            TargetChar[0] = tempList[tempList.Count - 1];

            if (Check_TargetNull(TargetChar) == false)
                charObj.GetChar().Set_Target_Direction(TargetChar[0]);
        }
    }

    /// <summary>
    /// Each element handler passes one attribute to Get_Element_SummonChar and turns the caster
    /// toward the first match.
    /// </summary>
    private void TargetType_Element_Light_SummonChar(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Element_SummonChar(ref TargetChar, bPlayerChar, skillBase, Def.E_ATTRIBUTE.LIGHT);
        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    private void TargetType_Element_Dark_SummonChar(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Element_SummonChar(ref TargetChar, bPlayerChar, skillBase, Def.E_ATTRIBUTE.DARK);
        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    private void TargetType_Element_Nature_SummonChar(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Element_SummonChar(ref TargetChar, bPlayerChar, skillBase, Def.E_ATTRIBUTE.TREE);
        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    private void TargetType_Element_Fire_SummonChar(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Element_SummonChar(ref TargetChar, bPlayerChar, skillBase, Def.E_ATTRIBUTE.FIRE);
        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    private void TargetType_Element_Water_SummonChar(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Element_SummonChar(ref TargetChar, bPlayerChar, skillBase, Def.E_ATTRIBUTE.WATER);
        if (Check_TargetNull(TargetChar) == false)
            charObj.GetChar().Set_Target_Direction(TargetChar[0]);
    }

    /// <summary>
    /// Living summon cards whose card attribute matches, from the list chosen by iTargetInfoValue,
    /// in list order. The result is null when the list or the matches are empty.
    /// </summary>
    private void Get_Element_SummonChar(ref Char[] TargetChar, bool bPlayerChar, Info_Skill.Master_Skill skillBase, Def.E_ATTRIBUTE eElementType)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetSummonCardList(bPlayerChar, skillBase.iTargetInfoValue);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> Charlist1 = new List<Char>();
            Charlist1 = tempList.FindAll(x =>
            {
                return (x != null && x.IsDead() == false && x.Info.masterRef.CardType.AttrType == eElementType);
            });

            int TargetLength = Charlist1.Count;
            if (TargetLength == 0)
            {
                TargetChar = null;
                return;
            }

            TargetChar = new Char[TargetLength];
            for (int i = 0; i < TargetLength; ++i)
            {
                TargetChar[i] = Charlist1[i];
            }
        }
    }

    /// <summary>
    /// The opponent with the highest battle power after the exception types are removed. Summoners
    /// are skipped unless used as raid pattern bosses, and guardians are skipped in raid mode. Only
    /// battle power above 0 can win; otherwise the entry stays null.
    /// </summary>
    private void TargetType_Enemy_Team_Battle_Power_Top(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillData, Char HitSkillCreateSkillChar, Skill_Base skillBase, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            if (skillBase != null)
            {
                skillBase.ExceptionTargetTypeSettingByList(ref tempList, skillData.eTargetType_Exception);
                skillBase.ExceptionTargetTypeSettingByList(ref tempList, skillData.eTargetType_Exception2);
            }

            TargetChar = new Char[1];

            int size       = tempList.Count;
            int top_index  = -1;
            int battlePower = 0;
            bool isRaidMode = MonoSingleton<Info_Manager>.instance.Map.Check_RaidMode();

            for (int index = 0; index < size; index++)
            {
                if (tempList[index] == null)
                {
                    continue;
                }

                if (tempList[index].isUseRaidPatternBoss == false &&
                    tempList[index].IsCharObjTypeSummoner() == true)
                {
                    continue;
                }

                if (isRaidMode == true && tempList[index].IsCharObjTypeGuardian() == true)
                {
                    continue;
                }

                if (battlePower < tempList[index].iBattlePower)
                {
                    top_index  = index;
                    battlePower = tempList[index].iBattlePower;
                }
            }

            if (top_index == -1)
            {
                return;
            }

            Char enemy_Goblin_Kin = tempList[top_index];
            if (enemy_Goblin_Kin != null)
            {
                TargetChar[0] = enemy_Goblin_Kin;
            }
        }
    }

    /// <summary>
    /// Like the handler above, but only cards with Cost at or below iTargetInfoValue count, and
    /// summoners are always skipped. Example: a value of 4 admits costs 1 to 4.
    /// </summary>
    private void TargetType_Enemy_Team_Battle_Power_Top_Cost(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillData, Char HitSkillCreateSkillChar, Skill_Base skillBase, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);

        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            if (skillBase != null)
            {
                skillBase.ExceptionTargetTypeSettingByList(ref tempList, skillData.eTargetType_Exception);
                skillBase.ExceptionTargetTypeSettingByList(ref tempList, skillData.eTargetType_Exception2);
            }

            TargetChar   = new Char[1];
            int size      = tempList.Count;
            int top_index = -1;
            int battlePower = 0;
            bool isRaidMode = MonoSingleton<Info_Manager>.instance.Map.Check_RaidMode();

            for (int index = 0; index < size; index++)
            {
                if (tempList[index] == null)
                {
                    continue;
                }

                if (tempList[index].Info.Cost > skillData.iTargetInfoValue)
                {
                    continue;
                }

                if (tempList[index].IsCharObjTypeSummoner() == true)
                {
                    continue;
                }

                if (isRaidMode == true && tempList[index].IsCharObjTypeGuardian() == true)
                {
                    continue;
                }

                if (battlePower < tempList[index].iBattlePower)
                {
                    top_index  = index;
                    battlePower = tempList[index].iBattlePower;
                }
            }

            if (top_index == -1)
            {
                return;
            }

            Char enemy_Goblin_Kin = tempList[top_index];
            if (enemy_Goblin_Kin != null)
            {
                TargetChar[0] = enemy_Goblin_Kin;
            }
        }
    }

    /// <summary>
    /// The top iTargetInfoValue opponents by battle power. Index/power pairs are sorted ascending,
    /// then reversed. Example: powers 300, 900 and 500 with a value of 2 give 900, 500. List.Sort
    /// is not stable, so the order of equal powers is not fixed.
    /// </summary>
    private void TargetType_EnemyTeamBattlePowerTops(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> list1 = new List<Char>();
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i].isUseRaidPatternBoss == false &&
                    tempList[i].IsCharObjTypeSummoner() == true)
                {
                    continue;
                }

                list1.Add(tempList[i]);
            }

            int targetNum = skillBase.iTargetInfoValue;

            if (list1.Count < targetNum)
                targetNum = list1.Count;

            TargetChar = new Char[targetNum];
            Dictionary<int, int> tempDict = new Dictionary<int, int>();

            for (int i = 0; i < list1.Count; ++i)
            {
                int value = list1[i].iBattlePower;
                tempDict.Add(i, value);
            }

            List<KeyValuePair<int, int>> tempList2 = new List<KeyValuePair<int, int>>(tempDict);

            tempList2.Sort
            (
                delegate (KeyValuePair<int, int> first, KeyValuePair<int, int> next)
                {
                    return first.Value.CompareTo(next.Value);
                }
            );

            tempList2.Reverse();

            for (int i = 0; i < targetNum; ++i)
            {
                TargetChar[i] = list1[tempList2[i].Key];
            }
        }
    }

    /// <summary>
    /// Same ranking for allies, but summoners are always skipped, with no raid boss exception.
    /// </summary>
    private void TargetType_MyTeamBattlePowerTops(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, false);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> list1 = new List<Char>();
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i].IsCharObjTypeSummoner() == true)
                {
                    continue;
                }

                list1.Add(tempList[i]);
            }

            int targetNum = skillBase.iTargetInfoValue;

            if (list1.Count < targetNum)
                targetNum = list1.Count;

            TargetChar = new Char[targetNum];
            Dictionary<int, int> tempDict = new Dictionary<int, int>();

            for (int i = 0; i < list1.Count; ++i)
            {
                int value = list1[i].iBattlePower;
                tempDict.Add(i, value);
            }

            List<KeyValuePair<int, int>> tempList2 = new List<KeyValuePair<int, int>>(tempDict);

            tempList2.Sort
            (
                delegate (KeyValuePair<int, int> first, KeyValuePair<int, int> next)
                {
                    return first.Value.CompareTo(next.Value);
                }
            );

            tempList2.Reverse();

            for (int i = 0; i < targetNum; ++i)
            {
                TargetChar[i] = list1[tempList2[i].Key];
            }
        }
    }

    /// <summary>
    /// Same ranking as EnemyTeamBattlePowerTops over the list that eTargetLoadType selects. NONE
    /// logs a message and leaves TargetChar as passed in.
    /// </summary>
    private void TargetType_BattlePowerTops(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Info_Skill.eTARGET_LOAD_TYPE eTargetLoadType = skillBase.eTargetLoadType;
        if (eTargetLoadType == Info_Skill.eTARGET_LOAD_TYPE.NONE)
        {
            Debug.Log("Target(TargetLoadType) selection is invalid.");
            return;
        }

        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, eTargetLoadType);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> list1 = new List<Char>();
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i].isUseRaidPatternBoss == false &&
                    tempList[i].IsCharObjTypeSummoner() == true)
                {
                    continue;
                }

                list1.Add(tempList[i]);
            }

            int targetNum = skillBase.iTargetInfoValue;

            if (list1.Count < targetNum)
                targetNum = list1.Count;

            TargetChar = new Char[targetNum];
            Dictionary<int, int> tempDict = new Dictionary<int, int>();

            for (int i = 0; i < list1.Count; ++i)
            {
                int value = list1[i].iBattlePower;
                tempDict.Add(i, value);
            }

            List<KeyValuePair<int, int>> tempList2 = new List<KeyValuePair<int, int>>(tempDict);

            tempList2.Sort
            (
                delegate (KeyValuePair<int, int> first, KeyValuePair<int, int> next)
                {
                    return first.Value.CompareTo(next.Value);
                }
            );

            tempList2.Reverse();

            for (int i = 0; i < targetNum; ++i)
            {
                TargetChar[i] = list1[tempList2[i].Key];
            }
        }
    }

    /// <summary>
    /// A one-element array with CharManager's dead character chosen by the cost value
    /// iTargetInfoValue. The entry may be null.
    /// </summary>
    private void TargetType_MyTeamDeadCost(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Char Dead_CharInfo = MonoSingleton<CharManager>.instance.GetDeadCharByCost(bPlayerChar, skillBase.iTargetInfoValue);
        TargetChar = new Char[] { Dead_CharInfo };
    }

    /// <summary>
    /// The top iTargetInfoValue opponents by MP, highest first, with no summoner filter. With no
    /// live opponents, TargetChar stays as passed in.
    /// </summary>
    private void TargetType_EnemyTeamHigherMPs(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        int targetNum = skillBase.iTargetInfoValue;

        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();
        if (Check_TargetNull(tempList))
        {
            return;
        }

        List<Char> Charlist1 = new List<Char>();
        for (int i = 0; i < tempList.Length; ++i)
        {
            Charlist1.Add(tempList[i]);
        }

        if (Charlist1.Count < targetNum)
            targetNum = Charlist1.Count;

        TargetChar = new Char[targetNum];
        Dictionary<int, float> tempDict = new Dictionary<int, float>();

        for (int i = 0; i < Charlist1.Count; ++i)
        {
            float value = Charlist1[i].Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.MP);

            tempDict.Add(i, value);
        }

        List<KeyValuePair<int, float>> tempList2 = new List<KeyValuePair<int, float>>(tempDict);

        tempList2.Sort
        (
            delegate (KeyValuePair<int, float> first, KeyValuePair<int, float> next)
            {
                return first.Value.CompareTo(next.Value);
            }
        );

        tempList2.Reverse();

        for (int i = 0; i < targetNum; ++i)
        {
            TargetChar[i] = Charlist1[tempList2[i].Key];
        }
    }

    /// <summary>
    /// The iTargetInfoValue allies with the lowest HP percentage, lowest first, skipping summoners.
    /// Example: 80%, 20% and 50% with a value of 2 give 20%, 50%.
    /// </summary>
    private void TargetType_MyTeamLowerHPs(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        int targetNum = skillBase.iTargetInfoValue;

        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, false).ToArray();
        if (Check_TargetNull(tempList, true))
        {
            return;
        }

        List<Char> Charlist1 = new List<Char>();
        for (int i = 0; i < tempList.Length; ++i)
        {
            if (tempList[i].IsCharObjTypeSummoner())
            {
                continue;
            }

            Charlist1.Add(tempList[i]);
        }

        if (Charlist1.Count < targetNum)
            targetNum = Charlist1.Count;

        TargetChar = new Char[targetNum];
        Dictionary<int, float> tempDict = new Dictionary<int, float>();

        for (int i = 0; i < Charlist1.Count; ++i)
        {
            float value = Charlist1[i].GetHP_Persent();

            tempDict.Add(i, value);
        }

        List<KeyValuePair<int, float>> tempList2 = new List<KeyValuePair<int, float>>(tempDict);

        tempList2.Sort
        (
            delegate (KeyValuePair<int, float> first, KeyValuePair<int, float> next)
            {
                return first.Value.CompareTo(next.Value);
            }
        );

        for (int i = 0; i < targetNum; ++i)
        {
            TargetChar[i] = Charlist1[tempList2[i].Key];
        }
    }

    /// <summary>
    /// Living summon cards of the given tribe, from the list chosen by iTargetInfoValue, in list
    /// order. The result is null when nothing matches.
    /// </summary>
    private void Get_Tribe_SummonChar(ref Char[] TargetChar, bool bPlayerChar, Info_Skill.Master_Skill skillBase, Info_Char.E_TRIBE eTribeType)
    {
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetSummonCardList(bPlayerChar, skillBase.iTargetInfoValue);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> Charlist1 = new List<Char>();
            Charlist1 = tempList.FindAll(x =>
            {
                return (x != null && x.IsDead() == false && x.Info.masterRef.CardType.TribeType == eTribeType);
            });

            int TargetLength = Charlist1.Count;
            if (TargetLength == 0)
            {
                TargetChar = null;
                return;
            }

            TargetChar = new Char[TargetLength];
            for (int i = 0; i < TargetLength; ++i)
            {
                TargetChar[i] = Charlist1[i];
            }
        }
    }

    /// <summary>
    /// The tribe handlers only forward to Get_Tribe_SummonChar. Unlike the element handlers, they
    /// do not turn the caster.
    /// </summary>
    private void TargetType_Tribe_NormalBeast(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.NORMAL_BEAST);
    }

    private void TargetType_Tribe_HolyBeast(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.HOLY_BEAST);
    }

    private void TargetType_Tribe_DevilBeast(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.DEVIL_BEAST);
    }

    private void TargetType_Tribe_Human(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.HUMAN);
    }

    private void TargetType_Tribe_Angel(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.ANGEL);
    }

    private void TargetType_Tribe_Devil(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.DEVIL);
    }

    private void TargetType_Tribe_God(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.GOD);
    }

    private void TargetType_Tribe_DarkElf(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.DARK_ELF);
    }

    private void TargetType_Tribe_Elf(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.ELF);
    }

    private void TargetType_Tribe_Dragon(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.DRAGON);
    }

    private void TargetType_Tribe_Vampire(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.VAMPIRE);
    }

    private void TargetType_Tribe_Undead(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.UNDEAD);
    }

    private void TargetType_Tribe_Spirit(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.SPIRIT);
    }

    private void TargetType_Tribe_Goblin(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.GOBLIN);
    }

    private void TargetType_Tribe_Giant(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.GIANT);
    }

    private void TargetType_Tribe_Orge(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Get_Tribe_SummonChar(ref TargetChar, bPlayerChar, skillBase, Info_Char.E_TRIBE.ORGE);
    }

    /// <summary>
    /// The iTargetInfoValue nearest opponents by absolute damage-circle distance, nearest first.
    /// Range limits are not checked, and the caster does not turn.
    /// </summary>
    private void TargetType_Enemy_Once_Nears(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        int targetNum = skillBase.iTargetInfoValue;
        Char charInfo = charObj.GetChar();
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();

        if (Check_TargetNull(tempList, true))
        {
            return;
        }

        List<Char> Charlist1 = new List<Char>();
        for (int i = 0; i < tempList.Length; ++i)
        {
            Charlist1.Add(tempList[i]);
        }

        if (Charlist1.Count < targetNum)
            targetNum = Charlist1.Count;

        TargetChar = new Char[targetNum];
        Dictionary<int, float> tempDict = new Dictionary<int, float>();

        for (int i = 0; i < Charlist1.Count; ++i)
        {
            float value = Mathf.Abs(charInfo.Calc_DamageCircle_Distance(Charlist1[i]));
            tempDict.Add(i, value);
        }

        List<KeyValuePair<int, float>> tempList2 = new List<KeyValuePair<int, float>>(tempDict);

        tempList2.Sort
        (
            delegate (KeyValuePair<int, float> first, KeyValuePair<int, float> next)
            {
                return first.Value.CompareTo(next.Value);
            }
        );

        for (int i = 0; i < targetNum; ++i)
        {
            TargetChar[i] = Charlist1[tempList2[i].Key];
        }
    }

    /// <summary>
    /// Non-summoners from the load-type list, first ordered by HP percentage ascending, then ranked
    /// by debuff count, highest first, and capped at iTargetInfoValue. Because List.Sort is not
    /// stable, equal debuff counts are not guaranteed to keep the HP order.
    /// </summary>
    private void TargetType_DebuffTops(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Info_Skill.eTARGET_LOAD_TYPE eTargetLoadType = skillBase.eTargetLoadType;
        if (eTargetLoadType == Info_Skill.eTARGET_LOAD_TYPE.NONE)
        {
            Debug.Log("Target(TargetLoadType) selection is invalid.");
            return;
        }

        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, eTargetLoadType).ToArray();
        if (Check_TargetNull(tempList, true))
        {
            return;
        }

        List<Char> Charlist1 = new List<Char>();
        for (int i = 0; i < tempList.Length; ++i)
        {
            if (tempList[i].IsCharObjTypeSummoner())
            {
                continue;
            }
            Charlist1.Add(tempList[i]);
        }

        Dictionary<int, float> tempDict = new Dictionary<int, float>();
        for (int i = 0; i < Charlist1.Count; ++i)
        {
            float value = Charlist1[i].GetHP_Persent();
            tempDict.Add(i, value);
        }

        List<KeyValuePair<int, float>> tempList2 = new List<KeyValuePair<int, float>>(tempDict);

        tempList2.Sort
        (
            delegate (KeyValuePair<int, float> first, KeyValuePair<int, float> next)
            {
                return first.Value.CompareTo(next.Value);
            }
        );

        List<Char> Charlist2 = new List<Char>();
        for (int i = 0; i < Charlist1.Count; ++i)
        {
            Charlist2.Add(Charlist1[tempList2[i].Key]);
        }

        Dictionary<int, int> tempDict2 = new Dictionary<int, int>();
        for (int i = 0; i < Charlist2.Count; ++i)
        {
            int value = Charlist2[i].GetDeBuffCount();
            tempDict2.Add(i, value);
        }

        List<KeyValuePair<int, int>> tempList3 = new List<KeyValuePair<int, int>>(tempDict2);

        tempList3.Sort
        (
            delegate (KeyValuePair<int, int> first, KeyValuePair<int, int> next)
            {
                return first.Value.CompareTo(next.Value);
            }
        );

        tempList3.Reverse();

        int targetNum = skillBase.iTargetInfoValue;
        if (Charlist2.Count < targetNum)
            targetNum = Charlist2.Count;

        TargetChar = new Char[targetNum];
        for (int i = 0; i < targetNum; ++i)
        {
            TargetChar[i] = Charlist2[tempList3[i].Key];
        }
    }

    /// <summary>
    /// Opponents, minus summoners that are not raid pattern bosses, ranked by buff count, highest
    /// first, and capped at iTargetInfoValue. Example: buff counts 1, 4 and 2 with a value of 2
    /// give the characters with 4 and 2.
    /// </summary>
    private void TargetType_EnemyBuffTops(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Char[] tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, true).ToArray();
        if (Check_TargetNull(tempList, true))
        {
            return;
        }

        List<Char> Charlist1 = new List<Char>();
        for (int i = 0; i < tempList.Length; ++i)
        {
            if (tempList[i].isUseRaidPatternBoss == false &&
               tempList[i].IsCharObjTypeSummoner() == true)
            {
                continue;
            }

            Charlist1.Add(tempList[i]);
        }

        TargetChar = new Char[Charlist1.Count];

        Dictionary<int, int> tempDict = new Dictionary<int, int>();
        for (int i = 0; i < Charlist1.Count; ++i)
        {
            int value = Charlist1[i].iBattlePower;
            tempDict.Add(i, value);
        }

        List<KeyValuePair<int, int>> tempList2 = new List<KeyValuePair<int, int>>(tempDict);

        tempList2.Sort
        (
            delegate (KeyValuePair<int, int> first, KeyValuePair<int, int> next)
            {
                return first.Value.CompareTo(next.Value);
            }
        );

        tempList2.Reverse();

        List<Char> Charlist2 = new List<Char>();
        for (int i = 0; i < Charlist1.Count; ++i)
        {
            Charlist2.Add(Charlist1[i]);
        }

        int targetNum = skillBase.iTargetInfoValue;
        if (Charlist2.Count < targetNum)
            targetNum = Charlist2.Count;

        TargetChar = new Char[targetNum];
        Dictionary<int, float> tempDict2 = new Dictionary<int, float>();

        for (int i = 0; i < Charlist2.Count; ++i)
        {
            float value = Charlist2[i].GetBuffCount();
            tempDict2.Add(i, value);
        }

        List<KeyValuePair<int, float>> tempList3 = new List<KeyValuePair<int, float>>(tempDict2);

        tempList3.Sort
        (
            delegate (KeyValuePair<int, float> first, KeyValuePair<int, float> next)
            {
                return first.Value.CompareTo(next.Value);
            }
        );

        tempList3.Reverse();

        for (int i = 0; i < targetNum; ++i)
        {
            TargetChar[i] = Charlist2[tempList3[i].Key];
        }
    }

    /// <summary>
    /// Dead summon cards whose attribute matches TargetCharType.AttrType, from the load-type list,
    /// ordered cheapest first. Example: costs 5, 2 and 3 with a value of 2 give the 2 and 3 cards.
    /// </summary>
    private void TargetType_DarkDeadLowerCost(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Info_Skill.eTARGET_LOAD_TYPE eTargetLoadType = skillBase.eTargetLoadType;
        if (eTargetLoadType == Info_Skill.eTARGET_LOAD_TYPE.NONE)
        {
            Debug.Log("Target(TargetLoadType) selection is invalid.");
            return;
        }

        int loadType = (int)eTargetLoadType;
        List<Char> tempList = MonoSingleton<CharManager>.instance.GetSummonCardList(bPlayerChar, loadType);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> Charlist1 = new List<Char>();
            Charlist1 = tempList.FindAll(x =>
            {
                return (x != null && x.IsDead() == true && x.Info.masterRef.CardType.AttrType == skillBase.TargetCharType.AttrType);
            });

            int TargetLength = Charlist1.Count;
            if (TargetLength == 0)
            {
                TargetChar = null;
                return;
            }

            int targetNum = skillBase.iTargetInfoValue;
            // The result size is iTargetInfoValue, clamped to the number of matches.
            if (TargetLength < targetNum)
                targetNum = TargetLength;
            TargetChar = new Char[targetNum];

            Dictionary<int, float> tempDict = new Dictionary<int, float>();

            for (int i = 0; i < Charlist1.Count; ++i)
            {
                float value = Charlist1[i].Info.Cost;
                tempDict.Add(i, value);
            }

            List<KeyValuePair<int, float>> tempList2 = new List<KeyValuePair<int, float>>(tempDict);

            tempList2.Sort
            (
                delegate (KeyValuePair<int, float> first, KeyValuePair<int, float> next)
                {
                    return first.Value.CompareTo(next.Value);
                }
            );

            for (int i = 0; i < targetNum; ++i)
            {
                TargetChar[i] = Charlist1[tempList2[i].Key];
            }
        }
    }

    /// <summary>
    /// Characters from the load-type list that are ZOMBIED or flagged isZombie. When none match,
    /// the result is an empty array rather than null.
    /// </summary>
    private void TargetType_ZombieState(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Info_Skill.eTARGET_LOAD_TYPE eTargetLoadType = skillBase.eTargetLoadType;
        if (eTargetLoadType == Info_Skill.eTARGET_LOAD_TYPE.NONE)
        {
            Debug.Log("Target(TargetLoadType) selection is invalid.");
            return;
        }

        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, eTargetLoadType);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> Charlist1 = new List<Char>();
            for (int i = 0; i < tempList.Count; ++i)
            {
                if( tempList[i].zombieState == Char.ZOMBIE_STATE.ZOMBIED ||tempList[i].isZombie)
                {
                    Charlist1.Add(tempList[i]);
                }
            }

            TargetChar = new Char[Charlist1.Count];
            for (int i = 0; i < Charlist1.Count; ++i)
            {
                TargetChar[i] = Charlist1[i];
            }
        }
    }

    /// <summary>
    /// Characters from the load-type list flagged isRegenedChar. As with ZombieState, no match
    /// gives an empty array.
    /// </summary>
    private void TargetType_RegenedState(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        Info_Skill.eTARGET_LOAD_TYPE eTargetLoadType = skillBase.eTargetLoadType;
        if (eTargetLoadType == Info_Skill.eTARGET_LOAD_TYPE.NONE)
        {
            Debug.Log("Target(TargetLoadType) selection is invalid.");
            return;
        }

        List<Char> tempList = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerChar, eTargetLoadType);
        if (tempList == null || tempList.Count <= 0)
        {
            TargetChar = null;
        }
        else
        {
            List<Char> Charlist1 = new List<Char>();
            for (int i = 0; i < tempList.Count; ++i)
            {
                if (tempList[i].isRegenedChar)
                {
                    Charlist1.Add(tempList[i]);
                }
            }

            TargetChar = new Char[Charlist1.Count];
            for (int i = 0; i < Charlist1.Count; ++i)
            {
                TargetChar[i] = Charlist1[i];
            }
        }
    }

    /// <summary>
    /// Prefers the battle cry character list keyed by TargetUID. That key is the caster's UID, or
    /// for account skills -1 or -2 depending on Get_SummonerTypeIsPlayer. With no list, it falls
    /// back to a zone built around targets of eIfTouchMagicZone_SetTargetType.
    /// </summary>
    private void TargetType_Custom_Team_Target(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget)
    {
        List<Char> listTargets = null;
        long TargetUID = -1;
        Char castChar_ = charObj.GetChar();

        if (skillBase.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
        {
            Char_Object_Account temp = charObj as Char_Object_Account;
            TargetUID = temp.Get_SummonerTypeIsPlayer() ? -1 : -2;
        }
        else
        {
            TargetUID = castChar_.Info.UID;
        }

        listTargets = MonoSingleton<BattleCryEfxMgr>.instance.GetBattleCryCharList(TargetUID, true);


        if (listTargets == null || listTargets.Count <= 0)
        {
            // Calls TargetSetting again with a different target type. Setting that type to one of
            // the custom team types would call this handler again.
            Char[] tempChar = TargetSetting(castChar_, (int)skillBase.eIfTouchMagicZone_SetTargetType, skillBase, HitSkillCreateSkillChar);
            if (tempChar != null)
            {
                if (tempChar.Length == 1 && tempChar[0] != null)
                {
                    Vector2 vecZonePos = tempChar[0].transform.position;
                    Vector2 vecZoneScale = SR_Global.vecMagicZone * skillBase.fMagicZoneSize;
                    // The rectangle is centered on the single target. Example: a 4x2 zone at (10,
                    // 5) spans x 8 to 12 and y 4 to 6.
                    Rect rectZone = new Rect(vecZonePos.x - vecZoneScale.x * 0.5f, vecZonePos.y - vecZoneScale.y * 0.5f,
                                                           vecZoneScale.x, vecZoneScale.y);


                    // Uses the found target's own side, not the caster's, so the zone collects
                    // that target together with its teammates.
                    List<Char> listAllEnemies = MonoSingleton<CharManager>.instance.GetLiveCharList(tempChar[0].IsPlayerTag(), false);
                    List<Char> listEnemiesInZone = new List<Char>();

                    for (int n = listAllEnemies.Count - 1; n >= 0; --n)
                    {
                        // Rect.Contains with a Vector3 checks only x and y, so depth is ignored.
                        if (rectZone.Contains(listAllEnemies[n].transform.position) == true)
                            listEnemiesInZone.Add(listAllEnemies[n]);
                    }

                    TargetChar = listEnemiesInZone.ToArray();
                    listEnemiesInZone = null;
                }
                else if (tempChar.Length > 1)
                {
                    // Several results from the fallback type are used as they are, without any
                    // zone.
                    TargetChar = tempChar;
                }
            }
            
            return;
        }

        // Copies the battle cry list slot for slot, so its null entries stay null in the result.
        TargetChar = new Char[listTargets.Count];
        for (int n = 0; n < TargetChar.Length; ++n)
        {
            if (listTargets[n] == null)
                continue;

            TargetChar[n] = listTargets[n];
        }
    }
}
