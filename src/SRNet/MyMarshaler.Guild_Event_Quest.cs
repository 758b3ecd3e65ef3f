/*
 * Converts guild, billing, event and quest message types to and from a Nettention.Proud Message.
 * Each type has a static Read overload and a static Write overload, and C# overload resolution on
 * the value's type picks which one runs. Each Read builds a fresh value and pulls fields in
 * exactly the order the matching Write pushes them, so the pair forms a contract: adding, removing
 * or reordering a field on one side only shifts every later field in the stream. Lists are framed
 * as a count sent with WriteScalar followed by that many elements, each handled by the element
 * type's own overload. Messages nest: a reply can embed an SMyGuild, which embeds an SGuild, which
 * ends with its buff list, so one call walks that whole tree depth-first.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

namespace SRNet
{
    public partial class MyMarshaler : Marshaler
    {
        //Guild

        static public void Read(Message msg, out SGuild value)
        {
            // Reads an SGuild as a flat run of numeric and string fields followed by the guild's
            // buff list. The stream has no field names or tags, so this order must mirror the
            // SGuild Write below field for field.
            value = new SGuild();
            msg.Read(out value.lGuildNo);
            msg.Read(out value.strGuildName);
            msg.Read(out value.byJoinType);
            msg.Read(out value.byJoinLimit_Level);
            msg.Read(out value.strGuildNotice);
            msg.Read(out value.iMaster_PID_CharIcon);
            msg.Read(out value.iMaster_PID_FrameIcon);
            msg.Read(out value.byLobby_Level);
            msg.Read(out value.byCurMemberCnt);
            msg.Read(out value.strGuildMasterName);
            msg.Read(out value.lRank);
            // The buff list comes last and is read through the overload matched to lst_GuildBuff's
            // type. Any record that embeds an SGuild therefore continues only after this list's
            // count and elements have been consumed.
            Read(msg, out value.lst_GuildBuff);
        }
        /// <summary>
        /// Emits the same fields as the SGuild Read above in the same order. A change to either
        /// method has to be made to both, or the reader drifts onto the wrong bytes from the first
        /// changed field onward.
        /// </summary>
        static public void Write(Message msg, SGuild value)
        {
            msg.Write(value.lGuildNo);
            msg.Write(value.strGuildName);
            msg.Write(value.byJoinType);
            msg.Write(value.byJoinLimit_Level);
            msg.Write(value.strGuildNotice);
            msg.Write(value.iMaster_PID_CharIcon);
            msg.Write(value.iMaster_PID_FrameIcon);
            msg.Write(value.byLobby_Level);
            msg.Write(value.byCurMemberCnt);
            msg.Write(value.strGuildMasterName);
            msg.Write(value.lRank);
            Write(msg, value.lst_GuildBuff);
        }
        static public void Read(Message msg, out List<SGuild> value)
        {
            // Starts from a new empty list, so a received count of zero, or any value below one,
            // leaves an empty list rather than null.
            value = new List<SGuild>();
            int Cnt = 0;
            // The matching Write sends the count before the elements. For example, a stream
            // holding count 2 leads to two calls of the SGuild Read, each consuming a whole guild,
            // buff list included, before the next begins.
            msg.ReadScalar(ref Cnt);
            for (int i = 0; i < Cnt; i++)
            {
                SGuild tblTemp;
                Read(msg, out tblTemp);
                value.Add(tblTemp);
            }
        }
        static public void Write(Message msg, List<SGuild> value)
        {
            // The count comes from value.Count, which throws NullReferenceException on a null
            // list, so callers must pass an empty list when there are no guilds.
            int Cnt = value.Count;
            msg.WriteScalar(Cnt);
            // Elements are written in list order, so the reader rebuilds the list in that same
            // order.
            foreach (var tblTemp in value)
                Write(msg, tblTemp);

        }
        static public void Read(Message msg, out SMyGuild value)
        {
            // An SMyGuild is a full SGuild followed by the player's own guild figures. The SGuild
            // part, ending in its buff list, must be consumed first, or every later field here
            // would be read from the wrong position.
            value = new SMyGuild();
            Read(msg, out value.sGuild);
            msg.Read(out value.lGuildDonate);
            msg.Read(out value.lGuildDonate_Today);
            msg.Read(out value.bySkillRoom_Level);
            msg.Read(out value.byShop_Level);
            msg.Read(out value.byMemberType);
            msg.Read(out value.lJoin_Time);
            msg.Read(out value.lQuit_Time);
            msg.Read(out value.byDonate_TryCnt);
            msg.Read(out value.lSum_MyDonate);
            msg.Read(out value.iBuffSkillPoint);
            msg.Read(out value.iBuffSkillPoint_Used);

        }
        static public void Write(Message msg, SMyGuild value)
        {
            // Writes the embedded SGuild first to match the read order above, then the
            // twelve-field tail from lGuildDonate to iBuffSkillPoint_Used.
            Write(msg, value.sGuild);
            msg.Write(value.lGuildDonate);
            msg.Write(value.lGuildDonate_Today);
            msg.Write(value.bySkillRoom_Level);
            msg.Write(value.byShop_Level);
            msg.Write(value.byMemberType);
            msg.Write(value.lJoin_Time);
            msg.Write(value.lQuit_Time);
            msg.Write(value.byDonate_TryCnt);
            msg.Write(value.lSum_MyDonate);
            msg.Write(value.iBuffSkillPoint);
            msg.Write(value.iBuffSkillPoint_Used);
        }
        static public void Read(Message msg, out List<SMyGuild> value)
        {
            // Same counted-list framing as the SGuild list: a WriteScalar count, then each
            // SMyGuild in full, with each one carrying its nested SGuild.
            value = new List<SMyGuild>();
            int Cnt = 0;
            msg.ReadScalar(ref Cnt);
            for (int i = 0; i < Cnt; i++)
            {
                SMyGuild tblTemp;
                Read(msg, out tblTemp);
                value.Add(tblTemp);
            }
        }
        static public void Write(Message msg, List<SMyGuild> value)
        {
            // A null list fails here on Count before anything is written.
            int Cnt = value.Count;
            msg.WriteScalar(Cnt);
            foreach (var tblTemp in value)
                Write(msg, tblTemp);

        }

        static public void Read(Message msg, out SGuildMember value)
        {
            // Reads one member row of ten fields ending with byIsLogin. The SGuildMember Write
            // below emits the same ten in the same order.
            value = new SGuildMember();
            msg.Read(out value.lUserNo);
            msg.Read(out value.strUserName);
            msg.Read(out value.byUserLevel);
            msg.Read(out value.iPID_CharIcon);
            msg.Read(out value.iPID_FrameIcon);
            msg.Read(out value.byMemberType);
            msg.Read(out value.lLogout_Time);
            msg.Read(out value.lSum_MyDonate);
            msg.Read(out value.iTotal_Donate_TryCnt);
            msg.Read(out value.byIsLogin);

        }
        static public void Write(Message msg, SGuildMember value)
        {
            msg.Write(value.lUserNo);
            msg.Write(value.strUserName);
            msg.Write(value.byUserLevel);
            msg.Write(value.iPID_CharIcon);
            msg.Write(value.iPID_FrameIcon);
            msg.Write(value.byMemberType);
            msg.Write(value.lLogout_Time);
            msg.Write(value.lSum_MyDonate);
            msg.Write(value.iTotal_Donate_TryCnt);
            msg.Write(value.byIsLogin);
        }
        static public void Read(Message msg, out List<SGuildMember> value)
        {
            // An empty list is created first, so a zero count yields an empty list of members.
            value = new List<SGuildMember>();
            int Cnt = 0;
            msg.ReadScalar(ref Cnt);
            for (int i = 0; i < Cnt; i++)
            {
                SGuildMember tblTemp;
                Read(msg, out tblTemp);
                value.Add(tblTemp);
            }
        }
        static public void Write(Message msg, List<SGuildMember> value)
        {
            // The count precedes the member records, matching the ReadScalar in the list Read
            // above.
            int Cnt = value.Count;
            msg.WriteScalar(Cnt);
            foreach (var tblTemp in value)
                Write(msg, tblTemp);

        }
        static public void Read(Message msg, out Req_Guild_List value)
        {
            // The guild-list request carries only the page number.
            value = new Req_Guild_List();
            msg.Read(out value.iPage);
        }
        static public void Write(Message msg, Req_Guild_List value)
        {
            msg.Write(value.iPage);
        }
        static public void Read(Message msg, out Rpy_Guild_List value)
        {
            // The reply header (byRet, lEnd_Time, iPage) precedes the guild list, so the list's
            // count prefix directly follows iPage in the stream.
            value = new Rpy_Guild_List();
            msg.Read(out value.byRet);
            msg.Read(out value.lEnd_Time);
            msg.Read(out value.iPage);
            Read(msg, out value.lstGuild);

        }
        /// <summary>
        /// Header fields first, then the counted SGuild list, mirroring the Read above.
        /// </summary>
        static public void Write(Message msg, Rpy_Guild_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lEnd_Time);
            msg.Write(value.iPage);
            Write(msg, value.lstGuild);
        }
        static public void Read(Message msg, out Req_Guild_Search value)
        {
            // The search request is just the guild name string.
            value = new Req_Guild_Search();
            msg.Read(out value.strGuildName);
        }
        static public void Write(Message msg, Req_Guild_Search value)
        {
            msg.Write(value.strGuildName);
        }

        static public void Read(Message msg, out Rpy_Guild_Search value)
        {
            // The search reply reuses the counted SGuild list after the result code, so an empty
            // result arrives as a count of zero.
            value = new Rpy_Guild_Search();
            msg.Read(out value.byRet);
            Read(msg, out value.lstGuild);

        }
        static public void Write(Message msg, Rpy_Guild_Search value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstGuild);
        }
        static public void Read(Message msg, out Req_Guild_Create value)
        {
            // The create request carries only the desired guild name.
            value = new Req_Guild_Create();
            msg.Read(out value.strGuildName);
        }
        static public void Write(Message msg, Req_Guild_Create value)
        {
            msg.Write(value.strGuildName);
        }

        static public void Read(Message msg, out Rpy_Guild_Create value)
        {
            // The reply is laid out as byRet, lMyDonate, then an entire SMyGuild, which itself
            // begins with a full SGuild and its buff list, and only then iDia and iGold. Those two
            // trailing values are read only after the whole nested guild tree.
            value = new Rpy_Guild_Create();
            msg.Read(out value.byRet);
            msg.Read(out value.lMyDonate);
            Read(msg, out value.sMyGuild);
            msg.Read(out value.iDia);
            msg.Read(out value.iGold);
        }
        /// <summary>
        /// Keeps iDia and iGold after the SMyGuild, as the Read above expects.
        /// </summary>
        static public void Write(Message msg, Rpy_Guild_Create value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMyDonate);
            Write(msg, value.sMyGuild);
            msg.Write(value.iDia);
            msg.Write(value.iGold);
        }
        static public void Read(Message msg, out Req_Guild_Join value)
        {
            // The join request identifies the target guild by lGuildNo alone.
            value = new Req_Guild_Join();
            msg.Read(out value.lGuildNo);
        }
        static public void Write(Message msg, Req_Guild_Join value)
        {
            msg.Write(value.lGuildNo);
        }
        static public void Read(Message msg, out Rpy_Guild_Join value)
        {
            // The join reply shares the create reply's opening layout (byRet, lMyDonate, SMyGuild)
            // but stops there, with no currency fields after it.
            value = new Rpy_Guild_Join();
            msg.Read(out value.byRet);
            msg.Read(out value.lMyDonate);
            Read(msg, out value.sMyGuild);
        }
        static public void Write(Message msg, Rpy_Guild_Join value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMyDonate);
            Write(msg, value.sMyGuild);
        }
        static public void Read(Message msg, out Req_Guild_Quit value)
        {
            // The quit request carries only lGuildNo.
            value = new Req_Guild_Quit();
            msg.Read(out value.lGuildNo);
        }
        static public void Write(Message msg, Req_Guild_Quit value)
        {
            msg.Write(value.lGuildNo);
        }
        static public void Read(Message msg, out Rpy_Guild_Quit value)
        {
            // The quit reply is a single result field.
            value = new Rpy_Guild_Quit();
            msg.Read(out value.byRet);
        }
        static public void Write(Message msg, Rpy_Guild_Quit value)
        {
            msg.Write(value.byRet);
        }
        static public void Read(Message msg, out Req_Guild_My_Guild_Info value)
        {
            // This request has no fields: Read only allocates a new value and Write emits nothing,
            // so the body is empty and the message type alone identifies it.
            value = new Req_Guild_My_Guild_Info();
        }
        static public void Write(Message msg, Req_Guild_My_Guild_Info value)
        {
        }
        static public void Read(Message msg, out Rpy_Guild_My_Guild_Info value)
        {
            // Order is three header fields, the nested SMyGuild, then the member list with its own
            // count prefix. The member count is the first thing read after the SMyGuild's last
            // field, iBuffSkillPoint_Used.
            value = new Rpy_Guild_My_Guild_Info();
            msg.Read(out value.byRet);
            msg.Read(out value.lMyDonate);
            msg.Read(out value.byGuildDonateTryCnt);
            Read(msg, out value.sMyGuild);
            Read(msg, out value.lstGuildMember);
        }
        /// <summary>
        /// Must keep lstGuildMember last so the reader's counted list lines up with it.
        /// </summary>
        static public void Write(Message msg, Rpy_Guild_My_Guild_Info value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMyDonate);
            msg.Write(value.byGuildDonateTryCnt);
            Write(msg, value.sMyGuild);
            Write(msg, value.lstGuildMember);

        }
        static public void Read(Message msg, out Req_Guild_Manage value)
        {
            // Every field is serialized whatever byManageType holds. Nothing here branches on it,
            // so the layout is fixed for every management type, and unused fields still travel
            // with their values.
            value = new Req_Guild_Manage();
            msg.Read(out value.lGuildNo);
            msg.Read(out value.byManageType);
            msg.Read(out value.lUserNo);
            msg.Read(out value.iManageVal);
            msg.Read(out value.iManageVal2);
            msg.Read(out value.strGuildNotice);
        }
        static public void Write(Message msg, Req_Guild_Manage value)
        {
            msg.Write(value.lGuildNo);
            msg.Write(value.byManageType);
            msg.Write(value.lUserNo);
            msg.Write(value.iManageVal);
            msg.Write(value.iManageVal2);
            msg.Write(value.strGuildNotice);
        }
        static public void Read(Message msg, out Rpy_Guild_Manage value)
        {
            // Seven header fields are read first, then tMember and sGuild through the overloads
            // chosen by their field types. Write below emits them in the same order.
            value = new Rpy_Guild_Manage();
            msg.Read(out value.byRet);
            msg.Read(out value.byManageType);
            msg.Read(out value.lUserNo);
            msg.Read(out value.lQuitTime);
            msg.Read(out value.iGuild_BuffPoint);
            msg.Read(out value.iGuild_Used_BuffPoint);
            msg.Read(out value.lGuildDonate);
            // tMember and sGuild are nested records read in place, so their full contents,
            // including any list inside sGuild, are consumed before this method returns.
            Read(msg, out value.tMember);
            Read(msg, out value.sGuild);
        }
        /// <summary>
        /// Mirrors the Read above, ending with the two nested records.
        /// </summary>
        static public void Write(Message msg, Rpy_Guild_Manage value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byManageType);
            msg.Write(value.lUserNo);
            msg.Write(value.lQuitTime);
            msg.Write(value.iGuild_BuffPoint);
            msg.Write(value.iGuild_Used_BuffPoint);
            msg.Write(value.lGuildDonate);
            Write(msg, value.tMember);
            Write(msg, value.sGuild);
        }
        static public void Read(Message msg, out Req_Guild_Donate value)
        {
            // The donate request is the guild number followed by the donation type.
            value = new Req_Guild_Donate();
            msg.Read(out value.lGuildNo);
            msg.Read(out value.byDonateType);
        }
        static public void Write(Message msg, Req_Guild_Donate value)
        {
            msg.Write(value.lGuildNo);
            msg.Write(value.byDonateType);
        }

        static public void Read(Message msg, out Rpy_Guild_Donate value)
        {
            // The donate reply is nine fields read in a fixed order, with no nested records or
            // lists. Write below keeps the same sequence from byRet through lMemberSumDonate.
            value = new Rpy_Guild_Donate();
            msg.Read(out value.byRet);
            msg.Read(out value.lGuildNo);
            msg.Read(out value.lGuildDonate);
            msg.Read(out value.lGuildTodayDonate);
            msg.Read(out value.iGold);
            msg.Read(out value.lMyDonate);
            msg.Read(out value.byDonateTryCnt);
            msg.Read(out value.iTotal_DonateTryCnt);
            msg.Read(out value.lMemberSumDonate);


        }
        static public void Write(Message msg, Rpy_Guild_Donate value)
        {
            // Same nine fields in the same order as the Read above.
            msg.Write(value.byRet);
            msg.Write(value.lGuildNo);
            msg.Write(value.lGuildDonate);
            msg.Write(value.lGuildTodayDonate);
            msg.Write(value.iGold);

            msg.Write(value.lMyDonate);
            msg.Write(value.byDonateTryCnt);
            msg.Write(value.iTotal_DonateTryCnt);
            msg.Write(value.lMemberSumDonate);
        }
        static public void Read(Message msg, out Req_Guild_Levelup value)
        {
            // The level-up request carries only byLevelType.
            value = new Req_Guild_Levelup();
            msg.Read(out value.byLevelType);
        }
        static public void Write(Message msg, Req_Guild_Levelup value)
        {
            msg.Write(value.byLevelType);
        }
        static public void Read(Message msg, out Rpy_Guild_Levelup value)
        {
            // Like the join reply, this reads byRet and lMyDonate and then a full SMyGuild with
            // its nested SGuild.
            value = new Rpy_Guild_Levelup();
            msg.Read(out value.byRet);
            msg.Read(out value.lMyDonate);
            Read(msg, out value.sMyGuild);

        }
        static public void Write(Message msg, Rpy_Guild_Levelup value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMyDonate);
            Write(msg, value.sMyGuild);
        }
        static public void Read(Message msg, out SGuildLog value)
        {
            // A log entry is six fields. strReserve and iReserve are read whatever byManageType
            // says, so every entry has the same size pattern.
            value = new SGuildLog();
            msg.Read(out value.byManageType);
            msg.Read(out value.byMemberType);
            msg.Read(out value.strUserName);
            msg.Read(out value.lLogDate);
            msg.Read(out value.strReserve);
            msg.Read(out value.iReserve);
        }
        static public void Write(Message msg, SGuildLog value)
        {
            msg.Write(value.byManageType);
            msg.Write(value.byMemberType);
            msg.Write(value.strUserName);
            msg.Write(value.lLogDate);
            msg.Write(value.strReserve);
            msg.Write(value.iReserve);
        }
        static public void Read(Message msg, out List<SGuildLog> value)
        {
            // Counted list of log entries, read with the same framing as the other lists in this
            // file.
            value = new List<SGuildLog>();
            int Cnt = 0;
            msg.ReadScalar(ref Cnt);
            for (int i = 0; i < Cnt; i++)
            {
                SGuildLog tblTemp;
                Read(msg, out tblTemp);
                value.Add(tblTemp);
            }
        }
        static public void Write(Message msg, List<SGuildLog> value)
        {
            // The count is sent first so that Rpy_Guild_Log's reader knows how many SGuildLog
            // records follow iPageMaxCnt.
            int Cnt = value.Count;
            msg.WriteScalar(Cnt);
            foreach (var tblTemp in value)
                Write(msg, tblTemp);
        }
        static public void Read(Message msg, out Req_Guild_Log value)
        {
            // The log request carries the current page counter.
            value = new Req_Guild_Log();
            msg.Read(out value.iPageCurCnt);
        }
        static public void Write(Message msg, Req_Guild_Log value)
        {
            msg.Write(value.iPageCurCnt);
        }
        static public void Read(Message msg, out Rpy_Guild_Log value)
        {
            // The reply echoes iPageCurCnt, adds iPageMaxCnt, and then ends with the counted
            // SGuildLog list.
            value = new Rpy_Guild_Log();
            msg.Read(out value.byRet);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            Read(msg, out value.lstGuildLog);

        }
        static public void Write(Message msg, Rpy_Guild_Log value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            Write(msg, value.lstGuildLog);

        }
        static public void Read(Message msg, out SMemberActivity value)
        {
            // An activity entry pairs a user number with a donation value, both read in that
            // order.
            value = new SMemberActivity();
            msg.Read(out value.lUserNo);
            msg.Read(out value.lDonate);
        }
        static public void Write(Message msg, SMemberActivity value)
        {
            msg.Write(value.lUserNo);
            msg.Write(value.lDonate);
        }
        static public void Read(Message msg, out List<SMemberActivity> value)
        {
            // Empty list first, then one two-field SMemberActivity record per counted entry.
            value = new List<SMemberActivity>();
            int Cnt = 0;
            msg.ReadScalar(ref Cnt);
            for (int i = 0; i < Cnt; i++)
            {
                SMemberActivity tblTemp;
                Read(msg, out tblTemp);
                value.Add(tblTemp);
            }
        }
        static public void Write(Message msg, List<SMemberActivity> value)
        {
            int Cnt = value.Count;
            msg.WriteScalar(Cnt);
            foreach (var tblTemp in value)
                Write(msg, tblTemp);
        }
        static public void Read(Message msg, out Req_Guild_Activity_List value)
        {
            // No fields travel for this request: the body is empty and Read only allocates.
            value = new Req_Guild_Activity_List();
        }
        static public void Write(Message msg, Req_Guild_Activity_List value)
        {
        }
        static public void Read(Message msg, out Rpy_Guild_Activity_List value)
        {
            // Reads the result code, then the list in lstGuildLog through whichever list overload
            // matches that field's type.
            value = new Rpy_Guild_Activity_List();
            msg.Read(out value.byRet);
            Read(msg, out value.lstGuildLog);
        }
        static public void Write(Message msg, Rpy_Guild_Activity_List value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstGuildLog);
        }

        //상품 검증
        static public void Read(Message msg, out Req_Billing_Check value)
        {
            // The billing check request is the product identifier followed by lBMEventUID, in this
            // order on both sides.
            value = new Req_Billing_Check();
            msg.Read(out value.iProductPID);
            msg.Read(out value.lBMEventUID);
        }
        static public void Write(Message msg, Req_Billing_Check value)
        {
            msg.Write(value.iProductPID);
            msg.Write(value.lBMEventUID);
        }
        static public void Read(Message msg, out Rpy_Billing_Check value)
        {
            // The reply carries the result and a payload string. The Write below sends the same
            // two fields in the same order.
            value = new Rpy_Billing_Check();
            msg.Read(out value.byRet);
            msg.Read(out value.szDevelopPayload);
        }
        static public void Write(Message msg, Rpy_Billing_Check value)
        {
            msg.Write(value.byRet);
            msg.Write(value.szDevelopPayload);
        }
        static public void Read(Message msg, out Req_Verify_Receipt value)
        {
            // Receipt verification carries ten fields, mostly strings, in a fixed order that Write
            // repeats exactly: byStoreType leads and lBMEventUID closes the record.
            value = new Req_Verify_Receipt();
            msg.Read(out value.byStoreType);
            msg.Read(out value.iProductPID);
            msg.Read(out value.szOrderID);
            msg.Read(out value.szPackageName);
            msg.Read(out value.szProductID);
            msg.Read(out value.szPurchaseToken);
            msg.Read(out value.szDevelopPayload);
            msg.Read(out value.lPurchaseTime);
            msg.Read(out value.iPurchaseState);
            msg.Read(out value.lBMEventUID);

        }
        static public void Write(Message msg, Req_Verify_Receipt value)
        {
            // Any new receipt field must be inserted at the same position here and in the Read
            // above.
            msg.Write(value.byStoreType);
            msg.Write(value.iProductPID);
            msg.Write(value.szOrderID);
            msg.Write(value.szPackageName);
            msg.Write(value.szProductID);
            msg.Write(value.szPurchaseToken);
            msg.Write(value.szDevelopPayload);
            msg.Write(value.lPurchaseTime);
            msg.Write(value.iPurchaseState);
            msg.Write(value.lBMEventUID);
        }
        static public void Read(Message msg, out Rpy_Verify_Receipt value)
        {
            // The result field here is iRet rather than byRet. Its width comes only from its
            // declared type, so Read and Write must keep using the same overload for it.
            value = new Rpy_Verify_Receipt();
            msg.Read(out value.iRet);
            msg.Read(out value.iProductPID);
            msg.Read(out value.iDia);
            msg.Read(out value.iOverlapped_Dia);
            msg.Read(out value.byOpenContents);
            msg.Read(out value.byWarResetCount);
            msg.Read(out value.lMonth_Cash_EndTime);
            msg.Read(out value.iMileage);
        }
        static public void Write(Message msg, Rpy_Verify_Receipt value)
        {
            // Eight fields in the same order as the Read above, from iRet to iMileage.
            msg.Write(value.iRet);
            msg.Write(value.iProductPID);
            msg.Write(value.iDia);
            msg.Write(value.iOverlapped_Dia);
            msg.Write(value.byOpenContents);
            msg.Write(value.byWarResetCount);
            msg.Write(value.lMonth_Cash_EndTime);
            msg.Write(value.iMileage);
        }
        static public void Read(Message msg, out Req_Ping value)
        {
            // Ping has no body in either direction; Read only allocates and Write sends nothing.
            value = new Req_Ping();
        }
        static public void Write(Message msg, Req_Ping value)
        {
        }
        static public void Read(Message msg, out Rpy_Ping value)
        {
            // Same empty layout for the ping reply.
            value = new Rpy_Ping();
        }
        static public void Write(Message msg, Rpy_Ping value)
        {
        }


        static public void Read(Message msg, out SEvent_Reward_Value value)
        {
            // A reward value is three fields: object type, PID and quantity.
            value = new SEvent_Reward_Value();
            msg.Read(out value.byObj_Type);
            msg.Read(out value.iPID);
            msg.Read(out value.iQty);
        }
        static public void Write(Message msg, SEvent_Reward_Value value)
        {
            msg.Write(value.byObj_Type);
            msg.Write(value.iPID);
            msg.Write(value.iQty);
        }
        static public void Read(Message msg, out List<SEvent_Reward_Value> value)
        {
            // Counted list of reward values, using the same WriteScalar-count framing as the guild
            // lists.
            value = new List<SEvent_Reward_Value>();

            int cnt = 0;
            msg.ReadScalar(ref cnt);
            for (int i = 0; i < cnt; i++)
            {
                SEvent_Reward_Value item;
                Read(msg, out item);

                value.Add(item);
            }
        }
        static public void Write(Message msg, List<SEvent_Reward_Value> value)
        {
            // A null list throws on Count here, so an event reward with no values must hold an
            // empty list.
            int cnt = value.Count;
            msg.WriteScalar(cnt);
            foreach (var item in value)
            {
                Write(msg, item);
            }
        }

        static public void Read(Message msg, out SEvent_Reward value)
        {
            // Each SEvent_Reward ends with its own reward-value list, so a list of rewards nests a
            // counted list inside each element. For example, two rewards where the first has three
            // values are read as: 2, the first reward's three fields, 3, three value records, then
            // the second reward.
            value = new SEvent_Reward();
            msg.Read(out value.iSeqNo);
            msg.Read(out value.iAchiveStatValue);
            msg.Read(out value.byIsReward);
            Read(msg, out value.lstReward_Value);
        }
        /// <summary>
        /// Mirrors the Read above, with the nested value list written last.
        /// </summary>
        static public void Write(Message msg, SEvent_Reward value)
        {
            msg.Write(value.iSeqNo);
            msg.Write(value.iAchiveStatValue);
            msg.Write(value.byIsReward);
            Write(msg, value.lstReward_Value);
        }

        static public void Read(Message msg, out List<SEvent_Reward> value)
        {
            // Each element read here consumes a nested counted list as well, so the stream
            // position after the loop depends on every inner count.
            value = new List<SEvent_Reward>();

            int cnt = 0;
            msg.ReadScalar(ref cnt);
            for (int i = 0; i < cnt; i++)
            {
                SEvent_Reward obj;
                Read(msg, out obj);

                value.Add(obj);
            }
        }
        static public void Write(Message msg, List<SEvent_Reward> value)
        {
            int cnt = value.Count;
            msg.WriteScalar(cnt);
            foreach (var obj in value)
            {
                Write(msg, obj);
            }
        }

        static public void Read(Message msg, out SEvent value)
        {
            // An event has fifteen header fields followed by its reward list, which in turn holds
            // reward-value lists. That makes three levels of counted lists under one SEvent list.
            value = new SEvent();
            msg.Read(out value.lUID);
            msg.Read(out value.strEventTitle);
            msg.Read(out value.strEventText);
            msg.Read(out value.byEventType);
            msg.Read(out value.iEventSubType1);
            msg.Read(out value.iEventSubType2);
            msg.Read(out value.byEventSubTypeEnum1);
            msg.Read(out value.byEventSubTypeEnum2);
            msg.Read(out value.iEventStatCount);
            msg.Read(out value.byAlarmType);
            msg.Read(out value.lEventStartDate);
            msg.Read(out value.lEventEndDate);
            msg.Read(out value.iEventUserValue);
            msg.Read(out value.byState);
            msg.Read(out value.lEventRemainTime);

            // The reward list must stay after lEventRemainTime; Write below emits it in the same
            // last position.
            Read(msg, out value.lstEventReward);

        }
        static public void Write(Message msg, SEvent value)
        {
            // Fifteen header fields in exactly the order the Read above takes them.
            msg.Write(value.lUID);
            msg.Write(value.strEventTitle);
            msg.Write(value.strEventText);
            msg.Write(value.byEventType);
            msg.Write(value.iEventSubType1);
            msg.Write(value.iEventSubType2);
            msg.Write(value.byEventSubTypeEnum1);
            msg.Write(value.byEventSubTypeEnum2);
            msg.Write(value.iEventStatCount);
            msg.Write(value.byAlarmType);
            msg.Write(value.lEventStartDate);
            msg.Write(value.lEventEndDate);
            msg.Write(value.iEventUserValue);
            msg.Write(value.byState);
            msg.Write(value.lEventRemainTime);

            Write(msg, value.lstEventReward);
        }

        static public void Read(Message msg, out List<SEvent> value)
        {
            // The outermost counted list of events; each element drags in its rewards and their
            // values.
            value = new List<SEvent>();

            int cnt = 0;
            msg.ReadScalar(ref cnt);
            for (int i = 0; i < cnt; i++)
            {
                SEvent akObj;
                Read(msg, out akObj);

                value.Add(akObj);
            }
        }
        static public void Write(Message msg, List<SEvent> value)
        {
            int cnt = value.Count;
            msg.WriteScalar(cnt);
            foreach (var akObj in value)
            {
                Write(msg, akObj);
            }
        }

        static public void Read(Message msg, out Req_Event_List value)
        {
            value = new Req_Event_List();
        }
        static public void Write(Message msg, Req_Event_List value)
        {
        }
        static public void Read(Message msg, out Rpy_Event_List value)
        {
            // byRet and iCurMonth_Char_AttendanceReward come before the event list, whose count
            // prefix follows immediately.
            value = new Rpy_Event_List();
            msg.Read(out value.byRet);
            msg.Read(out value.iCurMonth_Char_AttendanceReward);

            Read(msg, out value.lstEvent);
        }
        static public void Write(Message msg, Rpy_Event_List value)
        {
            // Same header order, then the counted event list.
            msg.Write(value.byRet);
            msg.Write(value.iCurMonth_Char_AttendanceReward);

            Write(msg, value.lstEvent);
        }

        static public void Read(Message msg, out Req_Event_Reward value)
        {
            // The reward-claim request names the event by lEventUID and the reward step by iSeqNo.
            value = new Req_Event_Reward();
            msg.Read(out value.lEventUID);
            msg.Read(out value.iSeqNo);

        }
        static public void Write(Message msg, Req_Event_Reward value)
        {
            msg.Write(value.lEventUID);
            msg.Write(value.iSeqNo);
        }

        static public void Read(Message msg, out Rpy_Event_Reward value)
        {
            // lstItem is read last through the list overload matching its field type, after the
            // echoed event UID and sequence number.
            value = new Rpy_Event_Reward();
            msg.Read(out value.byRet);
            msg.Read(out value.lEventUID);
            msg.Read(out value.iSeqNo);

            Read(msg, out value.lstItem);

        }
        static public void Write(Message msg, Rpy_Event_Reward value)
        {
            // Mirrors the Read above, keeping lstItem last.
            msg.Write(value.byRet);
            msg.Write(value.lEventUID);
            msg.Write(value.iSeqNo);

            Write(msg, value.lstItem);
        }

        static public void Read(Message msg, out Req_C2S_Sync value)
        {
            // The sync request carries only bySyncType.
            value = new Req_C2S_Sync();
            msg.Read(out value.bySyncType);
        }
        static public void Write(Message msg, Req_C2S_Sync value)
        {
            msg.Write(value.bySyncType);
        }

        static public void Read(Message msg, out Rpy_C2S_Sync value)
        {
            // The sync reply carries only iAccureTime.
            value = new Rpy_C2S_Sync();
            msg.Read(out value.iAccureTime);
        }
        static public void Write(Message msg, Rpy_C2S_Sync value)
        {
            msg.Write(value.iAccureTime);
        }

        static public void Read(Message msg, out TQuestClientAct value)
        {
            // A client quest action is a type byte-field followed by a count.
            value = new TQuestClientAct();
            msg.Read(out value.byType);
            msg.Read(out value.iCount);
        }
        static public void Write(Message msg, TQuestClientAct value)
        {
            msg.Write(value.byType);
            msg.Write(value.iCount);
        }
        static public void Read(Message msg, out List<TQuestClientAct> value)
        {
            // Counted list of quest actions, framed like the other lists: the count first, then
            // each two-field record.
            value = new List<TQuestClientAct>();

            int cnt = 0;
            msg.ReadScalar(ref cnt);
            for (int i = 0; i < cnt; i++)
            {
                TQuestClientAct item;
                Read(msg, out item);

                value.Add(item);
            }
        }
        static public void Write(Message msg, List<TQuestClientAct> value)
        {
            int cnt = value.Count;
            msg.WriteScalar(cnt);
            foreach (var item in value)
            {
                Write(msg, item);
            }
        }

        static public void Read(Message msg, out Req_Quest_Info value)
        {
            // The quest info request has no body.
            value = new Req_Quest_Info();
        }
        static public void Write(Message msg, Req_Quest_Info value)
        {
        }

        static public void Read(Message msg, out Rpy_Quest_Info value)
        {
            // Three fields come back: the quest PID, a required count and the all-complete flag,
            // in this order on both sides.
            value = new Rpy_Quest_Info();
            msg.Read(out value.iQuestPID);
            msg.Read(out value.iRequireCnt1);
            msg.Read(out value.byQuestAllComplete);
        }
        static public void Write(Message msg, Rpy_Quest_Info value)
        {
            msg.Write(value.iQuestPID);
            msg.Write(value.iRequireCnt1);
            msg.Write(value.byQuestAllComplete);
        }      

        static public void Read(Message msg, out TStatInfo value)
        {
            // A stat entry is its type followed by its value.
            value = new TStatInfo();
            msg.Read(out value.byStatType);
            msg.Read(out value.iStatValue);
        }
        static public void Write(Message msg, TStatInfo value)
        {
            msg.Write(value.byStatType);
            msg.Write(value.iStatValue);
        }

        static public void Read(Message msg, out List<TStatInfo> value)
        {
            // Counted list of stat entries; a zero count leaves an empty list.
            value = new List<TStatInfo>();

            int cnt = 0;
            msg.ReadScalar(ref cnt);
            for (int i = 0; i < cnt; i++)
            {
                TStatInfo item;
                Read(msg, out item);

                value.Add(item);
            }
        }
        static public void Write(Message msg, List<TStatInfo> value)
        {
            // The count precedes the stat records, matching the ReadScalar above.
            int cnt = value.Count;
            msg.WriteScalar(cnt);
            foreach (var item in value)
            {
                Write(msg, item);
            }
        }

        static public void Read(Message msg, out TInGame_CheckValue value)
        {
            // Reads a card check value: the card UID, a value, and then its stat list through the
            // overload matching lst_Stat's type. That list's count must directly follow iValue in
            // the stream.
            value = new TInGame_CheckValue();

            msg.Read(out value.lCard_UID);
            msg.Read(out value.iValue);
            Read(msg, out value.lst_Stat);
        }
    }
}
