/*
 * Serializes server-to-client reply messages (friend, spell, explore, ruin and guild replies) and
 * hands them to the ProudNet RmiProxy base class for sending. Each reply type has two overloads of
 * the same shape: one takes a single HostID and wraps it in a one-element array, the other takes a
 * HostID array and forwards it as given. Both build a new Message, copy the simple-packet setting
 * from core, write the RmiID, then the common header, then the reply body, and end with RmiSend
 * using the same RmiID and its matching name constant. Apart from the inherited core and the name
 * constants, nothing is kept between calls, and each method returns RmiSend's bool.
 */
using Nettention.Proud; 

// 이 루틴은 PIDL 컴파일러에 의해 자동 생성된 것입니다.
namespace GameS2C
{
	// This is a RMI marshaler(proxy) class for RMI called by you.
	public partial class Proxy : Nettention.Proud.RmiProxy 
	{
	 
		/// <summary>
		/// Single-target send of Rpy_Friend_Popup_List. It does not call the array overload below;
		/// it repeats the same body and builds its own one-element remote list before RmiSend. No
		/// argument is checked here, so a null Hd or rpy reaches SRNet.MyMarshaler.Write as it is.
		/// </summary>
		public bool P_Rpy_Friend_Popup_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Popup_List rpy)
		{
			// Each call writes into its own new Message, so nothing written by an earlier call
			// carries over into this one.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// Copies core's current simple-packet setting onto this message before any field is
			// written. Because the setting is read on every call, a change made on core applies
			// from the next message built.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// The ID is held in a local so it can be written as the first field. The same enum
			// member is cast again for RmiSend below, and both must stay the same member or the
			// written ID and the sent ID will differ.
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Popup_List;
			
	
	
			// On the wire the order is ID, then _CommonHeader, then the reply body. Reordering
			// these three writes changes the byte layout that any reader of this message decodes.
			__msg.Write(__msgID); 
			// Which SRNet.MyMarshaler.Write overload runs is chosen at compile time from the
			// declared parameter type, here _CommonHeader and then Rpy_Friend_Popup_List.
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			// RmiSend takes an array, so the lone remote is wrapped in a new array of length 1
			// with the remote at index 0.
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// Returns RmiSend's bool unchanged. This method adds no handling of its own for a
			// false result.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Friend_Popup_List, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Popup_List);
		}
		 
		/// <summary>
		/// Multicast overload. The caller's array goes to RmiSend with no copy, null check or
		/// duplicate removal, so an empty or repeated list is passed exactly as given.
		/// </summary>
		public bool P_Rpy_Friend_Popup_List(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Popup_List rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Popup_List;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			// The RmiID passed here is the same one written at the head of the message, paired
			// with the RmiName_P_Rpy_Friend_Popup_List constant.
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Friend_Popup_List, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Popup_List);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Friend_Find. The steps match every other single-target
		/// overload: new message, simple-packet flag, ID, header, body, one-element remote list,
		/// RmiSend.
		/// </summary>
		public bool P_Rpy_Friend_Find(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Find rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Find;
			
	
	
			// Writing the RmiID first puts it at the head of the payload, ahead of the header and
			// the reply body.
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			// Wraps the one HostID so the same RmiSend signature serves both overloads of
			// Rpy_Friend_Find.
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Friend_Find, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Find);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Friend_Find. The message is serialized once, and that single
		/// Message goes to every HostID in remotes through one RmiSend call.
		/// </summary>
		public bool P_Rpy_Friend_Find(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Find rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Find;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			// Returns RmiSend's result for the whole list as one bool. Nothing here reports which
			// remotes, if any, failed.
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Friend_Find, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Find);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Friend_Soldier_Reg. The remote is not validated here, so any
		/// HostID value, including one with no connection behind it, is handed to RmiSend.
		/// </summary>
		public bool P_Rpy_Friend_Soldier_Reg(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Soldier_Reg rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The flag is set right after construction, before the first Write, so every field
			// below is written with this setting in place.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Soldier_Reg;
			
	
	
			__msg.Write(__msgID); 
			// The header comes before the reply-specific body, so every message in this file
			// carries _CommonHeader at the same position, right after the ID.
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// The ID cast for RmiSend matches the one written above; if the two differ, the
			// payload's ID and the ID given to RmiSend disagree.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Friend_Soldier_Reg, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Soldier_Reg);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Friend_Soldier_Reg. It has the same body as the single-target
		/// version, minus the wrapping step.
		/// </summary>
		public bool P_Rpy_Friend_Soldier_Reg(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Soldier_Reg rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Soldier_Reg;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Friend_Soldier_Reg, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Soldier_Reg);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Friend_Management. The caller supplies rmiContext, and it is
		/// passed to RmiSend unchanged; this method sets none of its options.
		/// </summary>
		public bool P_Rpy_Friend_Management(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Management rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Management;
			
	
	
			// The ID write must stay first. The header and body writes append after it in call
			// order.
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			// One-element list: for one remote the array has length 1 and holds only that remote.
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Friend_Management, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Management);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Friend_Management. Because the array is not copied, a caller that
		/// changes it after the call only affects what RmiSend still holds if RmiSend keeps the
		/// reference.
		/// </summary>
		public bool P_Rpy_Friend_Management(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Management rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Management;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Friend_Management, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Management);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Friend_Stamina_Send. It follows the fixed pattern: the ID,
		/// _CommonHeader and Rpy_Friend_Stamina_Send are written in that order, then the message
		/// goes to one remote.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Send(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Stamina_Send rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Stamina_Send;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			// The reply object is serialized by SRNet.MyMarshaler into this message. This method
			// reads no field of rpy itself.
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// The name constant and the RmiID passed together both refer to
			// Rpy_Friend_Stamina_Send and must be kept in step if either is renamed.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Friend_Stamina_Send, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Stamina_Send);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Friend_Stamina_Send. It passes remotes straight through, with no
		/// length check, so a zero-length array also reaches RmiSend.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Send(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Stamina_Send rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Stamina_Send;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Friend_Stamina_Send, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Stamina_Send);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Friend_Stamina_Recv. It is the receive-side counterpart in
		/// name only; its code is identical in shape to the Stamina_Send overload apart from the
		/// reply type, ID and name constant.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Recv(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Stamina_Recv rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Stamina_Recv;
			
	
	
			// ID first, header second, body third — the same layout as every other method here.
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// Hands the wrapped remote list, context, message, name and ID to the base class and
			// returns its result.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Friend_Stamina_Recv, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Stamina_Recv);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Friend_Stamina_Recv. One Message is built and sent to the whole
		/// list in a single RmiSend call.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Recv(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Stamina_Recv rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Stamina_Recv;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Friend_Stamina_Recv, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Stamina_Recv);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Friend_Arena_Start. The Hd and rpy arguments are only written,
		/// never changed, by this method.
		/// </summary>
		public bool P_Rpy_Friend_Arena_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Arena_Start rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Arena_Start;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			// Wrapping keeps a single RmiSend call shape; the array holds exactly one entry.
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Friend_Arena_Start, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Arena_Start);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Friend_Arena_Start, forwarding remotes as given to RmiSend.
		/// </summary>
		public bool P_Rpy_Friend_Arena_Start(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Friend_Arena_Start rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Arena_Start;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Friend_Arena_Start, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Friend_Arena_Start);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Spell_List. It builds the message the same way as the friend
		/// replies, only the reply type, RmiID and name constant differ.
		/// </summary>
		public bool P_Rpy_Spell_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_List rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_List;
			
	
	
			__msg.Write(__msgID); 
			// A _CommonHeader is written for spell replies too, so header handling is shared
			// across all reply groups in this class.
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// Returns true or false exactly as RmiSend does.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Spell_List, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_List);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Spell_List. The payload is written once regardless of how many
		/// remotes are listed.
		/// </summary>
		public bool P_Rpy_Spell_List(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_List rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_List;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Spell_List, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_List);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Spell_Inprint. The name is used as it stands; the method does
		/// nothing beyond serializing the header and body and sending them to one remote.
		/// </summary>
		public bool P_Rpy_Spell_Inprint(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_Inprint rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Inprint;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			// The body write uses the Rpy_Spell_Inprint overload of SRNet.MyMarshaler.Write,
			// picked by the parameter's static type.
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Spell_Inprint, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Inprint);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Spell_Inprint, with no wrapping step and no checks on remotes.
		/// </summary>
		public bool P_Rpy_Spell_Inprint(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_Inprint rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Inprint;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Spell_Inprint, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Inprint);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Spell_Train; same pipeline of message creation, flag copy,
		/// three writes and RmiSend.
		/// </summary>
		public bool P_Rpy_Spell_Train(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_Train rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Train;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// The RmiName_P_Rpy_Spell_Train constant goes along with the matching RmiID; both
			// identify the same reply.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Spell_Train, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Train);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Spell_Train. Duplicated HostIDs in remotes are not removed here.
		/// </summary>
		public bool P_Rpy_Spell_Train(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_Train rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Train;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Spell_Train, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Train);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Spell_Evolution. Swapping the header and body writes would
		/// shift the body behind a different offset and break any reader expecting this order.
		/// </summary>
		public bool P_Rpy_Spell_Evolution(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_Evolution rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Evolution;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			// A new array per call; the array is not cached or reused between sends.
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Spell_Evolution, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Evolution);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Spell_Evolution, forwarding the caller's remotes to RmiSend.
		/// </summary>
		public bool P_Rpy_Spell_Evolution(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_Evolution rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Evolution;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Spell_Evolution, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Evolution);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Spell_Enhance. Hd and rpy are the only payload, written after
		/// the RmiID.
		/// </summary>
		public bool P_Rpy_Spell_Enhance(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_Enhance rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Enhance;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// Result of RmiSend is passed back to the caller directly.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Spell_Enhance, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Enhance);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Spell_Enhance; one serialized message, one RmiSend call for all
		/// listed remotes.
		/// </summary>
		public bool P_Rpy_Spell_Enhance(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Spell_Enhance rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Enhance;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Spell_Enhance, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Spell_Enhance);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Explore_Farm_Invite. The message layout (ID, header, body) is
		/// the same as in the friend and spell replies.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Invite(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Explore_Farm_Invite rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Farm_Invite;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			// One-element wrap of the lone remote, as in every single-target overload here.
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Explore_Farm_Invite, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Farm_Invite);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Explore_Farm_Invite. A null remotes array is not caught here and
		/// is handed to RmiSend.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Invite(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Explore_Farm_Invite rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Farm_Invite;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Explore_Farm_Invite, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Farm_Invite);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Explore_Invite_List, building and sending one message to a
		/// single HostID.
		/// </summary>
		public bool P_Rpy_Explore_Invite_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Explore_Invite_List rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Invite_List;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			// Body write for Rpy_Explore_Invite_List. Any list content inside rpy is encoded by
			// SRNet.MyMarshaler, not by this method.
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Explore_Invite_List, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Invite_List);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Explore_Invite_List with the same write order as its
		/// single-target twin.
		/// </summary>
		public bool P_Rpy_Explore_Invite_List(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Explore_Invite_List rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Invite_List;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Explore_Invite_List, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Invite_List);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Explore_Farm_Lookup. Every message for this reply starts with
		/// its RmiID, so the two overloads produce the same payload bytes for the same Hd and rpy.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Lookup(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Explore_Farm_Lookup rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Farm_Lookup;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// The name constant and ID passed here both belong to Rpy_Explore_Farm_Lookup.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Explore_Farm_Lookup, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Farm_Lookup);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Explore_Farm_Lookup, sending one payload to every remote in the
		/// array.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Lookup(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Explore_Farm_Lookup rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Farm_Lookup;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Explore_Farm_Lookup, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Explore_Farm_Lookup);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Ruin_My_Info. It follows the same construct, write and send
		/// sequence as all other methods in this class.
		/// </summary>
		public bool P_Rpy_Ruin_My_Info(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Ruin_My_Info rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_My_Info;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			// The reply body is written last and nothing else is appended after it.
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// Sends to the single wrapped remote and returns RmiSend's bool.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Ruin_My_Info, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_My_Info);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Ruin_My_Info, with remotes passed as given.
		/// </summary>
		public bool P_Rpy_Ruin_My_Info(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Ruin_My_Info rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_My_Info;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Ruin_My_Info, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_My_Info);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Ruin_Attack_Start. The rmiContext argument decides the send
		/// options, and this method only forwards it.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Ruin_Attack_Start rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Attack_Start;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// The ID given to RmiSend is cast from the same enum member written at the head of the
			// message.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Ruin_Attack_Start, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Attack_Start);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Ruin_Attack_Start. Identical payload, with the caller's list as
		/// recipients.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Start(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Ruin_Attack_Start rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Attack_Start;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Ruin_Attack_Start, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Attack_Start);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Ruin_Attack_Finish; same three writes in the same order, then
		/// a one-element send.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Finish(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Ruin_Attack_Finish rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Attack_Finish;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// Returns false whenever RmiSend does; no retry happens here.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Ruin_Attack_Finish, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Attack_Finish);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Ruin_Attack_Finish, forwarding remotes unchanged.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Finish(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Ruin_Attack_Finish rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Attack_Finish;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Ruin_Attack_Finish, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Attack_Finish);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Ruin_Reward. The reward data inside rpy is serialized entirely
		/// by SRNet.MyMarshaler.Write.
		/// </summary>
		public bool P_Rpy_Ruin_Reward(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Ruin_Reward rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Reward;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// Passes the wrapped list, context, message, name constant and ID to RmiSend.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Ruin_Reward, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Reward);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Ruin_Reward. One message serves all listed remotes.
		/// </summary>
		public bool P_Rpy_Ruin_Reward(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Ruin_Reward rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Reward;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Ruin_Reward, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Ruin_Reward);
		}
		 
		/// <summary>
		/// Single-target send of Rpy_Guild_Create, the last reply type in this class; it keeps the
		/// same ID, header and body order.
		/// </summary>
		public bool P_Rpy_Guild_Create(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Guild_Create rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Guild_Create;
			
	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			Nettention.Proud.HostID[] __remoteList = new Nettention.Proud.HostID[1];
			__remoteList[0] = remote;
			// Returns RmiSend's result for the one wrapped remote.
			return RmiSend(__remoteList, rmiContext, __msg, RmiName_P_Rpy_Guild_Create, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Guild_Create);
		}
		 
		/// <summary>
		/// Array overload for Rpy_Guild_Create. Like every array overload here, it performs no
		/// wrapping, copying or validation of remotes before RmiSend.
		/// </summary>
		public bool P_Rpy_Guild_Create(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd , SRNet.Rpy_Guild_Create rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgID = (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Guild_Create;

	
	
			__msg.Write(__msgID); 
			SRNet.MyMarshaler.Write(__msg, Hd); 
			SRNet.MyMarshaler.Write(__msg, rpy); 
					
	
	
			// The RmiID and name constant sent here must match the ID written at the head of the
			// message, as in every method above.
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Guild_Create, (Nettention.Proud.RmiID)GameS2C.RmiID.RmiID_P_Rpy_Guild_Create);
		}
		 
		 
	}

}
