/*
 * Builds and sends client-to-server remote calls over ProudNet for shop, item, coupon, raid, cash
 * package, language, summon training and chaos tower requests. Every method follows the same path:
 * create a new Message, copy the simple packet mode from the inherited core, write a fixed RmiID,
 * marshal the common header and then the request through SRNet.MyMarshaler, and pass the message
 * to the inherited RmiSend. Each request has two overloads, one for a single HostID and one for an
 * array, and both overloads of a pair write the same ID. The IDs run from 5095 to 5114 in
 * declaration order, and the order of the writes is the payload layout a reader has to follow.
 */
namespace GameC2S
{
	/// <summary>
	/// 내가 서버로 보냄 - .cs
	/// </summary>
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Sends a Req_MainShop_List under ID 5095 to one host. The host is wrapped into a
		/// one-element array, so this overload and the array overload reach RmiSend the same way.
		/// The bool returned is RmiSend's own result, with no check or retry added here.
		/// </summary>
		public bool P_Req_MainShop_List(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_MainShop_List req
		)
		{
			// A new Message is created on every call, so no message object is reused between
			// sends.
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			// The mode is read from the core when the call is made and set before any value is
			// written, so each message carries the mode the core reports at the moment it is
			// built.
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5095 must match the ID the receiving side expects for this request. The array
			// overload below uses the same value, so changing one and not the other would send the
			// two paths under different IDs.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5095;
			// The ID goes in ahead of the payload, so a reader meets it first and has to consume
			// it before it reaches the header.
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			// Header first, request second: this order is the layout of the payload. Swapping
			// these two writes would make a reader that keeps the usual order decode the request
			// bytes as a header.
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			// For a single host X, the array becomes [X] with length 1. That length-1 array is the
			// only difference from calling the array overload directly.
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			// The ID is passed again as a separate argument, next to the message that already
			// contains it, together with the name constant for this request.
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_MainShop_List, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array form of the list request. The caller's remotes array goes to RmiSend as given,
		/// with no copy or length check here, so an empty or null array is handled however RmiSend
		/// handles it.
		/// </summary>
		public bool P_Req_MainShop_List(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_MainShop_List req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// This is the same 5095 as the single-host overload, which keeps both entry points on
			// one ID.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5095;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			// The message is built once and handed over once for every entry in remotes. It is not
			// rebuilt per host.
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_MainShop_List, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_MainShop_Buy under ID 5096, one above the list request. Apart from the ID,
		/// the request type and the name constant, the body matches the list request line for line.
		/// </summary>
		public bool P_Req_MainShop_Buy(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_MainShop_Buy req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5096 is shared with the array overload below. Both buy entry points must keep the
			// same value.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5096;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			// Hd precedes req here, as in every method of this class part. A receiver decoding ID
			// 5096 must read them in that order.
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			// A fresh one-element array is allocated on each single-host call. Nothing is cached
			// between calls.
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_MainShop_Buy, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Multi-host form of the buy request. It writes the same ID and payload as the single-host
		/// form and forwards the caller's array unchanged.
		/// </summary>
		public bool P_Req_MainShop_Buy(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_MainShop_Buy req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5096;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			// Whatever RmiSend returns for this array of hosts is returned unchanged.
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_MainShop_Buy, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_Item_Use_Only_Exp under ID 5097. Neither Hd nor req is inspected or
		/// validated here. Both are passed straight to MyMarshaler as they are.
		/// </summary>
		public bool P_Req_Item_Use_Only_Exp(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Item_Use_Only_Exp req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5097 continues the run. Each request type in this class part takes the next integer
			// after the previous pair's ID.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5097;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Item_Use_Only_Exp, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload for the same request, sharing ID 5097 and the header-then-request layout.
		/// </summary>
		public bool P_Req_Item_Use_Only_Exp(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Item_Use_Only_Exp req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5097;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Item_Use_Only_Exp, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_Item_PutOn_Auto under ID 5098 to one host, using the same build-marshal-send
		/// sequence as the shop requests.
		/// </summary>
		public bool P_Req_Item_PutOn_Auto(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Item_PutOn_Auto req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5098 is tied to this request type. Reusing it for another request would make that
			// request's payload indistinguishable from this one by ID.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5098;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			// Single-host wrapping: remote becomes the only element of a length-1 array.
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Item_PutOn_Auto, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload for Req_Item_PutOn_Auto. It differs from the single-host form only in
		/// taking remotes directly.
		/// </summary>
		public bool P_Req_Item_PutOn_Auto(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Item_PutOn_Auto req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5098;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Item_PutOn_Auto, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_Coupon under ID 5099. As everywhere in this class part, the method only
		/// serializes and sends; any outcome of the coupon request arrives by some other path and
		/// is not returned here.
		/// </summary>
		public bool P_Req_Coupon(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Coupon req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5099;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			// The common header is written before the coupon request, so it sits at the front of
			// the payload for this ID as for every other ID here.
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Coupon, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the coupon request, sharing ID 5099.
		/// </summary>
		public bool P_Req_Coupon(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Coupon req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5099;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Coupon, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_Raid_MyInfo under ID 5100. The step from 5099 to 5100 is just the next value
		/// in the run, and the ID sequence does not mark where one group of requests ends.
		/// </summary>
		public bool P_Req_Raid_MyInfo(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Raid_MyInfo req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5100;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			// Header, then request: the same two-value payload as the other raid methods.
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Raid_MyInfo, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the raid info request, sharing ID 5100.
		/// </summary>
		public bool P_Req_Raid_MyInfo(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Raid_MyInfo req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5100;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Raid_MyInfo, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_Raid_Start under ID 5101. This class part holds no fields and keeps no state
		/// between calls, so nothing here enforces that a start comes before a finish.
		/// </summary>
		public bool P_Req_Raid_Start(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Raid_Start req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5101 belongs to the start request, and both overloads of the pair use it.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5101;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Raid_Start, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the raid start request. The remotes array is used as given.
		/// </summary>
		public bool P_Req_Raid_Start(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Raid_Start req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5101;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Raid_Start, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_Raid_Finish under ID 5102. It is an independent send, built the same way as
		/// the start request, with no link to an earlier call.
		/// </summary>
		public bool P_Req_Raid_Finish(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Raid_Finish req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5102;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			// The finish request is written after the header. It is the last value in the payload,
			// since this pair carries no checksum.
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Raid_Finish, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the raid finish request, sharing ID 5102.
		/// </summary>
		public bool P_Req_Raid_Finish(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Raid_Finish req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5102;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Raid_Finish, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_UserCash_Package_Info under ID 5103, using the standard single-host path.
		/// </summary>
		public bool P_Req_UserCash_Package_Info(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_UserCash_Package_Info req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5103 is shared with the array overload below and must stay equal to it.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5103;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_UserCash_Package_Info, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the package info request.
		/// </summary>
		public bool P_Req_UserCash_Package_Info(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_UserCash_Package_Info req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5103;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_UserCash_Package_Info, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_UserCash_LevelUp_Package_Recv under ID 5104. Its name constant differs from
		/// the info request's, but the layout is the same header plus request.
		/// </summary>
		public bool P_Req_UserCash_LevelUp_Package_Recv(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_UserCash_LevelUp_Package_Recv req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5104 follows 5103 directly, so the two cash package requests sit next to each other
			// in the ID run.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5104;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_UserCash_LevelUp_Package_Recv, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the level-up package request, sharing ID 5104.
		/// </summary>
		public bool P_Req_UserCash_LevelUp_Package_Recv(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_UserCash_LevelUp_Package_Recv req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5104;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_UserCash_LevelUp_Package_Recv, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_Change_Language under ID 5105. The same Hd type travels with this request as
		/// with every other one, whatever the request is about.
		/// </summary>
		public bool P_Req_Change_Language(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Change_Language req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5105 is used by both language overloads.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5105;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Change_Language, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the language change request. The message is built once for the whole
		/// array.
		/// </summary>
		public bool P_Req_Change_Language(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_Change_Language req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5105;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_Change_Language, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_SummonTraining_Info under ID 5106, the first of seven consecutive summon
		/// training IDs, 5106 through 5112.
		/// </summary>
		public bool P_Req_SummonTraining_Info(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Info req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5106 is the ID shared by both info overloads.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5106;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Info, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the summon training info request.
		/// </summary>
		public bool P_Req_SummonTraining_Info(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Info req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5106;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Info, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_SummonTraining_MatchUser under ID 5107. Its payload is the header and the
		/// request, written in that order.
		/// </summary>
		public bool P_Req_SummonTraining_MatchUser(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_MatchUser req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5107 is one above the info request and one below the start request.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5107;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_MatchUser, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the match request, sharing ID 5107.
		/// </summary>
		public bool P_Req_SummonTraining_MatchUser(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_MatchUser req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5107;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_MatchUser, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_SummonTraining_Start under ID 5108. Like the raid pair, it sends without
		/// checking any earlier call, because this class part holds no state.
		/// </summary>
		public bool P_Req_SummonTraining_Start(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Start req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5108 is shared by both start overloads.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5108;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Start, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the summon training start request.
		/// </summary>
		public bool P_Req_SummonTraining_Start(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Start req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5108;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Start, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_SummonTraining_Card_Summon under ID 5109, using the same single-host
		/// wrapping as every single-host overload.
		/// </summary>
		public bool P_Req_SummonTraining_Card_Summon(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Card_Summon req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5109 is the card summon ID, and both overloads must keep it.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5109;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Card_Summon, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the card summon request. The remotes array is forwarded unchanged.
		/// </summary>
		public bool P_Req_SummonTraining_Card_Summon(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Card_Summon req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5109;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Card_Summon, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_SummonTraining_Finish under ID 5110.
		/// </summary>
		public bool P_Req_SummonTraining_Finish(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Finish req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5110 is shared with the array overload below.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5110;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Finish, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the summon training finish request.
		/// </summary>
		public bool P_Req_SummonTraining_Finish(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Finish req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5110;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Finish, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_SummonTraining_Reward under ID 5111. RmiSend's bool is the only result the
		/// caller gets from this method.
		/// </summary>
		public bool P_Req_SummonTraining_Reward(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Reward req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5111 is used by both reward overloads.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5111;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Reward, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the reward request, sharing ID 5111.
		/// </summary>
		public bool P_Req_SummonTraining_Reward(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Reward req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5111;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Reward, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_SummonTraining_Reset under ID 5112, the last ID of the summon training run.
		/// </summary>
		public bool P_Req_SummonTraining_Reset(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Reset req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5112 is shared by both reset overloads.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5112;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Reset, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the reset request.
		/// </summary>
		public bool P_Req_SummonTraining_Reset(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_SummonTraining_Reset req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5112;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_SummonTraining_Reset, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_ChaosTower_Info under ID 5113. Its payload is still just the header and the
		/// request.
		/// </summary>
		public bool P_Req_ChaosTower_Info(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_ChaosTower_Info req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5113 is shared with the array overload below.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5113;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_ChaosTower_Info, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the chaos tower info request.
		/// </summary>
		public bool P_Req_ChaosTower_Info(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_ChaosTower_Info req
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5113;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_ChaosTower_Info, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Sends a Req_ChaosTower_Start under ID 5114 with an extra _CheckSum argument. This makes
		/// it the only request in this class part whose payload has three values, not two.
		/// </summary>
		public bool P_Req_ChaosTower_Start(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_ChaosTower_Start req
			, SRNet._CheckSum Checksum
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5114 is the last and highest ID in this class part, and both start overloads use it.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5114;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			// Checksum is written after the request, so it sits at the end of the payload. A
			// reader for ID 5114 must take header, request and checksum in that order. Moving this
			// write earlier would shift every field after it.
			SRNet.MyMarshaler.Write(rmiMessage, Checksum);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_ChaosTower_Start, (Nettention.Proud.RmiID)rmiID);
		}

		/// <summary>
		/// Array overload of the chaos tower start request. It takes the same three payload values
		/// as the single-host form and writes them in the same order.
		/// </summary>
		public bool P_Req_ChaosTower_Start(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd
			, SRNet.Req_ChaosTower_Start req
			, SRNet._CheckSum Checksum
		)
		{
			Nettention.Proud.Message rmiMessage = new Nettention.Proud.Message();
			rmiMessage.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)5114;
			rmiMessage.Write((Nettention.Proud.RmiID)rmiID);
			SRNet.MyMarshaler.Write(rmiMessage, Hd);
			SRNet.MyMarshaler.Write(rmiMessage, req);
			// The checksum is again written last, which keeps this overload's layout identical to
			// the single-host form under the same ID 5114.
			SRNet.MyMarshaler.Write(rmiMessage, Checksum);
			// The result of RmiSend is returned as is, as in every method of this class part.
			return RmiSend(remotes, rmiContext, rmiMessage,  RmiName_P_Req_ChaosTower_Start, (Nettention.Proud.RmiID)rmiID);
		}
	}
}
