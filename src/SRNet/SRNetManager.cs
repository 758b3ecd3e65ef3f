    /*
     * Declares the enumerations in the SRNet namespace: result codes, event types and subtypes,
     * shop, guild, friend and farm options, alarm kinds and a few fixed limits, each member
     * standing for a small integer. None of these types holds state or logic, so a member's number
     * is its whole identity. Members without an explicit value take the previous value plus one,
     * so inserting or reordering a member shifts the number of every implicit member after it.
     * Every enum whose name ends in RESULT puts a failure member at 0 and a success member at 1.
     * Most of the enums are byte-based, which caps their values at 255.
     */
    using UnityEngine;
using System;
using Nettention.Proud;

namespace SRNet
{
	//-----  Enum Definition ------//
	#region Defines
	public enum EDEF_MARKET_CASH
	{
		/// <summary>
		/// A one-member enum used as a named constant of 5. It has no zero member, so
		/// default(EDEF_MARKET_CASH) is 0, which has no name.
		/// </summary>
		MAX_MARKET_CASH_PRODUCT_CNT = 5
		
	}
	
	internal enum EDEF_VIP
	{
		/// <summary>
		/// Holds the single constant 10. With no other members, it is read by casting to int.
		/// </summary>
		EDEF_VIP_MAX_CLEARTICKET_CNT = 10,
		
	}
	
	internal enum EDECK_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		
		/// <summary>
		/// From 240 the codes count up one by one: CARD_UID_NOT_FOUND is 241, and the run ends at
		/// SAME_CARD_NOT_REG at 255, the largest byte value. One more implicit member placed after
		/// it would not compile.
		/// </summary>
		DECK_TYPE_NOT_FOUND = 240,
		CARD_UID_NOT_FOUND,
		DECK_EMPTY,
		SUMMONER_NOT_FOUND,
		SUMMONER_EXCEPT,
		DECK_REG_FAIL,
		CAMPAIGN_DECK_LIMIT_CHAR,
		ARENA_DECK_LIMIT_CHAR,
		WAR_DECK_LIMIT_CHAR,
		EXPLORE_DECK_LIMIT_CHAR,
		ONLY_FEMAIL_CHAR,
		SPELL_UID_NOT_FOUND,
		OVER_COST,
		SUMMONER_DEAD,
		DECK_SPELL_EXCEPT,
		SAME_CARD_NOT_REG,
		/// <summary>
		/// SAME_SPELL_NOT_REG and MAX are set explicitly to 199 and 200, which is below the 240
		/// band, so MAX is not larger than every code in this enum.
		/// </summary>
		SAME_SPELL_NOT_REG = 199,
		MAX = 200
	};
	
	public enum EENHANCE_RESULT : byte
	{
		/// <summary>
		/// Unlike in the evolution, fuse and combine results, OVER_GOLD here is not pinned to 50.
		/// It follows SUCCESS as 2, and COUNT comes out as 8.
		/// </summary>
		FAILED = 0,
		SUCCESS,
		OVER_GOLD,
		SRC_LOCATION_ERROR,
		SRC_NOT_FOUND,
		TARGET_NOT_FOUND,
		FULL_GRADE,
		MASTER_INVALID_SRC_ITEM,
		
		COUNT
	};
	
	public enum EEVENT_ALARM : byte
	{
		/// <summary>
		/// Values run without gaps from EALARM_NONE at 0. The game modes take 1 to 9 and the main
		/// shop entries 10 to 14, and EGUILD_DUNGEON ends the run at 20, so EEVENT_ALARM_MAX is 21.
		/// </summary>
		EALARM_NONE,
		EGAMEMODE_NORMAL,
		EGAMEMODE_HERO,
		EGAMEMODE_WEEKDUNGEON,
		EGAMEMODE_RAID,
		EGAMEMODE_CHAOSTOWER,
		EGAMEMODE_EXPLORE,
		EGAMEMODE_SUMMONTRAINING,
		EGAMEMODE_ARENA,
		EGAMEMODE_HEAVENLY,
		
		EMAINSHOP_VIP,
		EMAINSHOP_GOLD,
		EMAINSHOP_SUMMON,
		EMAINSHOP_PACKAGE,
		EMAINSHOP_DIA,
		
		ENORMAL_SHOP,
		EHIDDEN_SHOP,
		EBLACK_SHOP,
		
		EGUILD,
		
		ESPELL,
		
		EGUILD_DUNGEON,
		
		EEVENT_ALARM_MAX,
	};
	
	internal enum EEVENT_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		USER_NOT_FOUND,
		INVALID_PID,
		NOT_EXIST_EVENT,
		TIME_OUT,
		NO_EVENTS_HELD,
		COMPENSATION_ALREADY_RECEIVED,
		REWARD_YET_NOT_THE_TIME,
		CONDITION_NOT_FIT,
		NOT_STARTED_YET,
		ALL_RECV,
		/// <summary>
		/// OVER_STAMINA_CNT is 126 here and also in the explore, friend-list, item and mail
		/// results, so this code has the same number in all of those enums. ALL_RECV, just above
		/// it, is 11.
		/// </summary>
		OVER_STAMINA_CNT = 126,
		MAX = 127
	};

	public enum EEVENT_REWARD : byte
	{
		NONE = 0,
		RECEIVED,
		ALRAM
	};

	public enum EEVENT_STATE : byte 
	{
		/// <summary>
		/// EVENT_DELETED is 0, so an EEVENT_STATE that is never assigned reads as deleted.
		/// EVENT_STATE_MAX is 4.
		/// </summary>
		EVENT_DELETED = 0,
		EVENT_COMPLETE,
		EVENT_PROGRESSING,
		EVENT_STAND_BY,

		EVENT_STATE_MAX
	};
	public enum EEVENT_SUBTYPE_ACCURE_CASH_DIA_EVEMT : byte 
	{
		EEVENT_ACCRURE_CASH_DIA_NONE = 0,
		ECASH,
		EDIA,
	};
	
	public enum EEVENT_SUBTYPE_CASH_PRODUCT : byte
	{
		EEVENT_CASH_PRODUCT_NONE = 0,
		NOT_EVENT,
		EADD_DIA,
		ELIMIT_BUY_COUNT,						// 아무것도 더하지 않고 구매 제한 풀어줌
		EADD_VIPPOINT,
		EEVENT_CASH_PRODUCT_MAX,
	};
	
	public enum EEVENT_SUBTYPE_CHAR_RATE_UP : byte
	{
		/// <summary>
		/// Members start at 8 and end with EVENT_UNIQUE at 13, so 0 to 7 have no name, and
		/// EVENT_CHAR_RATE_UP_MAX is 14 rather than the member count of 6.
		/// </summary>
		EVENT_LIGHT  = 8,
		EVENT_DARK   = 9,
		EVENT_NATURE = 10,
		EVENT_FIRE   = 11,
		EVENT_WATER  = 12,
		EVENT_UNIQUE = 13,
		EVENT_CHAR_RATE_UP_MAX,
	};

	public enum EEVENT_SUBTYPE_CONTENTS_OPEN : byte
	{
		EVENT_SUBTYPE_CONTENTS_OPEN_NONE = 0,
		EOPEN_WEEK_DUNGEON_ALL,
		EOPEN_WEEK_DUNGEON_HEROTEST,
		EOPEN_WEEK_DUNGEON_DIMENSIONAL_RIFT,
	};

	public enum EEVENT_SUBTYPE_DISCOUNT : byte
	{
		EEVENT_DISCOUNT_EVENT_NONE = 0,
		ESUMMON_CHEST,
		EGOLD_CHEST,
		EVIP_CHEST,
	};

	[Serializable]
	public enum EEVENT_SUBTYPE_ENUM : byte
	{
		/// <summary>
		/// Values run from 0 to EEVENT_SUBTYPE_ENUM_MAX at 11. EEVENT_SUBTYPE_LOGIN2_ is 10, placed
		/// after the shop entries rather than next to EEVENT_SUBTYPE_LOGIN_ at 5.
		/// </summary>
		EEVENT_SUBTYPE_ENUM_NONE_ = 0,
		EEVENT_SUBTYPE_GAMEMODE_,
		EEVENT_SUBTYPE_NONEITEM_PID_,
		EEVENT_SUBTYPE_CHAR_RATEUP_,
		EEVENT_SUBTYPE_CONTENTS_OPEN_,
		EEVENT_SUBTYPE_LOGIN_,
		EEVENT_SUBTYPE_DISCOUNT_,
		EEVENT_SUBTYPE_ACCURE_CASH_DIA_,
		EEVENT_SUBTYPE_SHOP_RATE_UP_,
		EEVENT_SUBTYPE_SHOP_PRODUCT_PID,
		EEVENT_SUBTYPE_LOGIN2_,
		EEVENT_SUBTYPE_ENUM_MAX,
	};
	
	public enum EEVENT_SUBTYPE_GAME_MODE : byte
	{
		EVENT_SUBTYPE_GAMEMODE_NONE = 0,
		EVENT_GAME_MODE_TYPE_CAMPAIGN_NORMAL ,
		EVENT_GAME_MODE_TYPE_CAMPAIGN_HEROIC,
		EVENT_GAME_MODE_TYPE_WEEK_DUNGEON,
		EVENT_GAME_MODE_TYPE_RAID,
		EVENT_GAME_MODE_TYPE_ARENA,
		EVENT_GAME_MODE_TYPE_SUMMONERS_WAR,
		EVENT_GAME_MODE_TYPE_EXPLORE_FARM,
		EVENT_GAME_MODE_TYPE_TEST_TOWER,
		EVENT_GAME_MODE_TYPE_MAX,
	};
	
	public enum EEVENT_SUBTYPE_LOGIN : byte
	{
		EVENT_SUBTYPE_LOGIN_EVENT_NONE = 0,
		ELOGIN_ONLY_ONE,
		ELOGIN_DAILY
	};
	
	/// <summary>
	/// Uses int rather than byte because EVENT_NONE_ITEM_PID_ITEM is 1000 and the two members after
	/// it are 1001 and 1002, all above 255.
	/// </summary>
	public enum EEVENT_SUBTYPE_NONE_ITEM_PID : int
	{
		EVENT_SUBTYPE_ITEM_PID_NONE = 0,
		EVENT_NONE_ITEM_DIA,
		EVENT_NONE_ITEM_GOLD,
		EVENT_NONE_ITEM_ARENA_COIN,
		EVENT_NONE_ITEM_WAR_COIN,
		EVENT_NONE_ITEM_GUILD_COIN,
		EVENT_NONE_ITEM_USER_EXP,
		EVENT_NONE_ITEM_STAMINA,
		EVENT_NONE_ITEM_EXPLORE_STAMINA,
		EVENT_NONE_ITEM_CLEARTICKET,
		EVENT_NONE_ITEM_SKILLPOINT,
		EVENT_NONE_ITEM_RAID_COIN,
		EVENT_NONE_ITEM_GUILD_DONATE,
		/// <summary>
		/// The members above stop at 12 with EVENT_NONE_ITEM_GUILD_DONATE. Because of the explicit
		/// 1000, members can be added above this line up to value 999 without shifting the values
		/// from 1000 on.
		/// </summary>
		EVENT_NONE_ITEM_PID_ITEM = 1000,
		EVENT_NONE_ITEM_PID_SUMMONSTONE,
		EVENT_NONE_ITEM_MAX,
	};
	
	public enum EEVENT_SUBTYPE_SHOP_RATE_UP : byte
	{
		EEVENT_SHOP_RATEUP_NONE = 0,
		EBLACK,
		EHIDDEN,
	}
	
	[Serializable]
	public enum EEVENT_TYPE : byte
	{
		/// <summary>
		/// Every member up to EVENT_TYPE_MAX at 29 has an explicit value, so moving lines changes
		/// no number. NONE at 23 is a separate value from EVENT_TYPE_NONE at 0.
		/// </summary>
		EVENT_TYPE_NONE	= 0,
		CONTENTS_MULTYPLE_EVENT = 1,													//         ..      컨텐츠 보너스 이벤트		
		ARENA_REWARD_EVENT = 2,															//		   ..      아레나 이벤트 타입
		CONTENTS_OPEN_EVENT = 3,														//		   ..      스켸쥴이 조건 안맞아서 닫혀 있는걸 (열기) event 기간동안에 닫혀있는
		CONTENTS_COUNT_UP_EVENT = 4,													//		   ..      주말던전등 수치를 투여주는 event (클리어시 카운트 1씩 올림)
		PRODUCT_COST_DISCOUNT_EVENT = 5,												//		   ..      비용할인 이벤트
		CARD_RATE_UP_EVENT = 6,															//		   ..      카드의 속성별(캐릭터 중) rate_up
		LOGIN_EVENT = 7,																//		   ..      로그인시 물품 지급
		DIA_ACCURE_SPENT_COUNT_EVENT = 8,												//		   ..      누계 다이아 소비 event
		CASH_ACCURE_BUY_COUNT_EVENT = 9,												//		   ..      누계 캐쉬(실제 현금으로 산 값) 소비 event
		BLACK_HIDDEN_SHOP_DISCOUNT_EVENT = 10,											//		   ..      비밀상점에서 비용할인 event
		CONTENTS_USE_COUNT_EVNET = 11,													//		   ..      컨텐츠 사용회수 만큼 리워드를 지급해주는 event, 기간안에 사용한 회수 기준, 기간 밖에서는 count 되지 않는다. 현재는 길드던전만..
		BLACK_SHOP_RATE_UP = 12,														//		   ..      블랙상점 rateup
		FIRST_DIA_BUY_BONUS_RESET_EVENT = 13,											//		   ..      초회구매 보너스 리셋 지정해준 대상상품만 보너드 사용가능하며, 정보상 대표productPid 에 대한 enumType로 통합되어 있으므로, 대표 productPid 최초구매여부를 리셋
		PRODUCT_BUY_BONUS_ITEM_GIVE_EVENT = 14,											//		   ..      구매시 보너스 product 지급
		RAID_REWARD_EVENT = 15,															//		   ..      레이드 이벤트 타입
		ACCURE_PLAY_TIME_EVENT = 16,													//		   ..      일정 시간 플레이시 지급 이벤트
		GUILD_DONATE_EVENT = 17,														//		   ..      길드 기부시 이벤트
		SPELL_TRAIN_POINT_EVENT = 18,													//		   ..		    스펠 수련시 포인트 이벤트
		ARENA_POINT_EVENT = 19,															//		   ..      아레나 포인트 쌓기 이벤트
		GUILD_COIN_INC_EVENT = 20,														//		   ..      길드 재화 받기 이벤트
		GUILD_DUNGEON_OPEN_COST_DISCOUNT_EVENT = 21,									//										 ..길드던전 오픈 비용 할인
		GUILD_DUNGEON_REWARD_EVENT = 22,												//		   ..      길드 던젼 보상
		NONE = 23,
		NOTICE = 24,
		SEVENDAY_ATTENDANCE = 25,
		SUM_CHARGE = 26,													
		SUM_CONNECT_TIME = 27,																
		MYSTIC_CHEST = 28,														
		
		EVENT_TYPE_MAX = 29,														//		   ..      이벤트 타입 max
	};
	
	public enum EEVOLUTION_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		USER_NOT_FOUND,
		FULL_CARDSLOT,
		/// <summary>
		/// OVER_GOLD is pinned to 50, which leaves 4 to 49 unused. The members after it count up to
		/// ALREADY_HAVE_CARD at 57, so COUNT is 58, not the number of members.
		/// </summary>
		OVER_GOLD = 50,
		SRC_LOCATION_ERROR,
		SRC_NOT_FOUND,
		TARGET_NOT_FOUND,
		DIFF_SRC_DEST,
		MAX_STEP,
		NOT_ENOUGH_SRC,

		ALREADY_HAVE_CARD,	
		COUNT
	};
	
	internal enum EEXPLORE_FARM_INVITE_LIST
	{
		EEXPLORE_INVITE_LIST_FAILED = 0,
		EEXPLORE_INVITE_LIST_SUCCESS,
	}
	
	internal enum EEXPLORE_FARM_INVITE_RESULT
	{
		EEXPLORE_INVITE_FAILED = 0,
		EEXPLORE_INVITE_SUCCESS,
		EEXPLORE_INVITE_INVALID_FARM,
		EEXPLORE_INVITE_ALREADY_COMPLETE,
		EEXPLORE_INVITE_NOT_GUILD_MEMBER,
		EEXPLORE_INVITE_NOT_STAMINA,
	}
	
	internal enum EEXPLORE_FARM_LOOKUP
	{
		EEXPLORE_FARM_LOOK_FAILED = 0,
		EEXPLORE_FARM_LOOK_SUCCESS,
		EEXPLORE_FARM_LOOK_INVALID_EXPLORE_UID,
		EEXPLORE_FARM_LOOK_TIMEOVER
	}
	
	internal enum EEXPLORE_RESULT : byte
	{
		/// <summary>
		/// The blank line does not reset the count: FARM_REMAIN_TIME is 7, right after
		/// ATK_INFO_NOT_FOUND at 6. The run ends at ATK_INVAILD_ERROR at 19, before the explicit
		/// 126.
		/// </summary>
		FAILED = 0,
		SUCCESS,
		USER_NOT_FOUND,
		FULL_SLOT,
		NOT_ENOUGH_EXPLORE_STAMINA,
		FARM_INFO_NOT_FOUND,
		ATK_INFO_NOT_FOUND,
		
		FARM_REMAIN_TIME,
		FARM_TYPE_ERROR,
		FARMER_NOT_FOUND,
		NOT_ENOUGH_REG_SLOT,
		MATCH_USER_LIMIT_TIME,
		FIGHT_LIMIT_TIME,
		ATK_NOT_STAMINA,
		ATK_NOT_MYSELF,
		ATK_ENOUGH_GOLD,
		REG_MAX_SLOV_OVER,
		LIMIT_LEVLE,
		NOT_STMINA_REG,
		ATK_INVAILD_ERROR,
		
		OVER_STAMINA_CNT = 126,
		COUNT
	};
	
	internal enum EFARM_TIME : byte
	{
		/// <summary>
		/// Each value equals the number in the member's name, so casting HOUR_3 to byte gives 3. No
		/// member is 0.
		/// </summary>
		HOUR_1 = 1,
		HOUR_3 = 3,
		HOUR_10 = 10,
	};

	internal enum EFARM_TYPE : byte
	{
		/// <summary>
		/// GOLD is 0, so it is also the value of an EFARM_TYPE that is never assigned.
		/// </summary>
		GOLD,
		EXP,
		STAMINA,
	};

	internal enum EFRAME_ICON_TYPE : byte
	{
		/// <summary>
		/// Starts at 1, so 0, the default of an unassigned EFRAME_ICON_TYPE, has no name.
		/// </summary>
		BASIC 			= 1,		//기본
		VIP				= 2,		//계정당 1개
		VVIP			= 3,		//계정당 1개
		ARENA_TOP1		= 4,		//계정당 1개
		SPECIAL_EVENT_1 = 5,		//계정당 1개
	};
	
	internal enum EFRIEND_DEFINE : byte
	{
		/// <summary>
		/// Three members share 30 and two share 6. C# allows duplicate enum values, but which name
		/// Enum.ToString returns for such a value is not defined, so compare these members by
		/// value.
		/// </summary>
		MAX_FRIEND_MY_CNT				= 30,			//	30
		MAX_FRIEND_WAIT_ACCEPT_CNT		= 30,			//	30
		MAX_FRIEND_WAIT_PROPOSE_CNT		= 30,			//	30
		MAX_FRIEND_RANDOM_ONCE_CNT		= 6,
		DEF_FRIEND_STAMINA_DAILY_GIFT	= 6,
		MAX_FRIEND_DELETE_CNT			= 10
	};
	
	internal enum EFRIEND_LIST_RESULT
	{
		/// <summary>
		/// No underlying type is given, so this enum is int-based, unlike the byte-based result
		/// enums.
		/// </summary>
		EFRIEND_LIST_FAILED = 0,
		EFRIEND_LIST_SUCCESS,
		EFRIEND_LIST_SUCCESS_NO_COUNT,
		EFRIEND_LIST_NOT_FIND,
		EFRIEND_LIST_NOT_SOLDIER_REG,
		EFRIEND_LIST_MY_LIST_FULL,
		EFRIEND_LIST_PROPOSE_WAIT_LIST_FULL,
		EFRIEND_LIST_ACCEPT_WAIT_LIST_FULL,
		EFRIEND_LIST_FRIEND_LIST_FULL,
		EFRINED_LIST_FRIEND_WAIT_LIST_FULL,
		EFRIEND_LIST_FRIEND_ACCEPT_FAILED,
		EFRIEND_LIST_ALREADY_FRIEND,
		EFRIEND_LIST_ALREADY_PROPOSE,
		EFRIEND_LIST_NOT_SELF_INVITE,
		EFRIEND_LIST_NOT_SEND_STAMINA,
		EFRIEND_LIST_NOT_RECV_STAMINA,
		EFRIEND_LIST_ALREADY_SEND_STAMINA,
		EFRIEND_LIST_ALREADY_RECV_STAMINA,
		EFRIEND_LIST_EMPTY,
		EFRIEND_LIST_NOT_HELP_SOLDIER,
		EFRIEND_LIST_DEL_COUNT_OVER,		//20
		EFRIEND_LIST_LIMIT_LEVEL,
		EFRIEND_LIST_NOT_REG_ARENA_DECK,
		/// <summary>
		/// This is 23, following the 20 noted above. Values 24 to 125 are unused before the
		/// explicit 126.
		/// </summary>
		EFRIEND_LIST_ARENA_MATCH_INVALID_INFO,
		
		EFRIEND_LIST_OVER_STAMINA_CNT = 126,
	};
	
	internal enum EFRIEND_MANAGEMENT_TYPE : byte
	{
		EFRIEND_MANAGEMENT_PROPOSE = 0,
		EFRIEND_MANAGEMENT_PROPOSE_CANCEL,
		EFRIEND_MANAGEMENT_ACCEPT,
		EFRIEND_MANAGEMENT_REFUSE,
		EFRIEND_MANAGEMENT_REMOVE
	};
	
	public enum EFRIEND_REFRESH : byte
	{
		eFRIEND_REFRESH_LOGIN = 0,
		eFRIEND_REFRESH_UPDATE,
		eFRIEND_REFRESH_RE_LOGIN
	}

	internal enum EFRIEND_REQ_TYPE : byte
	{
		EFRIEND_REQ_TYPE_WAIT_ACCEPT = 0,
		EFRIEND_REQ_TYPE_WAIT_PROPOSE,
		EFRIEND_REQ_TYPE_RANDOM,
		EFRIEND_REQ_TYPE_MAX
	}

	internal enum EFRIEND_TIME_TYPE : byte 
	{
		EFRIEND_TIME_TYPE_SEND = 0,
		EFRIEND_TIME_TYPE_RECV,
		EFRIEND_TIME_TYPE_GAME,	
	
	}
	
	public enum EFUSE_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		USER_NOT_FOUND,
		FULL_CARDSLOT,
		/// <summary>
		/// Follows the same layout as the evolution result. USER_NOT_FOUND and FULL_CARDSLOT sit at
		/// 2 and 3, then OVER_GOLD runs from 50 to INVAIL_MASTERINFO at 54, so COUNT is 55.
		/// </summary>
		OVER_GOLD = 50,
		SRC_LOCATION_ERROR,
		SRC_NOT_FOUND,
		NOT_ENOUGH_SRC,
		INVAIL_MASTERINFO,
		
		COUNT
	};
	
	internal enum EGUILD_DONATION_TYPE : byte
	{
		EGUILD_DONATION_TYPE_1 = 1,
		EGUILD_DONATION_TYPE_2,
		EGUILD_DONATION_TYPE_3,
		EGUILD_DONATION_TYPE_4,
	}
	
	internal enum EGUILD_JOIN_TYPE : byte
	{
		EGUILD_JOIN_TYPE_ALL=0,
		EGUILD_JOIN_TYPE_CONFIRM,
		EGUILD_JOIN_TYPE_REFUSE,
	}
	
	internal enum EGUILD_LEVEL_TYPE : byte
	{
		EGUILD_LEVEL_TYPE_LOBBY=0,
		EGUILD_LEVEL_TYPE_SHOP,
		EGUILD_LEVEL_TYPE_SKILL,
	}
	
	internal enum EGUILD_MANAGE_TYPE : byte
	{
		/// <summary>
		/// Management actions are numbered 0 to 12. The explicit 100 on EGUILD_MANAGE_TYPE_JOIN
		/// starts a second run that ends at LEVEL_UP at 105. Members added after SUBMASTER_APPOINT,
		/// up to value 99, leave that second run unchanged.
		/// </summary>
		EGUILD_MANAGE_TYPE_MASTER_DELEGATION = 0,
		EGUILD_MANAGE_TYPE_MEMBER_KICK,
		EGUILD_MANAGE_TYPE_GUILD_DESTROY,
		EGUILD_MANAGE_TYPE_GUILD_NOTICE,
		EGUILD_MANAGE_TYPE_JOIN_TYPE,
		EGUILD_MANAGE_TYPE_JOIN_LIMIT_LEVEL,
		EGUILD_MANAGE_TYPE_JOIN_CONFIRM,
		EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_BUY,
		EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_UP,
		EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_RESET,
		EGUILD_MANAGE_TYPE_SUBMASTER_DELEGATION,
		EGUILD_MANAGE_TYPE_SUBMASTER_DISMISS,
		EGUILD_MANAGE_TYPE_SUBMASTER_APPOINT,
		EGUILD_MANAGE_TYPE_JOIN = 100,
		EGUILD_MANAGE_TYPE_QUIT,
		EGUILD_MANAGE_TYPE_DUNGEON_OPEN,
		EGUILD_MANAGE_TYPE_DUNGEON_LAST_ATTACK,
		EGUILD_MANAGE_TYPE_ITEM_DEVIDE,
		EGUILD_MANAGE_TYPE_LEVEL_UP,
	}
	
	internal enum EGUILD_MEMBER_TYPE : byte
	{
		EGUILD_MEMBER_TYPE_GUILD_MEMBER = 0,
		EGUILD_MEMBER_TYPE_GUILD_MASTER,
		EGUILD_MEMBER_TYPE_JOIN_WAIT,
		EGUILD_MEMBER_TYPE_QUIT,
		/// <summary>
		/// EGUILD_MEMBER_TYPE_GUILD_SUBMASTER is 4, after QUIT at 3, not next to GUILD_MASTER at 1.
		/// </summary>
		EGUILD_MEMBER_TYPE_GUILD_SUBMASTER,
	}
	
	public enum EGUILD_RESULT
	{
		EGUILD_FAILED = 0,
		EGUILD_SUCCESS,
		EGUILD_NEED_GOLD,
		EGUILD_NEED_DIA,
		EGUILD_LIMIT_LEVEL,
		EGUILD_CREATE_ALREADY_USE_NAME,
		EGUILD_QUIT_TIME_LIMIT,
		EGUILD_ALREDY_JOIN,
		EGUILD_INVALID_INFO,
		EGUILD_MEMBER_FULL,
		EGUILD_QUIT_NOT_MASTER,
		EGUILD_INVALID_MEMBER_USER,
		EGUILD_MANAGE_JOIN_TYPE_ERROR,
		EGUILD_ONLY_MASTER,
		EGUILD_INVALID_MASTER_INFO,
		EGUILD_NEED_DONATE,
		EGUILD_FULL_LEVEL,
		EGUILD_DESTROY_HAVE_MEMBER,
		EGUILD_DONATE_TRY_CNT_NEED,
		EGUILD_FAILED_JOIN_TYPE_REFUSE,
		EGUILD_JOIN_TIME_LIMIT,
		EGUILD_CREATE_FAIL_NAME_SIZE,
		EGUILD_ENOUGH_BUFF_POINT,
		EGUILD_OVER_BUFF_LEVEL,
		EGUILD_BUFF_POINT_RESET_FAIL,
		EGUILD_PROPOSE_WAIT_LIST_FULL,
		EGUILD_OVER_SUBMASTER_CNT,
		EGUILD_NOT_SUBMASTER,
		EGUILD_NOT_MEMBER,
		EGUILD_ALEADY_OPEN_DUNGEON,
		EGUILD_NOT_OPEN_DUNGEON,
		EGUILD_INVALID_DUNGEON_INFO,
		EGUILD_ALEADY_PLAYING,
		EGUILD_ENOUGH_DUNGEON_TRY_CNT,
		EGUILD_ALEADY_GIVEUP,
		EGUILD_TIME_OVER,
		EGUILD_DUNGEON_NEED_DONATE,
		EGUILD_DUNGEON_ONLY_MASTER,

		/// <summary>
		/// Every member from EGUILD_FAILED at 0 is implicit, so this value equals the member count,
		/// 38.
		/// </summary>
		EGUILD_RESULT_MAX
	};

	public enum EHEADER_ALARM : byte
	{
		/// <summary>
		/// Starts at 1, so 0 has no name and EALARM_MAX at 14 is one more than the 13 alarm kinds.
		/// </summary>
		EALARM_MISSION = 1,
		EALARM_DAY_MISSION,
		EALARM_MAIL,
		EALARM_CHEST,
		EALARM_ATTENDANCE,
		EALARM_PVP,
		EALARM_FRIEND_STAMINA,
		EALARM_EVENT,
		EALARM_EXPLORE,
		EALARM_CHAOSTOWER,
		EALARM_FRIEND_ACCEPT,		// 11
		EALARM_NEW_USER_ATTENDANCE,	// 12
		EALARM_ROULETTE,			// 13
		EALARM_MAX					// 14
	};

	internal enum EICON_TYPE : byte
	{
		CHAR_ICON,
		FRAME_ICON,
	};

	internal enum EINVENTORY_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		
		MAX
	};

	public enum EITEM_COMBINE_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		USER_NOT_FOUND,
		FULL_CARDSLOT,
		OVER_GOLD = 50,
		/// <summary>
		/// OVER_GOLD is 50 here as in EFUSE_RESULT, but the members after it differ: SRC_NOT_FOUND
		/// is 51 here and 52 there. Converting one result enum to another through its number does
		/// not keep the meaning.
		/// </summary>
		SRC_NOT_FOUND,
		TARGET_NOT_FOUND,
		NOT_ENOUGH_SRC,
		INVAIL_MASTERINFO,
		
		MAX
	};

	public enum EITEM_PUTON_AUTO_RESULT : byte
	{
		EITEM_PUTON_AUTO_FAILED = 0,
		EITEM_PUTON_AUTO_SUCCESS,
		EITEM_PUTON_AUTO_NEED_GOLD,
		EITEM_PUTON_AUTO_INVALID_MASTERTABLE,	// 3
		EITEM_PUTON_AUTO_SRC_NOT_FOUND,
		EITEM_PUTON_AUTO_NOT_ENOUGH_SRC,
		EITEM_PUTON_AUTO_INVALID_CARDUID,
	};

	internal enum EITEM_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		CARD_PID_NOT_FOUND,
		CARD_UID_NOT_FOUND,
		ITEM_PID_NOT_FOUND,
		ITEM_UID_NOT_FOUND,
		ITEM_NOT_USE,
		NOT_ENOUGH_ITEMCNT,
		OVER_MAX_CHAR_LEVEL,
		USE_EVOLUTION_TICKET_FAILED,
		USE_EVOLUTION_MAX_STEP,
		USE_CHEST_TICKET_FAILED,
		ERROR_TRIBETYPE,	// 12
		ERROR_RAIRTYTYPE,	// 13
		
		OVER_STAMINA_CNT = 126,
		MAX = 127
	};

	/// <summary>
	/// Int-based, like the guild and coupon results. Values run from 0 to ELOGIN_CLOSED_EMERGENCY
	/// at 8.
	/// </summary>
	internal enum ELOGIN_RESULT
	{
		ELOGIN_FAILED = 0,
		ELOGIN_SUCCESS,
		ELOGIN_SIZE_OVER,
		ELOGIN_ALREADY_HAVE,
		ELOGIN_DIFF_PASSWORD,
		ELOGIN_FAILED_INVALID_ID,
		ELOGIN_NOT_SERVER_LIST,
		ELOGIN_CLOSED_REGULAR,
		ELOGIN_CLOSED_EMERGENCY,
	}
	
	internal enum EMAIL_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		USER_NOT_FOUND,
		FULL_SLOT,
		INVALID_MAIL_UID,
		ALREADY_READ_MAIL_UID,
		UNREAD_MAIL_UID,
		NOTICE_MAIL,
		MAIL_NOT_EXIST,
		APPENDITEM_ALREADY_EXIST,
		EMAIL_RESULT_OVER_STAMINA_CNT = 126,
		MAX = 127
	};

	/// <summary>
	/// Uses int because ICON is 9000, which a byte cannot hold. ITEM is 250, and values 12 to 249
	/// have no name.
	/// </summary>
	internal enum EMAIL_REWARD_TYPE
	{
		NONE = 0,
		DIA = 1,
		GOLD = 2,
		ARENA = 3,
		S_WAR = 4,
		GUILD = 5,
		USER_EXP_NOTUSE = 6,
		STAMINA = 7,
		STAMINA_EXPLORE_NOTUSE = 8,
		CLEARTICKET = 9,
		SKILLPOINT = 10,
		RAID = 11,
		
		ITEM = 250,
		ICON = 9000
	};
	
	internal enum EMAIL_STATE : byte
	{
		/// <summary>
		/// DELETE is 0, so an unassigned EMAIL_STATE reads as deleted.
		/// </summary>
		DELETE = 0, 
		NEW, 
		OPENED 
	};
	
	internal enum EMAIL_TYPE : byte
	{
		NOTICE = 0, 
		REWARD 
	};

	internal enum EMARKET_CASH_PRODUCT_TYPE
	{
		EMARKET_CASH_PRODUCT_SEND_ITEM,
		EMARKET_CASH_PRODUCT_LEVEL_LIMIT,
	};

	internal enum EMARKET_RESULT : byte
	{
		FAILED = 0,
		SUCCESS,
		USER_NOT_FOUND,
		FULL_CARDSLOT,
		/// <summary>
		/// ONE_OFF_PRODUCT is pinned to 6, so 4 and 5 are unused. PID_NOT_FOUND then restarts the
		/// count at 50.
		/// </summary>
		ONE_OFF_PRODUCT=6,
		
		PID_NOT_FOUND = 50,
		COSTTYPE_NOT_FOUND,
		PRODUCTTYPE_NOT_FOUND,
		NOT_ENOUGH_GOLD,
		NOT_ENOUGH_DIA,
		NOT_ENOUGH_ARENA_COIN,
		NOT_ENOUGH_WAR_COIN,
		NOT_ENOUGH_GUILD_COIN,
		NOT_ENOUGH_RAID_COIN,
		NOT_ENOUGH_MILEAGE,
		NOT_AVAILABLE_LEVEL_NORMAL,
		NOT_AVAILABLE_LEVEL_HIDDEN,
		NOT_AVAILABLE_LEVEL_BLACK,
		NOT_AVAILABLE_ARENA_LEVEL,
		NOT_AVAILABLE_WAR_LEVEL,
		NOT_AVAILABLE_GUILD_LEVEL,
		NOT_AVAILABLE_RAID_LEVEL,
		ALREADY_BUY,
		MONTH_CASH_NEED_PERIOD,
		NOT_EXIST_MARKET,
		SHOP_MYPRODUCT_INFO_EMPTY,
		SHOP_DISCONTINUED_PRODUCTS,
		INVALID_SHOP,
		EXCEED_MAXPURCHASE_CNT,
		REPURCHASE_OF_TIME_HAS_NOT_BEEN,
		SHOP_EVENT_TIME_OVER,
		SHOP_FREE_CHEST_ERROR,
		/// <summary>
		/// SUCCESS_REFRESH is 77, inside the band that starts at 50, so a check against SUCCESS at
		/// 1 does not match it.
		/// </summary>
		SUCCESS_REFRESH,
		ENOUGH_VIP_GRADE,
		OPEN_CONDITION_ERROR,
		
		/// <summary>
		/// MAX is 80, one past OPEN_CONDITION_ERROR at 79. Because of the gaps at 4, 5 and 7 to 49,
		/// it is not the member count.
		/// </summary>
		MAX	
	};

	internal enum EMARKET_TYPE : byte
	{
		NONE = 0,
		CASH,
		GAMBLE,
		NORMAL,
		HIDDEN,
		BLACK,
		GUILD,
		ARENA,
		SUMMONERS_WAR,
		RAID,
		/// <summary>
		/// TUTORIAL is 10, so MAX is 11. NONE at 0 makes an unassigned EMARKET_TYPE read as NONE.
		/// </summary>
		TUTORIAL,
		
		MAX
	};

	public enum ECOUPON_RESULT
	{
		/// <summary>
		/// Values run from 0 to ECOUPON_FAILED_NOT_OVERLAP at 7.
		/// </summary>
		ECOUPON_FAILED = 0,
		ECOUPON_SUCCESS,
		ECOUPON_FAILED_NUM_ERROR,
		ECOUPON_FAILED_ALEADY_USE,
		ECOUPON_FAILED_OVER_DATE,
		ECOUPON_FAILED_NUM_SIZE_ERROR,
		ECOUPON_FAILED_ETC_ERROR,
		ECOUPON_FAILED_NOT_OVERLAP,
	};

	public enum ECOST_TYPE : byte
	{
		/// <summary>
		/// DIA is 0, so an unassigned ECOST_TYPE reads as DIA; there is no member for "no cost". No
		/// value is set explicitly, so COUNT is 5 and equals the member count.
		/// </summary>
		DIA = 0,
		GOLD,
		KEY,
		STAR,
		CASH,
		
		COUNT
	};

	#endregion
}
