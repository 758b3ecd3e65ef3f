/*
 * Declares the chat server payload types and the marshaler that encodes them for ProudNet
 * messages. The marshaler also covers several notice, chat and channel types declared elsewhere.
 * Each payload has a Read that builds a new instance from the stream and a matching Write that
 * emits the same fields in the identical order. A list of strings travels as a count prefix
 * followed by each string, and the guild chat notification consists only of such a list.
 */
using Nettention.Proud;
using System.Collections.Generic;

namespace SRNet
{
	public class _CommonCSHeader
	{
		public int		iLoginVersion;
		public byte		byPhone;
		public int		iChannelNo_CS;
		public _CommonCSHeader()                       
		{
		}
	}

	public class Req_CS_Login
	{
		public byte byLoginType;
		public int iChannelNo;
		public string strID;
		public string strPW;
		public long lUserNo;
		public byte byLanguage;
		public long lGuildNo;
		public string strChatBlockTime;
		public Req_CS_Login()
		{
		}
	}

	public class Rpy_CS_Login
	{
		public byte		byRet;
		public int		iHostID;
		public int		iChannelNo;
		public int		iMaxChannel;
		public Rpy_CS_Login()                    
		{
		}
	}

	public class Req_CS_Change_Language
	{
		public byte byLanguage;
		public Req_CS_Change_Language()
		{
		}
	}

	public class Rpy_CS_Change_Language
	{
		public byte		byRet;
		public Rpy_CS_Change_Language()                    
		{
		}
	}

	public class Ntf_CS_Save_Guild_Chat
	{
		public List<string> lstChat;
		public Ntf_CS_Save_Guild_Chat()
		{
		}
	}

	public class MyMarshaler_CS : Nettention.Proud.Marshaler
	{
		/// <summary>
		/// Always returns true. None of the three header values is validated here.
		/// </summary>
		public static bool Read( Message msg, out _CommonCSHeader value )
		{
			value = new _CommonCSHeader();
			msg.Read(out value.iLoginVersion );
			msg.Read(out value.byPhone );
			msg.Read(out value.iChannelNo_CS );
			return true;
		}

		public static void Write( Message msg, _CommonCSHeader value )
		{
			msg.Write(value.iLoginVersion );
			msg.Write(value.byPhone );
			msg.Write(value.iChannelNo_CS );
		}

		/// <summary>
		/// The login request has eight positional fields. Write below emits the same eight in the
		/// same order, so both must change together if this layout changes.
		/// </summary>
		public static void Read( Message msg, out Req_CS_Login value )
		{
			value = new Req_CS_Login();
			msg.Read(out value.byLoginType );
			msg.Read(out value.iChannelNo );
			msg.Read(out value.strID );
			msg.Read(out value.strPW );
			msg.Read(out value.lUserNo );
			msg.Read(out value.byLanguage );
			msg.Read(out value.lGuildNo );
			msg.Read(out value.strChatBlockTime );
		}

        public static void Write( Message msg, Req_CS_Login value )
        {
			msg.Write(value.byLoginType );
			msg.Write(value.iChannelNo );
			msg.Write(value.strID );
			msg.Write(value.strPW );
			msg.Write(value.lUserNo );
			msg.Write(value.byLanguage );
			msg.Write(value.lGuildNo );
			msg.Write(value.strChatBlockTime );
		}

		/// <summary>
		/// byRet leads the reply. iHostID, iChannelNo and iMaxChannel follow it and are always
		/// read, whatever byRet holds.
		/// </summary>
		public static void Read( Message msg, out Rpy_CS_Login value )
		{
			value = new Rpy_CS_Login();
			msg.Read(out value.byRet );
			msg.Read(out value.iHostID );
			msg.Read(out value.iChannelNo );
			msg.Read(out value.iMaxChannel );
		}

		public static void Write( Message msg, Rpy_CS_Login value )
		{
			msg.Write(value.byRet );
			msg.Write(value.iHostID );
			msg.Write(value.iChannelNo );
			msg.Write(value.iMaxChannel );
		}

		/// <summary>
		/// Only the three reserve fields make up this payload. They are written and read in order
		/// like any other fields, so both sides must agree on all three.
		/// </summary>
		public static void Read( Message msg, out Ntf_CS_TimeStamp value )
		{
			value = new Ntf_CS_TimeStamp();
			msg.Read(out value.iReserve1 );
			msg.Read(out value.iReserve2 );
			msg.Read(out value.iReserve3 );
		}

		public static void Write( Message msg, Ntf_CS_TimeStamp value )
		{
			msg.Write(value.iReserve1 );
			msg.Write(value.iReserve2 );
			msg.Write(value.iReserve3 );
		}

		public static void Read( Message msg, out Ntf_CS_Notice value )
		{
			value = new Ntf_CS_Notice();
			msg.Read(out value.byNoticeType );
			msg.Read(out value.byIsClose );
			msg.Read(out value.strNotice );
		}

		public static void Write( Message msg, Ntf_CS_Notice value )
		{
			msg.Write(value.byNoticeType );
			msg.Write(value.byIsClose );
			msg.Write(value.strNotice );
		}

		public static void Read( Message msg, out Ntf_CS_Chat value )
		{
			value = new Ntf_CS_Chat();
			msg.Read(out value.lUserNo );
			msg.Read(out value.byChatType );
			msg.Read(out value.strMsg );
		}

		public static void Write( Message msg, Ntf_CS_Chat value )
		{
			msg.Write(value.lUserNo );
			msg.Write(value.byChatType );
			msg.Write(value.strMsg );
		}

		/// <summary>
		/// The channel-change request carries just the target channel number. Its reply adds byRet
		/// in front of a channel number.
		/// </summary>
		public static void Read( Message msg, out Req_CS_Change_Channel value )
		{
			value = new Req_CS_Change_Channel();
			msg.Read(out value.iChannelNo );
		}

		public static void Write( Message msg, Req_CS_Change_Channel value )
		{
			msg.Write(value.iChannelNo );
		}

		public static void Read( Message msg, out Rpy_CS_Change_Channel value )
		{
			value = new Rpy_CS_Change_Channel();
			msg.Read(out value.byRet );
			msg.Read(out value.iChannelNo );
		}

		public static void Write( Message msg, Rpy_CS_Change_Channel value )
		{
			msg.Write(value.byRet );
			msg.Write(value.iChannelNo );
		}

		public static void Read( Message msg, out Ntf_CS_PlayerGet value )
		{
			value = new Ntf_CS_PlayerGet();
			msg.Read(out value.byNoticeType );
			msg.Read(out value.byValue );
			msg.Read(out value.iPID );
			msg.Read(out value.strName );
		}

		public static void Write( Message msg, Ntf_CS_PlayerGet value )
		{
			msg.Write(value.byNoticeType );
			msg.Write(value.byValue );
			msg.Write(value.iPID );
			msg.Write(value.strName );
		}

		public static void Read( Message msg, out Ntf_CS_Client_Dump value )
		{
			value = new Ntf_CS_Client_Dump();
			msg.Read(out value.lUserNo );
			msg.Read(out value.strID );
			msg.Read(out value.strName );
			msg.Read(out value.strDevice );
			msg.Read(out value.strError );
		}

		public static void Write( Message msg, Ntf_CS_Client_Dump value )
		{
			msg.Write(value.lUserNo );
			msg.Write(value.strID );
			msg.Write(value.strName );
			msg.Write(value.strDevice );
			msg.Write(value.strError );
		}

		public static void Read( Message msg, out Req_CS_Change_Language value )
		{
			value = new Req_CS_Change_Language();
			msg.Read(out value.byLanguage );
		}

		public static void Write( Message msg, Req_CS_Change_Language value )
		{
			msg.Write(value.byLanguage );
		}

		public static void Read( Message msg, out Rpy_CS_Change_Language value )
		{
			value = new Rpy_CS_Change_Language();
			msg.Read(out value.byRet );
		}

		public static void Write( Message msg, Rpy_CS_Change_Language value )
		{
			msg.Write(value.byRet );
		}

		/// <summary>
		/// Reads a count through ReadScalar, then that many strings through the base Marshaler
		/// string reader. A count of 0 gives an empty, non-null list. Example: a count of 3
		/// followed by three strings yields a three-element list in stream order.
		/// </summary>
		public static void Read( Message msg, out List<string> value )
		{
			value = new List<string>();
			int count = 0;
			msg.ReadScalar( ref count );
			for(int i = 0; i<count; i++)
			{
				string t;
				Marshaler.Read(msg, out t);
				value.Add(t);
			}
		}

		/// <summary>
		/// value must be non-null, because Count is taken directly. The count comes before the
		/// strings so the matching Read knows when to stop.
		/// </summary>
		public static void Write( Message msg, List<string> value )
		{
			int count = value.Count;
			msg.WriteScalar( count );
			foreach(string t in value)
			{
				Marshaler.Write(msg, t);
			}
		}

		/// <summary>
		/// The whole payload is the chat list. The unqualified Read call binds to the
		/// List&lt;string&gt; overload above through the field's type.
		/// </summary>
		public static void Read( Message msg, out Ntf_CS_Save_Guild_Chat value )
		{
			value = new Ntf_CS_Save_Guild_Chat();
			Read(msg, out value.lstChat );
		}

		public static void Write( Message msg, Ntf_CS_Save_Guild_Chat value )
		{
			Write(msg, value.lstChat );
		}
	}
}
