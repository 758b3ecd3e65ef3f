using UnityEngine;
using System.Collections.Generic;

using Nettention.Proud;

namespace SRNet
{
    /// 구조체 및 클래스 선언구문
    /// define.cs에서 선언되지 않은 구조체를 만들곳
    public class _CommonLSHeader
    {
        public int iLoginVersion;//로그인 서버 버젼[ 멀티 운영 체제 필요 ]
        public byte byPhone;//기기의 종류  0~ 1~
        public int iChannelNo_LS;//사용자가 들어가는 채널 1~~~~
    };

    //	게임서버 리스트
    public class TServerList
    {
        public int iMSIndex;//  서버 구분값 IndexNo
        public 	byte byServerType;// 1 //	0 : 게임서버, 1 : 채팅서버
        /// <summary>
        /// The address travels as a uint; how it turns into a dotted address depends on the byte
        /// order used by its consumer.
        /// </summary>
        public uint ulIPAddress;//4   //  서버 IP
        /// <summary>
        /// Port, user counts and restart index are signed shorts, so values above 32767 read back
        /// as negative.
        /// </summary>
        public 	short wTCPPort;// 2 //	TCP 포트
        public 	short wCurrentUser;//2     //	유저수
        public 	short wMaxUser; // 2 //   MAXUSER
        public short wUniqueServerIndex; //2       //   서버가 시작된 횟수(ID역할)
    };


    // 2    LS에게 요청
    // 2.6  게임 서버 리스트 요청[ IOS / UNITY: 핑퐁, 안드까지 고려 ]
    public class Req_LS_GameServer_List
    {
        public short wServerIndex;    // 요청서버의 인덱스
        public string strUserID;      // 서버연결 유저
    };


    // 3    LS가 응답
    // 3.6  게임 서버 리스트 반환[ IOS / UNITY: 핑퐁, 안드까지 고려 ]
    public class Rpy_LS_GameServer_List
    {
        public byte byRet;
     
        public List<TServerList> list_tGSList;
        public List<TServerList> list_tCSList;
    };

    public class Req_Ping_LS
    {
    };

    public class Rpy_Ping_LS
    {
        public int iProcessPID;
        public string szFileRoute;
    };

    ////// 컬렉션 별 자료형

	public class MyMarshaler_LS : Nettention.Proud.Marshaler
	{
		/// <summary>
		/// This always returns true; the bool return exists only for callers that check it.
		/// </summary>
		public static bool Read (Nettention.Proud.Message msg, out _CommonLSHeader value)
		{
			value = new _CommonLSHeader ();

			msg.Read (out value.iLoginVersion); // 로그인 버젼정보
			msg.Read (out value.byPhone); // 기기종류
			msg.Read (out value.iChannelNo_LS); // 채널 서버 번호

			return true; //사용여부 확인 코드
		}

		public static void Write (Nettention.Proud.Message msg, _CommonLSHeader value)
		{
			msg.Write (value.iLoginVersion);
			msg.Write (value.byPhone);
			msg.Write (value.iChannelNo_LS);
		}

		public static void Read (Nettention.Proud.Message msg, out Ntf_LS_TimeStamp value)
		{
			value = new Ntf_LS_TimeStamp ();
			msg.Read (out value.iReserve1);
			msg.Read (out value.iReserve2);
			msg.Read (out value.iReserve3);
		}

		public static void Write (Nettention.Proud.Message msg, Ntf_LS_TimeStamp value)
		{
			msg.Write (value.iReserve1);
			msg.Write (value.iReserve2);
			msg.Write (value.iReserve3);
		}

		/// <summary>
		/// Wire order starts with byServerType before iMSIndex, not in declaration order; keep Read
		/// and Write in step.
		/// </summary>
		public static void Read (Nettention.Proud.Message msg, out TServerList value)
		{
			value = new TServerList ();
			msg.Read (out value.byServerType);	//  0 : 게임서버, 1 : 채팅서버
			msg.Read (out value.iMSIndex);		//  서버 구분값 IndexNo
			msg.Read (out value.ulIPAddress);	//4   //  서버 IP
			msg.Read (out value.wCurrentUser);  //2     //	유저수
			msg.Read (out value.wMaxUser);      // MAXUSER
			msg.Read (out value.wTCPPort);      //TCP 포트
			msg.Read (out value.wUniqueServerIndex); //   서버가 시작된 횟수(ID역할)
		}

		public static void Write (Nettention.Proud.Message msg, TServerList value)
		{
			msg.Write (value.byServerType);
			msg.Write (value.iMSIndex);
			msg.Write (value.ulIPAddress);
			msg.Write (value.wCurrentUser);
			msg.Write (value.wMaxUser);
			msg.Write (value.wTCPPort);
			msg.Write (value.wUniqueServerIndex);
		}

		public static void Read (Nettention.Proud.Message msg, out List<TServerList> value)
		{
			value = new List<TServerList> ();  //새로 만든다.

            int size = 0;
            // A count below one leaves the list empty.
            msg.ReadScalar(ref size);     
			for(int i=0; i<size; ++i)    //받은값을 넣되
			{
				TServerList value2;      //새로 만들어서 넣어준다.
				MyMarshaler_LS.Read(msg, out value2);
				value.Add(value2);
			}
		}

		public static void Write (Nettention.Proud.Message msg, List<TServerList> value)
		{
			int size = value.Count;
			msg.WriteScalar (size);
			foreach(TServerList value2 in value)
			{
				MyMarshaler_LS.Write(msg, value2);
			}
		}

		public static void Read (Nettention.Proud.Message msg, out Req_LS_GameServer_List value)
		{
			value = new Req_LS_GameServer_List ();
			msg.Read (out value.wServerIndex);
			msg.Read (out value.strUserID);
		}

		public static void Write (Nettention.Proud.Message msg, Req_LS_GameServer_List value)
		{
			msg.Write (value.wServerIndex);
			msg.Write (value.strUserID);
		}

		/// <summary>
		/// Game-server and chat-server lists are sent back to back, game servers first.
		/// </summary>
		public static void Read (Nettention.Proud.Message msg, out Rpy_LS_GameServer_List value)
		{
			value = new Rpy_LS_GameServer_List ();
			msg.Read (out value.byRet);
			MyMarshaler_LS.Read (msg, out value.list_tGSList);
			MyMarshaler_LS.Read (msg, out value.list_tCSList);
		}

		public static void Write (Nettention.Proud.Message msg, Rpy_LS_GameServer_List value)
		{
			msg.Write (value.byRet);
			MyMarshaler_LS.Write (msg, value.list_tGSList);
			MyMarshaler_LS.Write (msg, value.list_tCSList);
		}

		public static void Read (Nettention.Proud.Message msg, out Req_Ping_LS value)
		{
			value = new Req_Ping_LS ();
		}

		public static void Write (Nettention.Proud.Message msg, Req_Ping_LS value)
		{
		}

		/// <summary>
		/// The reply fields are never read, so iProcessPID and szFileRoute stay at their defaults.
		/// </summary>
		public static void Read (Nettention.Proud.Message msg, out Rpy_Ping_LS value)
		{
			value = new Rpy_Ping_LS ();
		}

		public static void Write (Nettention.Proud.Message msg, Rpy_Ping_LS value)
		{
		}

	}



}
