/*
 * Loads the character, grade add-stat and summoner master tables into dictionaries keyed by PID,
 * and answers lookups, condition checks and list queries against them for the rest of the game.
 * Data_Init must run before any query; it loads the character table first because summoner loading
 * links each summoner record to its Master_Char. Most per-PID getters fall back to a neutral value
 * (0, NONE, empty string, false) on an unknown PID instead of throwing. Master_Char lazily
 * resolves its skill records through the skill info and can be linked to the player's owned card,
 * which the ownership and icon queries read. Get_CheckSum folds selected numeric fields of every
 * loaded character into one integer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class Info_Char : InfoType
{
    /// <summary>
    /// Names of the data files passed to LoadFile; each replaces the matching dictionary wholesale.
    /// </summary>
    const string c_CharTable = "Char_Table";
    const string c_GradeAddStatTable = "GradeAddStat_Table";
    const string c_Char_Summoner_Table = "Char_Summoner_Table";

    public enum E_LOAD_TYPE : byte
    {
        PLAYER,
        MONSTER,
        Init,       // 아직 편이 정해지지 않음 (감염 좀비)

    }

    /// <summary>
    /// Base values for a position type; Master_Char.iPositionType divides Position by FRONT, so
    /// these map to types 1, 2 and 3.
    /// </summary>
    public enum E_POSITION_PREFIX
    {
        FRONT = 10000,
        CENTER = 20000,
        REAR = 30000
    }

    public enum E_RARITY_TYPE : byte
    {
        NONE,
        NORMAL,
        RARE,
        HERO,
        LEGEND
    }

    // 성별
    public enum E_GENDER
    {
        MALE,
        FEMALE
    }

    public enum E_MAIN_STAT
    {
        STR = 1,
        AGI,
        INT
    }

    public enum E_ATTACK_TYPE
    {
        NONE,
        DEFENSE,
        ATTACK,
        SUPPORT,
        NECROMANCER
    }

    public const int MAX_SKILL_SLOT = 5;

    // 유닛 스킬 슬롯 개수
    public const int MAX_UNIT_SKILL_SLOT = 4;

    // 스테이터스 정보 갯수
    public const int MAX_STATUS = 25;

    // 카드 강화 최대 수치
    public const int MAX_CARD_ENHANCE = 11;

    /// <summary>
    /// First summoner record met while enumerating the summoner table during load; stays null when
    /// that table is empty, and GetDefaultSummonerPID then reports 0.
    /// </summary>
    Master_SummonerChar _defSummoner = null;
    /// <summary>
    /// A PID of zero or below is neither a summoner nor a unit; the lookup goes through the
    /// Info_Manager singleton's Char, not through a particular instance.
    /// </summary>
    public static bool IsSummonerPID(int pid)
    {
        return pid > 0 && MonoSingleton<Info_Manager>.instance.Char.IsSummoner(pid);
    }
    /// <summary>
    /// Any positive PID absent from the summoner table counts as a unit, even if the character
    /// table does not contain it.
    /// </summary>
    public static bool IsUnitPID(int pid)
    {
        return pid > 0 && !MonoSingleton<Info_Manager>.instance.Char.IsSummoner(pid);
    }

    #region // public

    /// <summary>
    /// Master tables keyed by PID; each is replaced by the matching Load_ method and cleared by
    /// Data_Release.
    /// </summary>
    Dictionary<int, Master_Char> _dicCharData = new Dictionary<int, Master_Char>();
    Dictionary<int, Master_EnhanceAddStat> _dicEnhanceAddStat = new Dictionary<int, Master_EnhanceAddStat>();
    Dictionary<int, Master_SummonerChar> _dicSummonerChar = new Dictionary<int, Master_SummonerChar>();

    /// <summary>
    /// The order matters: the summoner pass looks up character data, so the character table has to
    /// be loaded first or no summoner gets linked.
    /// </summary>
    public override void Data_Init()
    {
        Load_Char_Table();
        Load_GradeAddStat_Table();

        Load_Char_Summoner_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref _dicCharData);
        Util.DicDeleteAll(ref _dicEnhanceAddStat);
        Util.DicDeleteAll(ref _dicSummonerChar);

        // Reset so the next Data_Init picks its default summoner again from the freshly loaded
        // table.
        _defSummoner = null;
    }
    #endregion

    #region // Load
    private void Load_Char_Table()
    {
        string strFilename = c_CharTable;
        _dicCharData = LoadFile<Dictionary<int, Master_Char>>(strFilename);
    }
    private void Load_GradeAddStat_Table()
    {
        string strFilename = c_GradeAddStatTable;
        _dicEnhanceAddStat = LoadFile<Dictionary<int, Master_EnhanceAddStat>>(strFilename);
    }
    /// <summary>
    /// Besides loading, links each summoner record to its Master_Char so GetAttributeType and
    /// GetMyCardInfoIfHave have data to read; records whose iCharPID is missing from the character
    /// table stay unlinked.
    /// </summary>
    private void Load_Char_Summoner_Table()
    {
        _dicSummonerChar = LoadFile<Dictionary<int, Master_SummonerChar>>(c_Char_Summoner_Table);

        foreach (var pair in _dicSummonerChar)
        {
            var info = pair.Value;

            if (null == _defSummoner)
                _defSummoner = info;

            Master_Char charInfo;
            // Looked up through the Info_Manager singleton's Char rather than this instance
            // directly, so a link is made only when that instance already holds the character
            // table.
            if (MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(info.iCharPID, out charInfo))
                info.InitMasters(charInfo);
        }
    }
    #endregion

    /// <summary>
    /// Counts only entries flagged bUserChar; non-player characters such as monsters are excluded.
    /// </summary>
    public int GetUserCharCount()
    {
        int nCount = 0;
        foreach (KeyValuePair<int, Master_Char> pair in _dicCharData)
        {
            if (pair.Value.bUserChar)
                nCount += 1;
        }
        return nCount;
    }

    /// <summary>
    /// False when either argument is null; otherwise the card type's tribe and attribute rules
    /// decide.
    /// </summary>
    public bool Check_SkillCondition_One(Master_Char info, CharCardType cardType)
    {
        bool result = false;

        if (info != null && cardType != null)
            result = cardType.CheckCondition(info);

        return result;
    }

    #region [Get 캐릭터정보]
    public bool IsValidCharPID(int iCharPID)
    {
        return _dicCharData.ContainsKey(iCharPID); 
    }

    public bool TryGetCharData(int iCharPID, out Master_Char info)
    {
        return _dicCharData.TryGetValue(iCharPID, out info);
    }

    /// <summary>
    /// Never returns null: an unknown PID yields a new default Master_Char with PID 0, empty name
    /// and zero cost, so callers cannot use null to detect a miss.
    /// </summary>
    public Master_Char GetCharData(int iCharPID)
    {
        Master_Char info;
        if(!TryGetCharData(iCharPID, out info))
        {
            info = new Master_Char();
        }
        return info;
    }

    public bool IsUseChar(int iCharPID)
    {
        bool bUseChar = false;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            bUseChar = info.bUserChar;

        return bUseChar;
    }

    /// <summary>
    /// Linear scan that returns the first character found with a matching summon stone, or a new
    /// default Master_Char when none matches.
    /// </summary>
    public Master_Char GetCharDataBySummonStonePID(int iSummonStonePID)
    {
        Master_Char InfoCharTable = new Master_Char();
        foreach (KeyValuePair<int, Master_Char> pair in _dicCharData)
        {
            if (pair.Value.iSummonStone_PID == iSummonStonePID)
            {
                InfoCharTable = pair.Value;
                break;
            }
        }

        return InfoCharTable;
    }

    public Def.E_ATTRIBUTE GetCharAttribute(int iCharPID)
    {
        Def.E_ATTRIBUTE eAttb = Def.E_ATTRIBUTE.NONE;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            eAttb = info.CardType.AttrType;

        return eAttb;
    }

    /// <summary>
    /// Returns the localized text for the name key; GetCharNameKey below returns the raw key.
    /// </summary>
    public string GetCharName(int iCharPID)
    {
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            return MonoSingleton<Info_Manager>.instance.String.GetString(info.Name);

        return string.Empty;
    }

    public string GetCharNameKey(int iCharPID)
    {
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            return info.Name;

        return string.Empty;
    }

    public int GetCharCost(int iCharPID)
    {
        int cost = 0;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            cost = info.Cost;

        return cost;
    }

    public int GetCharSummonStonePID(int iCharPID)
    {
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            return info.iSummonStone_PID;

        return 0;
    }
    public SRNet.ECHAR_ICON_TYPE GetCharIconType(int iCharPID)
    {
        Master_Char InfoChar;
        if (TryGetCharData(iCharPID, out InfoChar))
            return InfoChar.IconType;

        return SRNet.ECHAR_ICON_TYPE.NONE;
    }

    public bool IsHeavenlyIslandBoss(int iCharPID)
    {
        Master_Char data;
        if (TryGetCharData(iCharPID, out data))
            return data.heavenlyIslandSummonMonster;

        return false;
    }

    /// <summary>
    /// Collects characters with the BASIC icon type; ordinary characters are always marked
    /// available, while summoners are available only when the player owns their card.
    /// </summary>
    public Dictionary<int, bool> GetCharBasicIconList()
    {
        Dictionary<int, bool> basicDic = new Dictionary<int, bool>();
        foreach (KeyValuePair<int, Master_Char> pair in _dicCharData)
        {
            if (pair.Value.IconType == SRNet.ECHAR_ICON_TYPE.BASIC)
            {
                bool bHaveCard = true;
                int nCharPID = pair.Value.PID;
                if (Info_Char.IsSummonerPID(nCharPID))
                    bHaveCard = MonoSingleton<Info_Manager>.instance.Card.IsHaveCard(nCharPID);

                basicDic.Add(nCharPID, bHaveCard);
            }
        }
        return basicDic;
    }

    /// <summary>
    /// Covers user characters whose icon is not BASIC; an icon is enabled only when the card is
    /// owned and the owned card's enhance level is at least 6, e.g. enhance 5 gives false and 6
    /// gives true.
    /// </summary>
    public Dictionary<int, bool> GetMyCharIconList()
    {
        Dictionary<int, bool> iconDic = new Dictionary<int, bool>();

        Info_Card infoCard = MonoSingleton<Info_Manager>.instance.Card;

        foreach (KeyValuePair<int, Master_Char> pair in _dicCharData)
        {
            if (pair.Value.IconType != SRNet.ECHAR_ICON_TYPE.BASIC)
            {
                if (pair.Value.bUserChar)
                {
                    bool bEnable = true;

                    int nCharPID = pair.Value.PID;
                    bEnable = MonoSingleton<Info_Manager>.instance.Card.IsHaveCard(nCharPID);
                    if (bEnable)
                    {
                        PlayerMyCharInfo info = null;
                        // TryGetMyCard must succeed before info is read, so a card reported as
                        // owned but missing from the card list still yields false.
                        bEnable = infoCard.TryGetMyCard(nCharPID, out info) && (info.byEnhance >= 6);
                    }
                    iconDic.Add(nCharPID, bEnable);
                }
            }
        }
        return iconDic;
    }

    public byte GetCharFristEvolution(int iCharPID)
    {
        byte byValue = 0;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            byValue = info.byFirstEvolution;

        return byValue;
    }

    /// <summary>
    /// Returns 0 when the PID is unknown or the slot index is outside the character's unit skill
    /// list.
    /// </summary>
    public int GetCharSkillPID(int iCharPID, int idxSkillSot)
    {
        int iPid = 0;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            iPid = info.GetSkillPID(idxSkillSot);

        return iPid;
    }

    /// <summary>
    /// The enhance level is turned into a slot index by Def.ValCheck; a negative index means no
    /// slot is open yet and gives 0.
    /// </summary>
    public int GetCharSkillPIDByEnhance(int iCharPID, byte byEnhance)
    {
        int iPid = 0;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            iPid = info.GetSkillPIDByEnhance(byEnhance);

        return iPid;
    }

    public int GetCharRewardGoldType(int iCharPID)
    {
        int rewardGoldType = 0;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            rewardGoldType = info.RewardGoldType;

        return rewardGoldType;
    }

    /// <summary>
    /// Required summon item count for the character's first evolution stage, or 0 for an unknown
    /// PID.
    /// </summary>
    public int GetNeedSummonItemQty(int iCharPID)
    {
        int RequiredPiece = 0;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            RequiredPiece = info.GetNeedSummonItemQty();

        return RequiredPiece;
    }

    /// <summary>
    /// For each user character, Card_Reference appends an entry to the shared list when the item
    /// can be equipped by that character's recipe.
    /// </summary>
    public List<UI_Inventory_DetailInfo_Item.SEquip_Card> GetEquipEnableCharList(int iItemPID)
    {
        List<UI_Inventory_DetailInfo_Item.SEquip_Card> equipCharList = new List<UI_Inventory_DetailInfo_Item.SEquip_Card>();

        foreach (KeyValuePair<int, Master_Char> pair in _dicCharData)
        {
            Master_Char info = pair.Value;

            if (info.bUserChar)
            {
                MonoSingleton<Info_Manager>.instance.Card_Reference.FillEquipEnableCharList(pair.Key, info.iRecipe_PID, iItemPID, ref equipCharList);
            }
        }

        return equipCharList;
    }
    #endregion

    #region [Get 카드조회 리스트]

    /// <summary>
    /// Returns user characters for which no card is linked or the linked card has no positive UID.
    /// </summary>
    public List<Master_Char> GetNotHaveCardPIDs()
    {
        return _dicCharData.Values.ToList().FindAll(info => info.isNotHaveCard && info.bUserChar);
    }
    public List<Master_Char> GetUserCardPIDs()
    {
        return _dicCharData.Values.ToList().FindAll(info => info.bUserChar);
    }

    #endregion

    #region [Get 서머너리스트]

    public bool TryGetSummoner(int pid, out Master_SummonerChar info)
    {
        return _dicSummonerChar.TryGetValue(pid, out info);
    }

    public Master_SummonerChar GetDefaultSummoner()
    {
        return _defSummoner;
    }

    /// <summary>
    /// Skips summoners whose character record is unlinked or has no linked card info.
    /// </summary>
    public List<PlayerMyCharInfo> GetMySummonerList()
    {
        List<PlayerMyCharInfo> myList = new List<PlayerMyCharInfo>();
        foreach (var pair in _dicSummonerChar)
        {
            var info = pair.Value;

            PlayerMyCharInfo myCardInfo = info.GetMyCardInfoIfHave();
            if (null != myCardInfo)
                myList.Add(myCardInfo);
        }
        return myList;
    }

    public int GetDefaultSummonerPID()
    {
        return null == _defSummoner ? 0 : _defSummoner.iCharPID;
    }

    public List<int> GetSummonerPIDs()
    {
        return _dicSummonerChar.Keys.ToList();
    }

    public bool IsSummoner(int pid)
    {
        return _dicSummonerChar.ContainsKey(pid);
    }

    #endregion

    #region [Check 캐릭터조건]

    public bool CheckGender(int iCharPID, E_GENDER gender)
    {
        bool bCheck = false;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            bCheck = (info.Gender == gender);

        return bCheck;
    }

    public bool CheckColor(int iCharPID, Def.E_ATTRIBUTE colType)
    {
        bool bCheck = false;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            bCheck = (info.CardType.AttrType == colType);

        return bCheck;
    }

    public bool CheckRarityType(int iCharPID, E_RARITY_TYPE eType)
    {
        bool bCheck = false;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            bCheck = (info.RarityType == eType);

        return bCheck;
    }

    public bool CheckAtkType(int iCharPID, E_ATTACK_TYPE atkType)
    {
        bool bCheck = false;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            bCheck = (info.AtkType == atkType);

        return bCheck;
    }

    /// <summary>
    /// Compares the tribe of the character's card type, so E_TRIBE values are expected here.
    /// </summary>
    public bool CheckMainType(int iCharPID, E_TRIBE mainType)
    {
        bool bCheck = false;
        Master_Char info;
        if (TryGetCharData(iCharPID, out info))
            bCheck = (info.CardType.TribeType == mainType);

        return bCheck;
    }
    #endregion

    /// <summary>
    /// Unlike GetCharCost, which returns 0, an unknown PID yields 999, a cost high enough to rule
    /// the character out wherever cost is compared against a budget.
    /// </summary>
    public int Get_SummonCost(int iPID)
    {
        if (!_dicCharData.ContainsKey(iPID))
            return 999;

        return _dicCharData[iPID].Cost;
    }

    public bool TryGetEnhanceAddStat(int iPID, out Master_EnhanceAddStat info)
    {
        return _dicEnhanceAddStat.TryGetValue(iPID, out info);
    }

    #region // 카드 구조체
    [Serializable]
    // Tribes under their older name.
    public static class eTribe
    {
        public const E_TRIBE NONE = E_TRIBE.NONE;
    }

    public enum E_TRIBE
    {
        NONE = 0,
        NORMAL_BEAST,
        HOLY_BEAST,
        DEVIL_BEAST,
        HUMAN,
        ANGEL,
        DEVIL,
        GOD,
        DARK_ELF,
        ELF,
        DRAGON,
        VAMPIRE,
        UNDEAD,
        SPIRIT,
        GOBLIN,
        GIANT,
        ORGE,
        MERMAID,
        TITAN,

        HERO = 99
    }

    [Serializable]
    public class CharCardType
    {
        /// <summary>
        /// A zero value in either field means "any" when this object is used as a condition in
        /// CheckCondition.
        /// </summary>
        public readonly E_TRIBE TribeType = E_TRIBE.NONE;
        public readonly Def.E_ATTRIBUTE AttrType = Def.E_ATTRIBUTE.NONE;

        public CharCardType() {}
        public CharCardType(CharCardType src)
        {
            this.TribeType = src.TribeType;
            this.AttrType = src.AttrType;
        }

        /// <summary>
        /// Plain sum of the two enum values, e.g. ELF (9) plus the attribute's integer value.
        /// </summary>
        public int GetCheckSum()
        {
            int nResult = 0;
            nResult += (int)TribeType;
            nResult += (int)AttrType;

            return nResult;
        }

        // infoTargetChar 카드가 cardAttrib 조건에 부합하면 true
        public bool CheckCondition(Master_Char infoTargetChar)
        {
            // A field left at NONE is skipped, so a condition of ELF with attribute NONE accepts
            // every ELF card whatever its attribute, and a condition with both NONE accepts any
            // card that has a card type.
            if (null == infoTargetChar || null == infoTargetChar.CardType)
                return false;

            if (TribeType > 0 && infoTargetChar.CardType.TribeType != TribeType)
                return false;

            if (AttrType > 0 && infoTargetChar.CardType.AttrType != AttrType)
                return false;

            return true;
        }
    }
    #endregion

    // 캐릭터 및 스킬 정보
    [Serializable]
    public class Master_Char
    {
        public readonly int PID = 0; // Primary Key. ID
        public readonly string Name = string.Empty; // 캐릭터이름
        public readonly string Desc; // 캐릭터 설명
        public readonly string PrefabName = string.Empty; // 프리팹이름
        public readonly string IconName = string.Empty; // 아이콘기본이름
        public readonly int iRecipe_PID = 0; // 각성 재료 테이블 id
        public readonly int iSummonStone_PID = 0; // 소환석 id
        public readonly E_RARITY_TYPE RarityType = E_RARITY_TYPE.NONE; // 등급 타입
        public readonly byte byFirstEvolution = 0; // 초기 진화 단계
        public readonly int Cost = 0; // 코스트
        public readonly E_GENDER Gender = E_GENDER.MALE; // 성별
        public readonly CharCardType CardType; // 카드 타입(종족과 속성)
        public readonly bool bZombie = false; // 좀비 여부
        public readonly E_MAIN_STAT MainStat = 0; // 메인스테이터스
        public readonly E_ATTACK_TYPE AtkType = E_ATTACK_TYPE.NONE; // 타입(NONE,방어형,공격형,지원형,네크로멘서)
        public readonly int Position = 0; //배치 위치((배수) + 포지션타입(10000, 20000, 30000))
        public readonly float Weight = 0; //무게 공격력, 곱연산에만 반영. 최대 HP에는 미반영
        public readonly int Energy_Conversion = 0; //잔여 코스트 드레인 효과
        public readonly Info_Stat.CharStat_Values nStatus;
        public readonly int DetectRange = 0; // 감지 범위
        public readonly int AttackRange = 0; // 공격 범위
        /*
        1 : 전투 승리 시 골드 획득
        2 : 필드나 대전 야드 이동 시 랜덤 골드 획득
        */
        public readonly int RewardGoldType = 0; // 골드 획득 타입

        public readonly EvolutionGrowthRates EvolGrowth;

        public readonly int BaseSkillPID = 0; // 기본스킬, 진화에 따른 통상공격
        public readonly int BattleCrySkillPID = 0; // 전투 함성 (스킬pid)
        /// <summary>
        /// Indexed by GetSkillPID; the list may be shorter than four, and missing slots read as 0.
        /// </summary>
        public readonly List<int> UnitSkillPIDs; // 유닛스킬 4개
        public readonly int AbilitySkillPID = 0; // 특성스킬pid
        public readonly bool bUserChar = false;
        public readonly SRNet.ECHAR_ICON_TYPE IconType = SRNet.ECHAR_ICON_TYPE.NONE; // 파일에 정의되지 않은 경우 NONE
        /// <summary>
        /// Skill records are not serialized; each is fetched from the skill info the first time its
        /// property is read and cached in the field.
        /// </summary>
        [System.NonSerialized]
        Info_Skill.Master_Skill _masterBaseSkill;
        [System.NonSerialized]
        Info_Skill.Master_Skill _masterBattleCrySkill;
        [System.NonSerialized]
        Info_Skill.Master_Skill _masterAbilitySkill;
        public Info_Skill.Master_Skill masterBaseSkill
        {
            get
            {
                validateMasterSkill(BaseSkillPID, ref _masterBaseSkill); return _masterBaseSkill;
            }
        }
        public Info_Skill.Master_Skill masterBattleCrySkill
        {
            get
            {
                validateMasterSkill(BattleCrySkillPID, ref _masterBattleCrySkill); return _masterBattleCrySkill;
            }
        }
        public Info_Skill.Master_Skill masterAbilitySkill
        {
            get
            {
                validateMasterSkill(AbilitySkillPID, ref _masterAbilitySkill); return _masterAbilitySkill;
            }
        }

        public readonly bool summoner = false;
        public readonly bool summonerMonster = false;
        public readonly bool heavenlyIslandSummonMonster = false; //천공의섬 몬스터인지 체크

        /// <summary>
        /// Creates the nested objects so a default record built by GetCharData never has null
        /// members.
        /// </summary>
        public Master_Char()
        {
            CardType = new CharCardType();
            nStatus = new Info_Stat.CharStat_Values();
            UnitSkillPIDs = new List<int>();
            EvolGrowth = new EvolutionGrowthRates();
        }

        /// <summary>
        /// Does nothing for a PID of zero or below or once a skill is cached; if the lookup fails
        /// the field stays unfilled and the lookup is retried on the next access.
        /// </summary>
        void validateMasterSkill(int skillPID, ref Info_Skill.Master_Skill masterSkill)
        {
            if (skillPID > 0 && masterSkill == null)
                MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out masterSkill);
        }

        /// <summary>
        /// Position is a multiple plus a prefix, so integer division by FRONT gives the type, e.g.
        /// 20003 / 10000 = 2, which is CENTER.
        /// </summary>
        public int iPositionType
        {
            get { return Position / (int)E_POSITION_PREFIX.FRONT; }
        }

        public bool isSummoner
        {
            get { return MonoSingleton<Info_Manager>.instance.Char.IsSummoner(PID); }
        }

        /// <summary>
        /// Player card linked by LinkMyCardInfo and cleared by CutLinkMyCardInfo; isHaveCard and
        /// isNotHaveCard are exact opposites of each other.
        /// </summary>
        [System.NonSerialized]
        PlayerMyCharInfo _myCardInfo;
        public PlayerMyCharInfo myCardInfo { get { return _myCardInfo; } }

        public bool isHaveCard { get { return null != _myCardInfo && _myCardInfo.nCard_UID > 0; } }

        public bool isNotHaveCard { get { return null == _myCardInfo || _myCardInfo.nCard_UID <= 0; } }
            
        public void LinkMyCardInfo(PlayerMyCharInfo mpci)
        {
            _myCardInfo = mpci;
        }

        public void CutLinkMyCardInfo()
        {
            _myCardInfo = null;
        }

        // 유닛 스킬 특정 인덱스의 스킬 pid 가져오기(가변적)
        public int GetSkillPID(int idxSkillSot)
        {
            int iPid = 0;
            if (idxSkillSot >= 0 && idxSkillSot < UnitSkillPIDs.Count)
            {
                iPid = UnitSkillPIDs[idxSkillSot];
            }
            return iPid;
        }

        /// <summary>
        /// Returns 0 while the enhance level has opened no unit skill slot.
        /// </summary>
        public int GetSkillPIDByEnhance(byte byEnhance)
        {
            var idx = Def.ValCheck.GetOpenSkillSlotIndexByEnhance(byEnhance);
            return idx < 0 ? 0 : GetSkillPID(idx);
        }

        // 진화 성장치 얻기
        public EvolutionGrowth GetEvolutionGrowth(byte byEvolution)
        {
            EvolutionGrowth evolGrowth;
            if (0 == byEvolution)
            {
                evolGrowth = new EvolutionGrowth();
                Debug.LogWarningFormat("CharPID : {0}, Evolution : {1}", PID, byEvolution);
            }
            else
            {
                int iEvolution = byEvolution - 1;
                int iLength = EvolGrowth.Length;
                if (iEvolution >= iLength)
                {
                    iEvolution = iLength - 1;
                    Debug.LogWarningFormat("CharPID : {0}, Evolution : {1}", PID, byEvolution);
                }

                evolGrowth = EvolGrowth[iEvolution];
            }
            return evolGrowth;
        }

        public int GetNeedSummonItemQty()
        {
            return MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionRecipeQty(byFirstEvolution);
        }

        /// <summary>
        /// Summonable when the owned quantity of the character's summon stone item reaches the
        /// quantity needed for its first evolution stage, e.g. 30 needed and 30 held is true.
        /// </summary>
        public bool CheckSummonable()
        {
            Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
            int iRequireQty = infoMgr.Card_Reference.GetEvolutionRecipeQty(byFirstEvolution);
            int iQty = infoMgr.Item.GetHaveItemQty(iSummonStone_PID);
            return iRequireQty <= iQty;
        }
    }

    // 진화에 따른 캐릭터 성장치 구조
    [Serializable]
    public class EvolutionGrowth : Info_Stat.GrowthStat_ValuesFLOAT
    {
        public float fStr { get { return this[Info_Stat.EGROWTHSTAT_TYPE.STR]; } }
        public float fAgi { get { return this[Info_Stat.EGROWTHSTAT_TYPE.AGI]; } }
        public float fInt { get { return this[Info_Stat.EGROWTHSTAT_TYPE.INT]; } }

        /// <summary>
        /// Adds to the single stat entry at index i.
        /// </summary>
        override protected void doAddValue(int i, float addVal)
        {
            Values[i] += addVal;
        }
    }

    [Serializable]
    public class EvolutionGrowthRates : SizeFixedArray<EvolutionGrowth>
    {
        /// <summary>
        /// Five growth slots, each filled with its own instance so doAddValue never dereferences an
        /// empty slot.
        /// </summary>
        public EvolutionGrowthRates() : base(5, null)
        {
            for (int i = 0, iend = this.Length; i < iend; ++i)
                Values[i] = new EvolutionGrowth();
        }

        /// <summary>
        /// Merges an incoming growth into the slot at i instead of replacing it.
        /// </summary>
        override protected void doAddValue(int i, EvolutionGrowth addVal)
        {
            Values[i].AddValue(addVal);
        }
    }

    // 강화 비교표 구조.
    [Serializable]
    public class Master_EnhanceAddStat : Info_Stat.GrowthStat_ValuesINT
    {
        public int iSTR { get { return this[Info_Stat.EGROWTHSTAT_TYPE.STR]; } }
        public int iAGI { get { return this[Info_Stat.EGROWTHSTAT_TYPE.AGI]; } }
        public int iINT { get { return this[Info_Stat.EGROWTHSTAT_TYPE.INT]; } }

    }

    /// <summary>
    /// Summoner entry that refers to its character by iCharPID; the Master_Char link is set only by
    /// InitMasters during table load.
    /// </summary>
    [Serializable]
    public class Master_SummonerChar
    {
        public readonly int iCharPID;
        public readonly string strDesc;
        [System.NonSerialized]
        Master_Char _masterChar;

        public void InitMasters(Master_Char masterChar)
        {
            _masterChar = masterChar;
        }

        /// <summary>
        /// Returns NONE until InitMasters has linked a character.
        /// </summary>
        public Def.E_ATTRIBUTE GetAttributeType()
        {
            return null == _masterChar ? Def.E_ATTRIBUTE.NONE : _masterChar.CardType.AttrType;
        }

        public PlayerMyCharInfo GetMyCardInfoIfHave()
        {
            return null == _masterChar ? null : _masterChar.myCardInfo;
        }
    }

    /// <summary>
    /// Sums selected fields of every character; addition is order independent, so dictionary
    /// enumeration order does not change the result. Floats are floored before adding, e.g. 12.7
    /// adds 12 and -0.5 adds -1.
    /// </summary>
    public int Get_CheckSum()
    {
        int checkSum_Global = 0;
        int iCount = 0;

        try
        {
            //--기본 필드 체크--//
            {
                foreach (var pair in _dicCharData)
                {
                    var charInfo = pair.Value;

                    checkSum_Global += charInfo.PID;
                    checkSum_Global += charInfo.iSummonStone_PID;
                    checkSum_Global += charInfo.byFirstEvolution;
                    checkSum_Global += charInfo.Cost;
                    checkSum_Global += (int)charInfo.Gender;

                    for (int i = 0; i < Info_Char.MAX_STATUS; ++i)
                    {
                        // Convert.ToInt32 throws when the floored value exceeds the int range; the
                        // empty catch below then swallows it and the sum built so far is returned.
                        checkSum_Global += System.Convert.ToInt32(Math.Floor(charInfo.nStatus[i]));
                    }

                    for (int i = 0, evoMaxCount = charInfo.EvolGrowth.Length; i < evoMaxCount; ++i)
                    {
                        EvolutionGrowth growth
                            = charInfo.EvolGrowth[i];
                        checkSum_Global += System.Convert.ToInt32(Math.Floor(growth.fStr));
                        checkSum_Global += System.Convert.ToInt32(Math.Floor(growth.fAgi));
                        checkSum_Global += System.Convert.ToInt32(Math.Floor(growth.fInt));
                    }

                    checkSum_Global += charInfo.BaseSkillPID;
                    checkSum_Global += charInfo.BattleCrySkillPID;
                    // Adds every unit skill PID present, so characters with fewer than four unit
                    // skills simply contribute fewer terms.
                    for (int i = 0; i < charInfo.UnitSkillPIDs.Count; i++)
                    {
                        checkSum_Global += charInfo.UnitSkillPIDs[i];
                    }
                    checkSum_Global += charInfo.AbilitySkillPID;

                    iCount++;
                }
            }
        }
        catch
        {
        }

        return checkSum_Global;
    }
}
