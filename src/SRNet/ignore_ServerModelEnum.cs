/*
 * Declares the numeric codes that messages carry between client and servers. These cover
 * master-data checksum categories, per-feature result codes, notice and kick types, shop and
 * product kinds, server types and connection steps, and tutorial and VIP content keys. Most enums
 * are byte-backed, so each code fits one byte, but several stay int-backed, and EREWARD_ICON_TYPE
 * must, because its values are negative. Many end with a MAX, COUNT or TYPE_END member set one
 * past the highest real code, which serves as a range bound rather than a valid code. Nothing here
 * holds state or behavior.
 */
namespace SRNet
{
    /// <summary>
    /// Values run 0 to 59 with no gaps, so EMASTER_CHECKSUM_MAX (60) equals the number of
    /// categories and can size an array indexed by this enum. A new category has to go just before
    /// MAX with MAX raised by one, and inserting one in the middle shifts every later value. The
    /// byte backing caps codes at 255.
    /// </summary>
    public enum EMASTER_CHECKSUM : byte
    {
        EMASTER_CHECKSUM_ARENA = 0,
        EMASTER_CHECKSUM_ARTIFACT_ENHANCE_STAT = 1,
        EMASTER_CHECKSUM_ATTENDACE_REWARD = 2,
        EMASTER_CHECKSUM_CHAR = 3,
        EMASTER_CHECKSUM_CHEST = 4,
        EMASTER_CHECKSUM_GAMEMODE = 5,
        EMASTER_CHECKSUM_CHAOTIC_TOWER = 6,
        EMASTER_CHECKSUM_DIMENSIONAL_RIFT = 7,
        EMASTER_CHECKSUM_HERO_TEST = 8,
        EMASTER_CHECKSUM_HERO_MAP = 9,
        EMASTER_CHECKSUM_NORMAL_MAP = 10,
        EMASTER_CHECKSUM_SUMMONERS_WAR = 11,
        EMASTER_CHECKSUM_SUMMONERS_WAR_MAP = 12,
        EMASTER_CHECKSUM_MARKET = 13,
        EMASTER_CHECKSUM_MARKET_BASE = 14,
        EMASTER_CHECKSUM_MARKET_BASKET = 15,
        EMASTER_CHECKSUM_MARKET_BLACK = 16,
        EMASTER_CHECKSUM_MARKET_HIDDEN = 17,
        EMASTER_CHECKSUM_MARKET_CASH = 18,
        EMASTER_CHECKSUM_MARKET_NORMAL = 19,
        EMASTER_CHECKSUM_MARKET_REFRESH_COST = 20,
        EMASTER_CHECKSUM_MISSION = 21,
        EMASTER_CHECKSUM_REWARD_BOX = 22,
        EMASTER_CHECKSUM_VIP = 23,
        EMASTER_CHECKSUM_VIP_COST = 24,
        EMASTER_CHECKSUM_CHAR_SKILL_LEVELUP = 25,
        EMASTER_CHECKSUM_ENHANCE_EQUIP = 26,
        EMASTER_CHECKSUM_ENHANCE_RECIPE = 27,
        EMASTER_CHECKSUM_ENHANCE_ARTIFACT_EXP = 28,
        EMASTER_CHECKSUM_EXP_CHAR = 29,
        EMASTER_CHECKSUM_EXP_USER = 30,
        EMASTER_CHECKSUM_ITEM = 31,
        EMASTER_CHECKSUM_ENHANCE_QTY = 32,
        EMASTER_CHECKSUM_USERDATA = 33,
        EMASTER_CHECKSUM_TEST_MAP = 34,
        EMASTER_CHECKSUM_SPELL = 35,
        EMASTER_CHECKSUM_SUMMON_EXP = 36,
        EMASTER_CHECKSUM_SPELL_ENHANCE = 37,
        EMASTER_CHECKSUM_SPELL_TRAIN = 38,
        EMASTER_CHECKSUM_RUIN_DRAGON = 39,
        EMASTER_CHECKSUM_RUIN_TEMPLE = 40,
        EMASTER_CHECKSUM_RUIN_REWARD = 41,
        EMASTER_CHECKSUM_GUILD_LEVEL = 42,
        EMASTER_CHECKSUM_GUILD_DONATE = 43,
        EMASTER_CHECKSUM_WAR_MATCH = 44,
        EMASTER_CHECKSUM_ARENA_REWARD = 45,
        /// <summary>
        /// This member is referenced by its exact spelling, so a search for the EMASTER_CHECKSUM_
        /// prefix that all the others share does not find it.
        /// </summary>
        EMASTER_CKECHSUM_EXPLORE_ATK_DUMMY = 46,
        EMASTER_CHECKSUM_SKILL = 47,
        EMASTER_CHECKSUM_SKILLHEAL = 48,
        EMASTER_CHECKSUM_SKILLBUFF = 49,
        EMASTER_CHECKSUM_ARENA_POINT = 50,
        EMASTER_CHECKSUM_NAVIGATION = 51,
        EMASTER_CHECKSUM_RAID_MAP = 52,
        EMASTER_CHECKSUM_RAID_REWARD = 53,
        EMASTER_CHECKSUM_RAID = 54,
        EMASTER_CHECKSUM_GUILD_BUFF = 55,
        EMASTER_CHECKSUM_GUILD_BUFF_POINT = 56,
        EMASTER_CHECKSUM_SUMMON_DECK = 57,
        EMASTER_CHECKSUM_SKILL_AREA = 58,
        EMASTER_CHECKSUM_ADD_OBJECT = 59,
        EMASTER_CHECKSUM_MAX = 60
    }
    /// <summary>
    /// Codes jump from 6 to 126, leaving 7–125 unnamed, and EMISSION_RESULT_MAX (127) is one past
    /// the highest code, not a member count. Without the public modifier this enum is internal to
    /// the assembly. The value 126 also appears as EVIP_FAILED_OVER_STAMINA_CNT in ERESULT_VIP.
    /// </summary>
    enum EMISSION_RESULT : byte
    {
        EMISSION_FAILED = 0,
        EMISSION_SUCCESS = 1,
        EMISSION_INVALID_USER = 2,
        EMISSION_INVALID_MASTERINFO = 3,
        EMISSION_HAVENOT_PID = 4,
        EMISSION_NOT_COMP = 5,
        EMISSION_NOT_CONDITION = 6,
        EMISSION_OVER_STAMINA_CNT = 126,
        EMISSION_RESULT_MAX = 127,
    }    public enum ENOTICE_CS_TYPE : byte
    {
        /// <summary>
        /// ENOTICE_CS_TYPE shares member names with ENOTICE_TYPE but not values: KICK_ADMIN is 3
        /// here and 9 there, while the two SERVICECLOSE_* members share 1 and 2. Convert between
        /// the two by name, because a numeric cast of KICK_ADMIN (3) yields
        /// ENOTICE_TYPE.SERVICECLOSE_REGULAR_PASS_GM.
        /// </summary>
        MSG = 0,
        SERVICECLOSE_REGULAR = 1,
        SERVICECLOSE_EMERGENCY = 2,
        KICK_ADMIN = 3,
        KICK_DUPLICATE = 4,
        KICK_TIMESTAMP = 5,
        KICK_TOKEN = 6,
        COUNT = 7,
    }
    /// <summary>
    /// Values 0–21 are contiguous, so COUNT (22) equals the number of real notice types.
    /// </summary>
    public enum ENOTICE_TYPE : byte
    {
        SERVICECLOSE_OPEN = 0,
        SERVICECLOSE_REGULAR = 1,
        SERVICECLOSE_EMERGENCY = 2,
        SERVICECLOSE_REGULAR_PASS_GM = 3,
        SERVICECLOSE_IOS = 4,
        SERVICECLOSE_ANDROID = 5,
        SERVICECLOSE_ONLY_GUEST_LOGIN = 6,
        MSG_ROLLING = 7,
        MSG_POPUP = 8,
        KICK_ADMIN = 9,
        KICK_DUPLICATE = 10,
        KICK_TIMESTAMP = 11,
        KICK_TOKEN = 12,
        LOGIN_VERSION_ERROR = 13,
        XIGNCODE_ERROR = 14,
        CHECKSUM_ERROR = 15,
        IN_GAME_DATA_ERROR = 16,
        NEW_REGISTERED_EVENT = 17,
        COME_BEFORE_LOGIN_PACKET = 18,
        PACKET_SEQ_NO_ERROR = 19,
        EMERGENCY_CLOSE_CONTENTS = 20,
        SPEED_HACK = 21,
        COUNT = 22,
    }
    /// <summary>
    /// This enum is separate from ENOTICE_TYPE despite the similar name, and its codes are
    /// unrelated. Values 0–7 are contiguous, and eNoticeType_MAX (8) is their count.
    /// </summary>
    public enum ENoticeType : byte
    {
    eNoticeType_Card_Evolution = 0,
    eNoticeType_Card_Enhance = 1,
    eNoticeType_Spell_Evolution = 2,
    eNoticeType_Spell_Enhance = 3,
    eNoticeType_Premium_RandomBox_Card = 4,
    eNoticeType_VIP_RandomBox_Card = 5,
    eNoticeType_Card_Chest = 6,
    eNoticeType_Notice = 7,
    eNoticeType_MAX = 8
    }
    /// <summary>
    /// Values start at 1 and the backing type is int, so the default value 0 has no name. An unset
    /// field of this type reads as 0, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum EPRODUCT_MARK
    {
        EMARK_NEW = 1,
        EMARK_HOT = 2,
        EMARK_SALE = 3,
        EMARK_RATEUP = 4,
    }
    /// <summary>
    /// Values 0–7 are contiguous, so COUNT (8) is the number of product kinds.
    /// </summary>
    public enum EPRODUCT_TYPE : byte
    {
        DIA = 0,
        GOLD = 1,
        KEY = 2,
        STAR = 3,
        GET_CHAT_NORMAL = 4,
        GET_CHAT_PREMIUM = 5,
        GET_ITEM_NORMAL = 6,
        GET_ITEM_PREMIUM = 7,
        COUNT = 8,
    }        enum EPUTONTYPE : byte
    {
        /// <summary>
        /// These are four internal slot kinds, 0–3, with no sentinel member.
        /// </summary>
        ARTIFACT = 0,
        EQUIP = 1,
        SPELL = 2,
        MANASTONE = 3,
    }
    /// <summary>
    /// Codes 0–11 are contiguous, and MAX (12) is one past the last. Codes 9–11 are grouped under
    /// the MANASTONE_ prefix.
    /// </summary>
    enum EPUTON_EQUIP_RESULT : byte
    {
        FAILED = 0,
        SUCCESS = 1,
        INVALID_CARDUID = 2,
        INVALID_ITEMUID = 3,
        ENHANCE_INFO_NOT_FOUND = 4,
        NOT_ENOUGH_ITEMCNT = 5,
        ALREADY_EQUIPITEM_SLOT = 6,
        ALREADY_OTHER_SLOT = 7,
        REQUIRE_ITEM_EQUIP_LEVEL = 8,
        MANASTONE_INVALID_SPELL_UID = 9,
        MANASTONE_INVALID_DATA = 10,
        MANASTONE_ERROR_SLOT = 11,
        MAX = 12
    }
    /// <summary>
    /// No sentinel is declared, so range checks must use ERAID_RESULT_ERROR_RAID_START (6) as the
    /// highest code.
    /// </summary>
    enum ERAID_RESULT : byte
    {
        ERAID_RESULT_FAILED = 0,
        ERAID_RESULT_SUCCESS = 1,
        ERAID_RESULT_NOT_AVAILABLE_LEVEL = 2,
        ERAID_RESULT_ENOUGH_DIA = 3,
        ERAID_RESULT_ALREADY_RAID_RESET = 4,
        ERAID_RESULT_ENOUGH_TRY_CNT = 5,
        ERAID_RESULT_ERROR_RAID_START = 6,
    }
    /// <summary>
    /// Codes 2–7 are unnamed, and NOT_ENTER sits at 8.
    /// </summary>
    enum ERANK_RESULT : byte
    {
        FAIL = 0,
        SUCCESS = 1,
        NOT_ENTER = 8,
    }
    /// <summary>
    /// TYPE_END (11) is one past EXPLORE_FARM, so valid rank types are 0–10.
    /// </summary>
    public enum ERANK_TYPE : byte
    {
        ARENA = 0,
        CARD_EVOLUTION = 1,
        GUILD = 2,
        RAID = 3,
        RAID_GUILD_DAMAGE = 4,
        GUILDDUNGEON_GUILD_INDIVIDUAL = 5,
        GUILDDUNGEON_INDIVIDUAL = 6,
        GUILDDUNGEON = 7,
        ARENA_SEASON = 8,
        EXPLORE_ATTACK = 9,
        EXPLORE_FARM = 10,
        TYPE_END = 11,
    }
    enum ERESET_EVENT_RESULT : byte
    {
        ERESET_EVENT_FAILED = 0,
        ERESET_EVENT_SUCCESS = 1,
    }
    enum ERESULT_APP_QUIT : byte
    {
        ECLEAR_APP_QUIT_FAILED = 0,
        ECLEAR_APP_QUIT_SUCCESS = 1,
    }
    enum ERESULT_ARENA_RECORD : byte
    {
        EARENA_RECORD_FAILED = 0,
        EARENA_RECORD_SUCCESS = 1,
    }
    /// <summary>
    /// Like ERESULT_CLEAR_TICKET and several others, this result enum is int-backed rather than
    /// byte-backed.
    /// </summary>
    public enum ERESULT_BM_LIST
    {
        ERESULT_BM_LIST_FAILED = 0,
        ERESULT_BM_LIST_SUCCESS = 1
    }
    /// <summary>
    /// ERESULT_CHAOSTOWER_MAX (7) bounds the contiguous codes 0–6.
    /// </summary>
    enum ERESULT_CHAOSTOWER : byte
    {
        ERESULT_CHAOSTOWER_FAILED = 0,
        ERESULT_CHAOSTOWER_SUCCESS = 1,
        ERESULT_CHAOSTOWER_INVALID_STAGE_PID = 2,
        ERESULT_CHAOSTOWER_ENOUGHT_TRY_COUNT = 3,
        ERESULT_CHAOSTOWER_LEVEL_LIMITS = 4,
        ERESULT_CHAOSTOWER_FAILED_SET_TRYCNT = 5,
        ERESULT_CHAOSTOWER_FAILED_CHECKSUM = 6,
        ERESULT_CHAOSTOWER_MAX = 7,
    }
    /// <summary>
    /// This enum is int-backed with codes 0–7 and declares no sentinel.
    /// </summary>
    enum ERESULT_CLEAR_TICKET
    {
        ECLEAR_TICKET_FAILED = 0,
        ECLEAR_TICKET_SUCCESS = 1,
        ECLEAR_TICKET_INVALID_INFO = 2,
        ECLEAR_TICKET_NEED_STAMINA = 3,
        ECLEAR_TICKET_NEED_CLEARCOUNT = 4,
        ECLEAR_TICKET_NEED_VIP_GRADE = 5,
        ECLEAR_TICKET_ENOUGH_CLEARTICKET = 6,
        ECLEAR_TICKET_3STAR_COUNT_LIMIT = 7
    }
    public enum ERESULT_HEAVENLY_ISLAND : byte
    {
        ERESULT_HEAVENLY_ISLAND_FAILDED = 0,
        ERESULT_HEAVENLY_ISLAND_SUCCESS = 1,
        ERESULT_HEAVENLY_ISLAND_LIMIT_LEVEL = 2,
        ERESULT_HEAVENLY_ISLAND_NOT_OPENTIME = 3,
        ERESULT_HEAVENLY_ISLAND_INVALID_STAGE_PID = 4,
        ERESULT_HEAVENLY_ISLAND_ENOUGH_STAMINA = 5,
        ERESULT_HEAVENLY_ISLAND_INVALID_MASTER_DATA = 6
    }
    enum ERESULT_ICON_CHANGE : byte
    {
        FAILED = 0,
        SUCCESS = 1,
        NOT_USE = 2
    }
    /// <summary>
    /// This enum is int-backed with codes 0–4 and no sentinel, and FAILDED is referenced by that
    /// exact spelling.
    /// </summary>
    enum ERESULT_NEW_USER_ATTENDANCE
    {
        FAILDED = 0,
        SUCCESS = 1,
        RECIVED = 2,
        NOT_NEW_USER = 3,
        INVALID_DAYS = 4,
    }
    enum ERESULT_QUEST : byte
    {
        ERESULT_QUEST_FAILED = 0,
        ERESULT_QUEST_SUCCESS = 1,
        ERESULT_QUEST_MAX = 2,
    }
    enum ERESULT_ROULETTE : byte
    {
        ERESULT_ROULETTE_FAILED = 0,
        ERESULT_ROULETTE_SUCCESS = 1,
        ERESULT_ROULETTE_INVALID_DATA = 2,
        ERESULT_ROULETTE_ENOUGH_BATTLE_POINT = 3,
        ERESULT_ROULETTE_ENOUGH_TRY_CNT = 4,
    }
    public enum ERESULT_TUTORIAL_COMP : byte
    {
        ECLEAR_TUTORIAL_COMP_FAILED = 0,
        ECLEAR_TUTORIAL_COMP_SUCCESS = 1,
        ECLEAR_TUTORIAL_COMP_INVALID_DATA = 2,
    }
    /// <summary>
    /// Codes run 0–12 and then jump to 126 and 127. No MAX member exists, so 127 is a real code
    /// here, unlike EMISSION_RESULT_MAX. The value 126 matches EMISSION_OVER_STAMINA_CNT in
    /// EMISSION_RESULT.
    /// </summary>
    enum ERESULT_VIP : byte
    {
        EVIP_FAILED = 0,
        EVIP_SUCCESS = 1,
        EVIP_FAILED_INVALID_MASTERINFO = 2,
        EVIP_FAILED_OVER_COUNT = 3,
        EVIP_FAILED_ENOUGH_DIA = 4,
        EVIP_FAILED_SKILLPOINT_NOT_CLEAR = 5,
        EVIP_FAILED_ARENA_TRY_NOT_CLEAR = 6,
        EVIP_FAILED_HERO_TRY__NOT_CLEAR = 7,
        EVIP_FAILED_INVALID_VIP_GRADE = 8,
        EVIP_FAILED_INVALID_OPEN_MARKET_LEVEL = 9,
        EVIP_FAILED_HERO_RESET_TRY_CNT_OVER = 10,
        EVIP_FAILED_EXLORE_STAMINA_HAVE_CNT = 11,
        EVIP_FAILED_HAVE_RAID_TRYCNT = 12,
        EVIP_FAILED_OVER_STAMINA_CNT = 126,
        EVIP_FAILED_OVER_CLEARTICKET_CNT = 127,
    }
    /// <summary>
    /// Both values are negative, which a byte backing cannot hold, so this enum uses the default
    /// int. Zero is unnamed, so a default value matches neither member.
    /// </summary>
    enum EREWARD_ICON_TYPE
    {
        ICON_CARD = -1,
        ICON_FRAME = -2,
    }
    enum EROULETTE_TYPE : byte
    {
        ETIME_BONUS = 0,
        EBALLTE_BONUS = 1,
    }
    /// <summary>
    /// This enum holds constants, not a sequence of codes. Each slot member is one greater than its
    /// name suffix, for example RUIN_SLOTNUM_0 is 1. The two RATE members are declared with the
    /// larger value first and are read by casting to an integer.
    /// </summary>
    enum ERUIN_DEFINE : byte
    {
        RUIN_SLOTNUM_0 = 1,
        RUIN_SLOTNUM_1 = 2,
        RUIN_SLOTNUM_2 = 3,
        RUIN_RATE_DRAGON = 25,
        RUIN_RATE_TEMPLE = 10,
    }
    /// <summary>
    /// Codes 0–17 are contiguous, so COUNT (18) equals the number of real results.
    /// </summary>
    enum ERUIN_RESULT : byte
    {
        FAILED = 0,
        SUCCESS = 1,
        USER_NOT_FOUND = 2,
        FULL_SLOT = 3,
        NOT_EXIST_SLOT = 4,
        PLAYING = 5,
        DESTROYED = 6,
        TIME_OUT = 7,
        OVERLAP_CARD = 8,
        EMPTY_SUMMONER = 9,
        NOT_EXIST_RUIN = 10,
        DESTROY_FAIL = 11,
        NOT_EXIST_REWARD = 12,
        SHORTAGE_COMPLETE = 13,
        SHORTAGE_CARD = 14,
        NOT_SAME_BEFORE_DECK = 15,
        EXCEED_CARD_CNT = 16,
        DECK_ERROR = 17,
        COUNT = 18
    }    enum ESENDER_TYPE : byte
    {
        /// <summary>
        /// These are two sender kinds, with USER (0) as the default.
        /// </summary>
        USER = 0,
        GM = 1,
    }
    /// <summary>
    /// The backing type is written out as int, which is the same as leaving it implicit.
    /// </summary>
    enum ESERVERLIST_RESULT : int
    {
        ESERVERLIST_FAILED = 0,
        ESERVERLIST_SUCCESS = 1,
        ESERVERLIST_CLOSED_REGULAR = 2,
        ESERVERLIST_CLOSED_EMERGENCY = 3,
    }
    /// <summary>
    /// The steps put GS before CS (4, then 5), while ESERVER_TYPE has CS = 3 and GS = 4, so a step
    /// minus one is not the matching server type for those two. For example, ESTEP_GS_LOGIN_START
    /// (4) minus 1 gives 3, which is ESERVER_TYPE.CS. Map them by name; ESTEP_NONE (0) is the
    /// default.
    /// </summary>
    public enum ESERVER_CONNECT_STEP : byte
    {
        ESTEP_NONE = 0,
        ESTEP_AS_LOGIN_START = 1,
        ESTEP_CHS_LOGIN_START = 2,
        ESTEP_LS_LOGIN_START = 3,
        ESTEP_GS_LOGIN_START = 4,
        ESTEP_CS_LOGIN_START = 5,
    }
    /// <summary>
    /// Values 0–4 are contiguous, so ESERVER_TYPE_MAX (5) is the server-type count and can size a
    /// per-server array.
    /// </summary>
    public enum ESERVER_TYPE
    {
        AS = 0,
        CHS = 1,
        LS = 2,
        CS = 3,
        GS = 4,
        ESERVER_TYPE_MAX = 5,
    }
    /// <summary>
    /// Codes run 0–3 and then 50–56, so 4–49 are unnamed. COUNT (57) is one past the highest code,
    /// not the number of results: 11 real codes exist, and an array sized by COUNT would leave most
    /// slots unused.
    /// </summary>
    public enum ESHOP_BUY_RESULT : byte
    {
        FAILED = 0,
        SUCCESS = 1,
        USER_NOT_FOUND = 2,
        FULL_CARDSLOT = 3,
        PID_NOT_FOUND = 50,
        COSTTYPE_NOT_FOUND = 51,
        PRODUCTTYPE_NOT_FOUND = 52,
        OVER_GOLD = 53,
        OVER_CASH = 54,
        OVER_DIA = 55,
        OVER_STAR = 56,
        COUNT = 57,
    }
    /// <summary>
    /// NONE (0) is the default, and ESHOP_DISPLAY_MARK_MAX (7) is one past the last event type.
    /// </summary>
    public enum ESHOP_EVENT_TYPE : byte
    {
        NONE = 0,
        SALE = 1,
        LUCKY_UP = 2,
        FREE = 3,
        ALWAYS = 4,
        NOT_SALE_RATE = 5,
        SALE_RATE = 6,
        ESHOP_DISPLAY_MARK_MAX = 7,
    }
    /// <summary>
    /// Values 0–7 are contiguous, and ESHOP_TYPE_MAX (8) is their count.
    /// </summary>
    public enum ESHOP_TYPE : byte
    {
        NOT_USE_RANDOM_BOX = 0,
        DIA = 1,
        PACKAGE = 2,
        TREASURE_BOX = 3,
        GOLD = 4,
        VIP = 5,
        MILEAGE = 6,
        BM_POPUP = 7,
        ESHOP_TYPE_MAX = 8,
    }
    /// <summary>
    /// Codes 0–9 are contiguous, and MAX (10) bounds them.
    /// </summary>
    enum ESKILLUP_RESULT : byte
    {
        FAILED = 0,
        SUCCESS = 1,
        INVALID_CARD = 2,
        INVALID_ITEM = 3,
        INVALID_SKILL = 4,
        FULL_SKILL_LEVEL = 5,
        LIMIT_CARD_LEVEL = 6,
        NOT_ENOUGH_SKILL_POINT = 7,
        NOT_ENOUGH_GOLD = 8,
        REQUIRE_USER_LEVEL = 9,
        MAX = 10
    }
    public enum ESOURCE : byte
    {
        CHAR = 0,
        ITEM = 1,
    }
    /// <summary>
    /// This enum is int-backed with two values, and gold is the default at 0.
    /// </summary>
    enum ESPELL_ENHANCE_TYPE
    {
        ESPELL_ENHANCE_GOLD = 0,
        ESPELL_ENHANCE_DIA = 1,
    }
    /// <summary>
    /// Two codes carry a success name, ESPELL_SUCCESS (1) and ESPELL_SUCCESS_NO_COUNT (2), so a
    /// check that compares only against 1 treats 2 as a failure. ESPELL_RESULT_MAX (27) is one past
    /// the highest code, and the enum is int-backed.
    /// </summary>
    enum ESPELL_RESULT
    {
        ESPELL_FAILED = 0,
        ESPELL_SUCCESS = 1,
        ESPELL_SUCCESS_NO_COUNT = 2,
        ESPELL_INVALID_USERNO = 3,
        ESPELL_NOT_FOUND_SPELL_UID = 4,
        ESPELL_NOT_ENOUGH_GOLD = 5,
        ESPELL_NOT_ENOUGH_DIA = 6,
        ESPELL_NOT_ENOUGH_CRYSTAL = 7,
        ESPELL_NOT_ENOUGH_SPIRITSTONE = 8,
        ESPELL_NOT_ENOUGH_MANASTONE = 9,
        ESPELL_NOT_MASTER_DATA = 10,
        ESPELL_NOT_HAVE_INPRINT_SUMMONER = 11,
        ESPELL_LIMIT_LEVEL_INPRINT_SUMMONER = 12,
        ESPELL_FULL_INPRINT_GUAGE = 13,
        ESPEEL_ALREADY_INPRINT = 14,
        ESPELL_TRAIN_INVALID_INFO = 15,
        ESPELL_TRAIN_NOT_SUMMONERS = 16,
        ESPELL_PUTON_INVALID_SLOT = 17,
        ESPELL_EVOLUTION_OVER = 18,
        ESPELL_INVALID_SPIRIT_STONE = 19,
        ESPELL_ENHANCE_OVER = 20,
        ESPELL_INVALID_MANA_STONE = 21,
        ESPELL_LIMIT_LEVEL = 22,
        ESPELL_DECK_SAME_UID_PUT = 23,
        ESPELL_ENHANCE_FAILED = 24,
        ESPELL_ENHANCE_ENOUGH_SRC_ITEM = 25,
        ESPELL_TRAIN_MAX = 26,
        ESPELL_RESULT_MAX = 27,
    }
    enum ESTAGE_RESULT : byte
    {
        ESTAGE_FAILED = 0,
        ESTAGE_SUCCESS = 1,
    }
    enum ESTAGE_STATE_RESULT : byte
    {
        FAILED = 0,
        SUCCESS = 1,
        USER_NOT_FOUND = 2,
    }
    /// <summary>
    /// Codes 0–13 are contiguous, and COUNT (14) is their number.
    /// </summary>
    enum ESUMMONTRAINING_RESULT : byte
    {
        FAILED = 0,
        SUCCESS = 1,
        USER_NOT_FOUND = 2,
        FULL_SLOT = 3,
        LIMIT_STEP = 4,
        NO_GAME_STEP = 5,
        NO_REWARD_STEP = 6,
        NOT_ENOUGH_RESET_CNT = 7,
        NO_REWARD_MASTER_TABLE = 8,
        NO_ENTER = 9,
        NOT_ENOUGH_HP_SUMMONER = 10,
        NOT_ENOUGH_HP_UNIT = 11,
        INVALID_DATA = 12,
        LIMIT_LEVEL = 13,
        COUNT = 14,
    }
    /// <summary>
    /// These are two sync kinds, with the server-time case as the default 0.
    /// </summary>
    enum ESYNC_TYPE : byte
    {
        ESYNC_TYPE_SERVER_TIME = 0,
        ESYNC_TYPE_RE_CONNECT = 1,
    }
    /// <summary>
    /// ETUTORIAL_BEFORE (0) is the default value, and ETUTORIAL_STEP_MAX (5) is one past the last
    /// step.
    /// </summary>
    public enum ETUTORIAL_STEP : byte
    {
        ETUTORIAL_BEFORE = 0,
        ETUTORIAL_COMP = 1,
        ETUTORIAL_CLEARTICKET = 2,
        ETUTORIAL_NORMAL_CHEST = 3,
        ETUTORIAL_RIRIS_CHEST = 4,
        ETUTORIAL_STEP_MAX = 5,
    }
    /// <summary>
    /// This enum is int-backed with codes 0–5 and no sentinel.
    /// </summary>
    public enum EUSERCASH_PACKAGE_RESULT
    {
        EUSERCASH_PACKAGE_FAILED = 0,
        EUSERCASH_PACKAGE_SUCCESS = 1,
        EUSERCASH_PACKAGE_NOT_BUY_LEVELUP_PACKAGE = 2,
        EUSERCASH_PACKAGE_INVALID_MASTER_DATA = 3,
        EUSERCASH_PACKAGE_ALEADY_RECV = 4,
        EUSERCASH_PACKAGE_ENOUGH_LEVEL = 5,
    }
    /// <summary>
    /// Keys start at 1, so the default value 0 names no content.
    /// </summary>
    public enum EVIP_OPEN_CONTENTS : byte
    {
        DEF_VIP_OPEN_MARKET_HIDDEN = 1,
        DEF_VIP_OPEN_MARKET_BLACK = 2,

    //보물상자 연출
        DEF_VIP_OPEN_SPECIAL_BOX = 3,
        DEF_VIP_OPEN_CLEARTICKET_10 = 4,
        DEF_VIP_OPEN_USE_ARTIFACT_ENHANCE = 5,
    }
    /// <summary>
    /// MAX (3) is one past the last code.
    /// </summary>
    enum EWEEKDAY_DUNGEON_INFO_RESULT : byte
    {
        FAILED = 0,
        SUCCESS = 1,
        USER_NOT_FOUND = 2,
        MAX = 3
    }
    /// <summary>
    /// The two members carry only 0 and 1, and nothing here stores an address.
    /// </summary>
    public enum GS_IP
    {
        Sever40 = 0,
        Server51 = 1,
    }
}    
