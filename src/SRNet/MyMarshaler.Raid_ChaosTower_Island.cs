/*
 * Converts game request, reply and notice records to and from a Nettention.Proud Message, one
 * static Read/Write overload pair per type. The stream carries no field names or tags, so each
 * Read must consume fields in exactly the order its matching Write produced them. Lists go out as
 * a WriteScalar count followed by each element through the element overload, and come back through
 * ReadScalar and a loop that adds that many elements to a new list. Nested records and lists are
 * handled by calling the overload chosen by the field's declared type. Request types with no
 * fields read and write nothing.
 */
using Nettention.Proud;

namespace SRNet
{
    public partial class MyMarshaler : Marshaler
    {
		/// <summary>
		/// Writes the card UID, then the value, then the stat list through its list overload.
		/// Whatever Read overload handles TInGame_CheckValue must consume these three parts in this
		/// same order, or every later field in the enclosing message is misread.
		/// </summary>
		public static void Write(Message msg, TInGame_CheckValue value)
		{
			msg.Write(value.lCard_UID);
			msg.Write(value.iValue);
			Write(msg, value.lst_Stat);
		}
		/// <summary>
		/// Rebuilds a list from a count prefix plus that many records. With a count of 0 the result
		/// is an empty list, not null. With a count of 2 the element Read runs twice, and the
		/// elements end up in the order they were written.
		/// </summary>
		public static void Read(Message msg, out System.Collections.Generic.List<TInGame_CheckValue> value)
		{
			// An out parameter has to be definitely assigned before its members can be touched, so
			// the list is created before anything is read.
			value = new System.Collections.Generic.List<TInGame_CheckValue>();
			// ReadScalar takes its argument by ref, and C# needs a ref argument to be assigned
			// first; the 0 here is overwritten by the value read.
			int _Size = 0;
			msg.ReadScalar( ref _Size );
			for (int i = 0; i < _Size; i++)
			{
				TInGame_CheckValue _tmp;
				// Each element is read in full, including its nested stat list, before the next
				// element starts; the stream holds the records one after another with no
				// separators.
				Read(msg, out _tmp);
				value.Add(_tmp);
			}
		}
		/// <summary>
		/// The count goes first so the reader knows how many records follow. Count is read before
		/// anything is written, so a null list throws before the message is changed.
		/// </summary>
		public static void Write(Message msg, System.Collections.Generic.List<TInGame_CheckValue> value)
		{
			int _Size = value.Count;
			msg.WriteScalar(_Size);
			foreach (TInGame_CheckValue item in value)
			{
				Write(msg, item);
			}
		}
		/// <summary>
		/// The request holds a single string, so the read and the write are one call each and must
		/// stay that way to keep both sides aligned.
		/// </summary>
		public static void Read(Message msg, out Req_Check_XignCode value)
		{
			value = new Req_Check_XignCode();
			msg.Read(out value.strCookie);
		}
		public static void Write(Message msg, Req_Check_XignCode value)
		{
			msg.Write(value.strCookie);
		}
		/// <summary>
		/// This reply has the same one-string shape as the request above, but with a different
		/// field. The two types must not be swapped on a given message, because the layout does not
		/// show which is which.
		/// </summary>
		public static void Read(Message msg, out Rpy_Check_XignCode value)
		{
			value = new Rpy_Check_XignCode();
			msg.Read(out value.strSeed);
		}
		public static void Write(Message msg, Rpy_Check_XignCode value)
		{
			msg.Write(value.strSeed);
		}
		/// <summary>
		/// Reads the 15 product fields in the order the Write below sends them. Each msg.Read
		/// overload is picked by the field's declared C# type, so the byte width on the wire
		/// follows the declaration. Changing a field from byte to int, for example, changes the
		/// layout for both sides.
		/// </summary>
		public static void Read(Message msg, out SProduct value)
		{
			value = new SProduct();
			msg.Read(out value.iProduct_PID);
			msg.Read(out value.byShopType);
			msg.Read(out value.byShopEventType);
			msg.Read(out value.iItemPID);
			msg.Read(out value.iItem_Qty);
			msg.Read(out value.byPay_NoneItemPID);
			msg.Read(out value.iPay_Price);
			msg.Read(out value.iPay_Price_Origin);
			msg.Read(out value.lRemainTimeSec);
			msg.Read(out value.byVIPGrade);
			msg.Read(out value.byCur_PurchaseCnt);
			msg.Read(out value.byMax_PurchaseCnt);
			msg.Read(out value.byProductMark);
			msg.Read(out value.iEventCommonValue);
			msg.Read(out value.byProductOrder);
		}
		/// <summary>
		/// Sends the product fields in the order the Read above expects. A new field must be added
		/// at the same position in both methods.
		/// </summary>
		public static void Write(Message msg, SProduct value)
		{
			msg.Write(value.iProduct_PID);
			msg.Write(value.byShopType);
			msg.Write(value.byShopEventType);
			msg.Write(value.iItemPID);
			msg.Write(value.iItem_Qty);
			msg.Write(value.byPay_NoneItemPID);
			msg.Write(value.iPay_Price);
			msg.Write(value.iPay_Price_Origin);
			msg.Write(value.lRemainTimeSec);
			msg.Write(value.byVIPGrade);
			msg.Write(value.byCur_PurchaseCnt);
			msg.Write(value.byMax_PurchaseCnt);
			msg.Write(value.byProductMark);
			msg.Write(value.iEventCommonValue);
			msg.Write(value.byProductOrder);
		}
		/// <summary>
		/// Rebuilds an SProduct list from its count and that many records. Each record is read by
		/// the SProduct overload above, which takes exactly 15 fields per element.
		/// </summary>
		public static void Read(Message msg, out System.Collections.Generic.List<SProduct> value)
		{
			value = new System.Collections.Generic.List<SProduct>();
			int _Size = 0;
			msg.ReadScalar( ref _Size );
			for (int i = 0; i < _Size; i++)
			{
				SProduct _tmp;
				Read(msg, out _tmp);
				value.Add(_tmp);
			}
		}
		public static void Write(Message msg, System.Collections.Generic.List<SProduct> value)
		{
			int _Size = value.Count;
			msg.WriteScalar(_Size);
			foreach (SProduct item in value)
			{
				Write(msg, item);
			}
		}
		/// <summary>
		/// This request has no fields, so the message body is empty and reading only creates a
		/// fresh instance.
		/// </summary>
		public static void Read(Message msg, out Req_MainShop_List value)
		{
			value = new Req_MainShop_List();
		}
		/// <summary>
		/// Writes nothing, which matches the Read above that consumes nothing.
		/// </summary>
		public static void Write(Message msg, Req_MainShop_List value)
		{
		}
		/// <summary>
		/// The result byte comes first, followed by the product list. A reply holding three
		/// products is laid out as byRet, count 3, then three 15-field product records.
		/// </summary>
		public static void Read(Message msg, out Rpy_MainShop_List value)
		{
			value = new Rpy_MainShop_List();
			msg.Read(out value.byRet);
			Read(msg, out value.lstShop_Product);
		}
		public static void Write(Message msg, Rpy_MainShop_List value)
		{
			msg.Write(value.byRet);
			Write(msg, value.lstShop_Product);
		}
		public static void Read(Message msg, out Req_MainShop_Buy value)
		{
			value = new Req_MainShop_Buy();
			msg.Read(out value.iProduct_PID);
			msg.Read(out value.iPay_Value);
		}
		public static void Write(Message msg, Req_MainShop_Buy value)
		{
			msg.Write(value.iProduct_PID);
			msg.Write(value.iPay_Value);
		}
		/// <summary>
		/// Reads four scalars, then the nested market value record, then iMileage, then the item
		/// and card lists. The fields of sMarket_Value sit inline between lChestCard_NextTime and
		/// iMileage, so their layout is part of this reply's layout.
		/// </summary>
		public static void Read(Message msg, out Rpy_MainShop_Buy value)
		{
			value = new Rpy_MainShop_Buy();
			msg.Read(out value.byRet);
			msg.Read(out value.byNormal_Chest_Count);
			msg.Read(out value.lChestNormal_NextTime);
			msg.Read(out value.lChestCard_NextTime);
			Read(msg, out value.sMarket_Value);
			msg.Read(out value.iMileage);
			Read(msg, out value.lstItem);
			Read(msg, out value.lstCard);
		}
		/// <summary>
		/// Mirrors the Read above. Each list carries its own count, so lstItem and lstCard can have
		/// different lengths, and either can be empty.
		/// </summary>
		public static void Write(Message msg, Rpy_MainShop_Buy value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byNormal_Chest_Count);
			msg.Write(value.lChestNormal_NextTime);
			msg.Write(value.lChestCard_NextTime);
			Write(msg, value.sMarket_Value);
			msg.Write(value.iMileage);
			Write(msg, value.lstItem);
			Write(msg, value.lstCard);
		}
		/// <summary>
		/// The target card UID comes first, then the list of items to apply, read through the list
		/// overload for the field's element type.
		/// </summary>
		public static void Read(Message msg, out Req_Item_Use_Only_Exp value)
		{
			value = new Req_Item_Use_Only_Exp();
			msg.Read(out value.lTarget_Card_UID);
			Read(msg, out value.lstTarget_Item);
		}
		public static void Write(Message msg, Req_Item_Use_Only_Exp value)
		{
			msg.Write(value.lTarget_Card_UID);
			Write(msg, value.lstTarget_Item);
		}
		/// <summary>
		/// After the result byte, the card record is read whole, then the list of used items.
		/// </summary>
		public static void Read(Message msg, out Rpy_Item_Use_Only_Exp value)
		{
			value = new Rpy_Item_Use_Only_Exp();
			msg.Read(out value.byRet);
			Read(msg, out value.tCardInfo);
			Read(msg, out value.lst_UseItem);
		}
		public static void Write(Message msg, Rpy_Item_Use_Only_Exp value)
		{
			msg.Write(value.byRet);
			Write(msg, value.tCardInfo);
			Write(msg, value.lst_UseItem);
		}
		/// <summary>
		/// The card UID is followed by the list of combine receipts.
		/// </summary>
		public static void Read(Message msg, out Req_Item_PutOn_Auto value)
		{
			value = new Req_Item_PutOn_Auto();
			msg.Read(out value.lCardUID);
			Read(msg, out value.lstCombineReceipt);
		}
		public static void Write(Message msg, Req_Item_PutOn_Auto value)
		{
			msg.Write(value.lCardUID);
			Write(msg, value.lstCombineReceipt);
		}
		/// <summary>
		/// The two artifact lists are read one after another, each with its own count prefix.
		/// Nothing in this code ties their lengths together, so pairing by index depends on how the
		/// writer filled them.
		/// </summary>
		public static void Read(Message msg, out Rpy_Item_PutOn_Auto value)
		{
			value = new Rpy_Item_PutOn_Auto();
			msg.Read(out value.byRet);
			msg.Read(out value.iGold);
			msg.Read(out value.iNeedGold);
			msg.Read(out value.iChar_PID);
			Read(msg, out value.list_Artifact_PID);
			Read(msg, out value.list_Artifact_EnhancePoint);
			Read(msg, out value.lst_UseItem);
		}
		/// <summary>
		/// Writes the fields in the same order the Read above consumes them: four scalars, then
		/// three count-prefixed lists.
		/// </summary>
		public static void Write(Message msg, Rpy_Item_PutOn_Auto value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iGold);
			msg.Write(value.iNeedGold);
			msg.Write(value.iChar_PID);
			Write(msg, value.list_Artifact_PID);
			Write(msg, value.list_Artifact_EnhancePoint);
			Write(msg, value.lst_UseItem);
		}
		/// <summary>
		/// The coupon number travels as a single string field.
		/// </summary>
		public static void Read(Message msg, out Req_Coupon value)
		{
			value = new Req_Coupon();
			msg.Read(out value.strCouponNum);
		}
		public static void Write(Message msg, Req_Coupon value)
		{
			msg.Write(value.strCouponNum);
		}
		/// <summary>
		/// This reply carries only the result byte.
		/// </summary>
		public static void Read(Message msg, out Rpy_Coupon value)
		{
			value = new Rpy_Coupon();
			msg.Read(out value.byRet);
		}
		public static void Write(Message msg, Rpy_Coupon value)
		{
			msg.Write(value.byRet);
		}
		/// <summary>
		/// Another request with no fields, so its message body is empty.
		/// </summary>
		public static void Read(Message msg, out Req_Raid_MyInfo value)
		{
			value = new Req_Raid_MyInfo();
		}
		public static void Write(Message msg, Req_Raid_MyInfo value)
		{
		}
		/// <summary>
		/// Seven scalars come first, then the recommended-deck list. Changing the type of any
		/// scalar shifts where the list begins for the reader.
		/// </summary>
		public static void Read(Message msg, out Rpy_Raid_MyInfo value)
		{
			value = new Rpy_Raid_MyInfo();
			msg.Read(out value.byRet);
			msg.Read(out value.byRaidChallengeCnt);
			msg.Read(out value.iRaidPID);
			msg.Read(out value.iDamage);
			msg.Read(out value.iRaidCoin);
			msg.Read(out value.lRank);
			msg.Read(out value.lReset_RemainTime);
			Read(msg, out value.lst_RecommendDeck);
		}
		public static void Write(Message msg, Rpy_Raid_MyInfo value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byRaidChallengeCnt);
			msg.Write(value.iRaidPID);
			msg.Write(value.iDamage);
			msg.Write(value.iRaidCoin);
			msg.Write(value.lRank);
			msg.Write(value.lReset_RemainTime);
			Write(msg, value.lst_RecommendDeck);
		}
		/// <summary>
		/// The stage PID and deck type come first, then the slot list with its count.
		/// </summary>
		public static void Read(Message msg, out Req_Raid_Start value)
		{
			value = new Req_Raid_Start();
			msg.Read(out value.iRaidPID);
			msg.Read(out value.byDeckType);
			Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Req_Raid_Start value)
		{
			msg.Write(value.iRaidPID);
			msg.Write(value.byDeckType);
			Write(msg, value.lstDeckSlot);
		}
		/// <summary>
		/// After the result byte and the challenge count comes the buff list. It is read through
		/// the overload for its element type.
		/// </summary>
		public static void Read(Message msg, out Rpy_Raid_Start value)
		{
			value = new Rpy_Raid_Start();
			msg.Read(out value.byRet);
			msg.Read(out value.byRaidChallengeCnt);
			Read(msg, out value.lst_MyGuildBattleBuff);
		}
		public static void Write(Message msg, Rpy_Raid_Start value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byRaidChallengeCnt);
			Write(msg, value.lst_MyGuildBattleBuff);
		}
		/// <summary>
		/// Puts the check value list last. It is decoded by the TInGame_CheckValue list overload at
		/// the top of this class, so each element is a card UID, a value and a stat list.
		/// </summary>
		public static void Read(Message msg, out Req_Raid_Finish value)
		{
			value = new Req_Raid_Finish();
			msg.Read(out value.iRaidPID);
			msg.Read(out value.iDamage);
			Read(msg, out value.lstCheckValue);
		}
		public static void Write(Message msg, Req_Raid_Finish value)
		{
			msg.Write(value.iRaidPID);
			msg.Write(value.iDamage);
			Write(msg, value.lstCheckValue);
		}
		/// <summary>
		/// Reads five scalars and no lists, so this message has a fixed size set by the five field
		/// types.
		/// </summary>
		public static void Read(Message msg, out Rpy_Raid_Finish value)
		{
			value = new Rpy_Raid_Finish();
			msg.Read(out value.byRet);
			msg.Read(out value.iBefore_BestDamage);
			msg.Read(out value.iCur_Damage);
			msg.Read(out value.lBefore_Rank);
			msg.Read(out value.lCur_Rank);
		}
		public static void Write(Message msg, Rpy_Raid_Finish value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iBefore_BestDamage);
			msg.Write(value.iCur_Damage);
			msg.Write(value.lBefore_Rank);
			msg.Write(value.lCur_Rank);
		}
		/// <summary>
		/// Two fields, slot then buy, are read in the same order the Write below sends them.
		/// </summary>
		public static void Read(Message msg, out TPackage_ProductInfo value)
		{
			value = new TPackage_ProductInfo();
			msg.Read(out value.bySlot);
			msg.Read(out value.byBuy);
		}
		public static void Write(Message msg, TPackage_ProductInfo value)
		{
			msg.Write(value.bySlot);
			msg.Write(value.byBuy);
		}
		public static void Read(Message msg, out System.Collections.Generic.List<TPackage_ProductInfo> value)
		{
			value = new System.Collections.Generic.List<TPackage_ProductInfo>();
			int _Size = 0;
			msg.ReadScalar( ref _Size );
			for (int i = 0; i < _Size; i++)
			{
				TPackage_ProductInfo _tmp;
				Read(msg, out _tmp);
				value.Add(_tmp);
			}
		}
		public static void Write(Message msg, System.Collections.Generic.List<TPackage_ProductInfo> value)
		{
			int _Size = value.Count;
			msg.WriteScalar(_Size);
			foreach (TPackage_ProductInfo item in value)
			{
				Write(msg, item);
			}
		}
		/// <summary>
		/// The product info list is nested inside the package. One package with two infos is laid
		/// out as iMarketCash_ProductPID, byProductType, count 2, bySlot0, byBuy0, bySlot1, byBuy1.
		/// </summary>
		public static void Read(Message msg, out TUserCash_Package value)
		{
			value = new TUserCash_Package();
			msg.Read(out value.iMarketCash_ProductPID);
			msg.Read(out value.byProductType);
			Read(msg, out value.lst_ProductInfo);
		}
		public static void Write(Message msg, TUserCash_Package value)
		{
			msg.Write(value.iMarketCash_ProductPID);
			msg.Write(value.byProductType);
			Write(msg, value.lst_ProductInfo);
		}
		/// <summary>
		/// Packages are read one after another, and each one brings its own inner count. Two
		/// packages with 1 and 3 infos give outer count 2, then a package with inner count 1, then
		/// a package with inner count 3.
		/// </summary>
		public static void Read(Message msg, out System.Collections.Generic.List<TUserCash_Package> value)
		{
			value = new System.Collections.Generic.List<TUserCash_Package>();
			int _Size = 0;
			msg.ReadScalar( ref _Size );
			for (int i = 0; i < _Size; i++)
			{
				TUserCash_Package _tmp;
				Read(msg, out _tmp);
				value.Add(_tmp);
			}
		}
		/// <summary>
		/// The outer count is written first. Each package's inner count is written later by the
		/// TUserCash_Package overload while that element is being written.
		/// </summary>
		public static void Write(Message msg, System.Collections.Generic.List<TUserCash_Package> value)
		{
			int _Size = value.Count;
			msg.WriteScalar(_Size);
			foreach (TUserCash_Package item in value)
			{
				Write(msg, item);
			}
		}
		/// <summary>
		/// This request has no fields, so it reads and writes nothing beyond the new instance.
		/// </summary>
		public static void Read(Message msg, out Req_UserCash_Package_Info value)
		{
			value = new Req_UserCash_Package_Info();
		}
		public static void Write(Message msg, Req_UserCash_Package_Info value)
		{
		}
		/// <summary>
		/// The package list follows the result byte and uses the two-level layout described above.
		/// </summary>
		public static void Read(Message msg, out Rpy_UserCash_Package_Info value)
		{
			value = new Rpy_UserCash_Package_Info();
			msg.Read(out value.byRet);
			Read(msg, out value.lst_UserCash_Package);
		}
		public static void Write(Message msg, Rpy_UserCash_Package_Info value)
		{
			msg.Write(value.byRet);
			Write(msg, value.lst_UserCash_Package);
		}
		/// <summary>
		/// Names a package by its PID and a slot within it.
		/// </summary>
		public static void Read(Message msg, out Req_UserCash_LevelUp_Package_Recv value)
		{
			value = new Req_UserCash_LevelUp_Package_Recv();
			msg.Read(out value.iMarketCash_ProductPID);
			msg.Read(out value.bySlot);
		}
		public static void Write(Message msg, Req_UserCash_LevelUp_Package_Recv value)
		{
			msg.Write(value.iMarketCash_ProductPID);
			msg.Write(value.bySlot);
		}
		/// <summary>
		/// After iDia, the whole package list is sent again, so the reply carries the updated list
		/// rather than just the one changed slot.
		/// </summary>
		public static void Read(Message msg, out Rpy_UserCash_LevelUp_Package_Recv value)
		{
			value = new Rpy_UserCash_LevelUp_Package_Recv();
			msg.Read(out value.byRet);
			msg.Read(out value.iDia);
			Read(msg, out value.lst_UserCash_Package);
		}
		public static void Write(Message msg, Rpy_UserCash_LevelUp_Package_Recv value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iDia);
			Write(msg, value.lst_UserCash_Package);
		}
		/// <summary>
		/// The language byte is the only field.
		/// </summary>
		public static void Read(Message msg, out Req_Change_Language value)
		{
			value = new Req_Change_Language();
			msg.Read(out value.byLanguage);
		}
		public static void Write(Message msg, Req_Change_Language value)
		{
			msg.Write(value.byLanguage);
		}
		/// <summary>
		/// The reply sends the language byte back after the result byte.
		/// </summary>
		public static void Read(Message msg, out Rpy_Change_Language value)
		{
			value = new Rpy_Change_Language();
			msg.Read(out value.byRet);
			msg.Read(out value.byLanguage);
		}
		public static void Write(Message msg, Rpy_Change_Language value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byLanguage);
		}
		/// <summary>
		/// The floor byte comes first, then the month reward item value.
		/// </summary>
		public static void Read(Message msg, out SChaosTower_Month_RewardInfo value)
		{
			value = new SChaosTower_Month_RewardInfo();
			msg.Read(out value.byFloor);
			msg.Read(out value.iMonthRewardItem);
		}
		public static void Write(Message msg, SChaosTower_Month_RewardInfo value)
		{
			msg.Write(value.byFloor);
			msg.Write(value.iMonthRewardItem);
		}
		/// <summary>
		/// Rebuilds the month reward list. Each element is exactly one floor byte and one reward
		/// item field.
		/// </summary>
		public static void Read(Message msg, out System.Collections.Generic.List<SChaosTower_Month_RewardInfo> value)
		{
			value = new System.Collections.Generic.List<SChaosTower_Month_RewardInfo>();
			int _Size = 0;
			msg.ReadScalar( ref _Size );
			for (int i = 0; i < _Size; i++)
			{
				SChaosTower_Month_RewardInfo _tmp;
				Read(msg, out _tmp);
				value.Add(_tmp);
			}
		}
		public static void Write(Message msg, System.Collections.Generic.List<SChaosTower_Month_RewardInfo> value)
		{
			int _Size = value.Count;
			msg.WriteScalar(_Size);
			foreach (SChaosTower_Month_RewardInfo item in value)
			{
				Write(msg, item);
			}
		}
		/// <summary>
		/// This request has no fields, so its message body is empty.
		/// </summary>
		public static void Read(Message msg, out Req_ChaosTower_Info value)
		{
			value = new Req_ChaosTower_Info();
		}
		public static void Write(Message msg, Req_ChaosTower_Info value)
		{
		}
		/// <summary>
		/// Reads five scalars, then the month reward list from the overload above.
		/// </summary>
		public static void Read(Message msg, out Rpy_ChaosTower_Info value)
		{
			value = new Rpy_ChaosTower_Info();
			msg.Read(out value.byRet);
			msg.Read(out value.byTryCnt);
			msg.Read(out value.iLastClear_StagePID);
			msg.Read(out value.byEventAppearFloor);
			msg.Read(out value.lEventRemainTime);
			Read(msg, out value.lst_MonthRewardInfo);
		}
		public static void Write(Message msg, Rpy_ChaosTower_Info value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byTryCnt);
			msg.Write(value.iLastClear_StagePID);
			msg.Write(value.byEventAppearFloor);
			msg.Write(value.lEventRemainTime);
			Write(msg, value.lst_MonthRewardInfo);
		}
		/// <summary>
		/// The stage PID and deck type come first, then the deck slot list.
		/// </summary>
		public static void Read(Message msg, out Req_ChaosTower_Start value)
		{
			value = new Req_ChaosTower_Start();
			msg.Read(out value.iStage_PID);
			msg.Read(out value.byDeckType);
			Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Req_ChaosTower_Start value)
		{
			msg.Write(value.iStage_PID);
			msg.Write(value.byDeckType);
			Write(msg, value.lstDeckSlot);
		}
		/// <summary>
		/// After two scalars come three count-prefixed lists in a fixed order: random monster PIDs,
		/// guild battle buffs and drop items. Swapping any two of them would misread the rest.
		/// </summary>
		public static void Read(Message msg, out Rpy_ChaosTower_Start value)
		{
			value = new Rpy_ChaosTower_Start();
			msg.Read(out value.byRet);
			msg.Read(out value.iStage_PID);
			Read(msg, out value.lst_RandMonsterPID);
			Read(msg, out value.lst_MyGuildBattleBuff);
			Read(msg, out value.listDrop_Item);
		}
		public static void Write(Message msg, Rpy_ChaosTower_Start value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iStage_PID);
			Write(msg, value.lst_RandMonsterPID);
			Write(msg, value.lst_MyGuildBattleBuff);
			Write(msg, value.listDrop_Item);
		}
		/// <summary>
		/// The result, stage and checksum scalars come before the reward item list. The checksum is
		/// carried as a plain field and is not computed here.
		/// </summary>
		public static void Read(Message msg, out Req_ChaosTower_Finish value)
		{
			value = new Req_ChaosTower_Finish();
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.iStage_PID);
			msg.Read(out value.iReward_CheckSum);
			Read(msg, out value.listReward_Item);
		}
		public static void Write(Message msg, Req_ChaosTower_Finish value)
		{
			msg.Write(value.byGamemodeResult);
			msg.Write(value.iStage_PID);
			msg.Write(value.iReward_CheckSum);
			Write(msg, value.listReward_Item);
		}
		/// <summary>
		/// Reads six scalars, then the reward list and the event reward list, each with its own
		/// count.
		/// </summary>
		public static void Read(Message msg, out Rpy_ChaosTower_Finish value)
		{
			value = new Rpy_ChaosTower_Finish();
			msg.Read(out value.byRet);
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.byTryCnt);
			msg.Read(out value.byEventAppearFloor);
			msg.Read(out value.iLastClear_StagePID);
			msg.Read(out value.lEventRemainTime);
			Read(msg, out value.listReward);
			Read(msg, out value.lstEventReward);
		}
		/// <summary>
		/// Writes the six scalars and two lists in the same order the Read above uses.
		/// </summary>
		public static void Write(Message msg, Rpy_ChaosTower_Finish value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byGamemodeResult);
			msg.Write(value.byTryCnt);
			msg.Write(value.byEventAppearFloor);
			msg.Write(value.iLastClear_StagePID);
			msg.Write(value.lEventRemainTime);
			Write(msg, value.listReward);
			Write(msg, value.lstEventReward);
		}
		/// <summary>
		/// This notice carries an island UID and a remaining time, read in the same order the Write
		/// below uses.
		/// </summary>
		public static void Read(Message msg, out Ntf_Event_Heavenly_Island_Open value)
		{
			value = new Ntf_Event_Heavenly_Island_Open();
			msg.Read(out value.iHeavenly_Island_UID);
			msg.Read(out value.lOpen_RemainTime);
		}
		public static void Write(Message msg, Ntf_Event_Heavenly_Island_Open value)
		{
			msg.Write(value.iHeavenly_Island_UID);
			msg.Write(value.lOpen_RemainTime);
		}
		/// <summary>
		/// Each recommended-deck record carries a stage PID, a clear time and its own nested deck
		/// list. A list of these records therefore has a count at every level.
		/// </summary>
		public static void Read(Message msg, out SHeavenlyRecommendDeck value)
		{
			value = new SHeavenlyRecommendDeck();
			msg.Read(out value.iStagePID);
			msg.Read(out value.iClearTime);
			Read(msg, out value.lst_RecommendDeck);
		}
		public static void Write(Message msg, SHeavenlyRecommendDeck value)
		{
			msg.Write(value.iStagePID);
			msg.Write(value.iClearTime);
			Write(msg, value.lst_RecommendDeck);
		}
		/// <summary>
		/// Rebuilds the list of recommended-deck records. Each element reads its own inner deck
		/// count before its inner elements.
		/// </summary>
		public static void Read(Message msg, out System.Collections.Generic.List<SHeavenlyRecommendDeck> value)
		{
			value = new System.Collections.Generic.List<SHeavenlyRecommendDeck>();
			int _Size = 0;
			msg.ReadScalar( ref _Size );
			for (int i = 0; i < _Size; i++)
			{
				SHeavenlyRecommendDeck _tmp;
				Read(msg, out _tmp);
				value.Add(_tmp);
			}
		}
		public static void Write(Message msg, System.Collections.Generic.List<SHeavenlyRecommendDeck> value)
		{
			int _Size = value.Count;
			msg.WriteScalar(_Size);
			foreach (SHeavenlyRecommendDeck item in value)
			{
				Write(msg, item);
			}
		}
		/// <summary>
		/// The refresh byte is the request's only field.
		/// </summary>
		public static void Read(Message msg, out Req_Heavenly_Island_Info value)
		{
			value = new Req_Heavenly_Island_Info();
			msg.Read(out value.byRefresh);
		}
		public static void Write(Message msg, Req_Heavenly_Island_Info value)
		{
			msg.Write(value.byRefresh);
		}
		/// <summary>
		/// The reply echoes byRefresh back, then gives three island scalars, the clear reward PID
		/// list and the recommended-deck list built from the overloads above.
		/// </summary>
		public static void Read(Message msg, out Rpy_Heavenly_Island_Info value)
		{
			value = new Rpy_Heavenly_Island_Info();
			msg.Read(out value.byRet);
			msg.Read(out value.byRefresh);
			msg.Read(out value.byHeavenlyIsland_Open);
			msg.Read(out value.iHeavenlyIsland_UID);
			msg.Read(out value.lHeavenlyIsland_RemainTime);
			Read(msg, out value.lst_Clear_RewardPID);
			Read(msg, out value.lst_RecommendDeck);
		}
		public static void Write(Message msg, Rpy_Heavenly_Island_Info value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byRefresh);
			msg.Write(value.byHeavenlyIsland_Open);
			msg.Write(value.iHeavenlyIsland_UID);
			msg.Write(value.lHeavenlyIsland_RemainTime);
			Write(msg, value.lst_Clear_RewardPID);
			Write(msg, value.lst_RecommendDeck);
		}
		/// <summary>
		/// The game mode comes first, then the stage and deck type, then the deck slot list.
		/// </summary>
		public static void Read(Message msg, out Req_Heavenly_Island_Start value)
		{
			value = new Req_Heavenly_Island_Start();
			msg.Read(out value.byGameMode);
			msg.Read(out value.iStage_PID);
			msg.Read(out value.byDeckType);
			Read(msg, out value.lstDeckSlot);
		}
		public static void Write(Message msg, Req_Heavenly_Island_Start value)
		{
			msg.Write(value.byGameMode);
			msg.Write(value.iStage_PID);
			msg.Write(value.byDeckType);
			Write(msg, value.lstDeckSlot);
		}
		/// <summary>
		/// The reply repeats the game mode and stage, then gives the stamina, next-stamina time and
		/// user experience, then the buff list.
		/// </summary>
		public static void Read(Message msg, out Rpy_Heavenly_Island_Start value)
		{
			value = new Rpy_Heavenly_Island_Start();
			msg.Read(out value.byRet);
			msg.Read(out value.byGameMode);
			msg.Read(out value.iStage_PID);
			msg.Read(out value.iStamina);
			msg.Read(out value.IStaminaNextTime);
			msg.Read(out value.iUser_Exp);
			Read(msg, out value.lst_MyGuildBattleBuff);
		}
		public static void Write(Message msg, Rpy_Heavenly_Island_Start value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byGameMode);
			msg.Write(value.iStage_PID);
			msg.Write(value.iStamina);
			msg.Write(value.IStaminaNextTime);
			msg.Write(value.iUser_Exp);
			Write(msg, value.lst_MyGuildBattleBuff);
		}
		/// <summary>
		/// Four scalars come first, then the check value list in the same TInGame_CheckValue form
		/// that the raid finish request uses.
		/// </summary>
		public static void Read(Message msg, out Req_Heavenly_Island_Finish value)
		{
			value = new Req_Heavenly_Island_Finish();
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.byGameMode);
			msg.Read(out value.iStage_PID);
			msg.Read(out value.iHeavenlyIsland_RewardPID);
			Read(msg, out value.lstCheckValue);
		}
		public static void Write(Message msg, Req_Heavenly_Island_Finish value)
		{
			msg.Write(value.byGamemodeResult);
			msg.Write(value.byGameMode);
			msg.Write(value.iStage_PID);
			msg.Write(value.iHeavenlyIsland_RewardPID);
			Write(msg, value.lstCheckValue);
		}
		/// <summary>
		/// Reads eleven scalars, then the item list. Because the stream has no tags, inserting a
		/// field anywhere before listItem in only one of the two methods would misplace every field
		/// after it.
		/// </summary>
		public static void Read(Message msg, out Rpy_Heavenly_Island_Finish value)
		{
			value = new Rpy_Heavenly_Island_Finish();
			msg.Read(out value.byRet);
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.byGameMode);
			msg.Read(out value.iStage_PID);
			msg.Read(out value.iHeavenlyIsland_RewardPID);
			msg.Read(out value.iStamina);
			msg.Read(out value.IStaminaNextTime);
			msg.Read(out value.iUserExp);
			msg.Read(out value.iAddCardExp);
			msg.Read(out value.iFirstRewardDia);
			msg.Read(out value.iUserDia);
			Read(msg, out value.listItem);
		}
		/// <summary>
		/// Writes the eleven scalars and then the item list, in the same order the Read above
		/// consumes them.
		/// </summary>
		public static void Write(Message msg, Rpy_Heavenly_Island_Finish value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byGamemodeResult);
			msg.Write(value.byGameMode);
			msg.Write(value.iStage_PID);
			msg.Write(value.iHeavenlyIsland_RewardPID);
			msg.Write(value.iStamina);
			msg.Write(value.IStaminaNextTime);
			msg.Write(value.iUserExp);
			msg.Write(value.iAddCardExp);
			msg.Write(value.iFirstRewardDia);
			msg.Write(value.iUserDia);
			Write(msg, value.listItem);
		}
		/// <summary>
		/// Two strings come first, then the error code integer.
		/// </summary>
		public static void Read(Message msg, out Ntf_Billing_Step value)
		{
			value = new Ntf_Billing_Step();
			msg.Read(out value.strProductID);
			msg.Read(out value.strBillingStep);
			msg.Read(out value.iErrorCode);
		}
		public static void Write(Message msg, Ntf_Billing_Step value)
		{
			msg.Write(value.strProductID);
			msg.Write(value.strBillingStep);
			msg.Write(value.iErrorCode);
		}
		/// <summary>
		/// The game-mode result byte is the request's only field.
		/// </summary>
		public static void Read(Message msg, out Req_Friend_Arena_Finish value)
		{
			value = new Req_Friend_Arena_Finish();
			msg.Read(out value.byGamemodeResult);
		}
		public static void Write(Message msg, Req_Friend_Arena_Finish value)
		{
			msg.Write(value.byGamemodeResult);
		}
		/// <summary>
		/// The reply echoes the result byte, then adds the battle point value.
		/// </summary>
		public static void Read(Message msg, out Rpy_Friend_Arena_Finish value)
		{
			value = new Rpy_Friend_Arena_Finish();
			msg.Read(out value.byRet);
			msg.Read(out value.byGamemodeResult);
			msg.Read(out value.iBattlePoint);
		}
		public static void Write(Message msg, Rpy_Friend_Arena_Finish value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byGamemodeResult);
			msg.Write(value.iBattlePoint);
		}
		/// <summary>
		/// This request has no fields, so its message body is empty.
		/// </summary>
		public static void Read(Message msg, out Req_Roulette_Gift_Info value)
		{
			value = new Req_Roulette_Gift_Info();
		}
		public static void Write(Message msg, Req_Roulette_Gift_Info value)
		{
		}
		/// <summary>
		/// Reads the result byte, then the roulette count, the next time and the battle points.
		/// </summary>
		public static void Read(Message msg, out Rpy_Roulette_Gift_Info value)
		{
			value = new Rpy_Roulette_Gift_Info();
			msg.Read(out value.byRet);
			msg.Read(out value.iRoulette_Count);
			msg.Read(out value.IRoulette_NextTime);
			msg.Read(out value.iBattlePoint);
		}
		public static void Write(Message msg, Rpy_Roulette_Gift_Info value)
		{
			msg.Write(value.byRet);
			msg.Write(value.iRoulette_Count);
			msg.Write(value.IRoulette_NextTime);
			msg.Write(value.iBattlePoint);
		}
		/// <summary>
		/// The roulette type byte is the request's only field.
		/// </summary>
		public static void Read(Message msg, out Req_Roulette_Gift_Play value)
		{
			value = new Req_Roulette_Gift_Play();
			msg.Read(out value.byRoulette_Type);
		}
		public static void Write(Message msg, Req_Roulette_Gift_Play value)
		{
			msg.Write(value.byRoulette_Type);
		}
		/// <summary>
		/// Reads nine scalars and no lists, so this reply has a fixed size set by the field types.
		/// The first five fields match the info reply's layout with the roulette type inserted
		/// second.
		/// </summary>
		public static void Read(Message msg, out Rpy_Roulette_Gift_Play value)
		{
			value = new Rpy_Roulette_Gift_Play();
			msg.Read(out value.byRet);
			msg.Read(out value.byRoulette_Type);
			msg.Read(out value.iRoulette_Count);
			msg.Read(out value.IRoulette_NextTime);
			msg.Read(out value.iBattlePoint);
			msg.Read(out value.iUserExp);
			msg.Read(out value.iClearTicket);
			msg.Read(out value.lClearTicketNextTime);
			msg.Read(out value.iGiftPID);
		}
		/// <summary>
		/// Writes the nine fields in the order the Read above expects, ending with iGiftPID.
		/// </summary>
		public static void Write(Message msg, Rpy_Roulette_Gift_Play value)
		{
			msg.Write(value.byRet);
			msg.Write(value.byRoulette_Type);
			msg.Write(value.iRoulette_Count);
			msg.Write(value.IRoulette_NextTime);
			msg.Write(value.iBattlePoint);
			msg.Write(value.iUserExp);
			msg.Write(value.iClearTicket);
			msg.Write(value.lClearTicketNextTime);
			msg.Write(value.iGiftPID);
		}
	}
}
