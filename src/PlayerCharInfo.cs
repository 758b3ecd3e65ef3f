/*
 * Describes one character card for play: it binds the card to its master record, sets its level
 * from a given value or from experience, builds its skill slot list and computes its total stats
 * and battle power. Static factories look up the master record by PID; when it is missing, most of
 * them fall back to an empty card, but the tutorial factory returns null. Each constructor links
 * the master record before the level and skill steps that read it, and most constructors finish
 * with calcTatalStats. Subclasses adjust level, experience and battle power through the protected
 * virtual hooks.
 */
using UnityEngine;

/////////////////////////////////////////////////////////////////////
// Player Info for Char
public class PlayerCharInfo : PlayerInfo
{
    protected readonly PlayerSlotSkillList _skillSlotList;
    protected Info_Stat.CharStat_Result _totalCharStat = null;
    /// <summary>
    /// Cached battle power. Zero or less means not computed, which makes Calc_BattlePower_Card call
    /// doCalcBattlePower.
    /// </summary>
    protected int _iBattlePower = 0;


    #region - creator -
    /// <summary>
    /// Fallback card: a non-positive or unknown pid gets a blank Master_Char, so charMasterRef is
    /// set even then. Level is 1, evolution 0, and the stats use no artifact list.
    /// </summary>
    protected PlayerCharInfo(int pid) : base(0, pid, 0)
    {
        Info_Char.Master_Char info = null;
        if (pid <= 0 || tryGetCharMaster(pid, out info) == false)
        {
            info = new Info_Char.Master_Char();
        }

        linkCharMasterInfo(info, false);
        initLevel();
        _skillSlotList = new PlayerSlotSkillList(this);
        calcTatalStats(null);
    }

    /// <summary>
    /// Computes no stats; the level starts at 1, and a caller or subclass fills the stats later.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info, long uid,
        int pid, byte evolution, byte enhance) : base(uid, pid, evolution, enhance)
    {
        linkCharMasterInfo(info);
        initLevel();
        _skillSlotList = new PlayerSlotSkillList(this, info, enhance);
    }

    /// <summary>
    /// The level comes from the card's experience, and stats are not computed here.
    /// CreateMatchCharInfo builds the artifact list from the same card and then calls
    /// calcTatalStats.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info,
        ref SRNet.SCard netCard) : base(netCard.lCard_UID, netCard.iChar_PID, netCard.byEvolution, netCard.byEnhance)
    {
        linkCharMasterInfo(info);
        initExp(netCard.iExp);
        _skillSlotList = new PlayerSlotSkillList(this, charMasterRef, ref netCard);
    }

    /// <summary>
    /// The summoner flag comes from the tutorial data rather than from the PID, and the tutorial
    /// level is used as given.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info, long uid,
        Info_NavigationData.TutorialDeckData data, bool bSummoner) : base(uid, data.mPID, data.mEvolution, data.mEnhance)
    {
        linkCharMasterInfo(info, bSummoner);
        initLevel(data.mLevel);
        _skillSlotList = new PlayerSlotSkillList(this, charMasterRef, data);
        calcTatalStats(null);
    }

    protected PlayerCharInfo(Info_Char.Master_Char info,
        ref SRNet.SSoldierIcon freindSoldier) : base(freindSoldier.lSoldierCard_UID, freindSoldier.iChar_PID, freindSoldier.byEvolution, freindSoldier.byEnhance)
    {
        linkCharMasterInfo(info);
        initExp(freindSoldier.iExp);
        _skillSlotList = new PlayerSlotSkillList(this, charMasterRef, ref freindSoldier);
        calcTatalStats(null);
    }

    /// <summary>
    /// The stats include the artifacts listed in the training match record.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info,
        ref SRNet.SSummonTrainingMatchInfo matchCard) : base(0, matchCard.iPID, matchCard.byEvolution, matchCard.byEnhance)
    {
        linkCharMasterInfo(info);
        initExp(matchCard.iExp);
        _skillSlotList = new PlayerSlotSkillList(this, info, matchCard.byEnhance);

        PlayerSlotArtifactList artifactList = new PlayerSlotArtifactList(this, ref matchCard);
        calcTatalStats(artifactList);
    }

    protected PlayerCharInfo(Info_Char.Master_Char info,
        ref SRNet.SFarmChar farmChar) : base(0, farmChar.iChar_PID, farmChar.byEvolution, farmChar.byEnhance)
    {
        linkCharMasterInfo(info, false);
        initExp(farmChar.iExp);
        _skillSlotList = new PlayerSlotSkillList(this, info, farmChar.byEnhance);
        calcTatalStats(null);
    }

    /// <summary>
    /// Example: a boss in a RAID stage, with the user at level 40, gets level 40 whatever
    /// stageMob.iLevel says, and its skills use the raid setting; every other monster uses
    /// stageMob.iLevel. Artifacts are built only when byEquipCount_DownToUp is positive, and the
    /// stage's StatRates go into the stat calculation.
    /// </summary>
    protected PlayerCharInfo(Info_Char.Master_Char info, int pid,
        Info_Map.Master_StageMonsterSimple stageMob, bool bBoss) : base(0, pid, stageMob.byEvolution, stageMob.byEnhance)
    {
        linkCharMasterInfo(info, bBoss);

        var infoMng = MonoSingleton<Info_Manager>.instance;
        bool bRaidMobStat = bBoss && infoMng.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.RAID);
        int iCurStageLevel = bRaidMobStat ? infoMng.User.GetLevel() : stageMob.iLevel;

        initLevel(iCurStageLevel);
        _skillSlotList = new PlayerSlotSkillList(this, info, stageMob, bRaidMobStat);

        PlayerSlotArtifactList artifactList = null;
        if (0 < stageMob.byEquipCount_DownToUp)
        {
            artifactList = new PlayerSlotArtifactList(this, stageMob);
        }
        calcTatalStats(artifactList, stageMob.StatRates);
    }

    /// <summary>
    /// Same as the empty constructor, but with evolution 1 and the given level.
    /// </summary>
    protected PlayerCharInfo(int pid, int level) : base(0, pid, 1)
    {
        Info_Char.Master_Char info = null;
        if (pid <= 0 || tryGetCharMaster(pid, out info) == false)
        {
            info = new Info_Char.Master_Char();
        }

        linkCharMasterInfo(info, false);
        initLevel(level);
        _skillSlotList = new PlayerSlotSkillList(this);
        calcTatalStats(null);
    }
    #endregion - creator -


    #region - properties -
    public long nCard_UID { get { return nUID; } }
    public int iCard_PID { get { return iPID; } }
    /// <summary>
    /// Null until linkCharMasterInfo runs in the constructor body, which comes after the PlayerInfo
    /// constructor has already called the evolution and enhance hooks.
    /// </summary>
    public Info_Char.Master_Char charMasterRef { get; private set; }
    public bool isSummoner { get; private set; }



    public int iLevel { get; private set; }
    protected override int iMasterCost { get { return charMasterRef == null ? 0 : charMasterRef.Cost; } }
    /// <summary>
    /// Reading this may run doCalcBattlePower when the cached value is not positive.
    /// </summary>
    public override int iCardBattlePower { get { return Calc_BattlePower_Card(); } }
    /// <summary>
    /// These three properties give the same results as GetAttribute, GetTribe and GetRarity.
    /// </summary>
    public override Def.E_ATTRIBUTE AttrType { get { return charMasterRef == null ? Def.E_ATTRIBUTE.NONE : charMasterRef.CardType.AttrType; } }
    public override Info_Char.E_TRIBE TribeType { get { return charMasterRef == null ? Info_Char.E_TRIBE.NONE : charMasterRef.CardType.TribeType; } }
    public override Info_Char.E_RARITY_TYPE RarityType { get { return charMasterRef == null ? Info_Char.E_RARITY_TYPE.NONE : charMasterRef.RarityType; } }

    public PlayerSlotSkillList SkillSlot { get { return _skillSlotList; } }
    #endregion - properties -


    #region - static -
    /// <summary>
    /// Always returns a new card; pid 0 gives the blank master record.
    /// </summary>
    public static PlayerCharInfo CreateEmptyInfo(int pid = 0)
    {
        PlayerCharInfo info = new PlayerCharInfo(pid);
        return info;
    }

    /// <summary>
    /// An unknown PID gives an empty card instead of null, so callers always receive an instance.
    /// </summary>
    public static PlayerCharInfo CreateMatchCharInfo(SRNet.SCard netCard)
    {
        PlayerCharInfo info = null;
        Info_Char.Master_Char infoChar;
        if (tryGetCharMaster(netCard.iChar_PID, out infoChar))
        {
            info = new PlayerCharInfo(infoChar, ref netCard);
            PlayerSlotArtifactList artifactList = new PlayerSlotArtifactList(info, ref netCard);
            info.calcTatalStats(artifactList);
        }
        else
        {
            info = CreateEmptyInfo();
        }
        return info;
    }

    public static PlayerCharInfo CreateMatchCharInfo(ref SRNet.SSummonTrainingMatchInfo matchCard)
    {
        PlayerCharInfo info = null;
        Info_Char.Master_Char infoChar;
        if (tryGetCharMaster(matchCard.iPID, out infoChar))
        {
            info = new PlayerCharInfo(infoChar, ref matchCard);
        }
        else
        {
            Debug.LogWarningFormat("MatchCharPID({0}) is Not Exist!!", matchCard.iPID);
            info = CreateEmptyInfo();
        }

        return info;
    }

    public static PlayerCharInfo CreateFriendSoldierInfo(SRNet.SSoldierIcon freindSoldier)
    {
        PlayerCharInfo info = null;
        Info_Char.Master_Char infoChar;
        if (tryGetCharMaster(freindSoldier.iChar_PID, out infoChar))
        {
            info = new PlayerCharInfo(infoChar, ref freindSoldier);
        }
        else
        {
            info = CreateEmptyInfo();
        }

        return info;
    }

    public static PlayerCharInfo CreateFarmCharInfo(ref SRNet.SFarmChar farmChar)
    {
        PlayerCharInfo info = null;
        Info_Char.Master_Char infoChar;
        if (tryGetCharMaster(farmChar.iChar_PID, out infoChar))
        {
            info = new PlayerCharInfo(infoChar, ref farmChar);
        }
        else
        {
            info = CreateEmptyInfo();
        }

        return info;
    }

    /// <summary>
    /// The monster counts as a boss when the stage's boss PID equals this character's PID, and that
    /// turns on the raid level rule in the stage monster constructor.
    /// </summary>
    public static PlayerCharInfo CreateStageMonsterInfo(int pid, Info_Map.Master_StageMonster stageMob)
    {
        PlayerCharInfo info = null;
        Info_Char.Master_Char infoChar;
        if (tryGetCharMaster(pid, out infoChar))
        {
            bool bBoss = stageMob.iBossPID == infoChar.PID;
            info = CreateStageMonsterInfo(infoChar, stageMob, bBoss);
        }
        else
        {
            info = CreateEmptyInfo();
        }

        return info;
    }

    public static PlayerCharInfo CreateStageMonsterInfo(Info_Char.Master_Char info, Info_Map.Master_StageMonsterSimple stageMob, bool bBoss = false)
    {
        PlayerCharInfo pi = null;
        if (info != null)
        {
            pi = new PlayerCharInfo(info, info.PID, stageMob, bBoss);
        }
        else
        {
            pi = CreateEmptyInfo();
        }

        return pi;
    }

    public static PlayerCharInfo CreateSummonedCharInfo(int pid, int level)
    {
        PlayerCharInfo info = new PlayerCharInfo(pid, level);
        return info;
    }

    /// <summary>
    /// Returns null when the PID has no master record, unlike most other factories.
    /// </summary>
    public static PlayerCharInfo CreateTutorialCard(long uid, Info_NavigationData.TutorialDeckData data, bool bSummoner)
    {
        PlayerCharInfo info = null;
        Info_Char.Master_Char infoChar;
        if (tryGetCharMaster(data.mPID, out infoChar))
        {
            info = new PlayerCharInfo(infoChar, uid, data, bSummoner);
        }
        return info;
    }

    /// <summary>
    /// Every factory lookup goes through the shared Info_Manager character table.
    /// </summary>
    protected static bool tryGetCharMaster(int pid, out Info_Char.Master_Char info)
    {
        return MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(pid, out info);
    }
    #endregion - static -


    #region - private
    /// <summary>
    /// Derives the summoner flag from the PID, so info must not be null.
    /// </summary>
    protected void linkCharMasterInfo(Info_Char.Master_Char info)
    {
        linkCharMasterInfo(info, Info_Char.IsSummonerPID(info.PID));
    }

    protected void linkCharMasterInfo(Info_Char.Master_Char info, bool bSummoner)
    {
        charMasterRef = info;
        isSummoner = bSummoner;
    }

    protected virtual void onInitLevel()
    {
    }

    /// <summary>
    /// initLevel and initExp both end in a hook, so a subclass can keep experience in step with
    /// level, or level in step with experience.
    /// </summary>
    private void initLevel()
    {
        iLevel = 1;
        onInitLevel();
    }

    protected void initLevel(int level)
    {
        iLevel = level;
        onInitLevel();
    }

    protected virtual void onInitExp(int exp)
    {
    }

    /// <summary>
    /// The level is looked up from the total experience, and then the hook receives the raw
    /// experience.
    /// </summary>
    protected void initExp(int exp)
    {
        iLevel = MonoSingleton<Info_Manager>.instance.Card.GetLevel(exp);
        onInitExp(exp);
    }

    /// <summary>
    /// Only lowers the level; a level already under the cap stays unchanged.
    /// </summary>
    protected void adjustLevel(int iMaxCharLevel)
    {
        if (iLevel > iMaxCharLevel)
            iLevel = iMaxCharLevel;
    }
    #endregion - private


    #region - public -
    /// <summary>
    /// Runs onInitLevel but neither recomputes stats nor resets the cached battle power.
    /// </summary>
    public void SetLevel(int level)
    {
        initLevel(level);
    }

    public int GetLevel()
    {
        return iLevel;
    }

    public void SetSkillLevel(int idxSkillSlot, int iSkillLevelNew)
    {
        _skillSlotList.SetValue(idxSkillSlot, iSkillLevelNew);
    }

    public int GetSkillLevel(int skillPID)
    {
        return _skillSlotList.GetSkillLevel(skillPID);
    }

    public virtual bool CheckEvolutionEnable()
    {
        return false;
    }

    public virtual bool CheckEnableEquipItemOrEnhance(ref bool bEnableEquipAniCard)
    {
        return false;
    }

    public override Def.E_ATTRIBUTE GetAttribute()
    {
        return charMasterRef == null ? Def.E_ATTRIBUTE.NONE : charMasterRef.CardType.AttrType;
    }

    public override Info_Char.E_TRIBE GetTribe()
    {
        return charMasterRef == null ? Info_Char.E_TRIBE.NONE : charMasterRef.CardType.TribeType;
    }

    public override Info_Char.E_RARITY_TYPE GetRarity()
    {
        return charMasterRef == null ? Info_Char.E_RARITY_TYPE.NONE : charMasterRef.RarityType;
    }

    /// <summary>
    /// Replaces both the total stats and the cached battle power, using this card plus the optional
    /// artifact list and monster stat rates.
    /// </summary>
    protected void calcTatalStats(PlayerSlotArtifactList artifactList, Info_Stat.StageMonsterStat_Values mobStat = null)
    {
        _totalCharStat = Info_Stat.MyCharTotalStat_BattlePower.CalcCharTatalStatAndBattlePower
            (this, artifactList, mobStat, out _iBattlePower);
    }

    /// <summary>
    /// The virtual validateTotalCharStat runs first so that a subclass can refresh the stats; if
    /// the stats are still null, a warning is logged and 0 is returned.
    /// </summary>
    public virtual float GetCharStat(Info_Stat.ECHAR_STAT_TYPE statType)
    {
        validateTotalCharStat();

        if (_totalCharStat == null)
        {
            Debug.LogWarningFormat("GetCharStat() Failed! PID:{0}, UID:{1}", iCard_PID, nCard_UID);
            return 0f;
        }

        return _totalCharStat[statType];
    }


    public virtual void RecalcStatsIncludePassiveSkillStatOrNot()
    {
    }

    protected virtual void doCalcBattlePower()
    {
    }

    /// <summary>
    /// Example: with _iBattlePower at 0, the base hook does nothing and 0 is returned; a subclass
    /// override fills the cache before the value is read.
    /// </summary>
    public int Calc_BattlePower_Card()
    {
        if (_iBattlePower <= 0)
        {
            doCalcBattlePower();
        }

        return _iBattlePower;
    }

    /// <summary>
    /// The base rule only checks that stats exist; overrides recompute them before this check.
    /// </summary>
    protected virtual bool validateTotalCharStat()
    {
        return _totalCharStat != null;
    }

    /// <summary>
    /// dest stays unchanged when no stats are available.
    /// </summary>
    public void CopyStatTo(Info_Stat.CharStat_Values dest)
    {
        bool bOK = validateTotalCharStat();
        if (bOK)
            dest.CopyFrom(_totalCharStat);
    }
    #endregion - public
}
