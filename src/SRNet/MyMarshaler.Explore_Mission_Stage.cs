/*
 * Converts explore-farm, mission, stage, VIP, clear-ticket, navigation, arena, icon and reset data
 * between typed objects and a Nettention.Proud.Message, using static Read/Write overload pairs on
 * MyMarshaler, which derives from Nettention.Proud.Marshaler. Each Write appends a value's fields
 * in a fixed order, and the matching Read takes them back in that same order, so a change to one
 * side needs the same change to the other. A field added or moved on only one side shifts every
 * later field. Compound fields are handed to whichever overload matches their declared type, so
 * one call on a reply walks down through list and element overloads. Every list is sent as a count
 * written with WriteScalar, followed by its elements.
 */
using System.Collections.Generic;

namespace SRNet
{
    public partial class MyMarshaler : Nettention.Proud.Marshaler
    {
        /// <summary>
        /// Reads the sixteen scalar fields in exactly the order the Write below emits them, then
        /// the nested match-character list. It returns true unconditionally, so the result never
        /// reports a failed read.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SFarmUser value)
        {
            // A fresh instance is assigned before anything is read, so the out parameter is always
            // assigned. Every listed field is then overwritten from the stream.
            value = new SFarmUser();
            msg.Read(out value.lExploreUID);
            msg.Read(out value.bySlotNum);
            msg.Read(out value.lUser_UID);
            msg.Read(out value.strName);
            msg.Read(out value.iExp);
            msg.Read(out value.iBattle_Power);
            msg.Read(out value.byExplore_FarmType);
            msg.Read(out value.byExplore_FarmTime);
            msg.Read(out value.iWin_Value);
            msg.Read(out value.iLose_Value);
            msg.Read(out value.iCharIconPID);
            msg.Read(out value.iFrameIconPID);
            msg.Read(out value.iFarmEndTime);
            msg.Read(out value.iValue);
            msg.Read(out value.iValuePerHour);
            msg.Read(out value.iAtkValue);
            // This list comes last, so its count prefix sits directly after iAtkValue in the
            // stream. It is decoded by the overload chosen from lstFarmMatchChar's declared type.
            Read(msg, out value.lstFarmMatchChar);
            return true;
        }

        /// <summary>
        /// Mirrors the Read above: the same sixteen fields in the same order, then the nested list.
        /// If any line here is reordered without the matching Read line, every later field is
        /// misaligned, and the reader gets wrong values with no error from this code.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, SFarmUser value)
        {
            msg.Write(value.lExploreUID);
            msg.Write(value.bySlotNum);
            msg.Write(value.lUser_UID);
            msg.Write(value.strName);
            msg.Write(value.iExp);
            msg.Write(value.iBattle_Power);
            msg.Write(value.byExplore_FarmType);
            msg.Write(value.byExplore_FarmTime);
            msg.Write(value.iWin_Value);
            msg.Write(value.iLose_Value);
            msg.Write(value.iCharIconPID);
            msg.Write(value.iFrameIconPID);
            msg.Write(value.iFarmEndTime);
            msg.Write(value.iValue);
            msg.Write(value.iValuePerHour);
            msg.Write(value.iAtkValue);
            // The nested list is passed to the overload for its type as it stands. Whether a null
            // list is accepted depends on that overload.
            Write(msg, value.lstFarmMatchChar);
        }

        /// <summary>
        /// Rebuilds a list from a count prefix followed by that many SFarmUser records. For
        /// example, a count of 2 leads to two calls to the element Read, each taking sixteen
        /// scalars plus its own nested list, and returns a two-entry list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<SFarmUser> value)
        {
            // The list is created before the count is read. A count of 0, or a negative count,
            // which the loop also skips, therefore gives an empty list, never null.
            value = new List<SFarmUser>();
            int nCount = 0;
            // The prefix is read with ReadScalar to pair with WriteScalar in the list Write.
            // Reading it with plain Read would decode the prefix with the other encoding and throw
            // off everything after it.
            msg.ReadScalar(ref nCount);

            for (int i = 0; i < nCount; ++i)
            {
                // The default value is only a placeholder. The element Read assigns a new instance
                // before filling its fields.
                SFarmUser temp = default(SFarmUser);
                Read(msg, out temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// Writes Count through WriteScalar, then each element in list order, so the reader
        /// rebuilds the same order. value must not be null, because Count is read before anything
        /// is written.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, List<SFarmUser> value)
        {
            int nCount = value.Count;
            msg.WriteScalar(nCount);

            foreach (SFarmUser temp in value)
            {
                Write(msg, temp);
            }
        }

        /// <summary>
        /// The request layout is five scalar fields followed by the deck-slot list. It must stay in
        /// step with the Write directly below.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Explore_Farm_Start value)
        {
            value = new Req_Explore_Farm_Start();
            msg.Read(out value.lExplore_UID);
            msg.Read(out value.byRegType);
            msg.Read(out value.byExplore_FarmType);
            msg.Read(out value.byExplore_FarmTime);
            msg.Read(out value.byDeckType);
            // The deck-slot list is read last, through the overload chosen by lstDeckSlot's
            // declared type. Its count prefix follows byDeckType immediately.
            Read(msg, out value.lstDeckSlot);
        }

        /// <summary>
        /// Emits the same five scalars and then the deck-slot list, in the order the Read above
        /// expects.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Req_Explore_Farm_Start value)
        {
            msg.Write(value.lExplore_UID);
            msg.Write(value.byRegType);
            msg.Write(value.byExplore_FarmType);
            msg.Write(value.byExplore_FarmTime);
            msg.Write(value.byDeckType);
            Write(msg, value.lstDeckSlot);
        }

        /// <summary>
        /// The reply layout differs from the request's. It starts with byRet, has no lExplore_UID
        /// or byRegType, and carries lRegExploreUID before the deck list. Request and reply are
        /// therefore separate layouts that must each match their own Write.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Explore_Farm_Start value)
        {
            value = new Rpy_Explore_Farm_Start();
            msg.Read(out value.byRet);
            msg.Read(out value.byExplore_FarmType);
            msg.Read(out value.byExplore_FarmTime);
            msg.Read(out value.byDeckType);
            msg.Read(out value.lRegExploreUID);
            Read(msg, out value.lstDeckSlot);
        }

        /// <summary>
        /// Mirror of the reply Read: byRet, the three echoed bytes, lRegExploreUID, then the deck
        /// list.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_Explore_Farm_Start value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byExplore_FarmType);
            msg.Write(value.byExplore_FarmTime);
            msg.Write(value.byDeckType);
            msg.Write(value.lRegExploreUID);
            Write(msg, value.lstDeckSlot);
        }

        /// <summary>
        /// Like the SFarmUser reader, this returns true unconditionally after reading six scalars
        /// and the character-state list.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SExplore_Farm_State value)
        {
            value = new SExplore_Farm_State();
            msg.Read(out value.byExplore_SlotNum);
            msg.Read(out value.byExplore_FarmType);
            msg.Read(out value.byExplore_FarmTime);
            msg.Read(out value.iRemainTime);
            msg.Read(out value.iValue);
            msg.Read(out value.iValuePerHour);
            // The character-state list is last, so each element's nested data fully ends before
            // the next farm state in an enclosing list begins.
            Read(msg, out value.lst_CharState);
            return true;
        }

        /// <summary>
        /// Same field order as the Read above. The list write comes last, so appending a new scalar
        /// after it would change where the next record in an enclosing list starts.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, SExplore_Farm_State value)
        {
            msg.Write(value.byExplore_SlotNum);
            msg.Write(value.byExplore_FarmType);
            msg.Write(value.byExplore_FarmTime);
            msg.Write(value.iRemainTime);
            msg.Write(value.iValue);
            msg.Write(value.iValuePerHour);
            Write(msg, value.lst_CharState);
        }

        /// <summary>
        /// Count-prefixed list of farm states with the same pattern as the SFarmUser list: an empty
        /// list for a count of 0, and one element Read per counted entry.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<SExplore_Farm_State> value)
        {
            value = new List<SExplore_Farm_State>();
            int nCount = 0;
            msg.ReadScalar(ref nCount);

            for (int i = 0; i < nCount; ++i)
            {
                SExplore_Farm_State temp = default(SExplore_Farm_State);
                Read(msg, out temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// Writes the scalar count, then each farm state in order. A null list fails at Count
        /// before anything is written.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, List<SExplore_Farm_State> value)
        {
            int nCount = value.Count;
            msg.WriteScalar(nCount);

            foreach (SExplore_Farm_State temp in value)
            {
                Write(msg, temp);
            }
        }

        /// <summary>
        /// This request has no fields on the wire. Read only constructs an instance, and the Write
        /// below adds nothing to the message.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Explore_My_Farm_State value)
        {
            value = new Req_Explore_My_Farm_State();
        }

        /// <summary>
        /// Writes nothing, so this type adds no bytes to the message. It stays symmetric with the
        /// Read above, which reads nothing.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Req_Explore_My_Farm_State value)
        {
        }

        /// <summary>
        /// Six scalars come first, then four compound fields in a fixed order: the guild buff value
        /// and three lists. Each compound field is decoded by the overload for its declared type.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Explore_My_Farm_State value)
        {
            value = new Rpy_Explore_My_Farm_State();
            msg.Read(out value.byRet);
            msg.Read(out value.iExploreStamina);
            msg.Read(out value.lExploreStamina_NextTime);
            msg.Read(out value.iExploreAtkCnt);
            msg.Read(out value.lAtkEndTime);
            msg.Read(out value.byIsOpen_RuinMode);
            // sGuildExploreBuff is read before all three lists. Any bytes its overload consumes
            // shift where lstMyChar_State begins.
            Read(msg, out value.sGuildExploreBuff);
            Read(msg, out value.lstMyChar_State);
            Read(msg, out value.lstAtkFarmMatchUser);
            // lstFarmUser is last. If its declared type is a list of SFarmUser, the list reader
            // near the top of this class decodes it, nested match lists included.
            Read(msg, out value.lstFarmUser);
        }

        /// <summary>
        /// Writes the same six scalars and four compound fields in the order the reply Read
        /// consumes them.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_Explore_My_Farm_State value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iExploreStamina);
            msg.Write(value.lExploreStamina_NextTime);
            msg.Write(value.iExploreAtkCnt);
            msg.Write(value.lAtkEndTime);
            msg.Write(value.byIsOpen_RuinMode);
            Write(msg, value.sGuildExploreBuff);
            Write(msg, value.lstMyChar_State);
            Write(msg, value.lstAtkFarmMatchUser);
            Write(msg, value.lstFarmUser);
        }

        /// <summary>
        /// A single slot-number byte is the whole request body.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Explore_Farm_Reward value)
        {
            value = new Req_Explore_Farm_Reward();
            msg.Read(out value.byExplore_SlotNum);
        }

        public static void Write(Nettention.Proud.Message msg, Req_Explore_Farm_Reward value)
        {
            msg.Write(value.byExplore_SlotNum);
        }

        /// <summary>
        /// The reply echoes the slot number and adds the byIsOpen_RuinMode byte before the reward
        /// list. The reward list is last.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Explore_Farm_Reward value)
        {
            value = new Rpy_Explore_Farm_Reward();
            msg.Read(out value.byRet);
            msg.Read(out value.byExplore_SlotNum);
            msg.Read(out value.byIsOpen_RuinMode);
            Read(msg, out value.lstReward_Item);
        }

        /// <summary>
        /// Same order as the Read above: byRet, slot number, byIsOpen_RuinMode, then the reward
        /// list.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_Explore_Farm_Reward value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byExplore_SlotNum);
            msg.Write(value.byIsOpen_RuinMode);
            Write(msg, value.lstReward_Item);
        }

        /// <summary>
        /// The attack-find request has no wire fields. Read only creates the instance.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Explore_Atk_Find value)
        {
            value = new Req_Explore_Atk_Find();
        }

        /// <summary>
        /// Writes nothing, matching the empty Read above.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Req_Explore_Atk_Find value)
        {
        }

        /// <summary>
        /// byRet and iGold precede the match-user list. The list is last.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Explore_Atk_Find value)
        {
            value = new Rpy_Explore_Atk_Find();
            msg.Read(out value.byRet);
            msg.Read(out value.iGold);
            Read(msg, out value.lstMatchUser);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_Explore_Atk_Find value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iGold);
            Write(msg, value.lstMatchUser);
        }

        /// <summary>
        /// A match-user id and a deck type come first, then the deck-slot list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Explore_Atk_Start value)
        {
            value = new Req_Explore_Atk_Start();
            msg.Read(out value.lMatchUser_UID);
            msg.Read(out value.byDeckType);
            Read(msg, out value.lstDeckSlot);
        }

        /// <summary>
        /// Same three parts in the same order as the Read above.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Req_Explore_Atk_Start value)
        {
            msg.Write(value.lMatchUser_UID);
            msg.Write(value.byDeckType);
            Write(msg, value.lstDeckSlot);
        }

        /// <summary>
        /// The match-user card list is read between lExploreStamina_NextTime and byDeckType, not at
        /// the end. Its count and every element must be consumed before byDeckType can be read, so
        /// this interleaved order must match the Write exactly.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Explore_Atk_Start value)
        {
            value = new Rpy_Explore_Atk_Start();
            msg.Read(out value.byRet);
            msg.Read(out value.iExploreStamina);
            msg.Read(out value.lExploreStamina_NextTime);
            Read(msg, out value.lstMatchUser_CardList);
            msg.Read(out value.byDeckType);
            // The deck-slot list is last, after byDeckType, the same place it has in the
            // farm-start reply.
            Read(msg, out value.lstDeckSlot);
        }

        /// <summary>
        /// Mirrors the interleaved reply order, with the card list written between the stamina
        /// timestamp and byDeckType.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_Explore_Atk_Start value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iExploreStamina);
            msg.Write(value.lExploreStamina_NextTime);
            Write(msg, value.lstMatchUser_CardList);
            msg.Write(value.byDeckType);
            Write(msg, value.lstDeckSlot);
        }

        /// <summary>
        /// Two scalars come first, then three lists in fixed order: own character states, the match
        /// side's character states, and lstCheckValue.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Explore_Atk_Finish value)
        {
            value = new Req_Explore_Atk_Finish();
            msg.Read(out value.byGamemodeResult);
            msg.Read(out value.lMatchUserNo);
            Read(msg, out value.lstMyChar_State);
            Read(msg, out value.lstMatchChar_State);
            // lstCheckValue is read last, after both state lists are fully consumed.
            Read(msg, out value.lstCheckValue);
        }

        /// <summary>
        /// Emits the two scalars and then the three lists in the same order as the Read above.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Req_Explore_Atk_Finish value)
        {
            msg.Write(value.byGamemodeResult);
            msg.Write(value.lMatchUserNo);
            Write(msg, value.lstMyChar_State);
            Write(msg, value.lstMatchChar_State);
            Write(msg, value.lstCheckValue);
        }

        /// <summary>
        /// byRet, byGamemodeResult and byIsOpen_RuinMode precede the reward list. The reward list
        /// is last.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Explore_Atk_Finish value)
        {
            value = new Rpy_Explore_Atk_Finish();
            msg.Read(out value.byRet);
            msg.Read(out value.byGamemodeResult);
            msg.Read(out value.byIsOpen_RuinMode);
            Read(msg, out value.lstReward_Item);
        }

        /// <summary>
        /// Same order as the Read above.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_Explore_Atk_Finish value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byGamemodeResult);
            msg.Write(value.byIsOpen_RuinMode);
            Write(msg, value.lstReward_Item);
        }

        /// <summary>
        /// Element reader for Info_Mission.SMission_User, taking four fields. It is used per entry
        /// by the list reader below.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Info_Mission.SMission_User value)
        {
            value = new Info_Mission.SMission_User();
            msg.Read(out value.iPID);
            msg.Read(out value.iCurCount);
            msg.Read(out value.iRequire);
            msg.Read(out value.byState);
        }

        /// <summary>
        /// Writes the four mission-user fields in the order the Read above expects.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Info_Mission.SMission_User value)
        {
            msg.Write(value.iPID);
            msg.Write(value.iCurCount);
            msg.Write(value.iRequire);
            msg.Write(value.byState);
        }

        /// <summary>
        /// Count-prefixed list of mission-user entries. A count of 0 returns an empty list, and
        /// each counted entry takes exactly four fields.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<Info_Mission.SMission_User> value)
        {
            value = new List<Info_Mission.SMission_User>();
            int nCount = 0;
            msg.ReadScalar(ref nCount);

            for (int i = 0; i < nCount; ++i)
            {
                Info_Mission.SMission_User temp = default(Info_Mission.SMission_User);
                Read(msg, out temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// Writes the scalar count, then each entry's four fields, so a three-entry list is one
        /// count followed by twelve field writes.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, List<Info_Mission.SMission_User> value)
        {
            int nCount = value.Count;
            msg.WriteScalar(nCount);

            foreach (Info_Mission.SMission_User temp in value)
            {
                Write(msg, temp);
            }
        }

        /// <summary>
        /// A single mission-type byte forms the request.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_MissionList value)
        {
            value = new Req_MissionList();
            msg.Read(out value.byMissionType);
        }

        public static void Write(Nettention.Proud.Message msg, Req_MissionList value)
        {
            msg.Write(value.byMissionType);
        }

        /// <summary>
        /// The reply echoes the mission type after byRet, then sends the mission list last.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_MissionList value)
        {
            value = new Rpy_MissionList();
            msg.Read(out value.byRet);
            msg.Read(out value.byMissionType);
            Read(msg, out value.lstMissionList);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_MissionList value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byMissionType);
            Write(msg, value.lstMissionList);
        }

        /// <summary>
        /// A single id field forms the request.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_MissionComplete value)
        {
            value = new Req_MissionComplete();
            msg.Read(out value.iPid);
        }

        public static void Write(Nettention.Proud.Message msg, Req_MissionComplete value)
        {
            msg.Write(value.iPid);
        }

        /// <summary>
        /// Five scalars come first, then two lists: the next missions, followed by rewards. The
        /// list order must match the Write.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_MissionComplete value)
        {
            value = new Rpy_MissionComplete();
            msg.Read(out value.byRet);
            msg.Read(out value.iPid);
            msg.Read(out value.iUserExp);
            msg.Read(out value.iUserStamina);
            msg.Read(out value.iOverlapped_Dia);
            // lstNextMission must be fully read, count and elements, before lst_Reward begins.
            Read(msg, out value.lstNextMission);
            Read(msg, out value.lst_Reward);
        }

        /// <summary>
        /// Same five scalars, then the two lists in the order the Read above consumes them.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_MissionComplete value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPid);
            msg.Write(value.iUserExp);
            msg.Write(value.iUserStamina);
            msg.Write(value.iOverlapped_Dia);
            Write(msg, value.lstNextMission);
            Write(msg, value.lst_Reward);
        }

        /// <summary>
        /// This notification carries only one list, so its whole body is a count prefix and the ids
        /// after it.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Ntf_Mission_Complete_Popup value)
        {
            value = new Ntf_Mission_Complete_Popup();
            Read(msg, out value.lst_CompletePID);
        }

        public static void Write(Nettention.Proud.Message msg, Ntf_Mission_Complete_Popup value)
        {
            Write(msg, value.lst_CompletePID);
        }

        /// <summary>
        /// Empty request. Read only constructs the instance, and Write adds nothing.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_WeekDay_Dungeon_Info value)
        {
            value = new Req_WeekDay_Dungeon_Info();
        }

        public static void Write(Nettention.Proud.Message msg, Req_WeekDay_Dungeon_Info value)
        {
        }

        /// <summary>
        /// byRet is followed by the weekday dungeon list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_WeekDay_Dungeon_Info value)
        {
            value = new Rpy_WeekDay_Dungeon_Info();
            msg.Read(out value.byRet);
            Read(msg, out value.listSWday_Dungeon);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_WeekDay_Dungeon_Info value)
        {
            msg.Write(value.byRet);
            Write(msg, value.listSWday_Dungeon);
        }

        /// <summary>
        /// A single refresh byte forms the request.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Stage value)
        {
            value = new Req_Stage();
            msg.Read(out value.byRefresh);
        }

        public static void Write(Nettention.Proud.Message msg, Req_Stage value)
        {
            msg.Write(value.byRefresh);
        }

        /// <summary>
        /// Two page counters follow byRet. Four stage lists come after them, in a fixed order:
        /// rift, hero test, normal, hero. A reader must take them in that exact order, because each
        /// list's count is only reached once the previous list ends.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Stage value)
        {
            value = new Rpy_Stage();
            msg.Read(out value.byRet);
            msg.Read(out value.iPageCurCount);
            msg.Read(out value.iPageMaxCount);
            Read(msg, out value.listRiftStage);
            Read(msg, out value.listHeroTestStage);
            Read(msg, out value.listNormalStage);
            Read(msg, out value.listHeroStage);
        }

        /// <summary>
        /// Writes the four stage lists in the same rift, hero test, normal, hero order as the Read
        /// above.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_Stage value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPageCurCount);
            msg.Write(value.iPageMaxCount);
            Write(msg, value.listRiftStage);
            Write(msg, value.listHeroTestStage);
            Write(msg, value.listNormalStage);
            Write(msg, value.listHeroStage);
        }

        /// <summary>
        /// Reads thirteen scalar fields in a fixed order that must match the Write below. In two
        /// places a show-type byte is directly followed by its end time.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out TVIP_USER value)
        {
            value = new TVIP_USER();
            msg.Read(out value.byVIP_Grade);
            msg.Read(out value.iOverlapped_Dia);
            msg.Read(out value.byOpenContents);
            msg.Read(out value.iBuyClearTicketCnt);
            msg.Read(out value.iBuySkillPointCnt);
            msg.Read(out value.iBuyStaminaCnt);
            msg.Read(out value.iReset_ArenaTryCnt);
            msg.Read(out value.iBuyExploreStaminaCnt);
            msg.Read(out value.byBlackShowType);
            msg.Read(out value.lBlackEndTime);
            msg.Read(out value.byHiddenShowType);
            msg.Read(out value.lHiddenEndTime);
            msg.Read(out value.iReset_Raid_Cnt);
        }

        /// <summary>
        /// Same thirteen fields in the same order as the Read above.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, TVIP_USER value)
        {
            msg.Write(value.byVIP_Grade);
            msg.Write(value.iOverlapped_Dia);
            msg.Write(value.byOpenContents);
            msg.Write(value.iBuyClearTicketCnt);
            msg.Write(value.iBuySkillPointCnt);
            msg.Write(value.iBuyStaminaCnt);
            msg.Write(value.iReset_ArenaTryCnt);
            msg.Write(value.iBuyExploreStaminaCnt);
            msg.Write(value.byBlackShowType);
            msg.Write(value.lBlackEndTime);
            msg.Write(value.byHiddenShowType);
            msg.Write(value.lHiddenEndTime);
            msg.Write(value.iReset_Raid_Cnt);
        }

        /// <summary>
        /// Count-prefixed list of VIP records. Each counted entry takes exactly thirteen fields, so
        /// a count of 2 consumes twenty-six fields after the prefix.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<TVIP_USER> value)
        {
            value = new List<TVIP_USER>();
            int nCount = 0;
            msg.ReadScalar(ref nCount);

            for (int i = 0; i < nCount; ++i)
            {
                TVIP_USER temp = default(TVIP_USER);
                Read(msg, out temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// Writes the scalar count and then each record. value must not be null, because Count is
        /// read first.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, List<TVIP_USER> value)
        {
            int nCount = value.Count;
            msg.WriteScalar(nCount);

            foreach (TVIP_USER temp in value)
            {
                Write(msg, temp);
            }
        }

        /// <summary>
        /// The request is a type byte followed by one integer value.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_VIP value)
        {
            value = new Req_VIP();
            msg.Read(out value.byVIPType);
            msg.Read(out value.iValue);
        }

        public static void Write(Nettention.Proud.Message msg, Req_VIP value)
        {
            msg.Write(value.byVIPType);
            msg.Write(value.iValue);
        }

        /// <summary>
        /// The reply echoes the type byte after byRet, then four integers, with iGoldBuyCritical
        /// last.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_VIP value)
        {
            value = new Rpy_VIP();
            msg.Read(out value.byRet);
            msg.Read(out value.byVIPType);
            msg.Read(out value.iUse_Count);
            msg.Read(out value.iValue1);
            msg.Read(out value.iValue2);
            msg.Read(out value.iGoldBuyCritical);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_VIP value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byVIPType);
            msg.Write(value.iUse_Count);
            msg.Write(value.iValue1);
            msg.Write(value.iValue2);
            msg.Write(value.iGoldBuyCritical);
        }

        /// <summary>
        /// iCount is an ordinary field read with plain Read. It is separate from the count prefix
        /// that the reward list carries on its own, which comes right after it.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out SReward_ClearTicket value)
        {
            value = new SReward_ClearTicket();
            msg.Read(out value.iCount);
            Read(msg, out value.listReward_Item);
        }

        /// <summary>
        /// Writes iCount, then the reward list with its own prefix. The two counts are independent
        /// on the wire.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, SReward_ClearTicket value)
        {
            msg.Write(value.iCount);
            Write(msg, value.listReward_Item);
        }

        /// <summary>
        /// Count-prefixed list of clear-ticket rewards. Each entry holds its own nested reward
        /// list, so one outer count can be followed by several inner counts.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<SReward_ClearTicket> value)
        {
            value = new List<SReward_ClearTicket>();
            int nCount = 0;
            msg.ReadScalar(ref nCount);

            for (int i = 0; i < nCount; ++i)
            {
                SReward_ClearTicket temp = default(SReward_ClearTicket);
                Read(msg, out temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// Writes the outer scalar count, then each entry along with its nested list.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, List<SReward_ClearTicket> value)
        {
            int nCount = value.Count;
            msg.WriteScalar(nCount);

            foreach (SReward_ClearTicket temp in value)
            {
                Write(msg, temp);
            }
        }

        /// <summary>
        /// Game mode, stage id and ticket count, in that order.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_ClearTicket value)
        {
            value = new Req_ClearTicket();
            msg.Read(out value.byGameMode);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.byClearTicketCnt);
        }

        public static void Write(Nettention.Proud.Message msg, Req_ClearTicket value)
        {
            msg.Write(value.byGameMode);
            msg.Write(value.iStage_PID);
            msg.Write(value.byClearTicketCnt);
        }

        /// <summary>
        /// Fourteen scalars come first, ending with lMyGuildCoin, then the drop list. Any scalar
        /// added here must go in the same position in the Write, or the drop list's count would be
        /// read from the wrong bytes.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_ClearTicket value)
        {
            value = new Rpy_ClearTicket();
            msg.Read(out value.byRet);
            msg.Read(out value.byGameMode);
            msg.Read(out value.iStage_PID);
            msg.Read(out value.byRemain_ClearCnt);
            msg.Read(out value.byClearTicketCnt);
            msg.Read(out value.iGold);
            msg.Read(out value.iUserExp);
            msg.Read(out value.iStamina);
            msg.Read(out value.IStaminaNextTime);
            msg.Read(out value.lHiddenEndTime);
            msg.Read(out value.lBlackEndTime);
            msg.Read(out value.iClearTicket);
            msg.Read(out value.lClearTicketNextTime);
            msg.Read(out value.lMyGuildCoin);
            Read(msg, out value.listDrop_Item);
        }

        /// <summary>
        /// Same fourteen scalars and the drop list, in the order the Read above consumes them.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_ClearTicket value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byGameMode);
            msg.Write(value.iStage_PID);
            msg.Write(value.byRemain_ClearCnt);
            msg.Write(value.byClearTicketCnt);
            msg.Write(value.iGold);
            msg.Write(value.iUserExp);
            msg.Write(value.iStamina);
            msg.Write(value.IStaminaNextTime);
            msg.Write(value.lHiddenEndTime);
            msg.Write(value.lBlackEndTime);
            msg.Write(value.iClearTicket);
            msg.Write(value.lClearTicketNextTime);
            msg.Write(value.lMyGuildCoin);
            Write(msg, value.listDrop_Item);
        }

        /// <summary>
        /// A single id field forms the request.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Navigation_Comp value)
        {
            value = new Req_Navigation_Comp();
            msg.Read(out value.iNevi_PID);
        }

        public static void Write(Nettention.Proud.Message msg, Req_Navigation_Comp value)
        {
            msg.Write(value.iNevi_PID);
        }

        /// <summary>
        /// The reply is byRet followed by the same id.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Navigation_Comp value)
        {
            value = new Rpy_Navigation_Comp();
            msg.Read(out value.byRet);
            msg.Read(out value.iNevi_PID);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_Navigation_Comp value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iNevi_PID);
        }

        /// <summary>
        /// Empty request with no fields on the wire.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_App_Quit value)
        {
            value = new Req_App_Quit();
        }

        public static void Write(Nettention.Proud.Message msg, Req_App_Quit value)
        {
        }

        /// <summary>
        /// byRet is the only field in the reply.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_App_Quit value)
        {
            value = new Rpy_App_Quit();
            msg.Read(out value.byRet);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_App_Quit value)
        {
            msg.Write(value.byRet);
        }

        /// <summary>
        /// Element reader for arena records, taking eight fields. The string szEnemyName is read
        /// seventh, between lRegTime and byTear.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out TARENA_RECORD value)
        {
            value = new TARENA_RECORD();
            msg.Read(out value.byWin);
            msg.Read(out value.iCardIcon);
            msg.Read(out value.iFrameIcon);
            msg.Read(out value.iAddPoint);
            msg.Read(out value.lArenaPoint);
            msg.Read(out value.lRegTime);
            msg.Read(out value.szEnemyName);
            msg.Read(out value.byTear);
        }

        /// <summary>
        /// Writes the eight record fields in the order the Read above expects.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, TARENA_RECORD value)
        {
            msg.Write(value.byWin);
            msg.Write(value.iCardIcon);
            msg.Write(value.iFrameIcon);
            msg.Write(value.iAddPoint);
            msg.Write(value.lArenaPoint);
            msg.Write(value.lRegTime);
            msg.Write(value.szEnemyName);
            msg.Write(value.byTear);
        }

        /// <summary>
        /// Count-prefixed list of arena records. Each counted entry takes all eight fields,
        /// including its string.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<TARENA_RECORD> value)
        {
            value = new List<TARENA_RECORD>();
            int nCount = 0;
            msg.ReadScalar(ref nCount);

            for (int i = 0; i < nCount; ++i)
            {
                TARENA_RECORD temp = default(TARENA_RECORD);
                Read(msg, out temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// Writes the scalar count, then each record in list order.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, List<TARENA_RECORD> value)
        {
            int nCount = value.Count;
            msg.WriteScalar(nCount);

            foreach (TARENA_RECORD temp in value)
            {
                Write(msg, temp);
            }
        }

        /// <summary>
        /// Empty request. Read only constructs the instance.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Arena_Record value)
        {
            value = new Req_Arena_Record();
        }

        public static void Write(Nettention.Proud.Message msg, Req_Arena_Record value)
        {
        }

        /// <summary>
        /// byRet is followed by the arena record list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Arena_Record value)
        {
            value = new Rpy_Arena_Record();
            msg.Read(out value.byRet);
            Read(msg, out value.lst_ArenaRecord);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_Arena_Record value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lst_ArenaRecord);
        }

        /// <summary>
        /// Empty request with no fields on the wire.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Icon_List value)
        {
            value = new Req_Icon_List();
        }

        public static void Write(Nettention.Proud.Message msg, Req_Icon_List value)
        {
        }

        /// <summary>
        /// byRet is followed by two lists: character icons, then frame icons. The frame list starts
        /// only after the character list ends.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Icon_List value)
        {
            value = new Rpy_Icon_List();
            msg.Read(out value.byRet);
            Read(msg, out value.lstCharIcon);
            Read(msg, out value.lstFrameIcon);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_Icon_List value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstCharIcon);
            Write(msg, value.lstFrameIcon);
        }

        /// <summary>
        /// Icon type, sub type and id are read in that order.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Icon_Change value)
        {
            value = new Req_Icon_Change();
            msg.Read(out value.byIconType);
            msg.Read(out value.byIconSubType);
            msg.Read(out value.iPID);
        }

        public static void Write(Nettention.Proud.Message msg, Req_Icon_Change value)
        {
            msg.Write(value.byIconType);
            msg.Write(value.byIconSubType);
            msg.Write(value.iPID);
        }

        /// <summary>
        /// The reply carries byIconType and iPID but not byIconSubType, so its layout is one byte
        /// shorter than the request's. Each side must follow its own layout.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Icon_Change value)
        {
            value = new Rpy_Icon_Change();
            msg.Read(out value.byRet);
            msg.Read(out value.byIconType);
            msg.Read(out value.iPID);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_Icon_Change value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byIconType);
            msg.Write(value.iPID);
        }

        /// <summary>
        /// Empty request. Read only constructs the instance.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_ResetEvent value)
        {
            value = new Req_ResetEvent();
        }

        public static void Write(Nettention.Proud.Message msg, Req_ResetEvent value)
        {
        }

        /// <summary>
        /// Reads fifteen scalar fields in a fixed order, from byRet to byGuildDonateTryCnt. There
        /// are no lists, so the record's size depends only on these field types.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_ResetEvent value)
        {
            value = new Rpy_ResetEvent();
            msg.Read(out value.byRet);
            msg.Read(out value.iAccureTime);
            msg.Read(out value.iBuyStaminaCnt);
            msg.Read(out value.iBuySkillPointCnt);
            msg.Read(out value.iReset_ArenaTryCnt);
            msg.Read(out value.iBuyExploreStaminaCnt);
            msg.Read(out value.iBuyClearTicketCnt);
            msg.Read(out value.iReset_Raid_TryCnt);
            msg.Read(out value.iMarket_Arena_Refresh_Cnt);
            msg.Read(out value.iMarket_SummonTraining_Refresh_Cnt);
            msg.Read(out value.iMarket_Black_Refresh_Cnt);
            msg.Read(out value.iMarket_Hidden_Refresh_Cnt);
            msg.Read(out value.iMarket_Normal_Refresh_Cnt);
            msg.Read(out value.iMarket_Guild_Refresh_Cnt);
            msg.Read(out value.byGuildDonateTryCnt);
        }

        /// <summary>
        /// Same fifteen fields in the same order as the Read above.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_ResetEvent value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iAccureTime);
            msg.Write(value.iBuyStaminaCnt);
            msg.Write(value.iBuySkillPointCnt);
            msg.Write(value.iReset_ArenaTryCnt);
            msg.Write(value.iBuyExploreStaminaCnt);
            msg.Write(value.iBuyClearTicketCnt);
            msg.Write(value.iReset_Raid_TryCnt);
            msg.Write(value.iMarket_Arena_Refresh_Cnt);
            msg.Write(value.iMarket_SummonTraining_Refresh_Cnt);
            msg.Write(value.iMarket_Black_Refresh_Cnt);
            msg.Write(value.iMarket_Hidden_Refresh_Cnt);
            msg.Write(value.iMarket_Normal_Refresh_Cnt);
            msg.Write(value.iMarket_Guild_Refresh_Cnt);
            msg.Write(value.byGuildDonateTryCnt);
        }

        /// <summary>
        /// Element reader for soldier icons: a card uid, a character id, exp, then two bytes.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out SSoldierIcon value)
        {
            value = new SSoldierIcon();
            msg.Read(out value.lSoldierCard_UID);
            msg.Read(out value.iChar_PID);
            msg.Read(out value.iExp);
            msg.Read(out value.byEvolution);
            msg.Read(out value.byEnhance);
        }

        /// <summary>
        /// Writes the five soldier-icon fields in the order the Read above expects.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, SSoldierIcon value)
        {
            msg.Write(value.lSoldierCard_UID);
            msg.Write(value.iChar_PID);
            msg.Write(value.iExp);
            msg.Write(value.byEvolution);
            msg.Write(value.byEnhance);
        }

        /// <summary>
        /// Count-prefixed list of soldier icons. A count of 0 returns an empty list, and each
        /// counted entry takes exactly five fields.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<SSoldierIcon> value)
        {
            value = new List<SSoldierIcon>();
            int nCount = 0;
            msg.ReadScalar(ref nCount);

            for (int i = 0; i < nCount; ++i)
            {
                SSoldierIcon temp = default(SSoldierIcon);
                Read(msg, out temp);
                value.Add(temp);
            }
        }
    }
}
