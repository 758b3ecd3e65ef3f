/*
 * Builds and sends one remote call per request type through the RmiProxy base: it serializes a
 * request into a fresh Message and passes it to RmiSend. Each request has a pair of overloads, one
 * for a single host and one for an array of hosts. Both members of a pair write the same fields in
 * the same order and differ only in how the target list reaches RmiSend. Every method reads core's
 * packet mode, writes the RmiID, writes the common header and then the request body (plus a
 * checksum for one request), and returns RmiSend's result. The methods keep no state of their own
 * beyond core and the name fields, so they can be called in any order.
 */
using Nettention.Proud;

namespace GameC2S
{
	public partial class Proxy : RmiProxy
	{
		// C2S.Req_ChaosTower_Finish 
		public bool P_Req_ChaosTower_Finish(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_ChaosTower_Finish req,SRNet._CheckSum Checksum)
		{
			// A new Message is built on every call, so nothing written by an earlier send is
			// carried into this one; the method keeps no reference to it after RmiSend returns.
			Message __msg = new Message();
			// The packet mode is read from core on every call rather than cached, and it is set
			// before any field is written so all the writes below happen under that mode.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5115 identifies this request. The same value is passed again as the last RmiSend
			// argument, and the two uses must stay equal here and in the array overload below.
			RmiID __rmiID = (RmiID)5115;
			// The ID goes into the message ahead of every payload field, so it is always the first
			// thing written.
			__msg.Write(__rmiID);
			// Header, body and checksum are appended in this sequence. Whoever reads the message
			// must take them back in the same sequence, so reordering these three writes changes
			// the layout on the wire.
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// Only this request, in both of its overloads, appends a _CheckSum after the body;
			// every other request in this class ends with the body.
			SRNet.MyMarshaler.Write(__msg,Checksum);
			// The single host is wrapped in a one-element array so both overloads end in the same
			// RmiSend call; a remote of host 7, for example, becomes the array {7}.
			HostID[] __remoteArray = new HostID[]{remote};
			// The result of RmiSend is returned unchanged. The name field and the repeated RmiID
			// travel with the message so both overloads report the same request.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_ChaosTower_Finish,(RmiID)5115);
		}
		// C2S.Req_ChaosTower_Finish 
		public bool P_Req_ChaosTower_Finish(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_ChaosTower_Finish req,SRNet._CheckSum Checksum)
		{
			// Apart from the targets, this overload builds the same message as the single-host one
			// above, provided core reports the same packet mode for both calls.
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5115;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			SRNet.MyMarshaler.Write(__msg,Checksum);
			// remotes is passed as given, with no copy, null check or empty check here, so an
			// empty or null array reaches RmiSend unchanged.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_ChaosTower_Finish,(RmiID)5115);
		}
		// C2S.Req_Heavenly_Island_Info 
		public bool P_Req_Heavenly_Island_Info(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Heavenly_Island_Info req)
		{
			// From this request on, messages carry only the header and the body, with no checksum
			// field.
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5116 is one above the ID of the previous request, and both overloads of this request
			// use it.
			RmiID __rmiID = (RmiID)5116;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// As in every single-host overload, the remote is wrapped into a new array on each
			// call.
			HostID[] __remoteArray = new HostID[]{remote};
			// The name field passed here belongs to this request. Pairing it with another
			// request's ID would leave the two values disagreeing about which call was sent.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_Heavenly_Island_Info,(RmiID)5116);
		}
		// C2S.Req_Heavenly_Island_Info 
		public bool P_Req_Heavenly_Island_Info(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Heavenly_Island_Info req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// The array overload must use the same ID, 5116, as the single-host overload above, or
			// the two would send different requests for the same method name.
			RmiID __rmiID = (RmiID)5116;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// The array is forwarded directly, so a host listed twice is forwarded twice; no
			// duplicate filtering happens in this method.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_Heavenly_Island_Info,(RmiID)5116);
		}
		// C2S.Req_Heavenly_Island_Start 
		public bool P_Req_Heavenly_Island_Start(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Heavenly_Island_Start req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5117 is fixed in code; changing it in one place but not in the RmiSend argument or
			// in the other overload would break the pairing described above.
			RmiID __rmiID = (RmiID)5117;
			__msg.Write(__rmiID);
			// The header always precedes the body, matching every other request in this class.
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// The single-host form exists only to save callers from building an array themselves;
			// it adds no other behavior.
			HostID[] __remoteArray = new HostID[]{remote};
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_Heavenly_Island_Start,(RmiID)5117);
		}
		// C2S.Req_Heavenly_Island_Start 
		public bool P_Req_Heavenly_Island_Start(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Heavenly_Island_Start req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same ID as the single-host overload, 5117.
			RmiID __rmiID = (RmiID)5117;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// Returns whatever RmiSend reports for the whole array; this method does not report
			// per-host results.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_Heavenly_Island_Start,(RmiID)5117);
		}
		// C2S.Req_Heavenly_Island_Finish 
		public bool P_Req_Heavenly_Island_Finish(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Heavenly_Island_Finish req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5118 follows 5117, continuing the unbroken run of IDs that ends at 5134 in this
			// class.
			RmiID __rmiID = (RmiID)5118;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Only header and body are written; any further data the request needs has to be
			// inside the body object itself.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// Both the name field and the ID passed here belong to this request.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_Heavenly_Island_Finish,(RmiID)5118);
		}
		// C2S.Req_Heavenly_Island_Finish 
		public bool P_Req_Heavenly_Island_Finish(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Heavenly_Island_Finish req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// This must match the single-host overload's 5118.
			RmiID __rmiID = (RmiID)5118;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// The array is handed over without a copy, so the caller must not count on this method
			// protecting it from later changes.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_Heavenly_Island_Finish,(RmiID)5118);
		}
		// C2S.Ntf_Billing_Step 
		public bool P_Ntf_Billing_Step(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Ntf_Billing_Step ntf)
		{
			// A fresh Message again; the previous call's message has no effect on this one.
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5119 belongs to this notification; unlike the neighboring methods its body parameter
			// is named ntf rather than req, but it is written the same way.
			RmiID __rmiID = (RmiID)5119;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// The notification body takes the slot a request body takes elsewhere, right after the
			// header.
			SRNet.MyMarshaler.Write(__msg,ntf);
			HostID[] __remoteArray = new HostID[]{remote};
			// Sending to one host goes through the same array-based RmiSend path as sending to
			// many.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Ntf_Billing_Step,(RmiID)5119);
		}
		// C2S.Ntf_Billing_Step 
		public bool P_Ntf_Billing_Step(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Ntf_Billing_Step ntf)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same ID, 5119, as the single-host overload.
			RmiID __rmiID = (RmiID)5119;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,ntf);
			// The result is the RmiSend result for all listed hosts together.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Ntf_Billing_Step,(RmiID)5119);
		}
		// C2S.Req_New_User_Attendance 
		public bool P_Req_New_User_Attendance(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_New_User_Attendance req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5120 identifies this request in both overloads.
			RmiID __rmiID = (RmiID)5120;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Body follows header, the same layout as the surrounding requests.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// The one-element array from the previous line is the only target.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_New_User_Attendance,(RmiID)5120);
		}
		// C2S.Req_New_User_Attendance 
		public bool P_Req_New_User_Attendance(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_New_User_Attendance req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Kept equal to 5120 in the single-host overload.
			RmiID __rmiID = (RmiID)5120;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// remotes reaches RmiSend exactly as the caller passed it.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_New_User_Attendance,(RmiID)5120);
		}
		// C2S.Req_Friend_Arena_Finish 
		public bool P_Req_Friend_Arena_Finish(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Friend_Arena_Finish req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5121 is used both here and in the RmiSend argument below.
			RmiID __rmiID = (RmiID)5121;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// No checksum follows this body, in contrast to the first request in the class.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// Single host, one-element array, same send path as the array overload.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_Friend_Arena_Finish,(RmiID)5121);
		}
		// C2S.Req_Friend_Arena_Finish 
		public bool P_Req_Friend_Arena_Finish(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Friend_Arena_Finish req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same 5121 as above.
			RmiID __rmiID = (RmiID)5121;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// The array overload adds nothing beyond forwarding the caller's array.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_Friend_Arena_Finish,(RmiID)5121);
		}
		// C2S.Req_Roulette_Gift_Info 
		public bool P_Req_Roulette_Gift_Info(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Roulette_Gift_Info req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5122 identifies this request.
			RmiID __rmiID = (RmiID)5122;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Header and body only.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// Returns RmiSend's result as is.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_Roulette_Gift_Info,(RmiID)5122);
		}
		// C2S.Req_Roulette_Gift_Info 
		public bool P_Req_Roulette_Gift_Info(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Roulette_Gift_Info req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Kept equal to the single-host overload's 5122.
			RmiID __rmiID = (RmiID)5122;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// No validation of remotes is done before sending.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_Roulette_Gift_Info,(RmiID)5122);
		}
		// C2S.Req_Roulette_Gift_Play 
		public bool P_Req_Roulette_Gift_Play(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Roulette_Gift_Play req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5123, one above the previous request, shared by both overloads.
			RmiID __rmiID = (RmiID)5123;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// The body is written after the header; a reader expecting the reverse order would
			// misread both.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// Wrapping the host and returning RmiSend's result are the only steps after
			// serialization.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_Roulette_Gift_Play,(RmiID)5123);
		}
		// C2S.Req_Roulette_Gift_Play 
		public bool P_Req_Roulette_Gift_Play(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Roulette_Gift_Play req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same 5123 as above.
			RmiID __rmiID = (RmiID)5123;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// Forwards remotes unchanged.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_Roulette_Gift_Play,(RmiID)5123);
		}
		// C2S.Req_GuildDungeon_Info 
		public bool P_Req_GuildDungeon_Info(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Info req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5124 opens the run of requests from here through 5133, each written with the same
			// header-then-body layout.
			RmiID __rmiID = (RmiID)5124;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// This body is written in the same way as every other request body in the class.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// One host, wrapped the same way as in every single-host overload.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_Info,(RmiID)5124);
		}
		// C2S.Req_GuildDungeon_Info 
		public bool P_Req_GuildDungeon_Info(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Info req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Must stay 5124 to match its single-host partner.
			RmiID __rmiID = (RmiID)5124;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// The caller's array goes straight through.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_Info,(RmiID)5124);
		}
		// C2S.Req_GuildDungeon_Detail_Info 
		public bool P_Req_GuildDungeon_Detail_Info(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Detail_Info req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5125 is shared by both overloads of this request.
			RmiID __rmiID = (RmiID)5125;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Only the body differs from the neighboring requests; the framing is identical.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// The name field and ID both belong to this request.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_Detail_Info,(RmiID)5125);
		}
		// C2S.Req_GuildDungeon_Detail_Info 
		public bool P_Req_GuildDungeon_Detail_Info(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Detail_Info req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same 5125 as above.
			RmiID __rmiID = (RmiID)5125;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// Empty or null arrays are not rejected here.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_Detail_Info,(RmiID)5125);
		}
		// C2S.Req_GuildDungeon_Open 
		public bool P_Req_GuildDungeon_Open(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Open req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5126 identifies this request.
			RmiID __rmiID = (RmiID)5126;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Header then body, no checksum.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// Single host sent through the array form of RmiSend.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_Open,(RmiID)5126);
		}
		// C2S.Req_GuildDungeon_Open 
		public bool P_Req_GuildDungeon_Open(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Open req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Must equal the single-host overload's 5126.
			RmiID __rmiID = (RmiID)5126;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// Forwards remotes as given.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_Open,(RmiID)5126);
		}
		// C2S.Req_GuildDungeon_DeckSet 
		public bool P_Req_GuildDungeon_DeckSet(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_DeckSet req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5127 for both overloads of this request.
			RmiID __rmiID = (RmiID)5127;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// The body is written after the header.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// Both the ID and the name field passed here belong to this request.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_DeckSet,(RmiID)5127);
		}
		// C2S.Req_GuildDungeon_DeckSet 
		public bool P_Req_GuildDungeon_DeckSet(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_DeckSet req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same 5127 as above.
			RmiID __rmiID = (RmiID)5127;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// No per-host filtering before the send.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_DeckSet,(RmiID)5127);
		}
		// C2S.Req_GuildDungeon_DeckSet_Back 
		public bool P_Req_GuildDungeon_DeckSet_Back(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_DeckSet_Back req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5128 for both overloads of this request.
			RmiID __rmiID = (RmiID)5128;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// The body follows the header, as in every request here.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// The result of the one-host send is returned directly.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_DeckSet_Back,(RmiID)5128);
		}
		// C2S.Req_GuildDungeon_DeckSet_Back 
		public bool P_Req_GuildDungeon_DeckSet_Back(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_DeckSet_Back req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Must match 5128 above.
			RmiID __rmiID = (RmiID)5128;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// The caller's array is forwarded unchanged.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_DeckSet_Back,(RmiID)5128);
		}
		// C2S.Req_GuildDungeon_Start 
		public bool P_Req_GuildDungeon_Start(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Start req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5129 is shared by this request's two overloads.
			RmiID __rmiID = (RmiID)5129;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Header then body, the common layout.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// One-element array built from remote, then sent.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_Start,(RmiID)5129);
		}
		// C2S.Req_GuildDungeon_Start 
		public bool P_Req_GuildDungeon_Start(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Start req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same 5129.
			RmiID __rmiID = (RmiID)5129;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// Returns the combined RmiSend result for all listed hosts.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_Start,(RmiID)5129);
		}
		// C2S.Req_GuildDungeon_Finish 
		public bool P_Req_GuildDungeon_Finish(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Finish req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5130 for this request in both overloads; unlike the first request in the class, it
			// carries no checksum.
			RmiID __rmiID = (RmiID)5130;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Only header and body are written, with no trailing checksum.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// The name field and ID both belong to this request.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_Finish,(RmiID)5130);
		}
		// C2S.Req_GuildDungeon_Finish 
		public bool P_Req_GuildDungeon_Finish(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Finish req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Must stay equal to 5130 above.
			RmiID __rmiID = (RmiID)5130;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// remotes passes through with no copy.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_Finish,(RmiID)5130);
		}
		// C2S.Req_GuildDungeon_GiveupList 
		public bool P_Req_GuildDungeon_GiveupList(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_GiveupList req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5131 for both overloads of this request.
			RmiID __rmiID = (RmiID)5131;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Header then body.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// Single-host path through the array-based send.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_GiveupList,(RmiID)5131);
		}
		// C2S.Req_GuildDungeon_GiveupList 
		public bool P_Req_GuildDungeon_GiveupList(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_GiveupList req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same 5131.
			RmiID __rmiID = (RmiID)5131;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// The caller's array is forwarded directly.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_GiveupList,(RmiID)5131);
		}
		// C2S.Req_GuildDungeon_Giveup 
		public bool P_Req_GuildDungeon_Giveup(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Giveup req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5132 for both overloads of this request.
			RmiID __rmiID = (RmiID)5132;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// The body follows the header, as in every request here.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// The name field and ID both belong to this request.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_Giveup,(RmiID)5132);
		}
		// C2S.Req_GuildDungeon_Giveup 
		public bool P_Req_GuildDungeon_Giveup(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Giveup req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Must match 5132 above.
			RmiID __rmiID = (RmiID)5132;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// No null or empty check on remotes.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_Giveup,(RmiID)5132);
		}
		// C2S.Req_GuildDungeon_Rank_List 
		public bool P_Req_GuildDungeon_Rank_List(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Rank_List req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5133 for this request's two overloads.
			RmiID __rmiID = (RmiID)5133;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Header then body, no checksum.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// Result of the one-host send is returned unchanged.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_GuildDungeon_Rank_List,(RmiID)5133);
		}
		// C2S.Req_GuildDungeon_Rank_List 
		public bool P_Req_GuildDungeon_Rank_List(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_GuildDungeon_Rank_List req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Same 5133.
			RmiID __rmiID = (RmiID)5133;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// Forwards remotes as given.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_GuildDungeon_Rank_List,(RmiID)5133);
		}
		// C2S.Req_Taiwan_Billing_Finish 
		public bool P_Req_Taiwan_Billing_Finish(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Taiwan_Billing_Finish req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// 5134 is the highest ID in this class and is shared by both overloads of this last
			// request.
			RmiID __rmiID = (RmiID)5134;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			// Like the other requests after the first, this one writes only header and body, with
			// no checksum.
			SRNet.MyMarshaler.Write(__msg,req);
			HostID[] __remoteArray = new HostID[]{remote};
			// The name field and ID both belong to this request.
			return RmiSend(__remoteArray,rmiContext,__msg,RmiName_P_Req_Taiwan_Billing_Finish,(RmiID)5134);
		}
		// C2S.Req_Taiwan_Billing_Finish 
		public bool P_Req_Taiwan_Billing_Finish(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Req_Taiwan_Billing_Finish req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// Must stay equal to the single-host overload's 5134.
			RmiID __rmiID = (RmiID)5134;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			// Returns RmiSend's result for the caller's array, which is passed through unchanged.
			return RmiSend(remotes, rmiContext, __msg,RmiName_P_Req_Taiwan_Billing_Finish,(RmiID)5134);
		}
	}

}
