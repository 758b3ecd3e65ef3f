/*
 * Serializes and deserializes the item, card, market and mail payloads to and from a
 * Nettention.Proud.Message, with a static Read and a Write overload per payload type, chosen by C#
 * overload resolution on the parameter type. Each Write emits a type's fields in a fixed order,
 * and the matching Read consumes them in that same order into a freshly constructed value, so the
 * two halves of a pair must be edited together; adding, removing or reordering a field on one side
 * shifts every later read. Lists travel as a count written with WriteScalar followed by each
 * element, and composite payloads recurse into the list and element overloads for their nested
 * members. Payload types with no fields get a Read that only constructs a default value and a
 * Write that emits nothing.
 */
using _STATIC_CODE_;

namespace SRNet
{
    public partial class MyMarshaler : Nettention.Proud.Marshaler
    {
        /// <summary>
        /// Rebuilds a list of SIID from a count prefix followed by that many elements, each decoded
        /// by the SIID overload of Read. It is the inverse of the List&lt;SIID&gt; Write below and
        /// shares its layout with every other list helper in this class.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SIID> value)
        {
            value = new System.Collections.Generic.List<SIID>();
            int count = 0;
            // The count must be read with ReadScalar because the writer emits it with WriteScalar;
            // if the prefix format differs between the two sides, every following element is
            // misread.
            msg.ReadScalar(ref count);
            // A count of zero, or any negative count, skips the loop and leaves an empty, non-null
            // list. For example, a prefix of 3 makes the loop call the element Read three times,
            // appending in wire order so the sender's element order is preserved.
            for (int i = 0; i < count; i++) { SIID __elem; Read(msg, out __elem); value.Add(__elem); }
        }
        /// <summary>
        /// Writes the list as its count followed by each element in enumeration order, which is the
        /// layout the List&lt;SIID&gt; Read expects.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SIID> value)
        {
            // The list must not be null: reading Count on a null reference throws
            // NullReferenceException before anything is written.
            int count = value.Count;
            // The count has to come before the elements so the reader knows how many to consume.
            // An empty list still writes the count 0.
            msg.WriteScalar(count);
            foreach (var __elem in value) { Write(msg, __elem); }
        }
        /// <summary>
        /// Reads the three reserve fields in the order Write emits them. Construction comes first
        /// so every field starts from its default before the reads fill it in.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Ntf_TimeStamp value)
        {
            value = new Ntf_TimeStamp();
            msg.Read(out value.iReserve1);
            msg.Read(out value.iReserve2);
            msg.Read(out value.iReserve3);
        }
        /// <summary>
        /// This order is the wire order: iReserve1, iReserve2, iReserve3. The reader follows
        /// position only, so swapping two writes without swapping the matching reads would hand
        /// each value to the wrong field.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Ntf_TimeStamp value)
        {
            msg.Write(value.iReserve1);
            msg.Write(value.iReserve2);
            msg.Write(value.iReserve3);
        }
        /// <summary>
        /// Ntf_TimeStamp_Rpy_Temp carries no fields, so this consumes nothing from msg and only
        /// yields a default instance.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Ntf_TimeStamp_Rpy_Temp value)
        {
            value = new Ntf_TimeStamp_Rpy_Temp();
        }
        /// <summary>
        /// Emits nothing. Adding a field to this payload requires a matching write here and a
        /// matching read above, at the same position.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Ntf_TimeStamp_Rpy_Temp value)
        {
        }
        /// <summary>
        /// Same field-less pattern as above: no data is consumed and only a default
        /// Ntf_Notice_Req_Temp is produced.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Ntf_Notice_Req_Temp value)
        {
            value = new Ntf_Notice_Req_Temp();
        }
        public static void Write(Nettention.Proud.Message msg, Ntf_Notice_Req_Temp value)
        {
        }
        /// <summary>
        /// Decodes byNoticeType, byIsClose and then strNotice, in the order Write emits them.
        /// Encoding the string is left to the Message Read overload for its type.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Ntf_Notice value)
        {
            value = new Ntf_Notice();
            msg.Read(out value.byNoticeType);
            msg.Read(out value.byIsClose);
            msg.Read(out value.strNotice);
        }
        public static void Write(Nettention.Proud.Message msg, Ntf_Notice value)
        {
            msg.Write(value.byNoticeType);
            msg.Write(value.byIsClose);
            msg.Write(value.strNotice);
        }
        /// <summary>
        /// Reads byType, lValue, lValue2 and byDeckNo in that order. Rpy_Cheat below carries lValue
        /// but not lValue2, so the reply layout is not the request with extra fields appended.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Cheat value)
        {
            value = new Req_Cheat();
            msg.Read(out value.byType);
            msg.Read(out value.lValue);
            msg.Read(out value.lValue2);
            msg.Read(out value.byDeckNo);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Cheat value)
        {
            msg.Write(value.byType);
            msg.Write(value.lValue);
            msg.Write(value.lValue2);
            msg.Write(value.byDeckNo);
        }
        /// <summary>
        /// Reads thirteen scalar fields first and then three composite members. The composites are
        /// decoded by recursive calls into this class's overloads, each picked by the field's
        /// declared type, so their inner layout is defined by that overload.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Cheat value)
        {
            value = new Rpy_Cheat();
            msg.Read(out value.byRet);
            msg.Read(out value.byType);
            msg.Read(out value.lValue);
            msg.Read(out value.byDeckNo);
            msg.Read(out value.lUID);
            msg.Read(out value.iExp);
            msg.Read(out value.iKey);
            msg.Read(out value.iCash);
            msg.Read(out value.iGold);
            msg.Read(out value.iDia);
            msg.Read(out value.iStar);
            msg.Read(out value.iMax_DECKCHAR_EXP);
            msg.Read(out value.iMax_DECKCHAR_ENHANCE);
            // The three nested reads must stay after the scalars and in this order (sItem, then
            // listNomalStage, then listHeroStage) to mirror the tail of Write.
            Read(msg, out value.sItem);
            Read(msg, out value.listNomalStage);
            Read(msg, out value.listHeroStage);
        }
        /// <summary>
        /// Mirrors the Rpy_Cheat Read: the same thirteen scalars followed by the same three nested
        /// members. Any change in one method must be repeated at the same position in the other.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_Cheat value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byType);
            msg.Write(value.lValue);
            msg.Write(value.byDeckNo);
            msg.Write(value.lUID);
            msg.Write(value.iExp);
            msg.Write(value.iKey);
            msg.Write(value.iCash);
            msg.Write(value.iGold);
            msg.Write(value.iDia);
            msg.Write(value.iStar);
            msg.Write(value.iMax_DECKCHAR_EXP);
            msg.Write(value.iMax_DECKCHAR_ENHANCE);
            // Nested members are written through this class's overloads rather than msg.Write, so
            // each one writes its own fields, and a list its own count prefix, inline in the same
            // message.
            Write(msg, value.sItem);
            Write(msg, value.listNomalStage);
            Write(msg, value.listHeroStage);
        }
        /// <summary>
        /// Decodes one SItem as five fields. Unlike the payload readers it returns bool, but the
        /// result is always true and the list reader below discards it, so no failure is ever
        /// reported through the return value.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SItem value)
        {
            value = new SItem();
            msg.Read(out value.lUID);
            msg.Read(out value.iPID);
            msg.Read(out value.iQty);
            msg.Read(out value.byGetCard);
            msg.Read(out value.iDeltaQty);
            return true;
        }
        /// <summary>
        /// Writes the five SItem fields in the exact order the SItem Read consumes them: lUID,
        /// iPID, iQty, byGetCard, iDeltaQty.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, SItem value)
        {
            msg.Write(value.lUID);
            msg.Write(value.iPID);
            msg.Write(value.iQty);
            msg.Write(value.byGetCard);
            msg.Write(value.iDeltaQty);
        }
        /// <summary>
        /// Uses the same count-then-elements layout as the other list readers. For example, a list
        /// of two items arrives as the count 2 followed by two runs of the five SItem fields, and
        /// the loop decodes each run into a new element.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SItem> value)
        {
            value = new System.Collections.Generic.List<SItem>();
            int count = 0;
            msg.ReadScalar(ref count);
            for (int i = 0; i < count; i++) { SItem __elem; Read(msg, out __elem); value.Add(__elem); }
        }
        /// <summary>
        /// Writes the count and then each SItem through the single-item Write. The list must be
        /// non-null, because Count is read first.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SItem> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (var __elem in value) { Write(msg, __elem); }
        }
        /// <summary>
        /// Req_Inventory has no fields, so nothing is read from msg and a default instance is
        /// returned; Write below likewise emits nothing.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Inventory value)
        {
            value = new Req_Inventory();
        }
        public static void Write(Nettention.Proud.Message msg, Req_Inventory value)
        {
        }
        /// <summary>
        /// Reads the result code and the two page counters, then ItemList last through the overload
        /// matching its declared type, which is the same position it has in Write.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Inventory value)
        {
            value = new Rpy_Inventory();
            msg.Read(out value.byRet);
            msg.Read(out value.iPageCurCnt);
            msg.Read(out value.iPageMaxCnt);
            Read(msg, out value.ItemList);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Inventory value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPageCurCnt);
            msg.Write(value.iPageMaxCnt);
            Write(msg, value.ItemList);
        }
        /// <summary>
        /// Reads the four equip fields and then the nested sItem. Rpy_Item_PutOn below uses this
        /// exact layout with byRet in front.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Item_PutOn value)
        {
            value = new Req_Item_PutOn();
            msg.Read(out value.lEquip_UID);
            msg.Read(out value.iEquip_PID);
            msg.Read(out value.byIsEquipSlot);
            msg.Read(out value.iSlotNum);
            Read(msg, out value.sItem);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Item_PutOn value)
        {
            msg.Write(value.lEquip_UID);
            msg.Write(value.iEquip_PID);
            msg.Write(value.byIsEquipSlot);
            msg.Write(value.iSlotNum);
            Write(msg, value.sItem);
        }
        /// <summary>
        /// Matches the Req_Item_PutOn layout except that byRet is read first. If the shared fields
        /// change, keep the request and the reply in step.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Item_PutOn value)
        {
            value = new Rpy_Item_PutOn();
            msg.Read(out value.byRet);
            msg.Read(out value.lEquip_UID);
            msg.Read(out value.iEquip_PID);
            msg.Read(out value.byIsEquipSlot);
            msg.Read(out value.iSlotNum);
            Read(msg, out value.sItem);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Item_PutOn value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lEquip_UID);
            msg.Write(value.iEquip_PID);
            msg.Write(value.byIsEquipSlot);
            msg.Write(value.iSlotNum);
            Write(msg, value.sItem);
        }
        /// <summary>
        /// Reads lCard_UID, iCard_PID and byEnhance. The reply repeats these three after byRet and
        /// then adds lstRefundItem.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Card_Enhance value)
        {
            value = new Req_Card_Enhance();
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iCard_PID);
            msg.Read(out value.byEnhance);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Card_Enhance value)
        {
            msg.Write(value.lCard_UID);
            msg.Write(value.iCard_PID);
            msg.Write(value.byEnhance);
        }
        /// <summary>
        /// Reads the result code and the echoed card fields, then lstRefundItem through the
        /// overload for its declared type, last in both Read and Write.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Card_Enhance value)
        {
            value = new Rpy_Card_Enhance();
            msg.Read(out value.byRet);
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iCard_PID);
            msg.Read(out value.byEnhance);
            Read(msg, out value.lstRefundItem);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Card_Enhance value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lCard_UID);
            msg.Write(value.iCard_PID);
            msg.Write(value.byEnhance);
            Write(msg, value.lstRefundItem);
        }
        /// <summary>
        /// Reads the three evolution request fields in wire order. The reply does not echo
        /// iNeed_SummonStone_PID; it returns lSummonStone_UID and iSummonStone_Qty instead.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Card_Evolution value)
        {
            value = new Req_Card_Evolution();
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iCard_PID);
            msg.Read(out value.iNeed_SummonStone_PID);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Card_Evolution value)
        {
            msg.Write(value.lCard_UID);
            msg.Write(value.iCard_PID);
            msg.Write(value.iNeed_SummonStone_PID);
        }
        /// <summary>
        /// Reads seven scalar fields, all with msg.Read and with no nested members, in the order
        /// Write emits them.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Card_Evolution value)
        {
            value = new Rpy_Card_Evolution();
            msg.Read(out value.byRet);
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iCard_PID);
            msg.Read(out value.byEvolution);
            msg.Read(out value.lSummonStone_UID);
            msg.Read(out value.iSummonStone_Qty);
            msg.Read(out value.iGold);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Card_Evolution value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lCard_UID);
            msg.Write(value.iCard_PID);
            msg.Write(value.byEvolution);
            msg.Write(value.lSummonStone_UID);
            msg.Write(value.iSummonStone_Qty);
            msg.Write(value.iGold);
        }
        /// <summary>
        /// Decodes the three SItem_Simple fields. Like the other element readers, it returns true
        /// in every case.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SItem_Simple value)
        {
            value = new SItem_Simple();
            msg.Read(out value.iItem_PID);
            msg.Read(out value.iItem_Qty);
            msg.Read(out value.iDeltaQty);
            return true;
        }
        public static void Write(Nettention.Proud.Message msg, SItem_Simple value)
        {
            msg.Write(value.iItem_PID);
            msg.Write(value.iItem_Qty);
            msg.Write(value.iDeltaQty);
        }
        /// <summary>
        /// Reads the count prefix, then each SItem_Simple through the element Read. A zero count
        /// yields an empty list rather than null.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SItem_Simple> value)
        {
            value = new System.Collections.Generic.List<SItem_Simple>();
            int count = 0;
            msg.ReadScalar(ref count);
            for (int i = 0; i < count; i++) { SItem_Simple __elem; Read(msg, out __elem); value.Add(__elem); }
        }
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SItem_Simple> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (var __elem in value) { Write(msg, __elem); }
        }
        /// <summary>
        /// The whole request is one nested member, lstCombineReceipt, so the body is exactly what
        /// that member's overload writes.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Item_Combine value)
        {
            value = new Req_Item_Combine();
            Read(msg, out value.lstCombineReceipt);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Item_Combine value)
        {
            Write(msg, value.lstCombineReceipt);
        }
        /// <summary>
        /// Reads byRet, iNeedGold and iGold before lst_Item. The two gold values are separate wire
        /// fields and cannot be merged on one side only.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Item_Combine value)
        {
            value = new Rpy_Item_Combine();
            msg.Read(out value.byRet);
            msg.Read(out value.iNeedGold);
            msg.Read(out value.iGold);
            Read(msg, out value.lst_Item);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Item_Combine value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iNeedGold);
            msg.Write(value.iGold);
            Write(msg, value.lst_Item);
        }
        /// <summary>
        /// Reads six request fields in order. After byRet, Rpy_Char_SkillUp keeps lCard_UID through
        /// iSkill_PID in the same order, then inserts iSkill_Level before iUser_SkillPoint, adds
        /// lRefillSkillPoint_NextTime and ends with iGold instead of iNeedGold.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Char_SkillUp value)
        {
            value = new Req_Char_SkillUp();
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iCard_PID);
            msg.Read(out value.bySkillSlot);
            msg.Read(out value.iSkill_PID);
            msg.Read(out value.iUser_SkillPoint);
            msg.Read(out value.iNeedGold);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Char_SkillUp value)
        {
            msg.Write(value.lCard_UID);
            msg.Write(value.iCard_PID);
            msg.Write(value.bySkillSlot);
            msg.Write(value.iSkill_PID);
            msg.Write(value.iUser_SkillPoint);
            msg.Write(value.iNeedGold);
        }
        /// <summary>
        /// Nine scalar reads in fixed order. A new field must be inserted at the same index in the
        /// Write below.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Char_SkillUp value)
        {
            value = new Rpy_Char_SkillUp();
            msg.Read(out value.byRet);
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iCard_PID);
            msg.Read(out value.bySkillSlot);
            msg.Read(out value.iSkill_PID);
            msg.Read(out value.iSkill_Level);
            msg.Read(out value.iUser_SkillPoint);
            msg.Read(out value.lRefillSkillPoint_NextTime);
            msg.Read(out value.iGold);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Char_SkillUp value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lCard_UID);
            msg.Write(value.iCard_PID);
            msg.Write(value.bySkillSlot);
            msg.Write(value.iSkill_PID);
            msg.Write(value.iSkill_Level);
            msg.Write(value.iUser_SkillPoint);
            msg.Write(value.lRefillSkillPoint_NextTime);
            msg.Write(value.iGold);
        }
        /// <summary>
        /// Reads five scalars and then ItemList through the overload for its declared type;
        /// Rpy_Artifact_Enhance also ends with ItemList.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Artifact_Enhance value)
        {
            value = new Req_Artifact_Enhance();
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iCard_PID);
            msg.Read(out value.iTarget_SlotNum);
            msg.Read(out value.iItem_Target_PID);
            msg.Read(out value.byUseDia);
            Read(msg, out value.ItemList);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Artifact_Enhance value)
        {
            msg.Write(value.lCard_UID);
            msg.Write(value.iCard_PID);
            msg.Write(value.iTarget_SlotNum);
            msg.Write(value.iItem_Target_PID);
            msg.Write(value.byUseDia);
            Write(msg, value.ItemList);
        }
        /// <summary>
        /// Unlike most replies here, a nested member sits between scalars: sItem_Target is decoded
        /// after iTarget_SlotNum and before iTarget_EnhancePoint. Its whole encoding is consumed
        /// before the remaining scalars are read.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Artifact_Enhance value)
        {
            value = new Rpy_Artifact_Enhance();
            msg.Read(out value.byRet);
            msg.Read(out value.lCard_UID);
            msg.Read(out value.iCard_PID);
            msg.Read(out value.iTarget_SlotNum);
            Read(msg, out value.sItem_Target);
            msg.Read(out value.iTarget_EnhancePoint);
            msg.Read(out value.iGold);
            msg.Read(out value.byUseDia);
            msg.Read(out value.iDia);
            Read(msg, out value.ItemList);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Artifact_Enhance value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lCard_UID);
            msg.Write(value.iCard_PID);
            msg.Write(value.iTarget_SlotNum);
            // sItem_Target must be written here, between iTarget_SlotNum and iTarget_EnhancePoint,
            // to match the Read. Moving it elsewhere would misalign every field after the old
            // position.
            Write(msg, value.sItem_Target);
            msg.Write(value.iTarget_EnhancePoint);
            msg.Write(value.iGold);
            msg.Write(value.byUseDia);
            msg.Write(value.iDia);
            Write(msg, value.ItemList);
        }
        /// <summary>
        /// Decodes one market slot as thirteen fields in fixed order, all through msg.Read with no
        /// nested members, and returns true in every case.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SMarket_Product value)
        {
            value = new SMarket_Product();
            msg.Read(out value.bySlotNum);
            msg.Read(out value.byIsBuy);
            msg.Read(out value.byCostType);
            msg.Read(out value.iCost);
            msg.Read(out value.iCost_Event);
            msg.Read(out value.byObjectType);
            msg.Read(out value.iProduct_PID);
            msg.Read(out value.iProductQty);
            msg.Read(out value.byProductMark);
            msg.Read(out value.byEventType);
            msg.Read(out value.iEventRemainTime);
            msg.Read(out value.iEventValue1);
            msg.Read(out value.iEventValue2);
            return true;
        }
        /// <summary>
        /// Writes the thirteen SMarket_Product fields unconditionally, so every element in a
        /// product list has the same field sequence whatever its values.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, SMarket_Product value)
        {
            msg.Write(value.bySlotNum);
            msg.Write(value.byIsBuy);
            msg.Write(value.byCostType);
            msg.Write(value.iCost);
            msg.Write(value.iCost_Event);
            msg.Write(value.byObjectType);
            msg.Write(value.iProduct_PID);
            msg.Write(value.iProductQty);
            msg.Write(value.byProductMark);
            msg.Write(value.byEventType);
            msg.Write(value.iEventRemainTime);
            msg.Write(value.iEventValue1);
            msg.Write(value.iEventValue2);
        }
        /// <summary>
        /// Product lists use the common layout of count, then each product. For example, four
        /// products arrive as 4 followed by four runs of thirteen fields.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SMarket_Product> value)
        {
            value = new System.Collections.Generic.List<SMarket_Product>();
            int count = 0;
            msg.ReadScalar(ref count);
            for (int i = 0; i < count; i++) { SMarket_Product __elem; Read(msg, out __elem); value.Add(__elem); }
        }
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SMarket_Product> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (var __elem in value) { Write(msg, __elem); }
        }
        /// <summary>
        /// The only request field is byMarketType. Req_Market_Refresh below has the same
        /// single-field layout.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_MarketList value)
        {
            value = new Req_MarketList();
            msg.Read(out value.byMarketType);
        }
        public static void Write(Nettention.Proud.Message msg, Req_MarketList value)
        {
            msg.Write(value.byMarketType);
        }
        /// <summary>
        /// Reads byRet, byMarketType, iRefresh_Cnt, iNext_Refresh_Cost and iNextFreshTime, then
        /// lstMarket_Product last.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_MarketList value)
        {
            value = new Rpy_MarketList();
            msg.Read(out value.byRet);
            msg.Read(out value.byMarketType);
            msg.Read(out value.iRefresh_Cnt);
            msg.Read(out value.iNext_Refresh_Cost);
            msg.Read(out value.iNextFreshTime);
            Read(msg, out value.lstMarket_Product);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_MarketList value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byMarketType);
            msg.Write(value.iRefresh_Cnt);
            msg.Write(value.iNext_Refresh_Cost);
            msg.Write(value.iNextFreshTime);
            Write(msg, value.lstMarket_Product);
        }
        /// <summary>
        /// Decodes the two-field pair, byCostType then iValue, and returns true unconditionally.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SMarket_Value value)
        {
            value = new SMarket_Value();
            msg.Read(out value.byCostType);
            msg.Read(out value.iValue);
            return true;
        }
        public static void Write(Nettention.Proud.Message msg, SMarket_Value value)
        {
            msg.Write(value.byCostType);
            msg.Write(value.iValue);
        }
        /// <summary>
        /// Reads the four purchase request fields in wire order, ending with lBMEventUID.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Market_Buy value)
        {
            value = new Req_Market_Buy();
            msg.Read(out value.byMarketType);
            msg.Read(out value.bySlotNum);
            msg.Read(out value.iProduct_PID);
            msg.Read(out value.lBMEventUID);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Market_Buy value)
        {
            msg.Write(value.byMarketType);
            msg.Write(value.bySlotNum);
            msg.Write(value.iProduct_PID);
            msg.Write(value.lBMEventUID);
        }
        /// <summary>
        /// Reads eleven scalars, then the nested sMarket_Value, then lstItem and lstCard. The three
        /// composite members must stay after all the scalars and in this order to match Write.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Market_Buy value)
        {
            value = new Rpy_Market_Buy();
            msg.Read(out value.byRet);
            msg.Read(out value.byMarketType);
            msg.Read(out value.bySlotNum);
            msg.Read(out value.iProduct_PID);
            msg.Read(out value.byNormalChest_Cnt);
            msg.Read(out value.lChestNormal_NextTime);
            msg.Read(out value.iOverlapped_Dia);
            msg.Read(out value.byOpenContents);
            msg.Read(out value.bySummonTrainingResetCount);
            msg.Read(out value.lMonth_Cash_EndTime);
            msg.Read(out value.iMileage);
            Read(msg, out value.sMarket_Value);
            Read(msg, out value.lstItem);
            Read(msg, out value.lstCard);
        }
        /// <summary>
        /// Mirrors the Rpy_Market_Buy Read. sMarket_Value is written through this class's overload
        /// for its declared type rather than through msg.Write, so its fields are emitted inline.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_Market_Buy value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byMarketType);
            msg.Write(value.bySlotNum);
            msg.Write(value.iProduct_PID);
            msg.Write(value.byNormalChest_Cnt);
            msg.Write(value.lChestNormal_NextTime);
            msg.Write(value.iOverlapped_Dia);
            msg.Write(value.byOpenContents);
            msg.Write(value.bySummonTrainingResetCount);
            msg.Write(value.lMonth_Cash_EndTime);
            msg.Write(value.iMileage);
            Write(msg, value.sMarket_Value);
            Write(msg, value.lstItem);
            Write(msg, value.lstCard);
        }
        /// <summary>
        /// Decodes one attachment as iAdd_PID then iAdd_Qty, and returns true in every case.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SAppendItem value)
        {
            value = new SAppendItem();
            msg.Read(out value.iAdd_PID);
            msg.Read(out value.iAdd_Qty);
            return true;
        }
        public static void Write(Nettention.Proud.Message msg, SAppendItem value)
        {
            msg.Write(value.iAdd_PID);
            msg.Write(value.iAdd_Qty);
        }
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SAppendItem> value)
        {
            value = new System.Collections.Generic.List<SAppendItem>();
            int count = 0;
            msg.ReadScalar(ref count);
            for (int i = 0; i < count; i++) { SAppendItem __elem; Read(msg, out __elem); value.Add(__elem); }
        }
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SAppendItem> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (var __elem in value) { Write(msg, __elem); }
        }
        /// <summary>
        /// Decodes one mail: nine scalar or string fields, then lstAppendItem as a nested member.
        /// Each mail's wire length therefore varies with its strings and its attachments.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SMail value)
        {
            value = new SMail();
            msg.Read(out value.lMail_UID);
            msg.Read(out value.byMailType);
            msg.Read(out value.bySenderType);
            msg.Read(out value.strSenderName);
            msg.Read(out value.lSec);
            msg.Read(out value.lRemainTime);
            msg.Read(out value.byState);
            msg.Read(out value.strTitle);
            msg.Read(out value.strText);
            Read(msg, out value.lstAppendItem);
            return true;
        }
        public static void Write(Nettention.Proud.Message msg, SMail value)
        {
            msg.Write(value.lMail_UID);
            msg.Write(value.byMailType);
            msg.Write(value.bySenderType);
            msg.Write(value.strSenderName);
            msg.Write(value.lSec);
            msg.Write(value.lRemainTime);
            msg.Write(value.byState);
            msg.Write(value.strTitle);
            msg.Write(value.strText);
            Write(msg, value.lstAppendItem);
        }
        /// <summary>
        /// Each element read consumes its own nested lstAppendItem, so the outer loop only moves on
        /// once a whole mail, attachments included, has been decoded. A misaligned inner member
        /// would corrupt every mail after it.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SMail> value)
        {
            value = new System.Collections.Generic.List<SMail>();
            int count = 0;
            msg.ReadScalar(ref count);
            for (int i = 0; i < count; i++) { SMail __elem; Read(msg, out __elem); value.Add(__elem); }
        }
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SMail> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (var __elem in value) { Write(msg, __elem); }
        }
        /// <summary>
        /// The request carries only iPage. The reply echoes iPage and adds iMaxPage before the mail
        /// list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_MailList value)
        {
            value = new Req_MailList();
            msg.Read(out value.iPage);
        }
        public static void Write(Nettention.Proud.Message msg, Req_MailList value)
        {
            msg.Write(value.iPage);
        }
        /// <summary>
        /// Reads byRet, iPage and iMaxPage, then lstMail through the overload for its declared
        /// type.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_MailList value)
        {
            value = new Rpy_MailList();
            msg.Read(out value.byRet);
            msg.Read(out value.iPage);
            msg.Read(out value.iMaxPage);
            Read(msg, out value.lstMail);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_MailList value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iPage);
            msg.Write(value.iMaxPage);
            Write(msg, value.lstMail);
        }
        /// <summary>
        /// Single-field request carrying lMail_UID. Req_Mail_Take uses the same layout.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Mail_Read value)
        {
            value = new Req_Mail_Read();
            msg.Read(out value.lMail_UID);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Mail_Read value)
        {
            msg.Write(value.lMail_UID);
        }
        /// <summary>
        /// Reads byRet and the echoed lMail_UID. No mail content is returned in this reply.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Mail_Read value)
        {
            value = new Rpy_Mail_Read();
            msg.Read(out value.byRet);
            msg.Read(out value.lMail_UID);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Mail_Read value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMail_UID);
        }
        /// <summary>
        /// Decodes iItemPID then iQty, and returns true unconditionally.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SReward_Value value)
        {
            value = new SReward_Value();
            msg.Read(out value.iItemPID);
            msg.Read(out value.iQty);
            return true;
        }
        public static void Write(Nettention.Proud.Message msg, SReward_Value value)
        {
            msg.Write(value.iItemPID);
            msg.Write(value.iQty);
        }
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SReward_Value> value)
        {
            value = new System.Collections.Generic.List<SReward_Value>();
            int count = 0;
            msg.ReadScalar(ref count);
            for (int i = 0; i < count; i++) { SReward_Value __elem; Read(msg, out __elem); value.Add(__elem); }
        }
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SReward_Value> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (var __elem in value) { Write(msg, __elem); }
        }
        public static void Read(Nettention.Proud.Message msg, out Req_Mail_Take value)
        {
            value = new Req_Mail_Take();
            msg.Read(out value.lMail_UID);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Mail_Take value)
        {
            msg.Write(value.lMail_UID);
        }
        /// <summary>
        /// After byRet and lMail_UID come three nested members in fixed order: lstRewardValue,
        /// lstItem, lstCard.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Mail_Take value)
        {
            value = new Rpy_Mail_Take();
            msg.Read(out value.byRet);
            msg.Read(out value.lMail_UID);
            Read(msg, out value.lstRewardValue);
            Read(msg, out value.lstItem);
            Read(msg, out value.lstCard);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Mail_Take value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMail_UID);
            Write(msg, value.lstRewardValue);
            Write(msg, value.lstItem);
            Write(msg, value.lstCard);
        }
        /// <summary>
        /// Req_Mail_Take_All has no fields, so nothing is consumed here and Write emits nothing.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Mail_Take_All value)
        {
            value = new Req_Mail_Take_All();
        }
        public static void Write(Nettention.Proud.Message msg, Req_Mail_Take_All value)
        {
        }
        /// <summary>
        /// Reads byRet, then three nested members starting with lstDeleteMail. Unlike
        /// Rpy_Mail_Take, this reply has no lMail_UID and no lstCard.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Mail_Take_All value)
        {
            value = new Rpy_Mail_Take_All();
            msg.Read(out value.byRet);
            Read(msg, out value.lstDeleteMail);
            Read(msg, out value.lstRewardValue);
            Read(msg, out value.lstItem);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Mail_Take_All value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstDeleteMail);
            Write(msg, value.lstRewardValue);
            Write(msg, value.lstItem);
        }
        /// <summary>
        /// Decodes lTarget_UID then iValue, and returns true in every case.
        /// </summary>
        public static bool Read(Nettention.Proud.Message msg, out SValue_UID value)
        {
            value = new SValue_UID();
            msg.Read(out value.lTarget_UID);
            msg.Read(out value.iValue);
            return true;
        }
        public static void Write(Nettention.Proud.Message msg, SValue_UID value)
        {
            msg.Write(value.lTarget_UID);
            msg.Write(value.iValue);
        }
        public static void Read(Nettention.Proud.Message msg, out System.Collections.Generic.List<SValue_UID> value)
        {
            value = new System.Collections.Generic.List<SValue_UID>();
            int count = 0;
            msg.ReadScalar(ref count);
            for (int i = 0; i < count; i++) { SValue_UID __elem; Read(msg, out __elem); value.Add(__elem); }
        }
        public static void Write(Nettention.Proud.Message msg, System.Collections.Generic.List<SValue_UID> value)
        {
            int count = value.Count;
            msg.WriteScalar(count);
            foreach (var __elem in value) { Write(msg, __elem); }
        }
        /// <summary>
        /// Reads lUse_Item_UID, then the nested lstTarget_Card. The reply also returns
        /// lstTarget_Card, after byRet and sItem.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Item_Use value)
        {
            value = new Req_Item_Use();
            msg.Read(out value.lUse_Item_UID);
            Read(msg, out value.lstTarget_Card);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Item_Use value)
        {
            msg.Write(value.lUse_Item_UID);
            Write(msg, value.lstTarget_Card);
        }
        /// <summary>
        /// Reads byRet, then four nested members in fixed order: sItem, lstTarget_Card,
        /// lst_RewardItem, lst_RewardCard.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Item_Use value)
        {
            value = new Rpy_Item_Use();
            msg.Read(out value.byRet);
            Read(msg, out value.sItem);
            Read(msg, out value.lstTarget_Card);
            Read(msg, out value.lst_RewardItem);
            Read(msg, out value.lst_RewardCard);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Item_Use value)
        {
            msg.Write(value.byRet);
            Write(msg, value.sItem);
            Write(msg, value.lstTarget_Card);
            Write(msg, value.lst_RewardItem);
            Write(msg, value.lst_RewardCard);
        }
        /// <summary>
        /// The only member is lst_SellItem. The reply sends it back after byRet and iGold.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Item_Sell value)
        {
            value = new Req_Item_Sell();
            Read(msg, out value.lst_SellItem);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Item_Sell value)
        {
            Write(msg, value.lst_SellItem);
        }
        public static void Read(Nettention.Proud.Message msg, out Rpy_Item_Sell value)
        {
            value = new Rpy_Item_Sell();
            msg.Read(out value.byRet);
            msg.Read(out value.iGold);
            Read(msg, out value.lst_SellItem);
        }
        public static void Write(Nettention.Proud.Message msg, Rpy_Item_Sell value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iGold);
            Write(msg, value.lst_SellItem);
        }
        /// <summary>
        /// Single-field request with the same layout as Req_MarketList.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_Market_Refresh value)
        {
            value = new Req_Market_Refresh();
            msg.Read(out value.byMarketType);
        }
        public static void Write(Nettention.Proud.Message msg, Req_Market_Refresh value)
        {
            msg.Write(value.byMarketType);
        }
        /// <summary>
        /// Has the same kinds of fields as Rpy_MarketList but in a different order: iRefresh_Cnt
        /// and iNext_Refresh_Cost come right after byRet, iValue is extra, and byMarketType follows
        /// iValue. The two readers are therefore not interchangeable.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Market_Refresh value)
        {
            value = new Rpy_Market_Refresh();
            msg.Read(out value.byRet);
            msg.Read(out value.iRefresh_Cnt);
            msg.Read(out value.iNext_Refresh_Cost);
            msg.Read(out value.iValue);
            msg.Read(out value.byMarketType);
            msg.Read(out value.iNextFreshTime);
            // The product list is read last, the same position lstMarket_Product has in
            // Rpy_MarketList.
            Read(msg, out value.lstMarket_Product);
        }
    }
}
