/*
 * Converts new-user attendance requests, replies and reward records to and from Proud Message
 * buffers. Each Read takes fields in the order its paired Write emits them, and lists travel as a
 * scalar count followed by their elements. Nested product and reward fields are handled by other
 * MyMarshaler overloads matched by type.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

//  신규유저 출석 이벤트

namespace SRNet
{
    public partial class MyMarshaler : Nettention.Proud.Marshaler
    {
        /// <summary>
        /// Two bytes, then the regular and bonus product records in that order. Swapping those two
        /// calls on only one side would exchange the products on the other.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out SNew_User_Attendance_List value)
        {
            value = new SNew_User_Attendance_List();

            msg.Read(out value.byDays);	    //	누적 출석 일
            msg.Read(out value.byRecv);	    //	보상 받았는지 여부( 0 : 오늘 아직 안받음, 1 : 오늘 보상 받음 )
            MyMarshaler.Read(msg, out value.sProduct);
            MyMarshaler.Read(msg, out value.sBonusProduct);
        }

        public static void Write(Nettention.Proud.Message msg, SNew_User_Attendance_List value)
        {
            msg.Write(value.byDays);
            msg.Write(value.byRecv);
            MyMarshaler.Write(msg, value.sProduct);
            MyMarshaler.Write(msg, value.sBonusProduct);
        }

        /// <summary>
        /// The reward day comes first, then the card list before the item list, and the Write below
        /// repeats this order.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out SNew_User_Attendance_Reward value)
        {
            value = new SNew_User_Attendance_Reward();

            msg.Read(out value.byDays);	    //	이번 보상 출석 일( 1, 2, 3, ... )
            MyMarshaler.Read(msg, out value.lstCardList);	// 		받게 될 카드 리스트
            MyMarshaler.Read(msg, out value.lstItemList);	// 		받게 될 아이템 리스트
        }

        public static void Write(Nettention.Proud.Message msg, SNew_User_Attendance_Reward value)
        {
            msg.Write(value.byDays);
            MyMarshaler.Write(msg, value.lstCardList);
            MyMarshaler.Write(msg, value.lstItemList);
        }

        /// <summary>
        /// Reads a scalar count, then that many attendance entries. A count of zero or less returns
        /// an empty list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<SNew_User_Attendance_List> value)
        {
            value = new List<SNew_User_Attendance_List>();

            int size = 0;
            msg.ReadScalar(ref size);
            for (int i = 0; i < size; ++i)
            {
                SNew_User_Attendance_List value2;
                MyMarshaler.Read(msg, out value2);
                value.Add(value2);
            }
        }

        public static void Write(Nettention.Proud.Message msg, List<SNew_User_Attendance_List> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (var value2 in value)
            {
                MyMarshaler.Write(msg, value2);
            }
        }

        /// <summary>
        /// Empty request: no bytes are read or written for it.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_New_User_Attendance value)
        {
            value = new Req_New_User_Attendance();
        }

        public static void Write(Nettention.Proud.Message msg, Req_New_User_Attendance value)
        {
        }

        /// <summary>
        /// The reply puts byRet first, then the reward record and the product entries, each through
        /// the overload matching its field type.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_New_User_Attendance value)
        {
            value = new Rpy_New_User_Attendance();
            msg.Read(out value.byRet);
            MyMarshaler.Read(msg, out value.sListReward);
            MyMarshaler.Read(msg, out value.sList_NewUserAttendProduct);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_New_User_Attendance value)
        {
            msg.Write(value.byRet);
            MyMarshaler.Write(msg, value.sListReward);
            MyMarshaler.Write(msg, value.sList_NewUserAttendProduct);
        }
    }
}
