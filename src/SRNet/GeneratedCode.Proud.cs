/*
 * Declares the message payloads exchanged between client and server as plain public-field types.
 * Most are classes paired by a shared suffix, one Req_ and one Rpy_. Every class has an empty
 * constructor, so numeric fields start at zero and every List field starts null until a caller
 * assigns one; code that fills a message must create its lists before adding to them. Most Rpy_
 * classes lead with a byRet result byte and repeat request fields, such as byDeckType and
 * lstDeckSlot, by the same name and type. No type keeps shared state or needs calls in a set
 * order; only SArenaMatchUser's copy constructor and SEvent.Init contain logic.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using SRNet;

namespace SRNet
{
	/// <summary>
	/// A value type, so assignment or passing copies every field, but for lstMatchChar only the
	/// list reference is copied; two plain copies therefore share one list, while the constructor
	/// below gives the copy its own list.
	/// </summary>
	public struct SArenaMatchUser
	{
		public System.Byte bySlotNum;
		public System.Int64 lUser_UID;
		public System.String strName;
		public System.Int32 iExp;
		public System.Int32 iBattle_Power;
		public System.Int32 iCharIconPID;
		public System.Int32 iFrameIconPID;
		public System.Int64 lRank;
		public System.Byte byArenaTear;
		public System.Int64 lArenaPoint;
		public System.Int32 iWinCnt;
		public System.Int32 iLoseCnt;
		public System.Int32 iStraight_Win_Cnt;
		public System.Int32 iAddPossible_ArenaPoint;
		/// <summary>
		/// Null in default(SArenaMatchUser) and in any instance whose list was never assigned,
		/// which matters to the copy constructor below.
		/// </summary>
		public System.Collections.Generic.List<SArenaMatchChar> lstMatchChar;

		/// <summary>
		/// Makes a copy whose value fields match data but whose list is separate: if data holds 3
		/// entries, adding one through the copy leaves the copy at 4 and data still at 3.
		/// </summary>
		public SArenaMatchUser( SArenaMatchUser data)
		{
			// Struct self-assignment copies all fields in one step, including the shared list
			// reference, which the next line then replaces.
			this = data;
			// Builds a new list holding the same elements; List<T>(null) throws
			// ArgumentNullException, so data must carry a non-null lstMatchChar.
			lstMatchChar = new System.Collections.Generic.List<SArenaMatchChar>( data.lstMatchChar) ;
		}
	}

	/// <summary>
	/// Has no fields; sending an instance is the entire request.
	/// </summary>
	public class Req_Arena_MatchUserList 
	{
		public Req_Arena_MatchUserList ()
		{
		}
	}

	/// <summary>
	/// Entries in lstMatchUser are SArenaMatchUser values, so lstMatchUser[i] returns a copy; to
	/// change an entry, modify that copy and store it back through the indexer.
	/// </summary>
	public class Rpy_Arena_MatchUserList 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SArenaMatchUser> lstMatchUser;
		public Rpy_Arena_MatchUserList ()
		{
		}
	}

	public class Req_Arena_MatchUserList_Redis 
	{
		public Req_Arena_MatchUserList_Redis ()
		{
		}
	}

	/// <summary>
	/// Has the same shape as Rpy_Arena_MatchUserList, but the list holds TArena_RedisRank records
	/// instead of SArenaMatchUser.
	/// </summary>
	public class Rpy_Arena_MatchUserList_Redis 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<TArena_RedisRank> lstMatchRank;
		public Rpy_Arena_MatchUserList_Redis ()
		{
		}
	}

	/// <summary>
	/// lMatchUser_UID is Int64, the same type as SArenaMatchUser.lUser_UID, so that value can be
	/// assigned without conversion.
	/// </summary>
	public class Req_Arena_Start 
	{
		public System.Int64 lMatchUser_UID;
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Req_Arena_Start ()
		{
		}
	}

	/// <summary>
	/// Returns the opponent's cards, spells and guild buffs next to the repeated deck fields. The
	/// spell list is named lstMatchUser_lstSpell here but lstMatchUser_Spell in
	/// Rpy_Friend_Arena_Start, so code handling both replies must map each one by name.
	/// </summary>
	public class Rpy_Arena_Start 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SCard> lstMatchUser_CardList;
		public System.Collections.Generic.List<SSpell> lstMatchUser_lstSpell;
		public System.Collections.Generic.List<SGuild_Buff> lstMatchUser_GuildBattleBuff;
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public System.Collections.Generic.List<SGuild_Buff> lst_MyGuildBattleBuff;
		public Rpy_Arena_Start ()
		{
		}
	}

	public class Req_Arena_Finish 
	{
		public System.Byte byGamemodeResult;
		public System.Int64 lMatchUser_UID;
		/// <summary>
		/// The same List&lt;TInGame_CheckValue&gt; field appears in the Arena, SummonTraining,
		/// Explore attack, Ruin attack and Raid finish requests, so one routine can fill it for all
		/// five.
		/// </summary>
		public System.Collections.Generic.List<TInGame_CheckValue> lstCheckValue;
		public Req_Arena_Finish ()
		{
		}
	}

	public class Rpy_Arena_Finish 
	{
		public System.Byte byRet;
		public System.Byte byGamemodeResult;
		/// <summary>
		/// Byte field holding 0 to 255; assigning an int needs a cast, and an unchecked (byte)300
		/// becomes 44.
		/// </summary>
		public System.Byte byArenaCnt;
		public System.Int64 lArenaNextTime;
		/// <summary>
		/// Int64 here, while Rpy_Arena_My_Info.iArenaPoint is Int32, so copying this value there
		/// needs an explicit cast.
		/// </summary>
		public System.Int64 lArenaPoint;
		public System.Int32 iArenaAddPoint;
		/// <summary>
		/// Null unless assigned; any reader must check for null before iterating.
		/// </summary>
		public System.Collections.Generic.List<SItem> lstWinReward;
		public Rpy_Arena_Finish ()
		{
		}
	}

	public class Req_Arena_My_Info 
	{
		public Req_Arena_My_Info ()
		{
		}
	}

	public class Rpy_Arena_My_Info 
	{
		public System.Byte byRet;
		public System.Int32 iArenaCoin;
		public System.Int64 lRank;
		public System.Int32 iBattle_Power;
		public System.Byte byArenaCnt;
		public System.Int64 lArenaNextTime;
		/// <summary>
		/// Single precision, also used by Rpy_Arena_My_Info_Redis.fRankPer, so the two can be
		/// assigned directly.
		/// </summary>
		public System.Single fRankPer;
		public System.Byte byArenaTear;
		/// <summary>
		/// Int32, unlike the Int64 lArenaPoint fields. An unchecked cast of 3,000,000,000 wraps to
		/// -1,294,967,296 because that value exceeds Int32.MaxValue, 2,147,483,647.
		/// </summary>
		public System.Int32 iArenaPoint;
		public System.Int32 iWin_Cnt;
		public System.Int32 iLose_Cnt;
		public System.Int32 iStraight_Cnt;
		public System.Int64 lBestRank;
		public System.Int32 iBestPoint;
		public System.Int32 iFirstDia_Display;
		public System.Int32 iFirstArenaCoin_Display;
		/// <summary>
		/// Uses the same List&lt;DeckSlot&gt; type that the start requests send, so a stored
		/// defence deck can be reused as a request list. Assigning it shares the instance rather
		/// than copying it.
		/// </summary>
		public System.Collections.Generic.List<DeckSlot> lstArenaDefenceDeck;
		public Rpy_Arena_My_Info ()
		{
		}
	}

	public class Req_Arena_My_Info_Redis 
	{
		public Req_Arena_My_Info_Redis ()
		{
		}
	}

	/// <summary>
	/// Carries no byRet, unlike most replies, so it holds no result code to check.
	/// </summary>
	public class Rpy_Arena_My_Info_Redis 
	{
		public TArena_RedisRank tArena_Redis_Rank;
		public System.Single fRankPer;
		public System.Byte byArenaTear;
		public Rpy_Arena_My_Info_Redis ()
		{
		}
	}

	/// <summary>
	/// The byDeckType and lstDeckSlot pair recurs in the Arena, SummonTraining, Explore farm,
	/// Explore attack, Ruin attack and Raid start requests, and shared deck-building code can fill
	/// any of them.
	/// </summary>
	public class Req_Deck_Set 
	{
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Req_Deck_Set ()
		{
		}
	}

	/// <summary>
	/// Repeats the request's deck fields. Because these are classes, assigning the request's
	/// lstDeckSlot into the reply makes both objects refer to one list.
	/// </summary>
	public class Rpy_Deck_Set 
	{
		public System.Byte byRet;
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Rpy_Deck_Set ()
		{
		}
	}

	public class Req_SummonTraining_Info 
	{
		public Req_SummonTraining_Info ()
		{
		}
	}

	public class Rpy_SummonTraining_Info 
	{
		public System.Byte byRet;
		public System.Byte byMatch_Step;
		public System.Byte byResetCnt;
		public System.Int32 iSummonTrainingCoin;
		public System.Int32 iUsedCost;
		/// <summary>
		/// Holds a single SGuild_Buff value, while the start replies carry a list of buffs in
		/// lst_MyGuildBattleBuff.
		/// </summary>
		public SGuild_Buff tGuild_SummonTrainingBuff;
		/// <summary>
		/// Card PIDs are Int32, matching Req_SummonTraining_Card_Summon.iCardPID, so a chosen entry
		/// can go straight into that request.
		/// </summary>
		public System.Collections.Generic.List<System.Int32> lst_AvailableCardPID;
		public Rpy_SummonTraining_Info ()
		{
		}
	}

	public class Req_SummonTraining_MatchUser 
	{
		public Req_SummonTraining_MatchUser ()
		{
		}
	}

	public class Rpy_SummonTraining_MatchUser 
	{
		public System.Byte byRet;
		public SSummonTrainingMatchInfo sMatchInfo;
		public Rpy_SummonTraining_MatchUser ()
		{
		}
	}

	public class Req_SummonTraining_Start 
	{
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Req_SummonTraining_Start ()
		{
		}
	}

	public class Rpy_SummonTraining_Start 
	{
		public System.Byte byRet;
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public System.Collections.Generic.List<SGuild_Buff> lst_MyGuildBattleBuff;
		public Rpy_SummonTraining_Start ()
		{
		}
	}

	public class Req_SummonTraining_Card_Summon 
	{
		public System.Int32 iCardPID;
		public Req_SummonTraining_Card_Summon ()
		{
		}
	}

	/// <summary>
	/// Returns iCardPID together with the running cost, so the caller can pair this reply with the
	/// card it requested.
	/// </summary>
	public class Rpy_SummonTraining_Card_Summon 
	{
		public System.Byte byRet;
		public System.Int32 iUsed_SumCost;
		public System.Int32 iCardPID;
		public Rpy_SummonTraining_Card_Summon ()
		{
		}
	}

	public class Req_SummonTraining_Finish 
	{
		public System.Byte byGamemodeResult;
		public System.Collections.Generic.List<TInGame_CheckValue> lstCheckValue;
		public Req_SummonTraining_Finish ()
		{
		}
	}

	public class Rpy_SummonTraining_Finish 
	{
		public System.Byte byRet;
		public System.Byte byGamemodeResult;
		public System.Byte byMatch_Step;
		public Rpy_SummonTraining_Finish ()
		{
		}
	}

	public class Req_SummonTraining_Reward 
	{
		public Req_SummonTraining_Reward ()
		{
		}
	}

	/// <summary>
	/// Holds reward cards and reward items in two separate lists, and either may be null if left
	/// unassigned.
	/// </summary>
	public class Rpy_SummonTraining_Reward 
	{
		public System.Byte byRet;
		public System.Byte byMatch_Step;
		public System.Int32 iGold;
		public System.Int32 iSummonTrainingCoin;
		public System.Collections.Generic.List<SCard> lst_RewardCard;
		public System.Collections.Generic.List<SItem> lst_RewardItem;
		public Rpy_SummonTraining_Reward ()
		{
		}
	}

	public class Req_SummonTraining_Reset 
	{
		public Req_SummonTraining_Reset ()
		{
		}
	}

	public class Rpy_SummonTraining_Reset 
	{
		public System.Byte byRet;
		public System.Byte byResetCnt;
		public Rpy_SummonTraining_Reset ()
		{
		}
	}

	/// <summary>
	/// byRegType, byExplore_FarmType and byExplore_FarmTime are single-byte codes limited to 0 to
	/// 255; the same type and time codes are repeated in the reply.
	/// </summary>
	public class Req_Explore_Farm_Start 
	{
		public System.Int64 lExplore_UID;
		public System.Byte byRegType;
		public System.Byte byExplore_FarmType;
		public System.Byte byExplore_FarmTime;
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Req_Explore_Farm_Start ()
		{
		}
	}

	/// <summary>
	/// Returns lRegExploreUID, while the request sent lExplore_UID; both are Int64.
	/// </summary>
	public class Rpy_Explore_Farm_Start 
	{
		public System.Byte byRet;
		public System.Byte byExplore_FarmType;
		public System.Byte byExplore_FarmTime;
		public System.Byte byDeckType;
		public System.Int64 lRegExploreUID;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Rpy_Explore_Farm_Start ()
		{
		}
	}

	public class Req_Explore_My_Farm_State 
	{
		public Req_Explore_My_Farm_State ()
		{
		}
	}

	/// <summary>
	/// lstFarmUser and lstAtkFarmMatchUser share the SFarmUser element type, the same type as
	/// Rpy_Explore_Atk_Find.lstMatchUser, so one display routine can take any of the three.
	/// </summary>
	public class Rpy_Explore_My_Farm_State 
	{
		public System.Byte byRet;
		public System.Int32 iExploreStamina;
		public System.Int64 lExploreStamina_NextTime;
		public System.Byte byIsOpen_RuinMode;
		public System.Int32 iExploreAtkCnt;
		public System.Collections.Generic.List<SChar_State> lstMyChar_State;
		public System.Collections.Generic.List<SFarmUser> lstFarmUser;
		public System.Collections.Generic.List<SFarmUser> lstAtkFarmMatchUser;
		public System.Int64 lAtkEndTime;
		/// <summary>
		/// Holds a single guild buff value, as Rpy_SummonTraining_Info does, rather than a list.
		/// </summary>
		public SGuild_Buff sGuildExploreBuff;
		public Rpy_Explore_My_Farm_State ()
		{
		}
	}

	public class Req_Explore_Farm_Reward 
	{
		public System.Byte byExplore_SlotNum;
		public Req_Explore_Farm_Reward ()
		{
		}
	}

	public class Rpy_Explore_Farm_Reward 
	{
		public System.Byte byRet;
		public System.Byte byExplore_SlotNum;
		public System.Byte byIsOpen_RuinMode;
		public System.Collections.Generic.List<SItem> lstReward_Item;
		public Rpy_Explore_Farm_Reward ()
		{
		}
	}

	public class Req_Explore_Atk_Find 
	{
		public Req_Explore_Atk_Find ()
		{
		}
	}

	public class Rpy_Explore_Atk_Find 
	{
		public System.Byte byRet;
		public System.Int32 iGold;
		public System.Collections.Generic.List<SFarmUser> lstMatchUser;
		public Rpy_Explore_Atk_Find ()
		{
		}
	}

	public class Req_Explore_Atk_Start 
	{
		public System.Int64 lMatchUser_UID;
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Req_Explore_Atk_Start ()
		{
		}
	}

	/// <summary>
	/// Returns updated stamina and its next-time value together with the opponent's card list and
	/// the repeated deck fields.
	/// </summary>
	public class Rpy_Explore_Atk_Start 
	{
		public System.Byte byRet;
		public System.Int32 iExploreStamina;
		public System.Int64 lExploreStamina_NextTime;
		public System.Collections.Generic.List<SCard> lstMatchUser_CardList;
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Rpy_Explore_Atk_Start ()
		{
		}
	}

	/// <summary>
	/// lMatchUserNo is Int64, the same type as lMatchUser_UID in Req_Explore_Atk_Start. The
	/// own-side and opponent state lists use different element types, SChar_State and
	/// SMatchChar_State.
	/// </summary>
	public class Req_Explore_Atk_Finish 
	{
		public System.Byte byGamemodeResult;
		public System.Int64 lMatchUserNo;
		public System.Collections.Generic.List<SChar_State> lstMyChar_State;
		public System.Collections.Generic.List<SMatchChar_State> lstMatchChar_State;
		public System.Collections.Generic.List<TInGame_CheckValue> lstCheckValue;
		public Req_Explore_Atk_Finish ()
		{
		}
	}

	public class Rpy_Explore_Atk_Finish 
	{
		public System.Byte byRet;
		public System.Byte byGamemodeResult;
		public System.Byte byIsOpen_RuinMode;
		public System.Collections.Generic.List<SItem> lstReward_Item;
		public Rpy_Explore_Atk_Finish ()
		{
		}
	}

	public class Req_WeekDay_Dungeon_Info 
	{
		public Req_WeekDay_Dungeon_Info ()
		{
		}
	}

	public class Rpy_WeekDay_Dungeon_Info 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SWeekday_Dungeon> listSWday_Dungeon;
		public Rpy_WeekDay_Dungeon_Info ()
		{
		}
	}

	/// <summary>
	/// A single byte flag; Req_Friend_My_List and Req_Friend_Popup_List carry a byRefresh byte of
	/// the same type.
	/// </summary>
	public class Req_Stage 
	{
		public System.Byte byRefresh;
		public Req_Stage ()
		{
		}
	}

	/// <summary>
	/// Holds paging counters plus four stage lists. The first three use SStageState and the last
	/// uses SStageState_Hero, so listHeroStage cannot be handled by code written for the other
	/// three.
	/// </summary>
	public class Rpy_Stage 
	{
		public System.Byte byRet;
		public System.Int32 iPageCurCount;
		public System.Int32 iPageMaxCount;
		public System.Collections.Generic.List<SStageState> listRiftStage;
		public System.Collections.Generic.List<SStageState> listHeroTestStage;
		public System.Collections.Generic.List<SStageState> listNormalStage;
		public System.Collections.Generic.List<SStageState_Hero> listHeroStage;
		public Rpy_Stage ()
		{
		}
	}

	public class Req_Icon_List 
	{
		public Req_Icon_List ()
		{
		}
	}

	/// <summary>
	/// iPID is Int32, the same type as SArenaMatchUser.iCharIconPID and iFrameIconPID.
	/// </summary>
	public class Req_Icon_Change 
	{
		public System.Byte byIconType;
		public System.Byte byIconSubType;
		public System.Int32 iPID;
		public Req_Icon_Change ()
		{
		}
	}

	public class Req_ResetEvent 
	{
		public Req_ResetEvent ()
		{
		}
	}

	/// <summary>
	/// Holds per-category counters, mostly Int32. byGuildDonateTryCnt is a byte, matching
	/// Rpy_Guild_My_Guild_Info.byGuildDonateTryCnt, and iAccureTime matches
	/// Rpy_C2S_Sync.iAccureTime.
	/// </summary>
	public class Rpy_ResetEvent 
	{
		public System.Byte byRet;
		public System.Int32 iBuyStaminaCnt;
		public System.Int32 iBuySkillPointCnt;
		public System.Int32 iReset_ArenaTryCnt;
		public System.Int32 iBuyExploreStaminaCnt;
		public System.Int32 iBuyClearTicketCnt;
		public System.Int32 iReset_Raid_TryCnt;
		public System.Int32 iMarket_Arena_Refresh_Cnt;
		public System.Int32 iMarket_SummonTraining_Refresh_Cnt;
		public System.Int32 iMarket_Black_Refresh_Cnt;
		public System.Int32 iMarket_Hidden_Refresh_Cnt;
		public System.Int32 iMarket_Normal_Refresh_Cnt;
		public System.Int32 iMarket_Guild_Refresh_Cnt;
		public System.Int32 iAccureTime;
		public System.Byte byGuildDonateTryCnt;
		public Rpy_ResetEvent ()
		{
		}
	}

	public class Req_Friend_My_List 
	{
		public System.Int32 iPageCurCnt;
		public System.Byte byRefresh;
		public Req_Friend_My_List ()
		{
		}
	}

	/// <summary>
	/// Repeats byRefresh and iPageCurCnt from the request and adds iPageMaxCnt.
	/// </summary>
	public class Rpy_Friend_My_List 
	{
		public System.Byte byRet;
		public System.Byte byRefresh;
		public System.Int32 iPageCurCnt;
		public System.Int32 iPageMaxCnt;
		public SSoldierIcon sSoldierInfo;
		public System.Collections.Generic.List<SMyFriend> lstMyFriend;
		public Rpy_Friend_My_List ()
		{
		}
	}

	public class Req_Friend_Popup_List 
	{
		public System.Byte byReqType;
		public System.Byte byRefresh;
		public Req_Friend_Popup_List ()
		{
		}
	}

	/// <summary>
	/// Repeats byReqType and adds page counters, but does not repeat byRefresh.
	/// </summary>
	public class Rpy_Friend_Popup_List 
	{
		public System.Byte byRet;
		public System.Byte byReqType;
		public System.Int32 iPageCurCnt;
		public System.Int32 iPageMaxCnt;
		public System.Collections.Generic.List<SFriend> lstFriend;
		public Rpy_Friend_Popup_List ()
		{
		}
	}

	public class Req_Friend_Find 
	{
		public System.String strUserName;
		public Req_Friend_Find ()
		{
		}
	}

	public class Rpy_Friend_Find 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SFriend> lstFriend;
		public Rpy_Friend_Find ()
		{
		}
	}

	public class Req_Friend_Soldier_Reg 
	{
		public SSoldierIcon sSoldierIcon;
		public Req_Friend_Soldier_Reg ()
		{
		}
	}

	public class Rpy_Friend_Soldier_Reg 
	{
		public System.Byte byRet;
		public SSoldierIcon sSoldierIcon;
		public Rpy_Friend_Soldier_Reg ()
		{
		}
	}

	public class Req_Friend_Management 
	{
		public System.Byte byManagementType;
		public System.String strUserName;
		public Req_Friend_Management ()
		{
		}
	}

	/// <summary>
	/// Repeats byManagementType and strUserName from Req_Friend_Management, so the caller can tell
	/// which action and which user the reply covers.
	/// </summary>
	public class Rpy_Friend_Management 
	{
		public System.Byte byRet;
		public System.Byte byManagementType;
		public System.String strUserName;
		public SMyFriend sMyFriend;
		public Rpy_Friend_Management ()
		{
		}
	}

	public class Req_Friend_Stamina_Send 
	{
		public System.Int64 lUserNo;
		public Req_Friend_Stamina_Send ()
		{
		}
	}

	public class Rpy_Friend_Stamina_Send 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SFriendStamina> lstFriendStamina;
		public Rpy_Friend_Stamina_Send ()
		{
		}
	}

	public class Req_Friend_Stamina_Recv 
	{
		public System.Int64 lUserNo;
		public Req_Friend_Stamina_Recv ()
		{
		}
	}

	public class Rpy_Friend_Stamina_Recv 
	{
		public System.Byte byRet;
		public System.Int32 iStamina;
		/// <summary>
		/// Int64 timestamp-style field next to the Int32 stamina value; the same pairing appears in
		/// Rpy_Explore_My_Farm_State.
		/// </summary>
		public System.Int64 IStaminaNextTime;
		public System.Collections.Generic.List<SFriendStamina> lstFriendStamina;
		public Rpy_Friend_Stamina_Recv ()
		{
		}
	}

	public class Req_Friend_Arena_Start 
	{
		public System.Int64 lFriendUserNo;
		public Req_Friend_Arena_Start ()
		{
		}
	}

	/// <summary>
	/// Unlike Rpy_Arena_Start, has no byDeckType field, and its request sends no deck.
	/// </summary>
	public class Rpy_Friend_Arena_Start 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SCard> lstMatchUser_CardList;
		public System.Collections.Generic.List<SSpell> lstMatchUser_Spell;
		public System.Collections.Generic.List<SGuild_Buff> lstMatchUser_GuildBattleBuff;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public System.Collections.Generic.List<SGuild_Buff> lst_MyGuildBattleBuff;
		public Rpy_Friend_Arena_Start ()
		{
		}
	}

	public class Req_Spell_List 
	{
		public Req_Spell_List ()
		{
		}
	}

	public class Rpy_Spell_List 
	{
		public System.Byte byRet;
		public System.Int32 iPageCurCnt;
		public System.Int32 iPageMaxCnt;
		public System.Collections.Generic.List<SSpell> lstSpell;
		public Rpy_Spell_List ()
		{
		}
	}

	public class Req_Spell_Train 
	{
		public System.Byte byTryType;
		public System.Int64 lCard_UID;
		public Req_Spell_Train ()
		{
		}
	}

	/// <summary>
	/// Repeats byTryType and lCard_UID from Req_Spell_Train alongside the resulting values.
	/// </summary>
	public class Rpy_Spell_Train 
	{
		public System.Byte byRet;
		public System.Byte byTryType;
		public System.Int64 lCard_UID;
		public System.Int32 iTrain_Exp;
		public System.Byte byTrain_Pos;
		public System.Int32 iGold;
		public SItem sItem_Crystal;
		public Rpy_Spell_Train ()
		{
		}
	}

	public class Req_Spell_Inprint 
	{
		public System.Int32 iSpell_PID;
		public System.Byte byInprintType;
		public Req_Spell_Inprint ()
		{
		}
	}

	public class Rpy_Spell_Inprint 
	{
		public System.Byte byRet;
		public System.Int64 lSpell_UID;
		public System.Int32 iSpell_PID;
		public System.Byte byEvolution;
		public System.Int32 iGold;
		public System.Int32 iDia;
		public Rpy_Spell_Inprint ()
		{
		}
	}

	public class Req_Spell_Puton 
	{
		/// <summary>
		/// Spell entries are Int64 UIDs, the same type as lSpell_UID in the evolution and enhance
		/// requests. The reply repeats the list in the same type.
		/// </summary>
		public System.Collections.Generic.List<System.Int64> lst_SpellDeck;
		public Req_Spell_Puton ()
		{
		}
	}

	public class Rpy_Spell_Puton 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<System.Int64> lst_SpellDeck;
		public Rpy_Spell_Puton ()
		{
		}
	}

	public class Req_Spell_Evolution 
	{
		public System.Int64 lSpell_UID;
		public Req_Spell_Evolution ()
		{
		}
	}

	public class Rpy_Spell_Evolution 
	{
		public System.Byte byRet;
		public System.Int64 lSpell_UID;
		public System.Byte byEvolution;
		public System.Int32 iGold;
		public SItem tSpritStoneInfo;
		public Rpy_Spell_Evolution ()
		{
		}
	}

	public class Req_Spell_Enhance 
	{
		public System.Int64 lSpell_UID;
		public System.Byte byEnhanceType;
		public Req_Spell_Enhance ()
		{
		}
	}

	/// <summary>
	/// Repeats byEnhanceType and lSpell_UID, and returns lstSrcItem as a list of SItem.
	/// </summary>
	public class Rpy_Spell_Enhance 
	{
		public System.Byte byRet;
		public System.Byte byEnhanceType;
		public System.Int64 lSpell_UID;
		public System.Byte byEnhance;
		public System.Int32 iMyDia;
		public System.Int32 iMyGold;
		public System.Collections.Generic.List<SItem> lstSrcItem;
		public Rpy_Spell_Enhance ()
		{
		}
	}

	public class Req_Explore_Farm_Invite 
	{
		public System.Byte byFarmSlot;
		/// <summary>
		/// Invite targets are Int64 user numbers, the same type as lUserNo in the friend stamina
		/// requests.
		/// </summary>
		public System.Collections.Generic.List<System.Int64> lstTargetUserno;
		public Req_Explore_Farm_Invite ()
		{
		}
	}

	public class Rpy_Explore_Farm_Invite 
	{
		public System.Byte byRet;
		public Rpy_Explore_Farm_Invite ()
		{
		}
	}

	public class Req_Explore_Invite_List 
	{
		public System.Int32 iPage;
		public Req_Explore_Invite_List ()
		{
		}
	}

	/// <summary>
	/// Repeats iPage and adds iMaxPage for paging.
	/// </summary>
	public class Rpy_Explore_Invite_List 
	{
		public System.Byte byRet;
		public System.Int32 iPage;
		public System.Int32 iMaxPage;
		public System.Collections.Generic.List<SFarmInfo> lstInvite;
		public Rpy_Explore_Invite_List ()
		{
		}
	}

	public class Req_Explore_Farm_Lookup 
	{
		public System.Int64 lExplore_UID;
		public Req_Explore_Farm_Lookup ()
		{
		}
	}

	public class Rpy_Explore_Farm_Lookup 
	{
		public System.Byte byRet;
		public System.Int64 lExplore_UID;
		public System.Collections.Generic.List<SFarmUser> lstFarmUser;
		public Rpy_Explore_Farm_Lookup ()
		{
		}
	}

	public class Req_Ruin_My_Info 
	{
		public Req_Ruin_My_Info ()
		{
		}
	}

	/// <summary>
	/// SRuinInfo is returned whole by this reply and by both ruin attack replies, so one routine
	/// can refresh ruin state from any of them.
	/// </summary>
	public class Rpy_Ruin_My_Info 
	{
		public System.Byte byRet;
		public SRuinInfo sRuinInfo;
		public Rpy_Ruin_My_Info ()
		{
		}
	}

	public class Req_Ruin_Attack_Start 
	{
		public System.Byte bySlotNum;
		public System.Int32 iStagePID;
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Req_Ruin_Attack_Start ()
		{
		}
	}

	public class Rpy_Ruin_Attack_Start 
	{
		public System.Byte byRet;
		public System.Byte bySlotNum;
		public SRuinInfo sRuinInfo;
		public Rpy_Ruin_Attack_Start ()
		{
		}
	}

	public class Req_Ruin_Attack_Finish 
	{
		public System.Byte bySlotNum;
		public System.Int32 iStagePID;
		public System.Byte byGamemodeResult;
		public System.Collections.Generic.List<TInGame_CheckValue> lstCheckValue;
		public Req_Ruin_Attack_Finish ()
		{
		}
	}

	public class Rpy_Ruin_Attack_Finish 
	{
		public System.Byte byRet;
		public System.Byte bySlotNum;
		public System.Byte byGamemodeResult;
		public SRuinInfo sRuinInfo;
		public Rpy_Ruin_Attack_Finish ()
		{
		}
	}

	public class Req_Ruin_Reward 
	{
		public Req_Ruin_Reward ()
		{
		}
	}

	/// <summary>
	/// Holds three separate SItem lists, and any one can be null on its own if never assigned.
	/// </summary>
	public class Rpy_Ruin_Reward 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SItem> lstRewardItem1;
		public System.Collections.Generic.List<SItem> lstRewardItem2;
		public System.Collections.Generic.List<SItem> lstRewardItem3;
		public Rpy_Ruin_Reward ()
		{
		}
	}

	public class Req_Guild_List 
	{
		public System.Int32 iPage;
		public Req_Guild_List ()
		{
		}
	}

	public class Rpy_Guild_List 
	{
		public System.Byte byRet;
		public System.Int64 lEnd_Time;
		public System.Int32 iPage;
		public System.Collections.Generic.List<SGuild> lstGuild;
		public Rpy_Guild_List ()
		{
		}
	}

	public class Req_Guild_Search 
	{
		public System.String strGuildName;
		public Req_Guild_Search ()
		{
		}
	}

	public class Rpy_Guild_Search 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SGuild> lstGuild;
		public Rpy_Guild_Search ()
		{
		}
	}

	public class Req_Guild_Create 
	{
		public System.String strGuildName;
		public Req_Guild_Create ()
		{
		}
	}

	/// <summary>
	/// Rpy_Guild_Create, Rpy_Guild_Join, Rpy_Guild_Levelup and Rpy_Guild_My_Guild_Info all pair
	/// lMyDonate with an SMyGuild value, so one update routine can handle all four.
	/// </summary>
	public class Rpy_Guild_Create 
	{
		public System.Byte byRet;
		public System.Int64 lMyDonate;
		public SMyGuild sMyGuild;
		public System.Int32 iDia;
		public System.Int32 iGold;
		public Rpy_Guild_Create ()
		{
		}
	}

	public class Req_Guild_Join 
	{
		public System.Int64 lGuildNo;
		public Req_Guild_Join ()
		{
		}
	}

	public class Rpy_Guild_Join 
	{
		public System.Byte byRet;
		public System.Int64 lMyDonate;
		public SMyGuild sMyGuild;
		public Rpy_Guild_Join ()
		{
		}
	}

	public class Req_Guild_Quit 
	{
		public System.Int64 lGuildNo;
		public Req_Guild_Quit ()
		{
		}
	}

	public class Rpy_Guild_Quit 
	{
		public System.Byte byRet;
		public Rpy_Guild_Quit ()
		{
		}
	}

	public class Req_Guild_My_Guild_Info 
	{
		public Req_Guild_My_Guild_Info ()
		{
		}
	}

	public class Rpy_Guild_My_Guild_Info 
	{
		public System.Byte byRet;
		public System.Int64 lMyDonate;
		public SMyGuild sMyGuild;
		public System.Byte byGuildDonateTryCnt;
		public System.Collections.Generic.List<SGuildMember> lstGuildMember;
		public Rpy_Guild_My_Guild_Info ()
		{
		}
	}

	/// <summary>
	/// One request covers several actions chosen by byManageType. Fields a given action does not
	/// set stay at 0 or null from the empty constructor.
	/// </summary>
	public class Req_Guild_Manage 
	{
		public System.Int64 lGuildNo;
		public System.Byte byManageType;
		public System.Int64 lUserNo;
		public System.Int32 iManageVal;
		public System.Int32 iManageVal2;
		public System.String strGuildNotice;
		public Req_Guild_Manage ()
		{
		}
	}

	/// <summary>
	/// The reply repeats byManageType and lUserNo and carries both a member record and a guild
	/// record.
	/// </summary>
	public class Rpy_Guild_Manage 
	{
		public System.Byte byRet;
		public System.Byte byManageType;
		public System.Int64 lUserNo;
		public System.Int64 lQuitTime;
		public SGuildMember tMember;
		public SGuild sGuild;
		public System.Int32 iGuild_BuffPoint;
		public System.Int32 iGuild_Used_BuffPoint;
		public System.Int64 lGuildDonate;
		public Rpy_Guild_Manage ()
		{
		}
	}

	public class Req_Guild_Donate 
	{
		public System.Int64 lGuildNo;
		public System.Byte byDonateType;
		public Req_Guild_Donate ()
		{
		}
	}

	/// <summary>
	/// The try counter is split into a byte byDonateTryCnt and an Int32 iTotal_DonateTryCnt, so
	/// copying the total into the byte needs a cast.
	/// </summary>
	public class Rpy_Guild_Donate 
	{
		public System.Byte byRet;
		public System.Int64 lGuildNo;
		public System.Int64 lGuildDonate;
		public System.Int64 lGuildTodayDonate;
		public System.Int64 lMemberSumDonate;
		public System.Int32 iGold;
		public System.Int64 lMyDonate;
		public System.Byte byDonateTryCnt;
		public System.Int32 iTotal_DonateTryCnt;
		public Rpy_Guild_Donate ()
		{
		}
	}

	public class Req_Guild_Levelup 
	{
		public System.Byte byLevelType;
		public Req_Guild_Levelup ()
		{
		}
	}

	public class Rpy_Guild_Levelup 
	{
		public System.Byte byRet;
		public System.Int64 lMyDonate;
		public SMyGuild sMyGuild;
		public Rpy_Guild_Levelup ()
		{
		}
	}

	public class Req_Guild_Log 
	{
		public System.Int32 iPageCurCnt;
		public Req_Guild_Log ()
		{
		}
	}

	public class Rpy_Guild_Log 
	{
		public System.Byte byRet;
		public System.Int32 iPageCurCnt;
		public System.Int32 iPageMaxCnt;
		public System.Collections.Generic.List<SGuildLog> lstGuildLog;
		public Rpy_Guild_Log ()
		{
		}
	}

	public class Req_Guild_Activity_List 
	{
		public Req_Guild_Activity_List ()
		{
		}
	}

	public class Rpy_Guild_Activity_List 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SMemberActivity> lstGuildLog;
		public Rpy_Guild_Activity_List ()
		{
		}
	}

	public class Req_Billing_Check 
	{
		public System.Int32 iProductPID;
		public System.Int64 lBMEventUID;
		public Req_Billing_Check ()
		{
		}
	}

	/// <summary>
	/// szDevelopPayload has the same name and type as the field in Req_Verify_Receipt. lBMEventUID
	/// is shared the same way between Req_Billing_Check and Req_Verify_Receipt.
	/// </summary>
	public class Rpy_Billing_Check 
	{
		public System.Byte byRet;
		public System.String szDevelopPayload;
		public Rpy_Billing_Check ()
		{
		}
	}

	/// <summary>
	/// Holds the store purchase fields as strings and integers, plus the product PID and event UID
	/// also sent in Req_Billing_Check.
	/// </summary>
	public class Req_Verify_Receipt 
	{
		public System.Byte byStoreType;
		public System.Int32 iProductPID;
		public System.String szOrderID;
		public System.String szPackageName;
		public System.String szProductID;
		public System.Int64 lPurchaseTime;
		public System.Int32 iPurchaseState;
		public System.String szPurchaseToken;
		public System.String szDevelopPayload;
		public System.Int64 lBMEventUID;
		public Req_Verify_Receipt ()
		{
		}
	}

	/// <summary>
	/// The result is an Int32 iRet here, not the byte byRet used elsewhere, so result-reading code
	/// written for byte must treat this reply separately.
	/// </summary>
	public class Rpy_Verify_Receipt 
	{
		public System.Int32 iRet;
		public System.Int32 iProductPID;
		public System.Int32 iDia;
		public System.Int32 iMileage;
		public System.Int32 iOverlapped_Dia;
		public System.Byte byOpenContents;
		public System.Byte byWarResetCount;
		public System.Int64 lMonth_Cash_EndTime;
		public Rpy_Verify_Receipt ()
		{
		}
	}

	/// <summary>
	/// Both ping types have no fields; the message itself is the entire payload.
	/// </summary>
	public class Req_Ping 
	{
		public Req_Ping ()
		{
		}
	}

	public class Rpy_Ping 
	{
		public Rpy_Ping ()
		{
		}
	}

	/// <summary>
	/// A value type with a List field, so plain copies share lstEventReward, and clearing it
	/// through one copy empties it for all of them.
	/// </summary>
	public struct SEvent
	{
		public System.Int64 lUID;
		public System.String strEventTitle;
		public System.String strEventText;
		public System.Byte byEventType;
		public System.Int32 iEventSubType1;
		public System.Int32 iEventSubType2;
		public System.Byte byEventSubTypeEnum1;
		public System.Byte byEventSubTypeEnum2;
		public System.Int32 iEventStatCount;
		public System.Byte byAlarmType;
		public System.Int64 lEventStartDate;
		public System.Int64 lEventEndDate;
		public System.Int64 lEventRemainTime;
		public System.Byte byState;
		/// <summary>
		/// Null in default(SEvent); Init below calls Clear on it, so the list must be assigned
		/// first.
		/// </summary>
		public System.Collections.Generic.List<SEvent_Reward> lstEventReward;
		public System.Int32 iEventUserValue;

		/// <summary>
		/// Resets every value field to zero or empty, except byState, which it sets to 4. It
		/// empties the reward list in place rather than replacing it.
		/// </summary>
		public void Init()
		{
			lUID = 0;
			strEventTitle = string.Empty;
			strEventText = string.Empty;
			byEventType = 0;
			iEventSubType1 = 0;
			iEventSubType2 = 0;
			byEventSubTypeEnum1 = 0;
			byEventSubTypeEnum2 = 0;
			iEventStatCount = 0;
			byAlarmType = 0;
			lEventStartDate = 0;
			lEventEndDate = 0;
			// Sets 4 rather than 0, so a freshly reset event does not have state 0.
			byState = 4;
			iEventUserValue = 0;
			lEventRemainTime = 0;
			// Clear keeps the same list instance, so other SEvent copies holding this reference
			// also see it emptied. It throws NullReferenceException if the list was never
			// assigned.
			lstEventReward.Clear();
		}
	}

	public class Req_Event_List 
	{
		public Req_Event_List ()
		{
		}
	}

	public class Rpy_Event_List 
	{
		public System.Byte byRet;
		public System.Int32 iCurMonth_Char_AttendanceReward;
		/// <summary>
		/// lstEvent[i].Init() acts on a temporary copy: the element's value fields stay unchanged,
		/// yet its shared reward list is still cleared.
		/// </summary>
		public System.Collections.Generic.List<SEvent> lstEvent;
		public Rpy_Event_List ()
		{
		}
	}

	public class Req_Event_Reward 
	{
		public System.Int64 lEventUID;
		public System.Int32 iSeqNo;
		public Req_Event_Reward ()
		{
		}
	}

	/// <summary>
	/// Repeats lEventUID and iSeqNo from the request and returns the granted items.
	/// </summary>
	public class Rpy_Event_Reward 
	{
		public System.Byte byRet;
		public System.Int64 lEventUID;
		public System.Int32 iSeqNo;
		public System.Collections.Generic.List<SItem> lstItem;
		public Rpy_Event_Reward ()
		{
		}
	}

	public class Req_C2S_Sync 
	{
		public System.Byte bySyncType;
		public Req_C2S_Sync ()
		{
		}
	}

	/// <summary>
	/// Carries no result byte; it has only iAccureTime, also present in Rpy_ResetEvent.
	/// </summary>
	public class Rpy_C2S_Sync 
	{
		public System.Int32 iAccureTime;
		public Rpy_C2S_Sync ()
		{
		}
	}

	public class Req_Quest_Info 
	{
		public Req_Quest_Info ()
		{
		}
	}

	/// <summary>
	/// Carries no byRet, so a caller reads its three fields directly.
	/// </summary>
	public class Rpy_Quest_Info 
	{
		public System.Int32 iQuestPID;
		public System.Int32 iRequireCnt1;
		public System.Byte byQuestAllComplete;
		public Rpy_Quest_Info ()
		{
		}
	}

	/// <summary>
	/// The request carries one string and the reply returns one string, with no result code.
	/// </summary>
	public class Req_Check_XignCode 
	{
		public System.String strCookie;
		public Req_Check_XignCode ()
		{
		}
	}

	public class Rpy_Check_XignCode 
	{
		public System.String strSeed;
		public Rpy_Check_XignCode ()
		{
		}
	}

	public class Req_MainShop_List 
	{
		public Req_MainShop_List ()
		{
		}
	}

	public class Rpy_MainShop_List 
	{
		public System.Byte byRet;
		public System.Collections.Generic.List<SProduct> lstShop_Product;
		public Rpy_MainShop_List ()
		{
		}
	}

	public class Req_MainShop_Buy 
	{
		public System.Int32 iProduct_PID;
		public System.Int32 iPay_Value;
		public Req_MainShop_Buy ()
		{
		}
	}

	/// <summary>
	/// Returns chest counters and times, an SMarket_Value, mileage and separate item and card
	/// lists.
	/// </summary>
	public class Rpy_MainShop_Buy 
	{
		public System.Byte byRet;
		public System.Byte byNormal_Chest_Count;
		public System.Int64 lChestNormal_NextTime;
		public System.Int64 lChestCard_NextTime;
		public SMarket_Value sMarket_Value;
		public System.Int32 iMileage;
		public System.Collections.Generic.List<SItem> lstItem;
		public System.Collections.Generic.List<SCard> lstCard;
		public Rpy_MainShop_Buy ()
		{
		}
	}

	public class Req_Item_Use_Only_Exp 
	{
		public System.Int64 lTarget_Card_UID;
		/// <summary>
		/// Items are sent as SValue_UID entries, the same type the reply uses for tCardInfo.
		/// </summary>
		public System.Collections.Generic.List<SValue_UID> lstTarget_Item;
		public Req_Item_Use_Only_Exp ()
		{
		}
	}

	public class Rpy_Item_Use_Only_Exp 
	{
		public System.Byte byRet;
		public SValue_UID tCardInfo;
		public System.Collections.Generic.List<SItem> lst_UseItem;
		public Rpy_Item_Use_Only_Exp ()
		{
		}
	}

	public class Req_Item_PutOn_Auto 
	{
		public System.Int64 lCardUID;
		public System.Collections.Generic.List<System.Int32> lstCombineReceipt;
		public Req_Item_PutOn_Auto ()
		{
		}
	}

	/// <summary>
	/// list_Artifact_PID and list_Artifact_EnhancePoint are separate Int32 lists; nothing in this
	/// type keeps their lengths in step.
	/// </summary>
	public class Rpy_Item_PutOn_Auto 
	{
		public System.Byte byRet;
		public System.Int32 iNeedGold;
		public System.Int32 iGold;
		public System.Int32 iChar_PID;
		public System.Collections.Generic.List<System.Int32> list_Artifact_PID;
		public System.Collections.Generic.List<System.Int32> list_Artifact_EnhancePoint;
		public System.Collections.Generic.List<SItem> lst_UseItem;
		public Rpy_Item_PutOn_Auto ()
		{
		}
	}

	public class Req_Coupon 
	{
		public System.String strCouponNum;
		public Req_Coupon ()
		{
		}
	}

	public class Rpy_Coupon 
	{
		public System.Byte byRet;
		public Rpy_Coupon ()
		{
		}
	}

	public class Req_Raid_MyInfo 
	{
		public Req_Raid_MyInfo ()
		{
		}
	}

	/// <summary>
	/// byRaidChallengeCnt is a byte, also returned by Rpy_Raid_Start, so the two can be assigned
	/// directly.
	/// </summary>
	public class Rpy_Raid_MyInfo 
	{
		public System.Byte byRet;
		public System.Int32 iRaidPID;
		public System.Int64 lRank;
		public System.Int32 iDamage;
		public System.Byte byRaidChallengeCnt;
		public System.Int64 lReset_RemainTime;
		public System.Int32 iRaidCoin;
		public System.Collections.Generic.List<DeckSlot> lst_RecommendDeck;
		public Rpy_Raid_MyInfo ()
		{
		}
	}

	public class Req_Raid_Start 
	{
		public System.Int32 iRaidPID;
		public System.Byte byDeckType;
		public System.Collections.Generic.List<DeckSlot> lstDeckSlot;
		public Req_Raid_Start ()
		{
		}
	}

	public class Rpy_Raid_Start 
	{
		public System.Byte byRet;
		public System.Byte byRaidChallengeCnt;
		public System.Collections.Generic.List<SGuild_Buff> lst_MyGuildBattleBuff;
		public Rpy_Raid_Start ()
		{
		}
	}

	/// <summary>
	/// Sends damage as Int32, the same type as iCur_Damage and iBefore_BestDamage in the reply.
	/// </summary>
	public class Req_Raid_Finish 
	{
		public System.Int32 iRaidPID;
		public System.Int32 iDamage;
		public System.Collections.Generic.List<TInGame_CheckValue> lstCheckValue;
		public Req_Raid_Finish ()
		{
		}
	}

	/// <summary>
	/// Returns before and current values side by side for both damage (Int32) and rank (Int64), so
	/// the caller can compare each pair directly.
	/// </summary>
	public class Rpy_Raid_Finish 
	{
		public System.Byte byRet;
		public System.Int32 iBefore_BestDamage;
		public System.Int32 iCur_Damage;
		public System.Int64 lBefore_Rank;
		public System.Int64 lCur_Rank;
		public Rpy_Raid_Finish ()
		{
		}
	}
}
