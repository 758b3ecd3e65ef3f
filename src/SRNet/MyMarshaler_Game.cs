/*
 * Converts game messages for arena, ranking, decks, summon training, attendance and farm
 * characters to and from a Nettention.Proud Message. Each Write appends a type's fields one after
 * another, and each Read consumes them in exactly the same sequence. The stream is purely
 * positional: the code writes no field names or tags, so both sides must agree on order and on
 * every field's type. Nested records and lists are delegated to sibling overloads of this partial
 * class, which the compiler picks from each field's declared type. Every list is framed as a
 * scalar element count followed by its elements in order.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using SRNet;

namespace SRNet
{
	public partial class MyMarshaler : Marshaler
    {
    	/// <summary>
    	/// Appends six scalar fields and then the product list. A reader of this reply must take
    	/// byRet first and the list last, because nothing in the stream marks where one field ends
    	/// and the next begins. The list is handled by the overload that matches
    	/// lstMarket_Product's declared type.
    	/// </summary>
    	public static void Write(Message msg, Rpy_Market_Refresh value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iRefresh_Cnt);
			msg.Write(value.iNext_Refresh_Cost);
			msg.Write(value.iValue);
			msg.Write(value.byMarketType);
			msg.Write(value.iNextFreshTime);
			Write(msg, value.lstMarket_Product);
		}

		/// <summary>
		/// Rebuilds one arena match character from five consecutive fields. It returns true on
		/// every path, and the list reader below discards that result.
		/// </summary>
		public static bool Read(Message msg, out SArenaMatchChar value)
		{
			// The instance is created before any field is read, so the out-argument reads below
			// have an object to fill.
			value = new SArenaMatchChar();
			msg.Read(out value.byDeckType);
			msg.Read(out value.iChar_PID);
			msg.Read(out value.iExp);
			msg.Read(out value.byEvolution);
			msg.Read(out value.byEnhance);
			return true;
		}
		/// <summary>
		/// The order here must mirror Read above: byDeckType, iChar_PID, iExp, byEvolution,
		/// byEnhance. Swapping two writes shifts every later field on the reading side without any
		/// error being raised.
		/// </summary>
		public static void Write(Message msg, SArenaMatchChar value)
		{
			msg.Write(value.byDeckType);
			msg.Write(value.iChar_PID);
			msg.Write(value.iExp);
			msg.Write(value.byEvolution);
			msg.Write(value.byEnhance);
		}
		
		/// <summary>
		/// Reads a count written by WriteScalar, then that many characters, one at a time and in
		/// stream order. A count of zero or below skips the loop, so the result is an empty list
		/// and never null.
		/// </summary>
		public static void Read(Message msg, out List<SArenaMatchChar> value)
		{
			// A fresh list replaces whatever the caller's variable held.
			value = new List<SArenaMatchChar>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				SArenaMatchChar vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		/// <summary>
		/// Frames the list as its element count followed by each element. For example, three
		/// characters become the count 3 followed by 15 fields, five per character. value must be
		/// non-null because Count is read directly.
		/// </summary>
		public static void Write(Message msg, List<SArenaMatchChar> value)
		{
			Int32 count = value.Count;
			// The count uses the scalar form, and the reading side decodes it with ReadScalar.
			msg.WriteScalar(count);
			foreach(SArenaMatchChar vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

		/// <summary>
		/// Fourteen fields are followed by the nested match character list. A user's encoded size
		/// therefore varies with that list, and a reader cannot skip a user without decoding all of
		/// it. Returns true on every path.
		/// </summary>
		public static bool Read(Message msg, out SArenaMatchUser value)
		{
			value = new SArenaMatchUser();
			msg.Read(out value.bySlotNum);
			msg.Read(out value.lUser_UID);
			msg.Read(out value.strName);
			msg.Read(out value.iExp);
			msg.Read(out value.lRank);
			msg.Read(out value.byArenaTear);
			msg.Read(out value.lArenaPoint);
			msg.Read(out value.iWinCnt);
			msg.Read(out value.iLoseCnt);
			msg.Read(out value.iStraight_Win_Cnt);
			msg.Read(out value.iBattle_Power);
			msg.Read(out value.iCharIconPID);
			msg.Read(out value.iFrameIconPID);
			msg.Read(out value.iAddPossible_ArenaPoint);
			// The nested list consumes its own count and entries before control returns here.
			MyMarshaler.Read(msg, out value.lstMatchChar);
			return true;
		}
		/// <summary>
		/// Must stay in step with Read above field for field, including the nested list last.
		/// </summary>
		public static void Write(Message msg, SArenaMatchUser value)
		{
			msg.Write(value.bySlotNum);
			msg.Write(value.lUser_UID);
			msg.Write(value.strName);
			msg.Write(value.iExp);
			msg.Write(value.lRank);
			msg.Write(value.byArenaTear);
			msg.Write(value.lArenaPoint);
			msg.Write(value.iWinCnt);
			msg.Write(value.iLoseCnt);
			msg.Write(value.iStraight_Win_Cnt);
			msg.Write(value.iBattle_Power);
			msg.Write(value.iCharIconPID);
			msg.Write(value.iFrameIconPID);
			msg.Write(value.iAddPossible_ArenaPoint);
			MyMarshaler.Write(msg, value.lstMatchChar);
		}
		
		/// <summary>
		/// Each element read consumes a whole user, inner list included, before the next user
		/// starts.
		/// </summary>
		public static void Read(Message msg, out List<SArenaMatchUser> value)
		{
			value = new List<SArenaMatchUser>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				SArenaMatchUser vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		/// <summary>
		/// Two levels of framing result. For example, 2 users whose match lists hold 3 and 1
		/// entries produce: count 2, user one's 14 fields, its count 3 and three entries, user
		/// two's 14 fields, its count 1 and one entry.
		/// </summary>
		public static void Write(Message msg, List<SArenaMatchUser> value)
		{
			Int32 count = value.Count;
			msg.WriteScalar(count);
			foreach(SArenaMatchUser vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

		/// <summary>
		/// This request has no payload. Read only allocates an instance and consumes nothing, and
		/// Write appends nothing, so no bytes in the stream belong to it.
		/// </summary>
		public static void Read(Message msg, out Req_Arena_MatchUserList value)
		{
			value = new Req_Arena_MatchUserList();
		}
		public static void Write(Message msg, Req_Arena_MatchUserList value)
		{
		}

		/// <summary>
		/// Reads the result code, then the user list. Both are always written, so the list's count
		/// is present whatever byRet holds.
		/// </summary>
		public static void Read(Message msg, out Rpy_Arena_MatchUserList value)
		{
			value = new Rpy_Arena_MatchUserList();
			msg.Read(out value.byRet);
			MyMarshaler.Read(msg, out value.lstMatchUser);
		}
		public static void Write(Message msg, Rpy_Arena_MatchUserList value)
		{
			msg.Write(value.byRet);
			MyMarshaler.Write(msg, value.lstMatchUser);
		}

		/// <summary>
		/// Another request with no payload: nothing is read or written.
		/// </summary>
		public static void Read(Message msg, out Req_Arena_MatchUserList_Redis value)
		{
			value = new Req_Arena_MatchUserList_Redis();
		}
		public static void Write(Message msg, Req_Arena_MatchUserList_Redis value)
		{
		}

		/// <summary>
		/// Same layout as Rpy_Arena_MatchUserList, a result code then a list. Here lstMatchRank is
		/// marshaled by the overload for its own declared type.
		/// </summary>
		public static void Read(Message msg, out Rpy_Arena_MatchUserList_Redis value)
		{
			value = new Rpy_Arena_MatchUserList_Redis();
			msg.Read(out value.byRet);
			MyMarshaler.Read(msg, out value.lstMatchRank);
		}
		public static void Write(Message msg, Rpy_Arena_MatchUserList_Redis value)
		{
			msg.Write(value.byRet);
			MyMarshaler.Write(msg, value.lstMatchRank);
		}

		/// <summary>
		/// The opponent id and deck type precede the deck slot list. Write below emits the same
		/// three values in the same order.
		/// </summary>
		public static void Read(Message msg, out Req_Arena_Start value)
		{
			value = new Req_Arena_Start();
			msg.Read(out value.lMatchUser_UID);
			msg.Read(out value.byDeckType);
			MyMarshaler.Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Req_Arena_Start value)
		{
			msg.Write(value.lMatchUser_UID);
			msg.Write(value.byDeckType);
			MyMarshaler.Write(msg, value.lstDeckSlot);
		}

		/// <summary>
		/// Six parts in a fixed order: result, three opponent lists, own deck type, own deck slots
		/// and own buff list. Each list carries its own count, so an empty opponent list still
		/// occupies its count and the later fields stay aligned.
		/// </summary>
		public static void Read(Message msg, out Rpy_Arena_Start value)
		{
			value = new Rpy_Arena_Start();
			msg.Read(out value.byRet);
			MyMarshaler.Read(msg, out value.lstMatchUser_CardList);
			MyMarshaler.Read(msg, out value.lstMatchUser_lstSpell);
			MyMarshaler.Read(msg, out value.lstMatchUser_GuildBattleBuff);
			msg.Read(out value.byDeckType);
			MyMarshaler.Read(msg, out value.lstDeckSlot);
			MyMarshaler.Read(msg, out value.lst_MyGuildBattleBuff);
		}
		/// <summary>
		/// Mirrors Read above. Inserting a field anywhere must be done at the same position in both
		/// methods.
		/// </summary>
		public static void Write(Message msg, Rpy_Arena_Start value)
		{
			msg.Write(value.byRet);
			MyMarshaler.Write(msg, value.lstMatchUser_CardList);
			MyMarshaler.Write(msg, value.lstMatchUser_lstSpell);
			MyMarshaler.Write(msg, value.lstMatchUser_GuildBattleBuff);
			msg.Write(value.byDeckType);
			MyMarshaler.Write(msg, value.lstDeckSlot);
			MyMarshaler.Write(msg, value.lst_MyGuildBattleBuff);
		}

		/// <summary>
		/// Reads the game result, the opponent id, then the check-value list, in the order Write
		/// uses.
		/// </summary>
		public static void Read(Message msg, out Req_Arena_Finish value)
		{
			value = new Req_Arena_Finish();
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.lMatchUser_UID);
			MyMarshaler.Read(msg, out value.lstCheckValue);
		}
		public static void Write(Message msg, Req_Arena_Finish value)
		{
			msg.Write(value.byGamemodeResult);
			msg.Write(value.lMatchUser_UID);
			MyMarshaler.Write(msg, value.lstCheckValue);
		}

		/// <summary>
		/// Six scalar fields, then the win reward list, which is decoded by the overload for
		/// lstWinReward's declared type.
		/// </summary>
		public static void Read(Message msg, out Rpy_Arena_Finish value)
		{
			value = new Rpy_Arena_Finish();
			msg.Read(out value.byRet);
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.byArenaCnt);
			msg.Read(out value.lArenaNextTime);
			msg.Read(out value.lArenaPoint);
			msg.Read(out value.iArenaAddPoint);
			MyMarshaler.Read(msg, out value.lstWinReward);
		}
		public static void Write(Message msg, Rpy_Arena_Finish value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byGamemodeResult);
			msg.Write(value.byArenaCnt);
			msg.Write(value.lArenaNextTime);
			msg.Write(value.lArenaPoint);
			msg.Write(value.iArenaAddPoint);
			MyMarshaler.Write(msg, value.lstWinReward);
		}

		/// <summary>
		/// A request with no payload.
		/// </summary>
		public static void Read(Message msg, out Req_Arena_My_Info value)
		{
			value = new Req_Arena_My_Info();
		}
		public static void Write(Message msg, Req_Arena_My_Info value)
		{
		}

		/// <summary>
		/// Sixteen scalar fields, then the defence deck list. Each field is read by the
		/// Message.Read overload that matches its declared type, so changing any field's type
		/// changes its width in the stream and must be done on both sides together.
		/// </summary>
		public static void Read(Message msg, out Rpy_Arena_My_Info value)
		{
			value = new Rpy_Arena_My_Info();
			msg.Read(out value.byRet);
			msg.Read(out value.iArenaCoin);
			msg.Read(out value.lRank);
			msg.Read(out value.iBattle_Power);
			msg.Read(out value.byArenaCnt);
			msg.Read(out value.lArenaNextTime);
			msg.Read(out value.fRankPer);
			msg.Read(out value.byArenaTear);
			msg.Read(out value.iArenaPoint);
			msg.Read(out value.iBestPoint);
			msg.Read(out value.lBestRank);
			msg.Read(out value.iWin_Cnt);
			msg.Read(out value.iLose_Cnt);
			msg.Read(out value.iStraight_Cnt);
			msg.Read(out value.iFirstDia_Display);
			msg.Read(out value.iFirstArenaCoin_Display);
			MyMarshaler.Read(msg, out value.lstArenaDefenceDeck);
		}
		/// <summary>
		/// Same sixteen fields and list as Read above, in the same order.
		/// </summary>
		public static void Write(Message msg, Rpy_Arena_My_Info value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iArenaCoin);
			msg.Write(value.lRank);
			msg.Write(value.iBattle_Power);
			msg.Write(value.byArenaCnt);
			msg.Write(value.lArenaNextTime);
			msg.Write(value.fRankPer);
			msg.Write(value.byArenaTear);
			msg.Write(value.iArenaPoint);
			msg.Write(value.iBestPoint);
			msg.Write(value.lBestRank);
			msg.Write(value.iWin_Cnt);
			msg.Write(value.iLose_Cnt);
			msg.Write(value.iStraight_Cnt);
			msg.Write(value.iFirstDia_Display);
			msg.Write(value.iFirstArenaCoin_Display);
			MyMarshaler.Write(msg, value.lstArenaDefenceDeck);
		}

		/// <summary>
		/// A two-field rank entry, lUserNo then lRank. Returns true on every path.
		/// </summary>
		public static bool Read(Message msg, out TArena_RedisRank value)
		{
			value = new TArena_RedisRank();
			msg.Read(out value.lUserNo);
			msg.Read(out value.lRank);
			return true;
		}
		public static void Write(Message msg, TArena_RedisRank value)
		{
			msg.Write(value.lUserNo);
			msg.Write(value.lRank);
		}
		
		/// <summary>
		/// Same count-then-elements framing as the other list readers; a count of zero or less
		/// gives an empty list.
		/// </summary>
		public static void Read(Message msg, out List<TArena_RedisRank> value)
		{
			value = new List<TArena_RedisRank>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				TArena_RedisRank vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		/// <summary>
		/// For example, 10 entries become the count 10 followed by 20 fields, alternating lUserNo
		/// and lRank.
		/// </summary>
		public static void Write(Message msg, List<TArena_RedisRank> value)
		{
			Int32 count = value.Count;
			msg.WriteScalar(count);
			foreach(TArena_RedisRank vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

		/// <summary>
		/// A request with no payload.
		/// </summary>
		public static void Read(Message msg, out Req_Arena_My_Info_Redis value)
		{
			value = new Req_Arena_My_Info_Redis();
		}
		public static void Write(Message msg, Req_Arena_My_Info_Redis value)
		{
		}

		/// <summary>
		/// There is no result code here: the stream starts directly with the nested rank record,
		/// then fRankPer and byArenaTear.
		/// </summary>
		public static void Read(Message msg, out Rpy_Arena_My_Info_Redis value)
		{
			value = new Rpy_Arena_My_Info_Redis();
			MyMarshaler.Read(msg, out value.tArena_Redis_Rank);
			msg.Read(out value.fRankPer);
			msg.Read(out value.byArenaTear);
		}
		public static void Write(Message msg, Rpy_Arena_My_Info_Redis value)
		{
			MyMarshaler.Write(msg, value.tArena_Redis_Rank);
			msg.Write(value.fRankPer);
			msg.Write(value.byArenaTear);
		}

		/// <summary>
		/// The only payload is the rank category. Rpy_Rank_List carries a byRankType as well, after
		/// its result code.
		/// </summary>
		public static void Read(Message msg, out Req_Rank_List value)
		{
			value = new Req_Rank_List();
			msg.Read(out value.byRankType);
		}
		public static void Write(Message msg, Req_Rank_List value)
		{
			msg.Write(value.byRankType);
		}

		/// <summary>
		/// Nine fields, then the match character list, so every ranking entry embeds its own
		/// characters. Returns true on every path.
		/// </summary>
		public static bool Read(Message msg, out SRank value)
		{
			value = new SRank();
			msg.Read(out value.nUID);
			msg.Read(out value.nUserNo);
			msg.Read(out value.strName);
			msg.Read(out value.iLevel);
			msg.Read(out value.iRank);
			msg.Read(out value.iBattlePower);
			msg.Read(out value.iCharIcon_PID);
			msg.Read(out value.iFrameIcon_PID);
			msg.Read(out value.iCommonValue);
			MyMarshaler.Read(msg, out value.lstMatchChar);
			return true;
		}
		public static void Write(Message msg, SRank value)
		{
			msg.Write(value.nUID);
			msg.Write(value.nUserNo);
			msg.Write(value.strName);
			msg.Write(value.iLevel);
			msg.Write(value.iRank);
			msg.Write(value.iBattlePower);
			msg.Write(value.iCharIcon_PID);
			msg.Write(value.iFrameIcon_PID);
			msg.Write(value.iCommonValue);
			MyMarshaler.Write(msg, value.lstMatchChar);
		}
		
		/// <summary>
		/// Each element read consumes one entry's nine fields plus its inner list.
		/// </summary>
		public static void Read(Message msg, out List<SRank> value)
		{
			value = new List<SRank>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				SRank vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		/// <summary>
		/// A list of 100 entries writes the count 100, then, for each entry, nine fields, its inner
		/// count and its characters.
		/// </summary>
		public static void Write(Message msg, List<SRank> value)
		{
			Int32 count = value.Count;
			msg.WriteScalar(count);
			foreach(SRank vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

		/// <summary>
		/// Result code, category, then RankList, in the same order Write uses.
		/// </summary>
		public static void Read(Message msg, out Rpy_Rank_List value)
		{
			value = new Rpy_Rank_List();
			msg.Read(out value.byRet);
			msg.Read(out value.byRankType);
			MyMarshaler.Read(msg, out value.RankList);
		}
		public static void Write(Message msg, Rpy_Rank_List value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byRankType);
			MyMarshaler.Write(msg, value.RankList);
		}

		/// <summary>
		/// Deck type, then the slot list. Rpy_Deck_Set below places byRet in front of the same
		/// pair.
		/// </summary>
		public static void Read(Message msg, out Req_Deck_Set value)
		{
			value = new Req_Deck_Set();
			msg.Read(out value.byDeckType);
			MyMarshaler.Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Req_Deck_Set value)
		{
			msg.Write(value.byDeckType);
			MyMarshaler.Write(msg, value.lstDeckSlot);
		}

		/// <summary>
		/// Result code first, then the same deck type and slot list as the request.
		/// </summary>
		public static void Read(Message msg, out Rpy_Deck_Set value)
		{
			value = new Rpy_Deck_Set();
			msg.Read(out value.byRet);
			msg.Read(out value.byDeckType);
			MyMarshaler.Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Rpy_Deck_Set value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byDeckType);
			MyMarshaler.Write(msg, value.lstDeckSlot);
		}

		/// <summary>
		/// A card id with HP and energy. Returns true on every path.
		/// </summary>
		public static bool Read(Message msg, out SChar_State value)
		{
			value = new SChar_State();
			msg.Read(out value.lCard_UID);
			msg.Read(out value.iHP);
			msg.Read(out value.iEnergy);
			return true;
		}
		public static void Write(Message msg, SChar_State value)
		{
			msg.Write(value.lCard_UID);
			msg.Write(value.iHP);
			msg.Write(value.iEnergy);
		}
		
		/// <summary>
		/// Standard list framing: a scalar count, then that many three-field states.
		/// </summary>
		public static void Read(Message msg, out List<SChar_State> value)
		{
			value = new List<SChar_State>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				SChar_State vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		public static void Write(Message msg, List<SChar_State> value)
		{
			Int32 count = value.Count;
			msg.WriteScalar(count);
			foreach(SChar_State vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

		/// <summary>
		/// Like SChar_State without the card id. The two records are not interchangeable in a
		/// stream, because reading one as the other shifts every later field.
		/// </summary>
		public static bool Read(Message msg, out SMatchChar_State value)
		{
			value = new SMatchChar_State();
			msg.Read(out value.iHP);
			msg.Read(out value.iEnergy);
			return true;
		}
		public static void Write(Message msg, SMatchChar_State value)
		{
			msg.Write(value.iHP);
			msg.Write(value.iEnergy);
		}
		
		/// <summary>
		/// Same count-then-elements framing; each element is two fields.
		/// </summary>
		public static void Read(Message msg, out List<SMatchChar_State> value)
		{
			value = new List<SMatchChar_State>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				SMatchChar_State vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		/// <summary>
		/// For example, 4 states become the count 4 followed by 8 fields, HP and energy
		/// alternating.
		/// </summary>
		public static void Write(Message msg, List<SMatchChar_State> value)
		{
			Int32 count = value.Count;
			msg.WriteScalar(count);
			foreach(SMatchChar_State vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

		/// <summary>
		/// A request with no payload.
		/// </summary>
		public static void Read(Message msg, out Req_SummonTraining_Info value)
		{
			value = new Req_SummonTraining_Info();
		}
		public static void Write(Message msg, Req_SummonTraining_Info value)
		{
		}

		/// <summary>
		/// Five scalar fields, then a nested buff record and a card list, each marshaled by the
		/// overload that matches its declared type.
		/// </summary>
		public static void Read(Message msg, out Rpy_SummonTraining_Info value)
		{
			value = new Rpy_SummonTraining_Info();
			msg.Read(out value.byRet);
			msg.Read(out value.byMatch_Step);
			msg.Read(out value.byResetCnt);
			msg.Read(out value.iSummonTrainingCoin);
			msg.Read(out value.iUsedCost);
			MyMarshaler.Read(msg, out value.tGuild_SummonTrainingBuff);
			MyMarshaler.Read(msg, out value.lst_AvailableCardPID);
		}
		public static void Write(Message msg, Rpy_SummonTraining_Info value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byMatch_Step);
			msg.Write(value.byResetCnt);
			msg.Write(value.iSummonTrainingCoin);
			msg.Write(value.iUsedCost);
			MyMarshaler.Write(msg, value.tGuild_SummonTrainingBuff);
			MyMarshaler.Write(msg, value.lst_AvailableCardPID);
		}

		/// <summary>
		/// This Read returns void, unlike the bool readers above, and the list reader below uses no
		/// result either way. byEnhance precedes byEvolution here, the reverse of SArenaMatchChar
		/// and SFarmChar, so field lists copied between these records must keep each type's own
		/// order. The two artifact lists follow the scalars, each with its own count.
		/// </summary>
		public static void Read(Message msg, out SSummonTrainingMatchInfo value)
		{
			value = new SSummonTrainingMatchInfo();
			msg.Read(out value.byStep);
			msg.Read(out value.iPID);
			msg.Read(out value.iExp);
			msg.Read(out value.byEnhance);
			msg.Read(out value.byEvolution);
			MyMarshaler.Read(msg, out value.lst_Artifact_Enhance);
			MyMarshaler.Read(msg, out value.lst_ArtifactPuton_Cnt);
		}
		/// <summary>
		/// Write order must match Read above, including the enhance-before-evolution order.
		/// </summary>
		public static void Write(Message msg, SSummonTrainingMatchInfo value)
		{
			msg.Write(value.byStep);
			msg.Write(value.iPID);
			msg.Write(value.iExp);
			msg.Write(value.byEnhance);
			msg.Write(value.byEvolution);
			MyMarshaler.Write(msg, value.lst_Artifact_Enhance);
			MyMarshaler.Write(msg, value.lst_ArtifactPuton_Cnt);
		}
		
		/// <summary>
		/// Each element consumes five scalars and two counted artifact lists.
		/// </summary>
		public static void Read(Message msg, out List<SSummonTrainingMatchInfo> value)
		{
			value = new List<SSummonTrainingMatchInfo>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				SSummonTrainingMatchInfo vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		/// <summary>
		/// Nested framing: the outer count, then, per entry, five fields and two inner counted
		/// lists.
		/// </summary>
		public static void Write(Message msg, List<SSummonTrainingMatchInfo> value)
		{
			Int32 count = value.Count;
			msg.WriteScalar(count);
			foreach(SSummonTrainingMatchInfo vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

		/// <summary>
		/// A request with no payload.
		/// </summary>
		public static void Read(Message msg, out Req_SummonTraining_MatchUser value)
		{
			value = new Req_SummonTraining_MatchUser();
		}
		public static void Write(Message msg, Req_SummonTraining_MatchUser value)
		{
		}

		/// <summary>
		/// Result code, then the match info record via the overload for sMatchInfo's declared type.
		/// </summary>
		public static void Read(Message msg, out Rpy_SummonTraining_MatchUser value)
		{
			value = new Rpy_SummonTraining_MatchUser();
			msg.Read(out value.byRet);
			MyMarshaler.Read(msg, out value.sMatchInfo);
		}
		public static void Write(Message msg, Rpy_SummonTraining_MatchUser value)
		{
			msg.Write(value.byRet);
			MyMarshaler.Write(msg, value.sMatchInfo);
		}

		/// <summary>
		/// Same layout as Req_Deck_Set: deck type, then slots.
		/// </summary>
		public static void Read(Message msg, out Req_SummonTraining_Start value)
		{
			value = new Req_SummonTraining_Start();
			msg.Read(out value.byDeckType);
			MyMarshaler.Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Req_SummonTraining_Start value)
		{
			msg.Write(value.byDeckType);
			MyMarshaler.Write(msg, value.lstDeckSlot);
		}

		/// <summary>
		/// Result, deck type, slots, then own buff list. This is the tail of Rpy_Arena_Start
		/// without the leading opponent lists.
		/// </summary>
		public static void Read(Message msg, out Rpy_SummonTraining_Start value)
		{
			value = new Rpy_SummonTraining_Start();
			msg.Read(out value.byRet);
			msg.Read(out value.byDeckType);
			MyMarshaler.Read(msg, out value.lstDeckSlot);
			MyMarshaler.Read(msg, out value.lst_MyGuildBattleBuff);
		}
		public static void Write(Message msg, Rpy_SummonTraining_Start value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byDeckType);
			MyMarshaler.Write(msg, value.lstDeckSlot);
			MyMarshaler.Write(msg, value.lst_MyGuildBattleBuff);
		}

		/// <summary>
		/// The single payload field is the card id.
		/// </summary>
		public static void Read(Message msg, out Req_SummonTraining_Card_Summon value)
		{
			value = new Req_SummonTraining_Card_Summon();
			msg.Read(out value.iCardPID);
		}
		public static void Write(Message msg, Req_SummonTraining_Card_Summon value)
		{
			msg.Write(value.iCardPID);
		}

		/// <summary>
		/// Result code, used summon cost, then the card id, in the same order Write uses.
		/// </summary>
		public static void Read(Message msg, out Rpy_SummonTraining_Card_Summon value)
		{
			value = new Rpy_SummonTraining_Card_Summon();
			msg.Read(out value.byRet);
			msg.Read(out value.iUsed_SumCost);
			msg.Read(out value.iCardPID);
		}
		public static void Write(Message msg, Rpy_SummonTraining_Card_Summon value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iUsed_SumCost);
			msg.Write(value.iCardPID);
		}

		/// <summary>
		/// Like Req_Arena_Finish without the opponent id: the game result, then the check values.
		/// </summary>
		public static void Read(Message msg, out Req_SummonTraining_Finish value)
		{
			value = new Req_SummonTraining_Finish();
			msg.Read(out value.byGamemodeResult);
			MyMarshaler.Read(msg, out value.lstCheckValue);
		}
		public static void Write(Message msg, Req_SummonTraining_Finish value)
		{
			msg.Write(value.byGamemodeResult);
			MyMarshaler.Write(msg, value.lstCheckValue);
		}

		/// <summary>
		/// Three scalar fields and no list.
		/// </summary>
		public static void Read(Message msg, out Rpy_SummonTraining_Finish value)
		{
			value = new Rpy_SummonTraining_Finish();
			msg.Read(out value.byRet);
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.byMatch_Step);
		}
		public static void Write(Message msg, Rpy_SummonTraining_Finish value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byGamemodeResult);
			msg.Write(value.byMatch_Step);
		}

		/// <summary>
		/// A request with no payload.
		/// </summary>
		public static void Read(Message msg, out Req_SummonTraining_Reward value)
		{
			value = new Req_SummonTraining_Reward();
		}
		public static void Write(Message msg, Req_SummonTraining_Reward value)
		{
		}

		/// <summary>
		/// Four scalar fields, then the card and item reward lists, each framed by its own count.
		/// </summary>
		public static void Read(Message msg, out Rpy_SummonTraining_Reward value)
		{
			value = new Rpy_SummonTraining_Reward();
			msg.Read(out value.byRet);
			msg.Read(out value.byMatch_Step);
			msg.Read(out value.iGold);
			msg.Read(out value.iSummonTrainingCoin);
			MyMarshaler.Read(msg, out value.lst_RewardCard);
			MyMarshaler.Read(msg, out value.lst_RewardItem);
		}
		public static void Write(Message msg, Rpy_SummonTraining_Reward value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byMatch_Step);
			msg.Write(value.iGold);
			msg.Write(value.iSummonTrainingCoin);
			MyMarshaler.Write(msg, value.lst_RewardCard);
			MyMarshaler.Write(msg, value.lst_RewardItem);
		}

		/// <summary>
		/// A request with no payload.
		/// </summary>
		public static void Read(Message msg, out Req_SummonTraining_Reset value)
		{
			value = new Req_SummonTraining_Reset();
		}
		public static void Write(Message msg, Req_SummonTraining_Reset value)
		{
		}

		/// <summary>
		/// Result code, then byResetCnt.
		/// </summary>
		public static void Read(Message msg, out Rpy_SummonTraining_Reset value)
		{
			value = new Rpy_SummonTraining_Reset();
			msg.Read(out value.byRet);
			msg.Read(out value.byResetCnt);
		}
		public static void Write(Message msg, Rpy_SummonTraining_Reset value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byResetCnt);
		}

		/// <summary>
		/// A request with no payload.
		/// </summary>
		public static void Read(Message msg, out Req_Attendance_RewardList value)
		{
			value = new Req_Attendance_RewardList();
		}
		public static void Write(Message msg, Req_Attendance_RewardList value)
		{
		}

		/// <summary>
		/// A type nested in Info with three fields: object type, id and quantity. Read returns
		/// void.
		/// </summary>
		public static void Read(Message msg, out Info.SReward value)
		{
			value = new Info.SReward();
			msg.Read(out value.byObjectType);
			msg.Read(out value.iPID);
			msg.Read(out value.iQty);
		}
		public static void Write(Message msg, Info.SReward value)
		{
			msg.Write(value.byObjectType);
			msg.Write(value.iPID);
			msg.Write(value.iQty);
		}
		
		/// <summary>
		/// Reads the count, then three-field reward entries.
		/// </summary>
		public static void Read(Message msg, out List<Info.SReward> value)
		{
			value = new List<Info.SReward>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				Info.SReward vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		/// <summary>
		/// For example, 2 rewards become the count 2 followed by 6 fields.
		/// </summary>
		public static void Write(Message msg, List<Info.SReward> value)
		{
			Int32 count = value.Count;
			msg.WriteScalar(count);
			foreach(Info.SReward vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

		/// <summary>
		/// Five fields. The type, id and quantity head matches Info.SReward, followed by byVIP and
		/// byRate, so this record is two fields longer and cannot be read as an SReward.
		/// </summary>
		public static void Read(Message msg, out SAttendance_RewardList value)
		{
			value = new SAttendance_RewardList();
			msg.Read(out value.byObject_type);
			msg.Read(out value.iPid);
			msg.Read(out value.iQty);
			msg.Read(out value.byVIP);
			msg.Read(out value.byRate);
		}
		public static void Write(Message msg, SAttendance_RewardList value)
		{
			msg.Write(value.byObject_type);
			msg.Write(value.iPid);
			msg.Write(value.iQty);
			msg.Write(value.byVIP);
			msg.Write(value.byRate);
		}
		
		/// <summary>
		/// Same list framing: a count, then five-field entries.
		/// </summary>
		public static void Read(Message msg, out List<SAttendance_RewardList> value)
		{
			value = new List<SAttendance_RewardList>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				SAttendance_RewardList vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		public static void Write(Message msg, List<SAttendance_RewardList> value)
		{
			Int32 count = value.Count;
			msg.WriteScalar(count);
			foreach(SAttendance_RewardList vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

		/// <summary>
		/// Result code, received-reward count, then the reward list.
		/// </summary>
		public static void Read(Message msg, out Rpy_Attendance_RewardList value)
		{
			value = new Rpy_Attendance_RewardList();
			msg.Read(out value.byRet);
			msg.Read(out value.byRecv_AttendReward_Count);
			MyMarshaler.Read(msg, out value.lstRewardList);
		}
		public static void Write(Message msg, Rpy_Attendance_RewardList value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byRecv_AttendReward_Count);
			MyMarshaler.Write(msg, value.lstRewardList);
		}

		/// <summary>
		/// A request with no payload.
		/// </summary>
		public static void Read(Message msg, out Req_Attendance_Reward_Item value)
		{
			value = new Req_Attendance_Reward_Item();
		}
		public static void Write(Message msg, Req_Attendance_Reward_Item value)
		{
		}

		/// <summary>
		/// Three scalar fields, then sCard and sItem, each through the overload for its declared
		/// type. Both are always written, so a reader must consume both whatever byObjectType
		/// holds.
		/// </summary>
		public static void Read(Message msg, out Rpy_Attendance_Reward_Item value)
		{
			value = new Rpy_Attendance_Reward_Item();
			msg.Read(out value.byRet);
			msg.Read(out value.byObjectType);
			msg.Read(out value.byReceive_VIP_Attend);
			MyMarshaler.Read(msg, out value.sCard);
			MyMarshaler.Read(msg, out value.sItem);
		}
		public static void Write(Message msg, Rpy_Attendance_Reward_Item value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byObjectType);
			msg.Write(value.byReceive_VIP_Attend);
			MyMarshaler.Write(msg, value.sCard);
			MyMarshaler.Write(msg, value.sItem);
		}

		/// <summary>
		/// Four scalar fields, then the nested state record read by the overload for
		/// sMatchChar_State's declared type. Returns true on every path.
		/// </summary>
		public static bool Read(Message msg, out SFarmChar value)
		{
			value = new SFarmChar();
			msg.Read(out value.iChar_PID);
			msg.Read(out value.iExp);
			msg.Read(out value.byEvolution);
			msg.Read(out value.byEnhance);
			MyMarshaler.Read(msg, out value.sMatchChar_State);
			return true;
		}
		public static void Write(Message msg, SFarmChar value)
		{
			msg.Write(value.iChar_PID);
			msg.Write(value.iExp);
			msg.Write(value.byEvolution);
			msg.Write(value.byEnhance);
			MyMarshaler.Write(msg, value.sMatchChar_State);
		}
		
		/// <summary>
		/// Each element consumes four fields plus its nested state record.
		/// </summary>
		public static void Read(Message msg, out List<SFarmChar> value)
		{
			value = new List<SFarmChar>();
			Int32 count = 0;
			msg.ReadScalar(ref count);
			for(int i = 0;i < count;i++)
			{
				SFarmChar vl;
				MyMarshaler.Read(msg, out vl);
				value.Add(vl);
			}
		}
		/// <summary>
		/// Same count-then-elements framing as every other list writer here; value must be non-null
		/// because Count is read directly.
		/// </summary>
		public static void Write(Message msg, List<SFarmChar> value)
		{
			Int32 count = value.Count;
			msg.WriteScalar(count);
			foreach(SFarmChar vl in value)
			{
				MyMarshaler.Write(msg, vl);
			}
		}

    }
}
