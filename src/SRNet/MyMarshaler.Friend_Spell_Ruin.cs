/*
 * Converts friend, spell, exploration-farm, ruin and guild-buff data between objects and a
 * ProudNet Message, with one static Read and Write overload per type; C# overload resolution on
 * each argument's type picks which one runs. Each Write appends fields to the message in a fixed
 * order, and the matching Read takes them back out in that same order. The pair must therefore
 * change together, or every later field, including those in enclosing replies, is misread. Request
 * and reply types reuse the record types such as SFriend, SSpell, SFarmInfo and SRuinInfo, and
 * those in turn call further overloads for their own nested fields and lists. Every list goes on
 * the wire as a count written with WriteScalar, followed by its elements. No state is kept: every
 * method is static and touches only the message and value it is given.
 */
using System.Collections.Generic;
using Nettention.Proud;
namespace SRNet
{
    #region Marshaler
    public partial class MyMarshaler : Marshaler
    {  
        /// <summary>
        /// Writes the soldier-icon list as a count followed by each element. value must not be
        /// null, because value.Count is read before anything is written.
        /// </summary>
        public static void Write(Message msg, List<SSoldierIcon> value)
        {
            int count = value.Count;
            // The count goes first so a reader knows how many elements follow. An empty list puts
            // only this count on the wire, and the reader then runs its loop zero times.
            msg.WriteScalar(count);
            foreach (SSoldierIcon memb in value)
            {
                // Overload resolution on memb's type picks Write(Message, SSoldierIcon), so each
                // icon is laid out exactly as that overload defines it.
                Write(msg, memb);
            }
        }
        /// <summary>
        /// Rebuilds one friend record in the order Write(Message, SFriend) emits it: name, user
        /// number, level, the two icon ids, last logout time and login flag, then the nested
        /// soldier icon.
        /// </summary>
        public static void Read(Message msg, out SFriend value)
        {
            // Creating the instance first makes the out parameter definitely assigned, as C#
            // requires, and gives each following out-read a field to fill. Every Read in this
            // class starts with the same step.
            value = new SFriend();
            msg.Read(out value.strUserName);
            msg.Read(out value.lUserNo);
            msg.Read(out value.iUserLevel);
            msg.Read(out value.iPID_CharIcon);
            msg.Read(out value.iPID_FrameIcon);
            msg.Read(out value.lLastLogoutTime);
            msg.Read(out value.byIsLogin);
            // The nested soldier icon is read last, through the overload chosen by the field's
            // type. It therefore consumes exactly the bytes that type's Write produced.
            Read(msg, out value.sSoldierIcon);
        }
        /// <summary>
        /// Mirror of the Read above. Moving, adding or removing a field here without the same
        /// change there shifts every later value, including in lists and replies that embed
        /// SFriend.
        /// </summary>
        public static void Write(Message msg, SFriend value)
        {
            msg.Write(value.strUserName);
            msg.Write(value.lUserNo);
            msg.Write(value.iUserLevel);
            msg.Write(value.iPID_CharIcon);
            msg.Write(value.iPID_FrameIcon);
            msg.Write(value.lLastLogoutTime);
            msg.Write(value.byIsLogin);
            Write(msg, value.sSoldierIcon);
        }
        /// <summary>
        /// Reads the count, then that many friends. For example, a count of 2 runs the loop twice,
        /// and each pass consumes one full SFriend: seven scalars plus its soldier icon. A count of
        /// zero or less leaves an empty, non-null list.
        /// </summary>
        public static void Read(Message msg, out List<SFriend> value)
        {
            value = new List<SFriend>();
            int count = 0;
            msg.ReadScalar(ref count);
            for(int i=0; i<count; i++)
            {
                // A fresh local on each pass, filled by the out call, so each list entry is its
                // own object returned from Read(Message, out SFriend).
                SFriend memb;
                Read(msg, out memb);
                value.Add(memb);
            }
        }
        /// <summary>
        /// Writes the count, then each friend in list order, and the reader restores that same
        /// order. value must be non-null, because Count is read first.
        /// </summary>
        public static void Write(Message msg, List<SFriend> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (SFriend memb in value)
            {
                Write(msg, memb);
            }
        }
        /// <summary>
        /// The three timing bytes come before the embedded SFriend, so this form carries three more
        /// values than a bare SFriend record.
        /// </summary>
        public static void Read(Message msg, out SMyFriend value)
        {
            value = new SMyFriend();
            msg.Read(out value.byLastGameTime);
            msg.Read(out value.byLastRecvTime);
            msg.Read(out value.byLastSendTime);
            Read(msg, out value.sFriend);
        }
        /// <summary>
        /// Same order as the Read above: the three bytes, then the whole SFriend through its own
        /// overload.
        /// </summary>
        public static void Write(Message msg, SMyFriend value)
        {
            msg.Write(value.byLastGameTime);
            msg.Write(value.byLastRecvTime);
            msg.Write(value.byLastSendTime);
            Write(msg, value.sFriend);
        }
        /// <summary>
        /// Same count-then-elements pattern as the other list readers. A non-positive count yields
        /// an empty list, and otherwise exactly that many SMyFriend entries are read back to back.
        /// </summary>
        public static void Read(Message msg, out List<SMyFriend> value)
        {
            value = new List<SMyFriend>();
            int count = 0;
            msg.ReadScalar(ref count);
            for(int i=0; i<count; i++)
            {
                SMyFriend memb;
                Read(msg, out memb);
                value.Add(memb);
            }
        }
        /// <summary>
        /// Count first, then each entry through Write(Message, SMyFriend), so each entry's three
        /// bytes sit directly before its SFriend data.
        /// </summary>
        public static void Write(Message msg, List<SMyFriend> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (SMyFriend memb in value)
            {
                Write(msg, memb);
            }
        }
        /// <summary>
        /// Pairs an owner's name and user number with a nested card value, which is read through
        /// the overload for sCard's type.
        /// </summary>
        public static void Read(Message msg, out SSoldierCard value)
        {
            value = new SSoldierCard();
            msg.Read(out value.strUserName);
            msg.Read(out value.lUserNo);
            Read(msg, out value.sCard);
        }
        public static void Write(Message msg, SSoldierCard value)
        {
            msg.Write(value.strUserName);
            msg.Write(value.lUserNo);
            Write(msg, value.sCard);
        }
        /// <summary>
        /// A count at or below zero yields an empty list. Otherwise exactly count cards are read in
        /// sequence, each as name, number and card.
        /// </summary>
        public static void Read(Message msg, out List<SSoldierCard> value)
        {
            value = new List<SSoldierCard>();
            int count = 0;
            msg.ReadScalar(ref count);
            for(int i=0; i<count; i++)
            {
                SSoldierCard memb;
                Read(msg, out memb);
                value.Add(memb);
            }
        }
        /// <summary>
        /// Writes the card count, then each card in list order. value must be non-null.
        /// </summary>
        public static void Write(Message msg, List<SSoldierCard> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (SSoldierCard memb in value)
            {
                Write(msg, memb);
            }
        }
        /// <summary>
        /// The request sends the page counter before the refresh flag. The reply below puts
        /// byRefresh first, so each type's Read and Write pair keeps its own order, and the two
        /// orders must not be mixed up.
        /// </summary>
        public static void Read(Message msg, out Req_Friend_My_List value)
        {
            value = new Req_Friend_My_List();
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.byRefresh);
        }
        public static void Write(Message msg, Req_Friend_My_List value)
        {
            msg.Write(value.iPageCurCnt);
            msg.Write(value.byRefresh);
        }
        /// <summary>
        /// Result code, refresh flag and the two page counters come first. Then come the soldier
        /// info and the friend list, each read through the overload for its field's type.
        /// </summary>
        public static void Read(Message msg, out Rpy_Friend_My_List value)
        {
            value = new Rpy_Friend_My_List();
            msg.Read(out value.byRet);
            msg.Read(out value.byRefresh);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            // sSoldierInfo is read before lstMyFriend, and Write keeps the same order. Swapping
            // them on only one side would make the reader take the list's data as soldier data.
            Read(msg, out value.sSoldierInfo);
            Read(msg, out value.lstMyFriend);
        }
        public static void Write(Message msg, Rpy_Friend_My_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byRefresh);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            Write(msg, value.sSoldierInfo);
            Write(msg, value.lstMyFriend);
        }
        /// <summary>
        /// Two scalars, request type then refresh flag, with no nested data.
        /// </summary>
        public static void Read(Message msg, out Req_Friend_Popup_List value)
        {
            value = new Req_Friend_Popup_List();
            msg.Read(out value.byReqType);
            msg.Read(out value.byRefresh);
        }
        public static void Write(Message msg, Req_Friend_Popup_List value)
        {
            msg.Write(value.byReqType);
            msg.Write(value.byRefresh);
        }
        /// <summary>
        /// The reply echoes byReqType and adds the two paging counts before the friend list, which
        /// is read through the overload matching lstFriend's type.
        /// </summary>
        public static void Read(Message msg, out Rpy_Friend_Popup_List value)
        {
            value = new Rpy_Friend_Popup_List();
            msg.Read(out value.byRet);
            msg.Read(out value.byReqType);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            Read(msg, out value.lstFriend);
        }
        public static void Write(Message msg, Rpy_Friend_Popup_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byReqType);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            Write(msg, value.lstFriend);
        }
        /// <summary>
        /// Only a user name goes on the wire for this request.
        /// </summary>
        public static void Read(Message msg, out Req_Friend_Find value)
        {
            value = new Req_Friend_Find();
            msg.Read(out value.strUserName);
        }
        public static void Write(Message msg, Req_Friend_Find value)
        {
            msg.Write(value.strUserName);
        }
        /// <summary>
        /// A result code followed by the matching entries in lstFriend.
        /// </summary>
        public static void Read(Message msg, out Rpy_Friend_Find value)
        {
            value = new Rpy_Friend_Find();
            msg.Read(out value.byRet);
            Read(msg, out value.lstFriend);
        }
        public static void Write(Message msg, Rpy_Friend_Find value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstFriend);
        }
        /// <summary>
        /// The request body is only the nested soldier icon. The reply below puts a result code in
        /// front of the same field.
        /// </summary>
        public static void Read(Message msg, out Req_Friend_Soldier_Reg value)
        {
            value = new Req_Friend_Soldier_Reg();
            Read(msg, out value.sSoldierIcon);
        }
        public static void Write(Message msg, Req_Friend_Soldier_Reg value)
        {
            Write(msg, value.sSoldierIcon);
        }
        /// <summary>
        /// The result code comes first, then the soldier icon, matching the order of the Write
        /// below.
        /// </summary>
        public static void Read(Message msg, out Rpy_Friend_Soldier_Reg value)
        {
            value = new Rpy_Friend_Soldier_Reg();
            msg.Read(out value.byRet);
            Read(msg, out value.sSoldierIcon);
        }
        public static void Write(Message msg, Rpy_Friend_Soldier_Reg value)
        {
            msg.Write(value.byRet);
            Write(msg, value.sSoldierIcon);
        }
        /// <summary>
        /// Reads the management type, then the user name, with msg.Read.
        /// </summary>
        public static void Read(Message msg, out Req_Friend_Management value)
        {
            value = new Req_Friend_Management();
            msg.Read(out value.byManagementType);
            msg.Read(out value.strUserName);
        }
        /// <summary>
        /// Writes through the base Marshaler's static Write rather than msg.Write, while the Read
        /// above uses msg.Read. For these two field types, both paths must produce the same bytes
        /// for the request to round-trip.
        /// </summary>
        public static void Write(Message msg, Req_Friend_Management value)
        {
            Marshaler.Write(msg, value.byManagementType);
            Marshaler.Write(msg, value.strUserName);
        }
        /// <summary>
        /// After the result code, the reply echoes the management type and user name, then carries
        /// the nested entry in sMyFriend.
        /// </summary>
        public static void Read(Message msg, out Rpy_Friend_Management value)
        {
            value = new Rpy_Friend_Management();
            msg.Read(out value.byRet);
            msg.Read(out value.byManagementType);
            msg.Read(out value.strUserName);
            Read(msg, out value.sMyFriend);
        }
        public static void Write(Message msg, Rpy_Friend_Management value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byManagementType);
            msg.Write(value.strUserName);
            Write(msg, value.sMyFriend);
        }
        /// <summary>
        /// Three values per stamina entry: time type, user number and last time, in the order the
        /// Write below sends them.
        /// </summary>
        public static void Read(Message msg, out SFriendStamina value)
        {
            value = new SFriendStamina();
            msg.Read(out value.byTimeType);
            msg.Read(out value.lUserNo);
            msg.Read(out value.lLastTime);
        }
        public static void Write(Message msg, SFriendStamina value)
        {
            msg.Write(value.byTimeType);
            msg.Write(value.lUserNo);
            msg.Write(value.lLastTime);
        }
        /// <summary>
        /// A count-prefixed list of stamina entries. A non-positive count gives an empty list, and
        /// otherwise count entries of three values each are read.
        /// </summary>
        public static void Read(Message msg, out List<SFriendStamina> value)
        {
            value = new List<SFriendStamina>();
            int count = 0;
            msg.ReadScalar(ref count);
            for(int i=0; i<count; i++)
            {
                SFriendStamina memb;
                Read(msg, out memb);
                value.Add(memb);
            }
        }
        /// <summary>
        /// Writes the count, then each entry through Write(Message, SFriendStamina). value must be
        /// non-null.
        /// </summary>
        public static void Write(Message msg, List<SFriendStamina> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (SFriendStamina memb in value)
            {
                Write(msg, memb);
            }
        }
        /// <summary>
        /// A single user number, read with msg.Read.
        /// </summary>
        public static void Read(Message msg, out Req_Friend_Stamina_Send value)
        {
            value = new Req_Friend_Stamina_Send();
            msg.Read(out value.lUserNo);
        }
        public static void Write(Message msg, Req_Friend_Stamina_Send value)
        {
            // As in Req_Friend_Management, this goes through Marshaler.Write while Read uses
            // msg.Read, so both must agree on how lUserNo is encoded.
            Marshaler.Write(msg, value.lUserNo);
        }
        /// <summary>
        /// A result code followed by the stamina list, read through the overload for that field's
        /// type.
        /// </summary>
        public static void Read(Message msg, out Rpy_Friend_Stamina_Send value)
        {
            value = new Rpy_Friend_Stamina_Send();
            msg.Read(out value.byRet);
            Read(msg, out value.lstFriendStamina);
        }
        public static void Write(Message msg, Rpy_Friend_Stamina_Send value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstFriendStamina);
        }
        /// <summary>
        /// Same single-field layout as the send request above.
        /// </summary>
        public static void Read(Message msg, out Req_Friend_Stamina_Recv value)
        {
            value = new Req_Friend_Stamina_Recv();
            msg.Read(out value.lUserNo);
        }
        public static void Write(Message msg, Req_Friend_Stamina_Recv value)
        {
            Marshaler.Write(msg, value.lUserNo);
        }
        /// <summary>
        /// The result code, current stamina and IStaminaNextTime come before the stamina entry
        /// list, and the Write below uses the same order.
        /// </summary>
        public static void Read(Message msg, out Rpy_Friend_Stamina_Recv value)
        {
            value = new Rpy_Friend_Stamina_Recv();
            msg.Read(out value.byRet);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStaminaNextTime);
            Read(msg, out value.lstFriendStamina);
        }
        public static void Write(Message msg, Rpy_Friend_Stamina_Recv value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iStamina);
            msg.Write(value.IStaminaNextTime);
            Write(msg, value.lstFriendStamina);
        }
        /// <summary>
        /// Carries only the friend's user number.
        /// </summary>
        public static void Read(Message msg, out Req_Friend_Arena_Start value)
        {
            value = new Req_Friend_Arena_Start();
            msg.Read(out value.lFriendUserNo);
        }
        public static void Write(Message msg, Req_Friend_Arena_Start value)
        {
            Marshaler.Write(msg, value.lFriendUserNo);
        }
        /// <summary>
        /// Five nested collections follow the result code in a fixed order: the opponent's cards,
        /// spells and guild buffs, then deck slots and the player's own guild buffs. Each is read
        /// through the overload for its field's type.
        /// </summary>
        public static void Read(Message msg, out Rpy_Friend_Arena_Start value)
        {
            value = new Rpy_Friend_Arena_Start();
            msg.Read(out value.byRet);
            Read(msg, out value.lstMatchUser_CardList);
            Read(msg, out value.lstMatchUser_Spell);
            Read(msg, out value.lstMatchUser_GuildBattleBuff);
            Read(msg, out value.lstDeckSlot);
            Read(msg, out value.lst_MyGuildBattleBuff);
        }
        /// <summary>
        /// The five collections must be written in exactly the order the Read above takes them, or
        /// one collection's data is read as another's.
        /// </summary>
        public static void Write(Message msg, Rpy_Friend_Arena_Start value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstMatchUser_CardList);
            Write(msg, value.lstMatchUser_Spell);
            Write(msg, value.lstMatchUser_GuildBattleBuff);
            Write(msg, value.lstDeckSlot);
            Write(msg, value.lst_MyGuildBattleBuff);
        }
        /// <summary>
        /// Four values per spell: UID, PID, evolution level and enhance level, in the order the
        /// Write below emits them.
        /// </summary>
        public static void Read(Message msg, out SSpell value)
        {
            value = new SSpell();
            msg.Read(out value.lSpell_UID);
            msg.Read(out value.iSpell_PID);
            msg.Read(out value.byEvolution);
            msg.Read(out value.byEnhance);
        }
        public static void Write(Message msg, SSpell value)
        {
            msg.Write(value.lSpell_UID);
            msg.Write(value.iSpell_PID);
            msg.Write(value.byEvolution);
            msg.Write(value.byEnhance);
        }
        /// <summary>
        /// Reads count spells back to back. A count of zero or less gives an empty list.
        /// </summary>
        public static void Read(Message msg, out List<SSpell> value)
        {
            value = new List<SSpell>();
            int count = 0;
            msg.ReadScalar(ref count);
            for(int i=0; i<count; i++)
            {
                SSpell memb;
                Read(msg, out memb);
                value.Add(memb);
            }
        }
        /// <summary>
        /// Count first, then each spell's four values in list order. value must be non-null.
        /// </summary>
        public static void Write(Message msg, List<SSpell> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (SSpell memb in value)
            {
                Write(msg, memb);
            }
        }
        /// <summary>
        /// This request has no fields, so reading consumes nothing from msg and only produces a new
        /// instance.
        /// </summary>
        public static void Read(Message msg, out Req_Spell_List value)
        {
            value = new Req_Spell_List();
        }
        /// <summary>
        /// Writes nothing, matching the Read above, which consumes nothing.
        /// </summary>
        public static void Write(Message msg, Req_Spell_List value)
        {
        }
        /// <summary>
        /// Result code and the two paging counters, then the spell list.
        /// </summary>
        public static void Read(Message msg, out Rpy_Spell_List value)
        {
            value = new Rpy_Spell_List();
            msg.Read(out value.byRet);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            Read(msg, out value.lstSpell);
        }
        public static void Write(Message msg, Rpy_Spell_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            Write(msg, value.lstSpell);
        }
        /// <summary>
        /// The spell PID, then the type byte.
        /// </summary>
        public static void Read(Message msg, out Req_Spell_Inprint value)
        {
            value = new Req_Spell_Inprint();
            msg.Read(out value.iSpell_PID);
            msg.Read(out value.byInprintType);
        }
        public static void Write(Message msg, Req_Spell_Inprint value)
        {
            msg.Write(value.iSpell_PID);
            msg.Write(value.byInprintType);
        }
        /// <summary>
        /// Six scalars: result, new UID, PID, evolution, then gold followed by dia.
        /// </summary>
        public static void Read(Message msg, out Rpy_Spell_Inprint value)
        {
            value = new Rpy_Spell_Inprint();
            msg.Read(out value.byRet);
            msg.Read(out value.lSpell_UID);
            msg.Read(out value.iSpell_PID);
            msg.Read(out value.byEvolution);
            msg.Read(out value.iGold);
            msg.Read(out value.iDia);
        }
        public static void Write(Message msg, Rpy_Spell_Inprint value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lSpell_UID);
            msg.Write(value.iSpell_PID);
            msg.Write(value.byEvolution);
            msg.Write(value.iGold);
            msg.Write(value.iDia);
        }
        /// <summary>
        /// Try type, then card UID.
        /// </summary>
        public static void Read(Message msg, out Req_Spell_Train value)
        {
            value = new Req_Spell_Train();
            msg.Read(out value.byTryType);
            msg.Read(out value.lCard_UID);
        }
        public static void Write(Message msg, Req_Spell_Train value)
        {
            msg.Write(value.byTryType);
            msg.Write(value.lCard_UID);
        }
        /// <summary>
        /// Six scalars, then the nested crystal item. The item is the last field on both sides, so
        /// anything added after it must be added after it in both methods.
        /// </summary>
        public static void Read(Message msg, out Rpy_Spell_Train value)
        {
            value = new Rpy_Spell_Train();
            msg.Read(out value.byRet);
            msg.Read(out value.byTrain_Pos);
            msg.Read(out value.byTryType);
            msg.Read(out value.iTrain_Exp);
            msg.Read(out value.iGold);
            msg.Read(out value.lCard_UID);
            Read(msg, out value.sItem_Crystal);
        }
        public static void Write(Message msg, Rpy_Spell_Train value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byTrain_Pos);
            msg.Write(value.byTryType);
            msg.Write(value.iTrain_Exp);
            msg.Write(value.iGold);
            msg.Write(value.lCard_UID);
            Write(msg, value.sItem_Crystal);
        }
        /// <summary>
        /// The body is only the spell deck list.
        /// </summary>
        public static void Read(Message msg, out Req_Spell_Puton value)
        {
            value = new Req_Spell_Puton();
            Read(msg, out value.lst_SpellDeck);
        }
        public static void Write(Message msg, Req_Spell_Puton value)
        {
            Write(msg, value.lst_SpellDeck);
        }
        /// <summary>
        /// A result code in front of the same deck list the request carried.
        /// </summary>
        public static void Read(Message msg, out Rpy_Spell_Puton value)
        {
            value = new Rpy_Spell_Puton();
            msg.Read(out value.byRet);
            Read(msg, out value.lst_SpellDeck);
        }
        public static void Write(Message msg, Rpy_Spell_Puton value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lst_SpellDeck);
        }
        /// <summary>
        /// A single spell UID.
        /// </summary>
        public static void Read(Message msg, out Req_Spell_Evolution value)
        {
            value = new Req_Spell_Evolution();
            msg.Read(out value.lSpell_UID);
        }
        public static void Write(Message msg, Req_Spell_Evolution value)
        {
            msg.Write(value.lSpell_UID);
        }
        /// <summary>
        /// Gold comes before the evolution level and UID here, then the nested tSpritStoneInfo
        /// closes the message.
        /// </summary>
        public static void Read(Message msg, out Rpy_Spell_Evolution value)
        {
            value = new Rpy_Spell_Evolution();
            msg.Read(out value.byRet);
            msg.Read(out value.iGold);
            msg.Read(out value.byEvolution);
            msg.Read(out value.lSpell_UID);
            Read(msg, out value.tSpritStoneInfo);
        }
        public static void Write(Message msg, Rpy_Spell_Evolution value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iGold);
            msg.Write(value.byEvolution);
            msg.Write(value.lSpell_UID);
            Write(msg, value.tSpritStoneInfo);
        }
        /// <summary>
        /// Spell UID, then the enhance type byte.
        /// </summary>
        public static void Read(Message msg, out Req_Spell_Enhance value)
        {
            value = new Req_Spell_Enhance();
            msg.Read(out value.lSpell_UID);
            msg.Read(out value.byEnhanceType);
        }
        public static void Write(Message msg, Req_Spell_Enhance value)
        {
            msg.Write(value.lSpell_UID);
            msg.Write(value.byEnhanceType);
        }
        /// <summary>
        /// Result, type, UID and new enhance level come first. The player's dia then comes before
        /// gold, which is the reverse of the gold-then-dia order in Rpy_Spell_Inprint. The source
        /// item list ends the message.
        /// </summary>
        public static void Read(Message msg, out Rpy_Spell_Enhance value)
        {
            value = new Rpy_Spell_Enhance();
            msg.Read(out value.byRet);
            msg.Read(out value.byEnhanceType);
            msg.Read(out value.lSpell_UID);
            msg.Read(out value.byEnhance);
            msg.Read(out value.iMyDia);
            msg.Read(out value.iMyGold);
            Read(msg, out value.lstSrcItem);
        }
        public static void Write(Message msg, Rpy_Spell_Enhance value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byEnhanceType);
            msg.Write(value.lSpell_UID);
            msg.Write(value.byEnhance);
            msg.Write(value.iMyDia);
            msg.Write(value.iMyGold);
            Write(msg, value.lstSrcItem);
        }
        /// <summary>
        /// The farm slot byte, followed by the target user list read through the overload for
        /// lstTargetUserno's type.
        /// </summary>
        public static void Read(Message msg, out Req_Explore_Farm_Invite value)
        {
            value = new Req_Explore_Farm_Invite();
            msg.Read(out value.byFarmSlot);
            Read(msg, out value.lstTargetUserno);
        }
        public static void Write(Message msg, Req_Explore_Farm_Invite value)
        {
            msg.Write(value.byFarmSlot);
            Write(msg, value.lstTargetUserno);
        }
        /// <summary>
        /// Only a result code is carried.
        /// </summary>
        public static void Read(Message msg, out Rpy_Explore_Farm_Invite value)
        {
            value = new Rpy_Explore_Farm_Invite();
            msg.Read(out value.byRet);
        }
        public static void Write(Message msg, Rpy_Explore_Farm_Invite value)
        {
            msg.Write(value.byRet);
        }
        /// <summary>
        /// Six scalars per invite: explore UID, farm type, farm time, invite time, sender name and
        /// slot.
        /// </summary>
        public static void Read(Message msg, out SFarmInfo value)
        {
            value = new SFarmInfo();
            msg.Read(out value.lExplore_UID);
            msg.Read(out value.byExplore_FarmType);
            msg.Read(out value.byExplore_FarmTime);
            msg.Read(out value.lInviteTime);
            msg.Read(out value.szSender);
            msg.Read(out value.bySlot);
        }
        public static void Write(Message msg, SFarmInfo value)
        {
            msg.Write(value.lExplore_UID);
            msg.Write(value.byExplore_FarmType);
            msg.Write(value.byExplore_FarmTime);
            msg.Write(value.lInviteTime);
            msg.Write(value.szSender);
            msg.Write(value.bySlot);
        }
        /// <summary>
        /// A non-positive count gives an empty list. Otherwise count invites of six values each are
        /// read in sequence.
        /// </summary>
        public static void Read(Message msg, out List<SFarmInfo> value)
        {
            value = new List<SFarmInfo>();
            int count = 0;
            msg.ReadScalar(ref count);
            for(int i=0; i<count; i++)
            {
                SFarmInfo memb;
                Read(msg, out memb);
                value.Add(memb);
            }
        }
        /// <summary>
        /// Writes the count, then each invite. value must be non-null.
        /// </summary>
        public static void Write(Message msg, List<SFarmInfo> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (SFarmInfo memb in value)
            {
                Write(msg, memb);
            }
        }
        /// <summary>
        /// A single page number.
        /// </summary>
        public static void Read(Message msg, out Req_Explore_Invite_List value)
        {
            value = new Req_Explore_Invite_List();
            msg.Read(out value.iPage);
        }
        public static void Write(Message msg, Req_Explore_Invite_List value)
        {
            msg.Write(value.iPage);
        }
        /// <summary>
        /// Paging here uses iPage and iMaxPage rather than the iPageCurCnt and iPageMaxCnt used
        /// elsewhere. The order is result, page, max page, then the invite list.
        /// </summary>
        public static void Read(Message msg, out Rpy_Explore_Invite_List value)
        {
            value = new Rpy_Explore_Invite_List();
            msg.Read(out value.byRet);
            msg.Read(out value.iPage);
            msg.Read(out value.iMaxPage);
            Read(msg, out value.lstInvite);
        }
        public static void Write(Message msg, Rpy_Explore_Invite_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPage);
            msg.Write(value.iMaxPage);
            Write(msg, value.lstInvite);
        }
        /// <summary>
        /// Only the explore UID being looked up.
        /// </summary>
        public static void Read(Message msg, out Req_Explore_Farm_Lookup value)
        {
            value = new Req_Explore_Farm_Lookup();
            msg.Read(out value.lExplore_UID);
        }
        public static void Write(Message msg, Req_Explore_Farm_Lookup value)
        {
            msg.Write(value.lExplore_UID);
        }
        /// <summary>
        /// Result, the echoed explore UID, then the farm user list.
        /// </summary>
        public static void Read(Message msg, out Rpy_Explore_Farm_Lookup value)
        {
            value = new Rpy_Explore_Farm_Lookup();
            msg.Read(out value.byRet);
            msg.Read(out value.lExplore_UID);
            Read(msg, out value.lstFarmUser);
        }
        public static void Write(Message msg, Rpy_Explore_Farm_Lookup value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lExplore_UID);
            Write(msg, value.lstFarmUser);
        }
        /// <summary>
        /// Stage PID and completion byte for one guardian.
        /// </summary>
        public static void Read(Message msg, out SRuinGuardian value)
        {
            value = new SRuinGuardian();
            msg.Read(out value.iStagePID);
            msg.Read(out value.byComplete);
        }
        public static void Write(Message msg, SRuinGuardian value)
        {
            msg.Write(value.iStagePID);
            msg.Write(value.byComplete);
        }
        /// <summary>
        /// A count-prefixed list of guardians. A non-positive count gives an empty list.
        /// </summary>
        public static void Read(Message msg, out List<SRuinGuardian> value)
        {
            value = new List<SRuinGuardian>();
            int count = 0;
            msg.ReadScalar(ref count);
            for(int i=0; i<count; i++)
            {
                SRuinGuardian memb;
                Read(msg, out memb);
                value.Add(memb);
            }
        }
        public static void Write(Message msg, List<SRuinGuardian> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (SRuinGuardian memb in value)
            {
                Write(msg, memb);
            }
        }
        /// <summary>
        /// Four scalars, then four lists: the guardians and three card decks, each with its own
        /// count. For example, two guardians and decks of 3, 0 and 5 cards put counts 2, 3, 0 and 5
        /// on the wire, each directly before its own elements.
        /// </summary>
        public static void Read(Message msg, out SRuinInfo value)
        {
            value = new SRuinInfo();
            msg.Read(out value.lUserNo);
            msg.Read(out value.byGameMode);
            msg.Read(out value.lEndTime);
            msg.Read(out value.byReward);
            Read(msg, out value.lstRuinGuardian);
            Read(msg, out value.lstCard_Deck_1);
            Read(msg, out value.lstCard_Deck_2);
            Read(msg, out value.lstCard_Deck_3);
        }
        /// <summary>
        /// Must keep the guardian list and the three decks in the same order as the Read above,
        /// since each list is located only by position.
        /// </summary>
        public static void Write(Message msg, SRuinInfo value)
        {
            msg.Write(value.lUserNo);
            msg.Write(value.byGameMode);
            msg.Write(value.lEndTime);
            msg.Write(value.byReward);
            Write(msg, value.lstRuinGuardian);
            Write(msg, value.lstCard_Deck_1);
            Write(msg, value.lstCard_Deck_2);
            Write(msg, value.lstCard_Deck_3);
        }
        /// <summary>
        /// An empty request: Read returns a new instance without touching msg.
        /// </summary>
        public static void Read(Message msg, out Req_Ruin_My_Info value)
        {
            value = new Req_Ruin_My_Info();
        }
        /// <summary>
        /// Writes nothing, so the empty Read above stays in step.
        /// </summary>
        public static void Write(Message msg, Req_Ruin_My_Info value)
        {
        }
        /// <summary>
        /// A result code, then the full ruin state.
        /// </summary>
        public static void Read(Message msg, out Rpy_Ruin_My_Info value)
        {
            value = new Rpy_Ruin_My_Info();
            msg.Read(out value.byRet);
            Read(msg, out value.sRuinInfo);
        }
        public static void Write(Message msg, Rpy_Ruin_My_Info value)
        {
            msg.Write(value.byRet);
            Write(msg, value.sRuinInfo);
        }
        /// <summary>
        /// Slot, stage PID and deck type, then the deck slot list.
        /// </summary>
        public static void Read(Message msg, out Req_Ruin_Attack_Start value)
        {
            value = new Req_Ruin_Attack_Start();
            msg.Read(out value.bySlotNum);
            msg.Read(out value.iStagePID);
            msg.Read(out value.byDeckType);
            Read(msg, out value.lstDeckSlot);
        }
        public static void Write(Message msg, Req_Ruin_Attack_Start value)
        {
            msg.Write(value.bySlotNum);
            msg.Write(value.iStagePID);
            msg.Write(value.byDeckType);
            Write(msg, value.lstDeckSlot);
        }
        /// <summary>
        /// The reply echoes the slot number and returns the whole updated SRuinInfo.
        /// </summary>
        public static void Read(Message msg, out Rpy_Ruin_Attack_Start value)
        {
            value = new Rpy_Ruin_Attack_Start();
            msg.Read(out value.byRet);
            msg.Read(out value.bySlotNum);
            Read(msg, out value.sRuinInfo);
        }
        public static void Write(Message msg, Rpy_Ruin_Attack_Start value)
        {
            msg.Write(value.byRet);
            msg.Write(value.bySlotNum);
            Write(msg, value.sRuinInfo);
        }
        /// <summary>
        /// Slot, stage and result bytes, then the check value list as the last field.
        /// </summary>
        public static void Read(Message msg, out Req_Ruin_Attack_Finish value)
        {
            value = new Req_Ruin_Attack_Finish();
            msg.Read(out value.bySlotNum);
            msg.Read(out value.iStagePID);
            msg.Read(out value.byGamemodeResult);
            Read(msg, out value.lstCheckValue);
        }
        public static void Write(Message msg, Req_Ruin_Attack_Finish value)
        {
            msg.Write(value.bySlotNum);
            msg.Write(value.iStagePID);
            msg.Write(value.byGamemodeResult);
            Write(msg, value.lstCheckValue);
        }
        /// <summary>
        /// Echoes the slot and result, then the updated SRuinInfo.
        /// </summary>
        public static void Read(Message msg, out Rpy_Ruin_Attack_Finish value)
        {
            value = new Rpy_Ruin_Attack_Finish();
            msg.Read(out value.byRet);
            msg.Read(out value.bySlotNum);
            msg.Read(out value.byGamemodeResult);
            Read(msg, out value.sRuinInfo);
        }
        public static void Write(Message msg, Rpy_Ruin_Attack_Finish value)
        {
            msg.Write(value.byRet);
            msg.Write(value.bySlotNum);
            msg.Write(value.byGamemodeResult);
            Write(msg, value.sRuinInfo);
        }
        /// <summary>
        /// Another empty request that neither reads nor writes any bytes.
        /// </summary>
        public static void Read(Message msg, out Req_Ruin_Reward value)
        {
            value = new Req_Ruin_Reward();
        }
        public static void Write(Message msg, Req_Ruin_Reward value)
        {
        }
        /// <summary>
        /// Three reward lists follow the result code back to back. Each is read through the
        /// overload for its field's type, so their order is fixed.
        /// </summary>
        public static void Read(Message msg, out Rpy_Ruin_Reward value)
        {
            value = new Rpy_Ruin_Reward();
            msg.Read(out value.byRet);
            Read(msg, out value.lstRewardItem1);
            Read(msg, out value.lstRewardItem2);
            Read(msg, out value.lstRewardItem3);
        }
        public static void Write(Message msg, Rpy_Ruin_Reward value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstRewardItem1);
            Write(msg, value.lstRewardItem2);
            Write(msg, value.lstRewardItem3);
        }
        /// <summary>
        /// Buff PID and level for one guild buff.
        /// </summary>
        public static void Read(Message msg, out SGuild_Buff value)
        {
            value = new SGuild_Buff();
            msg.Read(out value.iBuffPID);
            msg.Read(out value.iLevel);
        }
        public static void Write(Message msg, SGuild_Buff value)
        {
            msg.Write(value.iBuffPID);
            msg.Write(value.iLevel);
        }
        /// <summary>
        /// Reads count buffs. A non-positive count gives an empty list.
        /// </summary>
        public static void Read(Message msg, out List<SGuild_Buff> value)
        {
            value = new List<SGuild_Buff>();
            int count = 0;
            msg.ReadScalar(ref count);
            for(int i=0; i<count; i++)
            {
                SGuild_Buff memb;
                Read(msg, out memb);
                value.Add(memb);
            }
        }
        /// <summary>
        /// Writes the count, then each buff's two values in list order. value must be non-null, as
        /// with every list writer here.
        /// </summary>
        public static void Write(Message msg, List<SGuild_Buff> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (SGuild_Buff memb in value)
            {
                Write(msg, memb);
            }
        }
    }
    #endregion
}
