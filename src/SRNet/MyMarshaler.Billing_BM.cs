/*
 * Converts billing-event and package-product messages between Proud Message buffers and their
 * classes. Each Read pulls fields in exactly the order its paired Write pushes them, so the two
 * must change together and must match the peer's layout. Lists travel as a scalar count followed
 * by each element in turn. Composite fields call back into other MyMarshaler overloads, chosen by
 * the field's type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Nettention.Proud;

//  BM 패키지 상품구매 - 바로 결재

namespace SRNet
{
    public partial class MyMarshaler : Nettention.Proud.Marshaler
    {
        public static void Read(Nettention.Proud.Message msg, out Req_Taiwan_Billing_Finish value)
        {
            value = new Req_Taiwan_Billing_Finish();
            msg.Read(out value.lBMEventUID);		//	BM 이벤트 유일번호
        }

        public static void Write(Nettention.Proud.Message msg, Req_Taiwan_Billing_Finish value)
        {
            msg.Write(value.lBMEventUID);
        }

        /// <summary>
        /// Fields are read in a fixed order: byRet, end time, overlap count, reset count, open
        /// flags, dia, mileage, then the package list. Adding a field means editing the same spot
        /// in the Write below.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_Taiwan_Billing_Finish value)
        {
            value = new Rpy_Taiwan_Billing_Finish();
            msg.Read(out value.byRet);
            msg.Read(out value.lMonth_Cash_EndTime);		//	보상을 위해 강제로 시간 변경이 있어야 할 경우 이 값을 다시 내려준다!!
            msg.Read(out value.iOverlapped_Dia);			//	다이아 복사 문재가 무마되었으면 0
            msg.Read(out value.byWarResetCount);
            msg.Read(out value.byOpenContents);
            msg.Read(out value.iDia);
            msg.Read(out value.iMileage);
            MyMarshaler.Read(msg, out value.lst_PackageProduct);
        }

        /// <summary>
        /// Must emit the same eight values in the same order as the Read above, or every later
        /// field on the receiving side shifts.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_Taiwan_Billing_Finish value)
        {
            msg.Write(value.byRet);
            msg.Write(value.lMonth_Cash_EndTime);
            msg.Write(value.iOverlapped_Dia);
            msg.Write(value.byWarResetCount);
            msg.Write(value.byOpenContents);

            msg.Write(value.iDia);
            msg.Write(value.iMileage);
            MyMarshaler.Write(msg, value.lst_PackageProduct);
        }

        public static void Read(Nettention.Proud.Message msg, out TBM_Reward value)
        {
            value = new TBM_Reward();
            msg.Read(out value.iBM_PID);			//  보상( Product ) PID
            msg.Read(out value.byIsBuy);			//  0..1 //  이 보상 상품을 사준 경우
            msg.Read(out value.fValueCost_Dollar);	//  이 상품의 정가( 달러 )
            msg.Read(out value.iValueCost_Won);	//  이 상품의 정가( 원화 )
            // The reward contents come last and are decoded by whichever MyMarshaler overload
            // matches the field's type.
            MyMarshaler.Read(msg, out value.lst_Reward);
        }

        public static void Write(Nettention.Proud.Message msg, TBM_Reward value)
        {
            msg.Write(value.iBM_PID);
            msg.Write(value.byIsBuy);
            msg.Write(value.fValueCost_Dollar);
            msg.Write(value.iValueCost_Won);
            MyMarshaler.Write(msg, value.lst_Reward);
        }

        /// <summary>
        /// Reads a scalar element count, then that many TBM_Reward records. A count of zero or less
        /// yields an empty list rather than null. For example, a count of 2 consumes two full
        /// reward records, each with its own nested reward contents.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<TBM_Reward> value)
        {
            value = new List<TBM_Reward>();

            Int32 size = 0;
            msg.ReadScalar(ref size);
            for (int i = 0; i < size; ++i)
            {
                TBM_Reward value2;
                MyMarshaler.Read(msg, out value2);
                value.Add(value2);
            }
        }

        /// <summary>
        /// The list must not be null, since its Count is read before anything is written. Elements
        /// follow the count in list order.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, List<TBM_Reward> value)
        {
            Int32 size = value.Count;
            msg.WriteScalar(size);
            foreach (var value2 in value)
            {
                MyMarshaler.Write(msg, value2);
            }
        }

        public static void Read(Nettention.Proud.Message msg, out TBM_Product value)
        {
            value = new TBM_Product();
            msg.Read(out value.lBMEventUID);			// BM 이벤트 유일번호
            msg.Read(out value.lRemainTime);		// 남은 이벤트 시간
            MyMarshaler.Read(msg, out value.lst_BM_Product);			// 받게될 보상 상품들
        }

        public static void Write(Nettention.Proud.Message msg, TBM_Product value)
        {
            msg.Write(value.lBMEventUID);
            msg.Write(value.lRemainTime);
            MyMarshaler.Write(msg, value.lst_BM_Product);
        }

        /// <summary>
        /// Uses the same count-then-elements layout as the reward list. Each product is decoded in
        /// full, nested fields included, before the next product starts.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<TBM_Product> value)
        {
            value = new List<TBM_Product>();

            Int32 size = 0;
            msg.ReadScalar(ref size);
            for (int i = 0; i < size; ++i)
            {
                TBM_Product value2;
                MyMarshaler.Read(msg, out value2);
                value.Add(value2);
            }
        }

        public static void Write(Nettention.Proud.Message msg, List<TBM_Product> value)
        {
            Int32 size = value.Count;
            msg.WriteScalar(size);
            foreach (var value2 in value)
            {
                MyMarshaler.Write(msg, value2);
            }
        }

        /// <summary>
        /// The request has no fields, so Read only allocates an instance and the paired Write emits
        /// no bytes.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_BM_Product_List value)
        {
            value = new Req_BM_Product_List();
        }

        public static void Write(Nettention.Proud.Message msg, Req_BM_Product_List value)
        {
        }

        /// <summary>
        /// A result byte followed by the product info, whose layout comes from the matching
        /// MyMarshaler overload.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_BM_Product_List value)
        {
            value = new Rpy_BM_Product_List();
            msg.Read(out value.byRet);
            MyMarshaler.Read(msg, out value.tBM_ProductInfo);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_BM_Product_List value)
        {
            msg.Write(value.byRet);
            MyMarshaler.Write(msg, value.tBM_ProductInfo);
        }

    }
}
