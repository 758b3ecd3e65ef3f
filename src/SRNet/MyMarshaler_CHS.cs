/*
 * Declares the channel server payload types and the marshaler that moves them through ProudNet
 * messages. The header and the login exchange have real field encodings. The login reply is a
 * result followed by a count-prefixed list of channel entries, and each entry is written field by
 * field through the ChannelInfo overloads. Read and Write for each type must list fields in the
 * same order, because nothing in the stream names them.
 */
using Nettention.Proud;
using System.Collections.Generic;

namespace SRNet
{
	public class _CommonCHSHeader
	{
		public int iLoginVersion;
		public byte byPhone;
		public int iChannelNo_CHS;
		public _CommonCHSHeader ()
		{
		}
	}

	public class Req_CHS_Login
	{
		public string strID;
		public string strPW;
		public Req_CHS_Login ()
		{
		}
	}

	public class Rpy_CHS_Login
	{
		public byte byRet;
		public List<Info_Channel.ChannelInfo> lstServerState;
		public Rpy_CHS_Login ()
		{
		}
	}
	public class Req_CHS_Dummy_Login
	{
		public int iUID;
		public int iMaxUserCnt;
		public int iRandTimeBegin;
		public int iRandTimeEnd;
		public string szIP;
		public Req_CHS_Dummy_Login ()
		{
		}
	}

	public class Rpy_CHS_Dummy_Login
	{
		public int iUID;
		public int iSlotNum;
		public Rpy_CHS_Dummy_Login ()
		{
		}
	}

	public class Ntf_CHS_Dummy_Management
	{
		public byte byType;
		public int iUID;
		public int iVal1;
		public int iVal2;
		public Ntf_CHS_Dummy_Management ()
		{
		}
	}

	public class Req_Ping_CHS
	{
		public Req_Ping_CHS ()
		{
		}
	}

	public class Rpy_Ping_CHS
	{
		public int iProcessPID;
		public string szFileRoute;
		public Rpy_Ping_CHS ()
		{
		}
	}

	public class MyMarshaler_CHS : Nettention.Proud.Marshaler
	{
		/// <summary>
		/// Always returns true. The three header fields are read in the order Write emits them, and
		/// their values are not checked here.
		/// </summary>
		public static bool Read (Message msg, out _CommonCHSHeader value)
		{
			value = new _CommonCHSHeader ();
			msg.Read (out value.iLoginVersion);
			msg.Read (out value.byPhone);
			msg.Read (out value.iChannelNo_CHS);
			return true;
		}

		public static void Write (Message msg, _CommonCHSHeader value)
		{
			msg.Write (value.iLoginVersion);
			msg.Write (value.byPhone);
			msg.Write (value.iChannelNo_CHS);
		}

		/// <summary>
		/// Each channel entry has six fields. The list overloads below call this pair once per
		/// element, so a field added here changes the encoded size of every entry in the login
		/// reply.
		/// </summary>
		public static void Read (Message msg, out Info_Channel.ChannelInfo value)
		{
			value = new Info_Channel.ChannelInfo ();
			msg.Read (out value.iGroupNo);
			msg.Read (out value.szGroupName);
			msg.Read (out value.szLSIP);
			msg.Read (out value.wPort);
			msg.Read (out value.byState);
			msg.Read (out value.byUse);
		}

		public static void Write (Message msg, Info_Channel.ChannelInfo value)
		{
			msg.Write (value.iGroupNo);
			msg.Write (value.szGroupName);
			msg.Write (value.szLSIP);
			msg.Write (value.wPort);
			msg.Write (value.byState);
			msg.Write (value.byUse);
		}

		/// <summary>
		/// The element count comes first, through ReadScalar. A count of 0 or less skips the loop
		/// and yields an empty, non-null list. Example: a stream holding 2 followed by two
		/// six-field entries produces a two-element list in stream order.
		/// </summary>
		public static void Read (Message msg, out List<Info_Channel.ChannelInfo> value)
		{
			value = new List<Info_Channel.ChannelInfo> ();
			int count = 0;
			msg.ReadScalar (ref count);
			for (int i = 0; i < count; i++) {
				Info_Channel.ChannelInfo t;
				Read (msg, out t);
				value.Add (t);
			}
		}

		/// <summary>
		/// The list must be non-null, because Count is read directly. The count is written before
		/// the elements so the matching Read knows how many entries follow.
		/// </summary>
		public static void Write(Message msg, List<Info_Channel.ChannelInfo> value)
		{
			int count = value.Count;
			msg.WriteScalar (count);
			foreach(Info_Channel.ChannelInfo t in value)
			{
				Write (msg, t);
			}
		}

		public static void Read (Message msg, out Req_CHS_Login value)
		{
			value = new Req_CHS_Login ();
			msg.Read (out value.strID);
			msg.Read (out value.strPW);
		}

		public static void Write (Message msg, Req_CHS_Login value)
		{
			msg.Write (value.strID);
			msg.Write (value.strPW);
		}

		/// <summary>
		/// byRet is read before the list. The nested Read call binds to the
		/// List&lt;Info_Channel.ChannelInfo&gt; overload through the field's type.
		/// </summary>
		public static void Read (Message msg, out Rpy_CHS_Login value)
		{
			value = new Rpy_CHS_Login ();
			msg.Read (out value.byRet);
			Read (msg, out  value.lstServerState);
		}

		public static void Write (Message msg, Rpy_CHS_Login value)
		{
			msg.Write (value.byRet);
			Write (msg, value.lstServerState);
		}
		public static void Read (Message msg, out Req_CHS_Dummy_Login value)
		{
			value = new Req_CHS_Dummy_Login ();
		}

		public static void Write (Message msg, Req_CHS_Dummy_Login value)
		{
		}

		public static void Read (Message msg, out Rpy_CHS_Dummy_Login value)
		{
			value = new Rpy_CHS_Dummy_Login ();
		}

		public static void Write (Message msg, Rpy_CHS_Dummy_Login value)
		{
		}

		public static void Read (Message msg, out Ntf_CHS_Dummy_Management value)
		{
			value = new Ntf_CHS_Dummy_Management ();
		}

		public static void Write (Message msg, Ntf_CHS_Dummy_Management value)
		{
		}

		public static void Read (Message msg, out Req_Ping_CHS value)
		{
			value = new Req_Ping_CHS ();
		}

		public static void Write (Message msg, Req_Ping_CHS value)
		{
		}

		public static void Read (Message msg, out Rpy_Ping_CHS value)
		{
			value = new Rpy_Ping_CHS ();
		}

		public static void Write (Message msg, Rpy_Ping_CHS value)
		{
		}
	}
}
