/*
 * Declares the SRNet data records: plain structs whose public fields hold counts, identifiers,
 * times and nested lists, plus byte-backed enums that name result, step and class codes. Larger
 * records are built by nesting smaller ones. For example, SMyGuild wraps an SGuild, SMyFriend
 * wraps an SFriend, SFarmUser lists SFarmChar entries that each embed an SMatchChar_State, and
 * TBM_Product lists TBM_Reward entries that list SReward_Value items. None of the types has
 * methods or checks, so the only limits on a value are those of its field type.
 */
namespace SRNet
{
	/// <summary>
	/// As a struct, an Rpy_MissionComplete is copied on assignment, but its two List fields are
	/// references. A copy and its original therefore share the same lists, and an item added to
	/// lstNextMission through one is seen through the other. A default instance has both lists
	/// null, so they must be checked before they are iterated; the same holds for every List and
	/// string field in this namespace.
	/// </summary>
	public struct Rpy_MissionComplete
    {
		public byte byRet;
		public int iPid;
		public int iUserExp;
		public int iUserStamina;
		public int iOverlapped_Dia;
		public System.Collections.Generic.List<Info_Mission.SMission_User> lstNextMission;
		public System.Collections.Generic.List<SItem> lst_Reward;
	};

	public struct Rpy_MissionList
    {
		public byte byRet;
		public byte byMissionType;
		public System.Collections.Generic.List<Info_Mission.SMission_User> lstMissionList;
    };

	public struct Rpy_Navigation_Comp
    {
		public byte byRet;
		public int iNevi_PID;
    };

	public struct Rpy_Rank_List
    {
		public byte byRet;
		public byte byRankType;
		public System.Collections.Generic.List<SRank> RankList;
    };

	public struct Rpy_VIP
    {
		public byte byRet;
		public byte byVIPType;
		public int iValue1;
		public int iValue2;
		public int iUse_Count;
		public int iGoldBuyCritical;
    };

	public struct SAppendItem
    {
		public int iAdd_PID;
		public int iAdd_Qty;
    };

	/// <summary>
	/// Has the same five fields, with the same types and order, as the first five of SFarmChar,
	/// which adds an SMatchChar_State. The two types are unrelated to the compiler, so turning one
	/// into the other means copying each field by hand.
	/// </summary>
	public struct SArenaMatchChar
    {
		public byte byDeckType;
		public int iChar_PID;
		public int iExp;
		public byte byEvolution;
		public byte byEnhance;
    };

	public struct SAttendance_RewardList
    {
		public byte byObject_type;
		public int iPid;
		public int iQty;
		public byte byVIP;
		public byte byRate;
    };

	public struct SChaosTower_Month_RewardInfo
    {
		public byte byFloor;
		public int iMonthRewardItem;
    };

	/// <summary>
	/// Pairs HP and energy with a card UID. SMatchChar_State holds the same two ints without the
	/// UID.
	/// </summary>
	public struct SChar_State
    {
		public long lCard_UID;
		public int iHP;
		public int iEnergy;
    };

	public struct SCheckSum
	{
		public byte byMasterType;
		public int iCheckSum;
	};

	/// <summary>
	/// listReward_Item here holds SReward_Item, which has a float rate. The field of the same name
	/// in SReward_Clear_Ticket holds SItem instead, so code written for one list does not compile
	/// against the other.
	/// </summary>
	public struct SDrop_Item
	{
		public int			iStep_PID;
		public byte			bySlot;
		public System.Collections.Generic.List< SReward_Item>	listReward_Item;
	};

	public struct SEvent_Reward
	{
		public int		iSeqNo;
		public int		iAchiveStatValue;
		public byte		byIsReward;
		public System.Collections.Generic.List< SEvent_Reward_Value>	lstReward_Value;
	};

	public struct SEvent_Reward_Value
	{
		// Object type of a reward; 1 is an item, as in the attendance rewards.
		public enum EREWARD_TYPE : byte { CHAR = 0, ITEM = 1 }

		/// <summary>
		/// byObj_Type is declared byte, not EREWARD_TYPE, so comparing it with the nested enum
		/// needs a cast, as in byObj_Type == (byte)EREWARD_TYPE.ITEM. A byte other than 0 or 1
		/// still fits the field but matches neither member.
		/// </summary>
		public byte byObj_Type;
		public int iPID;
		public int iQty;
	};

	public struct SExplore_Farm_State
	{
		/// <summary>
		/// Slot number, farm type and farm time are bytes, so each holds only 0 to 255. An explicit
		/// cast from a larger int keeps the low eight bits in an unchecked context, so (byte)300
		/// stores 44. This applies to every by-prefixed field here.
		/// </summary>
		public byte		byExplore_SlotNum;
		public byte		byExplore_FarmType;
		public byte		byExplore_FarmTime;

		public int		iRemainTime;
		public int		iValue;
		public int		iValuePerHour;
		public System.Collections.Generic.List< SFarmChar> lst_CharState;

	} ;

	public struct SFarmChar
	{
		public byte byDeckType;
		public int iChar_PID;
		public int iExp;
		public byte byEvolution;
		public byte byEnhance;
		public SMatchChar_State sMatchChar_State;
	};

	public struct SFarmInfo
	{
		public long		lExplore_UID;
		public byte		byExplore_FarmType;
		public byte		byExplore_FarmTime;
		public string	szSender;
		public long		lInviteTime;

		public byte 	bySlot;	
	};

	/// <summary>
	/// Repeats the farm type and farm time bytes that also appear in SExplore_Farm_State and
	/// SFarmInfo, and has its own value and value-per-hour pair. Nothing in these types ties the
	/// copies together, so each one is set on its own.
	/// </summary>
	public struct SFarmUser
	{
		public long		lExploreUID;
		public byte		bySlotNum;
		public long		lUser_UID;
		public string 		strName;
		public int		    iExp;
		public int		    iBattle_Power;
		public byte			byExplore_FarmType;
		public byte			byExplore_FarmTime;
		public int		    iWin_Value;
		public int		    iLose_Value;
		public int		    iCharIconPID;
		public int		    iFrameIconPID;
		public int		    iFarmEndTime;
		public int          iValue;
		public int          iValuePerHour;
		public int          iAtkValue;
		public System.Collections.Generic.List< SFarmChar> lstFarmMatchChar;
	};

	public struct SFriend
	{
		public string			strUserName;
		public long				lUserNo;
		public int				iUserLevel;
		public int				iPID_CharIcon;
		public int				iPID_FrameIcon;
		public SSoldierIcon		sSoldierIcon;
		public long				lLastLogoutTime;
		public byte				byIsLogin;
	};

	public struct SFriendStamina
	{
		public byte				byTimeType;
		public long				lUserNo;
		public long	lLastTime;
	};

	public struct SGuild
	{
		public long		        lGuildNo;
		public string		    strGuildName;
		public byte		        byJoinType;
		public byte		        byJoinLimit_Level;
		public string		    strGuildNotice;
		public int		        iMaster_PID_CharIcon;
		public int		        iMaster_PID_FrameIcon;
		public byte		        byLobby_Level;
		public byte		        byCurMemberCnt;
		public string		    strGuildMasterName;
		public long		        lRank;
		public System.Collections.Generic.List< SGuild_Buff>	lst_GuildBuff;
	};

	public struct SGuildLog
	{
		public byte		        byManageType;
		public byte		        byMemberType;
		public string		    strUserName;
		public long		        lLogDate;  
		public string           strReserve;
		public int              iReserve;
	};

	public struct SGuildMember
	{
		public long				lUserNo;
		public string			strUserName;
		public byte				byUserLevel;
		public int				iPID_CharIcon;
		public int				iPID_FrameIcon;
		public byte				byMemberType;
		public long				lLogout_Time;
		public long				lSum_MyDonate;
		public int				iTotal_Donate_TryCnt;
		public byte				byIsLogin;
	};

	public struct SGuild_Buff
	{
		public int		iBuffPID;
		public int		iLevel;
	};

	public struct SHeavenlyRecommendDeck
    {
		public int		iStagePID;
		public int		iClearTime;
		public System.Collections.Generic.List<DeckSlot> lst_RecommendDeck;
	};

	public struct SIID
	{
		public long		lUID;
		public int		iPID;
	};

	public struct SIcon
	{
		public byte		byIndex;
		public int		iPID;
	};

	public struct SItem
	{
		public long		lUID;
		public int		iPID;
		public int		iQty;
		public byte		byGetCard;
		public int		iDeltaQty;
	};

	public struct SItem_Simple
	{
		public int		iItem_PID;
		public int		iItem_Qty;
		public int		iDeltaQty;
	};

	public struct SMail
	{
		public long		lMail_UID;
		public byte		byMailType;
		public byte		bySenderType;
		public string	strSenderName;
		public long		lSec;
		public long		lRemainTime;
		public byte		byState;
		public string	strTitle;
		public string	strText;
		public System.Collections.Generic.List< SAppendItem>	lstAppendItem;
	};

	public struct SMarket_Value
    {
		public byte byCostType;
		public int iValue;
    };

	public struct SMatchChar_State
	{
		public int		iHP;
		public int		iEnergy;
	};

	public struct SMemberActivity
	{
		public long				lUserNo;
		public long				lDonate;
	};

	/// <summary>
	/// Holds an SFriend by value. Copying sFriend into a variable gives an independent record, and
	/// changes to that record reach the stored SMyFriend only when it is assigned back.
	/// </summary>
	public struct SMyFriend
	{
		public SFriend			sFriend;
		public byte				byLastSendTime;
		public byte				byLastRecvTime;
		public byte				byLastGameTime;
	};

	/// <summary>
	/// Wraps an SGuild by value, but the lst_GuildBuff list inside it is a reference. Copies of an
	/// SMyGuild keep their own scalar fields while sharing one buff list.
	/// </summary>
	public struct SMyGuild
	{
		public SGuild			sGuild;
		public long				lGuildDonate;
		public long				lGuildDonate_Today;
		public byte				bySkillRoom_Level;
		public byte				byShop_Level;
		public byte				byMemberType;
		public long				lJoin_Time;
		public long				lQuit_Time;
		public byte				byDonate_TryCnt;
		public long				lSum_MyDonate;
		public int              iBuffSkillPoint;
		public int				iBuffSkillPoint_Used;
	};

	public struct SNew_User_Attendance_List
	{
		public byte		byDays;
		public byte		byRecv;
		/// <summary>
		/// Both rewards use Info.SReward, a type separate from this namespace's SReward_Item and
		/// SReward_Value, so values cannot be passed between them without converting field by
		/// field.
		/// </summary>
		public Info.SReward sProduct;
		public Info.SReward sBonusProduct;
	};

	public struct SNew_User_Attendance_Reward
	{
		public byte		byDays;
		/// <summary>
		/// Cards and items for the same day are kept in two separate lists. Either list can be null
		/// in a default instance, independent of the other.
		/// </summary>
		public System.Collections.Generic.List< SCard>	lstCardList;
		public System.Collections.Generic.List< SItem>	lstItemList;
	};

	public struct SPacketTime
    {
		public string	szPacketID;
		public long		iTimeSpan;
		/// <summary>
		/// lSendTime and lRecvTime are declared string despite their prefix, while iTimeSpan and
		/// lsendqsize are longs. Working out a span from the two times therefore means parsing both
		/// strings first.
		/// </summary>
		public string	lSendTime;
		public string	lRecvTime;
		public long		lsendqsize;
	};

	public struct SProduct
	{
		public int		iProduct_PID;
		public byte		byShopType;
		public byte		byVIPGrade;
		public byte		byShopEventType;
		public int		iEventCommonValue;
		public int		iItemPID;
		public int		iItem_Qty;
		public byte		byPay_NoneItemPID;
		public int		iPay_Price;
		public int		iPay_Price_Origin;
		public long		lRemainTimeSec;
		/// <summary>
		/// Purchase counts are bytes, but C# promotes byte operands to int. For example,
		/// byMax_PurchaseCnt - byCur_PurchaseCnt with 3 and 5 gives -2 rather than wrapping, and
		/// storing such a result back into a byte needs an explicit cast.
		/// </summary>
		public byte		byCur_PurchaseCnt;
		public byte		byMax_PurchaseCnt;
		public byte		byProductMark;
		public byte		byProductOrder;
	};

    public struct SRank
    {
        public int		iRank;
		public int		iCommonValue;
		public string	strName;
		public int		iLevel;
		public int		iCharIcon_PID;
		public int		iFrameIcon_PID;
		public long		nUID;
		public long		nUserNo;
		public int		iBattlePower;
		public System.Collections.Generic.List<SArenaMatchChar>	lstMatchChar;
    };

	public struct SReward_ClearTicket
	{
		public int									iCount;
		public System.Collections.Generic.List<SItem>	listReward_Item;
	};

	/// <summary>
	/// SReward_Item and SReward_Value are the only structs in this namespace marked
	/// [System.Serializable]. Serializers that look for that attribute will treat only these two as
	/// serializable.
	/// </summary>
	[System.Serializable]
	public struct SReward_Item
	{
		public int		iItem_PID;
		public int		iItem_Qty;
		public float	fItem_DeltaRate;
	};

	[System.Serializable]
	public struct SReward_Value
	{
        public int iItemPID;
        public int iQty;
    };

	public struct SRuinGuardian
	{
		public int		iStagePID;
		public byte		byComplete;
	};

	public struct SRuinInfo
	{
		public long		lUserNo;
		public byte		byGameMode;
		public long		lEndTime;
		public byte		byReward;
		/// <summary>
		/// Keeps three separate deck lists of long card UIDs instead of a list of lists. Code that
		/// walks every deck must name each field, and any of them may be null.
		/// </summary>
		public System.Collections.Generic.List< SRuinGuardian>	lstRuinGuardian;
		public System.Collections.Generic.List< long>	lstCard_Deck_1;
		public System.Collections.Generic.List< long>	lstCard_Deck_2;
		public System.Collections.Generic.List< long>	lstCard_Deck_3;
	};

	public struct SSoldierCard
	{
		public string	strUserName;
		public long		lUserNo;
		public SCard	sCard;		
	};

	public struct SSoldierIcon
	{
		public long		lSoldierCard_UID;
		public int		iChar_PID;
		public int		iExp;
		public byte		byEvolution;
		public byte		byEnhance;
	};

	public struct SSpell
	{
		public long		lSpell_UID;
		public int		iSpell_PID;
		public byte		byEvolution;
		public byte		byEnhance;
	};

	public struct SStageState
	{
		public int		iStage_PID;
		public byte		byStar_Count;
		public byte		byClear_Count;
	};

	public struct SStageState_Hero
	{
		/// <summary>
		/// Embeds an SStageState by value under tStateState. Changing the stage's star or clear
		/// count through a copy of the outer record leaves the stored one unchanged until the whole
		/// record is written back.
		/// </summary>
		public SStageState tStateState;
		public byte		byResetTryCnt;
	};

	public struct SSummonTrainingMatchInfo
	{
		public byte		            byStep;
		public int		            iPID;
		public int		            iExp;
		public byte		            byEnhance;
		public byte		            byEvolution;
        /// <summary>
        /// The two byte lists are separate fields, and nothing in the type keeps their lengths
        /// equal, so code that pairs entries by index must check both counts.
        /// </summary>
        public System.Collections.Generic.List<byte>     lst_ArtifactPuton_Cnt;
        public System.Collections.Generic.List<byte>		lst_Artifact_Enhance;
	};

	public struct SValue_UID
	{
		public long lTarget_UID;
		public int iValue;
	};

	public struct SWeekday_Dungeon
	{
		public byte		byGameMode;
		public byte		byClear_Count;
	};

	public struct TARENA_RECORD
	{
		public byte		byWin;
		public int		iCardIcon;
		public int		iFrameIcon;
		public int		iAddPoint;
		public long		lArenaPoint;
		public string 		szEnemyName;
		public long		lRegTime;
		public byte		byTear;
	};

	public struct TArena_RedisRank
	{
		public long		lUserNo;
		public long		lRank;
	};

	public struct TBM_Product
	{
		public long		lBMEventUID;
		public long		lRemainTime;
		public System.Collections.Generic.List<TBM_Reward>	lst_BM_Product;
	};

	public struct TBM_Reward
	{
		public int		iBM_PID;
		public byte		byIsBuy;
		/// <summary>
		/// The dollar cost is a float, so a value such as 0.99f is stored as about 0.9900000095 and
		/// equality tests on it can fail. The won cost is an exact int.
		/// </summary>
		public float	fValueCost_Dollar;
		public int		iValueCost_Won;
		public System.Collections.Generic.List<SReward_Value>	lst_Reward;
	};

	public struct TGuildDungeon
	{
		public int		iOpenDungeonPID;
	};

	public struct TGuildDungeonStage
	{
		public int		iStagePID;
		public System.Collections.Generic.List<int>	   lst_MonsterHp;
		public int		iPlaying_RemainTime;
		public string	strPlaying_UserName;
		public int		iPlying_UserLevel;
		public int		iPlying_IconPID;
		public int		iPlying_FramePID;
		public byte		byState;
		public int		iSumDamage;
		public byte		byRank;
		public byte		byTryCnt;
		public int		iHourSinceOpen;
		public byte		byGiveupCount;
	};

	public struct TGuildDungeon_GiveUp
	{
		public long		lUserNo;
		public string	strUserName;
		public int		iUserLevel;
		public int		iCharIcon;
		public int		iFrameIcon;
	};

	public struct TInGame_CheckValue
	{
		public long		lCard_UID;
		public int		iValue;
		public System.Collections.Generic.List< TStatInfo>	lst_Stat;
	};

	public struct TInfoT
	{
		public byte bySlot;
		public int level;
		public string strID;
		public long money;
	};

	public struct TQuestClientAct
	{
		public byte		byType;
		public int		iCount;
	};

	public struct TStatInfo
	{
		public byte		byStatType;
		public int		iStatValue;
	};

	public struct TUserCash_Package
	{
		public int		iMarketCash_ProductPID;
		public byte		byProductType;
		public System.Collections.Generic.List< TPackage_ProductInfo>	lst_ProductInfo;
	};

	public struct TVIP_USER
	{
		public byte		byVIP_Grade;
		public int		iOverlapped_Dia;
		public int		iBuyStaminaCnt;
		public int		iBuySkillPointCnt;
		public int		iReset_ArenaTryCnt;	
		public int		iBuyExploreStaminaCnt;
		public int		iBuyClearTicketCnt;
		public long		lHiddenEndTime;		
		public byte		byHiddenShowType;
		public long		lBlackEndTime;	
		public byte		byBlackShowType;
		public int		iReset_Raid_Cnt;	
		public byte		byOpenContents;
	};

	/// <summary>
	/// Values are explicit and byte-backed, so a received byte casts straight to this enum. A byte
	/// of 5 or more casts without error but matches no named outcome; eCHANGE_CHANNEL_CS_MAX equals
	/// the number of members before it, and Enum.IsDefined can test a cast value.
	/// </summary>
	public enum eCHANGE_CHANNEL_RESULT : byte
    {
		eCHANGE_CHANNEL_CS_FAILED = 0,
		eCHANGE_CHANNEL_CS_SUCCESS = 1,
		eCHANGE_CHANNEL_CS_FAILED_INVALID_CHANNEL_NUM = 2,
		eCHANGE_CHANNEL_CS_FAILED_MAX_USER_COUNT = 3,
		eCHANGE_CHANNEL_CS_FAILED_VERSION = 4,
		eCHANGE_CHANNEL_CS_MAX = 5,
	};

	/// <summary>
	/// MAX at 20 is one past INVALID_MASTER_DATA at 19, so value &lt; MAX accepts exactly the named
	/// codes 0 to 19. Casting a larger byte still succeeds and yields an unnamed value.
	/// </summary>
	public enum eGAME_RESULT : byte
	{
		FAILED = 0,
		SUCCESS = 1,
		USER_NOT_FOUND = 2,
		FULL_CARDSLOT = 3,
		NOT_ENOUGH_STEMINA = 4,
		INVALID_STAGE_PID = 5,
		FAILED_LOSE = 6,
		FAILED_GIVE_UP = 7,
		FAILED_TIME_OUT = 8,
		FAILED_EXCEED_HERO_MODE_CREAL_COUNT = 9,

		FAILED_EXCEED_WEEKDAY_DUNGEON_CREAL_COUNT = 10,
		FAILED_YOU_MUST_ClEAR_NORMAL_STAGE = 11,
		FAILED_LEVEL_LIMITS_HERO_MODE= 12,

		eGAME_RESULT_FAILDE_ALREADY_HELP_SOLDIER = 13,
		eGAME_RESULT_FAILED_NOT_HELP_SOLDIER = 14,
		eGAME_RESULT_FAILED_LIMIT_LEVEL = 15,

		eGAME_RESULT_FAILED_CHECKSUM = 16,
		eGAME_RESULT_FAILED_LIMIT_CHAR = 17,
		eGAME_RESULT_FAILED_LIMIT_SPELL = 18,

		INVALID_MASTER_DATA = 19,
		MAX = 20,
	};


	/// <summary>
	/// Values run 0 to 3 with eLOGINTYPE_Max at 4, one past the last type, so it is a bound for
	/// range checks.
	/// </summary>
	public enum eLOGINTYPE : byte
	{
		eLOGINTYPE_User = 0,
		eLOGINTYPE_User_ReConnect = 1,
		eLOGINTYPE_User_Duplicate = 2,
		eLOGINTYPE_Dummy = 3,
		eLOGINTYPE_Max = 4,
	}

	/// <summary>
	/// This enum and eLOGIN_RESULT share many member names but not their numbers. Only 0, 1 and 2
	/// agree between them; eLOGIN_FAILED_INVALID_ID is 3 here and 5 there, and
	/// eLOGIN_FAILED_VERSION is 13 here and 19 there. A byte decoded as one enum must never be cast
	/// to the other.
	/// </summary>
	public enum eLOGIN_CS_RESULT : byte
	{
		eLOGIN_FAILED = 0,
		eLOGIN_SUCCESS = 1,

		eLOGIN_SUCCESS_ADMIN = 2,
		eLOGIN_FAILED_INVALID_ID = 3,

		eLOGIN_FAILED_INVAILD_PASS = 4,
		eLOGIN_FAILED_BLOCK_ID = 5,

		eLOGIN_FAILED_LOGINED = 6,

		eLOGIN_FAILED_NO_SIGN = 7,

		eLOGIN_FAILED_NO_INFO = 8,
		eLOGIN_FAILED_FULL = 9,

		eLOGIN_FAILED_DIFF_LOGINVERSION = 10,

		eLOGIN_FAILED_CLOSED_REGULAR = 11,
		eLOGIN_FAILED_CLOSED_EMERGENCY = 12,

		eLOGIN_FAILED_VERSION = 13,
		eLOGIN_MAX = 14,
	}

	/// <summary>
	/// Adds codes not found in eLOGIN_CS_RESULT, such as the duplicate-login, authcode, disconnect,
	/// overlap, ID-size and user-creation codes. This shifts every later shared name to a higher
	/// number.
	/// </summary>
	public enum eLOGIN_RESULT : byte
	{
		eLOGIN_FAILED = 0,
		eLOGIN_SUCCESS = 1,

		eLOGIN_SUCCESS_ADMIN = 2,
		eLOGIN_EXCEPT_DUPLICATE = 3,
		eLOGIN_WAIT_DUPLICATE = 4,

		eLOGIN_FAILED_INVALID_ID = 5,

		eLOGIN_FAILED_INVAILD_PASS = 6,
		eLOGIN_FAILED_BLOCK_ID = 7,

		eLOGIN_FAILED_LOGINED = 8,

		eLOGIN_FAILED_NO_SIGN = 9,

		eLOGIN_FAILED_NO_INFO = 10,

		eLOGIN_FAILED_AUTHCODE = 11,

		eLOGIN_FAILED_FULL = 12,

		eLOGIN_FAILED_DIFF_LOGINVERSION = 13,

		eLOGIN_FAILED_DISCONNECT_IN_GAME = 14,

		eLOGIN_FAILED_CLOSED_REGULAR = 15,
		eLOGIN_FAILED_CLOSED_EMERGENCY = 16,

		eLOGIN_FAILED_OVERLAPED = 17,

		eLOGIN_FAILED_SIZEOVER_ID = 18,

		eLOGIN_FAILED_VERSION = 19,

		eLOGIN_FAILDE_NOT_USE = 20,

		eLOGIN_FAILDE_ALREADY_CRATED = 21,

		/// <summary>
		/// The members named as success are 1, 2 and 22, so testing only for eLOGIN_SUCCESS misses
		/// the admin and first-login cases.
		/// </summary>
		eLOGIN_SUCCESS_FIRST_LOGIN = 22,

		eLOGIN_FAILED_USER_CREATE = 23,
		eLOGIN_FAILDE_NOT_USE_STRING = 24,

		eLOGIN_MAX = 25,
	};

	/// <summary>
	/// Unlike the other enums here, it has no max member: the steps are just 0, 1 and 2 in rising
	/// order.
	/// </summary>
	public enum eLOGIN_STEP : byte
	{
		eLOGINSTEP_FIRST_CONNECT = 0,

		eLOGINSTEP_LOGIN_CHECK_SUCCESS = 1,

		eLOGINSTEP_LOGIN_COMPELTE = 2,
	};

	/// <summary>
	/// eMEMBERCLS_Max at 3 is one past the last class, matching the pattern of the other enums' max
	/// members.
	/// </summary>
	public enum eMEMBERCLS : byte
	{
		eMEMBERCLS_User = 0,
		eMEMBERCLS_Dev = 1,
		eMemberCls_GM = 2,
		eMEMBERCLS_Max = 3,
	};
}
