/*
 * Decodes the game server's replies on the receiving side. ProcessReceivedMessage reads the RmiID
 * at the front of each message, and a switch over ids 6001 to 6136 picks a block for that id. Each
 * block reads the message's arguments, passes the message to PostCheckReadMessage, optionally
 * reports the call, and runs the matching handler field between BeforeCall and AfterCall.
 * BeforeCall and AfterCall share only the start timestamp passed between them, and they report
 * profiling summaries only while enableStubProfiling is set. An unknown id puts the message's read
 * offset back where it was and returns false. Every known id returns true, whether or not its
 * handler says it handled the message.
 */
using Nettention.Proud;

namespace GameS2C
{
	// Receiving half of the game server's replies (6001-6136): mirrors the writes of GameS2C.Proxy.
	public partial class Stub : RmiStub
	{
		/// <summary>
		/// Reads the RmiID, then the arguments in the order the sending proxy wrote them, and calls the
		/// handler field of that message. False, with the read offset restored, for an id of another stub.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			// The sender's host id is read once here and then passed to the unknown-host warning,
			// every handler and both profiling hooks.
			HostID remote = pa.RemoteHostID;
			// A message with no known sender only raises the warning; decoding and dispatch still
			// go on, with HostID_None as the remote.
			if (remote == HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);
			Message __msg = pa.ReadOnlyMessage;
			// The offset is saved before the id is read so that any path returning false can put
			// it back and leave the message unread.
			int __readOffset = __msg.ReadOffset;
			// RmiID here is Nettention.Proud.RmiID. The GameS2C.GameS2C.RmiID constants sit inside
			// a class, so the short name in this namespace still resolves to the library type.
			RmiID __rmiID = RmiID.RmiID_None;
			// A message too short to hold an id fails this read. The saved offset is restored, and
			// false tells the caller that nothing was consumed.
			if (!__msg.Read(out __rmiID))
			{
				__msg.ReadOffset = __readOffset;
				return false;
			}
			// One context is built per message, before dispatch. It gives each handler the sender,
			// the relayed flag, the caller's host tag and the encryption and compression modes the
			// message arrived with.
			RmiContext rmiContext = new RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			// Each case casts an int literal to RmiID. Every id from 6001 to 6136 has its own
			// case, with no gaps, and the cases are independent, so their order does not change
			// which one runs.
			switch (__rmiID)
			{
			// 6001 differs from the rest. Its only argument is a string read by the library's
			// Marshaler rather than SRNet.MyMarshaler, it has no header, and its handler is named
			// without the P_ prefix.
			case (RmiID)6001:
				{
					string msg;
					// The string is read straight after the id, so the sending proxy must write
					// nothing between the id and the text.
					Nettention.Proud.Marshaler.Read(__msg, out msg);
					// PostCheckReadMessage gets the message once every argument has been read,
					// together with the RMI name, so anything it reports about the read is
					// labelled with this call.
					core.PostCheckReadMessage(__msg, RmiName_Rpy_Ntf_Chat);
					// Argument text is built only when notification is on, so the concatenation
					// costs nothing otherwise. With msg "hi", the text is "hi,": every argument is
					// followed by a comma, including the last.
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_Rpy_Ntf_Chat, msg + ",");
					// BeforeCall returns a clock reading even when profiling is off. Only
					// AfterCall uses it, and only when profiling is on.
					long __startMs = BeforeCall(__rmiID, RmiName_Rpy_Ntf_Chat, remote, hostTag);
					// A false return from the handler only raises the not-implemented warning; it
					// does not change what this method returns.
					if (!Rpy_Ntf_Chat(remote, rmiContext, msg))
						core.ShowNotImplementedRmiWarning(RmiName_Rpy_Ntf_Chat);
					// AfterCall runs after the warning, so a reported elapsed time covers the
					// handler and any warning, but not the notification above.
					AfterCall(__rmiID, RmiName_Rpy_Ntf_Chat, remote, hostTag, __startMs);
					// True tells the caller this stub owned the id. The read offset stays past the
					// arguments and is not rewound.
					return true;
				}
			// 6002 shows the shape of every later case except 6087: an SRNet._CommonHeader comes
			// first, then one SRNet body type, both read by SRNet.MyMarshaler and both handed to
			// the handler.
			case (RmiID)6002:
				{
					SRNet._CommonHeader Hd;
					// The header must be read first because the sending proxy writes it first.
					// Reading the body first would decode header bytes as body fields.
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Login rpy;
					// The body is read from wherever the header read stopped, so where it starts
					// depends on how many bytes the header took.
					SRNet.MyMarshaler.Read(__msg, out rpy);
					// PostCheckReadMessage is called with the Login name, so anything it reports
					// about this read is tied to P_Rpy_Login.
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Login);
					// When notification is on, the text is the header's string form, a comma, the
					// body's string form and a trailing comma, in the shape "H,R,".
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Login, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Login, remote, hostTag);
					// The handler receives the remote id and the context for this message ahead of
					// the header and body, in that order.
					if (!P_Rpy_Login(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Login);
					AfterCall(__rmiID, RmiName_P_Rpy_Login, remote, hostTag, __startMs);
					return true;
				}
			// 6003 hands P_Rpy_Card_List the same remote and rmiContext as every other case. The
			// context is built anew for each message above, so no two messages share one.
			case (RmiID)6003:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Card_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Card_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Card_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Card_List, remote, hostTag);
					if (!P_Rpy_Card_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Card_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Card_List, remote, hostTag, __startMs);
					return true;
				}
			// 6004 reads an SRNet.Rpy_Game_Start after the header. The two reads must stay in the
			// order the proxy writes them for P_Rpy_Game_Start, or the body would be decoded from
			// the wrong bytes.
			case (RmiID)6004:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Game_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Game_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Game_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Game_Start, remote, hostTag);
					if (!P_Rpy_Game_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Game_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_Game_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6005 and 6006 carry different body types, Rpy_Game_Success and Rpy_Game_Failure.
			// Each outcome therefore has its own handler field and its own RMI name in warnings
			// and profiling.
			case (RmiID)6005:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Game_Success rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Game_Success);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Game_Success, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Game_Success, remote, hostTag);
					if (!P_Rpy_Game_Success(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Game_Success);
					AfterCall(__rmiID, RmiName_P_Rpy_Game_Success, remote, hostTag, __startMs);
					return true;
				}
			// For 6006, if P_Rpy_Game_Failure returns false, the warning names
			// RmiName_P_Rpy_Game_Failure and the message still counts as processed by this stub.
			case (RmiID)6006:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Game_Failure rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Game_Failure);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Game_Failure, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Game_Failure, remote, hostTag);
					if (!P_Rpy_Game_Failure(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Game_Failure);
					AfterCall(__rmiID, RmiName_P_Rpy_Game_Failure, remote, hostTag, __startMs);
					return true;
				}
			// 6007 is a notification, but its Ntf_TimeStamp_Rpy_Temp body still follows the
			// header-then-body layout, so it is decoded exactly like a reply.
			case (RmiID)6007:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Ntf_TimeStamp_Rpy_Temp rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Ntf_TimeStamp_Rpy_Temp);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Ntf_TimeStamp_Rpy_Temp, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Ntf_TimeStamp_Rpy_Temp, remote, hostTag);
					if (!P_Ntf_TimeStamp_Rpy_Temp(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_TimeStamp_Rpy_Temp);
					AfterCall(__rmiID, RmiName_P_Ntf_TimeStamp_Rpy_Temp, remote, hostTag, __startMs);
					return true;
				}
			// 6008 carries an Ntf_Notice body. Like the other cases, it is timed from just before
			// the handler call until after any not-implemented warning.
			case (RmiID)6008:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Ntf_Notice rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Ntf_Notice);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Ntf_Notice, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Ntf_Notice, remote, hostTag);
					if (!P_Ntf_Notice(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_Notice);
					AfterCall(__rmiID, RmiName_P_Ntf_Notice, remote, hostTag, __startMs);
					return true;
				}
			// 6009 dispatches to P_Rpy_Cheat. Its five uses of RmiName_P_Rpy_Cheat must name the
			// same call, or the read check, notification, warning and profiling would disagree
			// about which call ran.
			case (RmiID)6009:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Cheat rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Cheat);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Cheat, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Cheat, remote, hostTag);
					if (!P_Rpy_Cheat(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Cheat);
					AfterCall(__rmiID, RmiName_P_Rpy_Cheat, remote, hostTag, __startMs);
					return true;
				}
			// 6010 decodes an Rpy_Inventory. The locals Hd, rpy and __startMs live inside this
			// block's braces, which is what lets each case reuse the same names.
			case (RmiID)6010:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Inventory rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Inventory);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Inventory, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Inventory, remote, hostTag);
					if (!P_Rpy_Inventory(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Inventory);
					AfterCall(__rmiID, RmiName_P_Rpy_Inventory, remote, hostTag, __startMs);
					return true;
				}
			// 6011 feeds P_Rpy_Item_PutOn. The host tag passed to ProcessReceivedMessage reaches
			// the handler through rmiContext, and reaches the profiling hooks through their own
			// argument.
			case (RmiID)6011:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Item_PutOn rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Item_PutOn);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Item_PutOn, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Item_PutOn, remote, hostTag);
					if (!P_Rpy_Item_PutOn(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Item_PutOn);
					AfterCall(__rmiID, RmiName_P_Rpy_Item_PutOn, remote, hostTag, __startMs);
					return true;
				}
			// 6012 reads Rpy_Card_Enhance. With profiling on, a start of 5000 ms in BeforeCall and
			// a reading of 5007 ms in AfterCall are reported as an elapsedTime of 7.
			case (RmiID)6012:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Card_Enhance rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Card_Enhance);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Card_Enhance, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Card_Enhance, remote, hostTag);
					if (!P_Rpy_Card_Enhance(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Card_Enhance);
					AfterCall(__rmiID, RmiName_P_Rpy_Card_Enhance, remote, hostTag, __startMs);
					return true;
				}
			// 6013 returns true after P_Rpy_Card_Evolution even when the handler declines the
			// message, so no other stub is offered this id.
			case (RmiID)6013:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Card_Evolution rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Card_Evolution);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Card_Evolution, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Card_Evolution, remote, hostTag);
					if (!P_Rpy_Card_Evolution(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Card_Evolution);
					AfterCall(__rmiID, RmiName_P_Rpy_Card_Evolution, remote, hostTag, __startMs);
					return true;
				}
			// 6014 decodes Rpy_Item_Combine. A relayed message reaches P_Rpy_Item_Combine in the
			// same way, and rmiContext.relayed carries the difference.
			case (RmiID)6014:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Item_Combine rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Item_Combine);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Item_Combine, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Item_Combine, remote, hostTag);
					if (!P_Rpy_Item_Combine(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Item_Combine);
					AfterCall(__rmiID, RmiName_P_Rpy_Item_Combine, remote, hostTag, __startMs);
					return true;
				}
			// 6015 reads Rpy_Char_SkillUp. When notification is on, the call is reported before
			// BeforeCall, so the notification's time is not part of the measured duration.
			case (RmiID)6015:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Char_SkillUp rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Char_SkillUp);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Char_SkillUp, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Char_SkillUp, remote, hostTag);
					if (!P_Rpy_Char_SkillUp(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Char_SkillUp);
					AfterCall(__rmiID, RmiName_P_Rpy_Char_SkillUp, remote, hostTag, __startMs);
					return true;
				}
			// 6016 decodes Rpy_Artifact_Enhance. The read offset is left past the body on return,
			// because only the paths that return false restore the saved offset.
			case (RmiID)6016:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Artifact_Enhance rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Artifact_Enhance);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Artifact_Enhance, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Artifact_Enhance, remote, hostTag);
					if (!P_Rpy_Artifact_Enhance(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Artifact_Enhance);
					AfterCall(__rmiID, RmiName_P_Rpy_Artifact_Enhance, remote, hostTag, __startMs);
					return true;
				}
			// 6017 gives P_Rpy_MarketList the decoded header and list body. A message from
			// HostID_None reaches it too, after the unknown-host warning above.
			case (RmiID)6017:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_MarketList rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_MarketList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_MarketList, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_MarketList, remote, hostTag);
					if (!P_Rpy_MarketList(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_MarketList);
					AfterCall(__rmiID, RmiName_P_Rpy_MarketList, remote, hostTag, __startMs);
					return true;
				}
			// 6018 reads Rpy_Market_Buy. Its label must match the id the sending proxy writes for
			// this reply, since the switch picks the reader by that number alone.
			case (RmiID)6018:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Market_Buy rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Market_Buy);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Market_Buy, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Market_Buy, remote, hostTag);
					if (!P_Rpy_Market_Buy(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Market_Buy);
					AfterCall(__rmiID, RmiName_P_Rpy_Market_Buy, remote, hostTag, __startMs);
					return true;
				}
			// 6019 decodes Rpy_MailList for P_Rpy_MailList. The received encryption and
			// compression modes are passed on in rmiContext and are not examined here.
			case (RmiID)6019:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_MailList rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_MailList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_MailList, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_MailList, remote, hostTag);
					if (!P_Rpy_MailList(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_MailList);
					AfterCall(__rmiID, RmiName_P_Rpy_MailList, remote, hostTag, __startMs);
					return true;
				}
			// 6020 handles the mail read reply with the shared header-then-body layout.
			// PostCheckReadMessage runs before any notification or handler sees the decoded
			// values.
			case (RmiID)6020:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Mail_Read rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Mail_Read);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Mail_Read, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Mail_Read, remote, hostTag);
					if (!P_Rpy_Mail_Read(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Mail_Read);
					AfterCall(__rmiID, RmiName_P_Rpy_Mail_Read, remote, hostTag, __startMs);
					return true;
				}
			// 6021 reads Rpy_Mail_Take. With notification off, no argument string is built, and
			// the header and body are only passed to the handler.
			case (RmiID)6021:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Mail_Take rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Mail_Take);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Mail_Take, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Mail_Take, remote, hostTag);
					if (!P_Rpy_Mail_Take(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Mail_Take);
					AfterCall(__rmiID, RmiName_P_Rpy_Mail_Take, remote, hostTag, __startMs);
					return true;
				}
			// 6022 uses its own body type, Rpy_Mail_Take_All, separate from 6021's, so the two
			// replies are decoded and handled independently.
			case (RmiID)6022:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Mail_Take_All rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Mail_Take_All);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Mail_Take_All, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Mail_Take_All, remote, hostTag);
					if (!P_Rpy_Mail_Take_All(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Mail_Take_All);
					AfterCall(__rmiID, RmiName_P_Rpy_Mail_Take_All, remote, hostTag, __startMs);
					return true;
				}
			// 6023 decodes Rpy_Item_Use. 6097 carries the related Rpy_Item_Use_Only_Exp under a
			// different id and a different handler field.
			case (RmiID)6023:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Item_Use rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Item_Use);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Item_Use, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Item_Use, remote, hostTag);
					if (!P_Rpy_Item_Use(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Item_Use);
					AfterCall(__rmiID, RmiName_P_Rpy_Item_Use, remote, hostTag, __startMs);
					return true;
				}
			// 6024 reads Rpy_Item_Sell. With profiling on, its summaries carry id 6024 and
			// RmiName_P_Rpy_Item_Sell, together with the sender and the host tag.
			case (RmiID)6024:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Item_Sell rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Item_Sell);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Item_Sell, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Item_Sell, remote, hostTag);
					if (!P_Rpy_Item_Sell(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Item_Sell);
					AfterCall(__rmiID, RmiName_P_Rpy_Item_Sell, remote, hostTag, __startMs);
					return true;
				}
			// 6025 passes Rpy_Market_Refresh to its handler. The value from BeforeCall is kept in
			// this block's __startMs, and only AfterCall reads it.
			case (RmiID)6025:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Market_Refresh rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Market_Refresh);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Market_Refresh, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Market_Refresh, remote, hostTag);
					if (!P_Rpy_Market_Refresh(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Market_Refresh);
					AfterCall(__rmiID, RmiName_P_Rpy_Market_Refresh, remote, hostTag, __startMs);
					return true;
				}
			// 6026 decodes Rpy_Arena_MatchUserList. 6092 has its own body type and handler field,
			// so a change to either of the two does not reach the other.
			case (RmiID)6026:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Arena_MatchUserList rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Arena_MatchUserList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Arena_MatchUserList, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Arena_MatchUserList, remote, hostTag);
					if (!P_Rpy_Arena_MatchUserList(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Arena_MatchUserList);
					AfterCall(__rmiID, RmiName_P_Rpy_Arena_MatchUserList, remote, hostTag, __startMs);
					return true;
				}
			// 6027 reads Rpy_Arena_Start. Like every case it makes at most one handler call per
			// message, since the block returns right after AfterCall.
			case (RmiID)6027:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Arena_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Arena_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Arena_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Arena_Start, remote, hostTag);
					if (!P_Rpy_Arena_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Arena_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_Arena_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6028 hands Rpy_Arena_Finish to P_Rpy_Arena_Finish. The friend version of this reply
			// is a separate id, 6122, with its own body type.
			case (RmiID)6028:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Arena_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Arena_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Arena_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Arena_Finish, remote, hostTag);
					if (!P_Rpy_Arena_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Arena_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_Arena_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6029 decodes Rpy_Arena_My_Info. 6091 is a separate id with its own body type and
			// handler, read in the same two steps.
			case (RmiID)6029:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Arena_My_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Arena_My_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Arena_My_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Arena_My_Info, remote, hostTag);
					if (!P_Rpy_Arena_My_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Arena_My_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_Arena_My_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6030 reads Rpy_Rank_List. The header comes before it on the wire, so a change in the
			// header's encoding shifts where this body, like every other, starts.
			case (RmiID)6030:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Rank_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Rank_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Rank_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Rank_List, remote, hostTag);
					if (!P_Rpy_Rank_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Rank_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Rank_List, remote, hostTag, __startMs);
					return true;
				}
			// 6031 decodes Rpy_Deck_Set. The guild dungeon deck replies use other ids, 6128 and
			// 6129, with their own types.
			case (RmiID)6031:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Deck_Set rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Deck_Set);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Deck_Set, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Deck_Set, remote, hostTag);
					if (!P_Rpy_Deck_Set(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Deck_Set);
					AfterCall(__rmiID, RmiName_P_Rpy_Deck_Set, remote, hostTag, __startMs);
					return true;
				}
			// 6032 reads Rpy_Attendance_RewardList. 6033 and 6121 carry other attendance bodies
			// under their own ids.
			case (RmiID)6032:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Attendance_RewardList rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Attendance_RewardList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Attendance_RewardList, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Attendance_RewardList, remote, hostTag);
					if (!P_Rpy_Attendance_RewardList(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Attendance_RewardList);
					AfterCall(__rmiID, RmiName_P_Rpy_Attendance_RewardList, remote, hostTag, __startMs);
					return true;
				}
			// 6033 decodes Rpy_Attendance_Reward_Item and runs its handler once. There is no try
			// block, so an exception from the handler skips AfterCall and the return, and it
			// propagates to the caller.
			case (RmiID)6033:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Attendance_Reward_Item rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Attendance_Reward_Item);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Attendance_Reward_Item, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Attendance_Reward_Item, remote, hostTag);
					if (!P_Rpy_Attendance_Reward_Item(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Attendance_Reward_Item);
					AfterCall(__rmiID, RmiName_P_Rpy_Attendance_Reward_Item, remote, hostTag, __startMs);
					return true;
				}
			// 6034 reads Rpy_Explore_Farm_Start. The explore replies span 6034 to 6039 and 6065 to
			// 6067, each with its own case and handler field.
			case (RmiID)6034:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Explore_Farm_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Explore_Farm_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Explore_Farm_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Explore_Farm_Start, remote, hostTag);
					if (!P_Rpy_Explore_Farm_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Explore_Farm_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_Explore_Farm_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6035 decodes Rpy_Explore_My_Farm_State. The remote is passed both as an argument and
			// as rmiContext.sentFrom, and both come from pa.RemoteHostID.
			case (RmiID)6035:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Explore_My_Farm_State rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Explore_My_Farm_State);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Explore_My_Farm_State, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Explore_My_Farm_State, remote, hostTag);
					if (!P_Rpy_Explore_My_Farm_State(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Explore_My_Farm_State);
					AfterCall(__rmiID, RmiName_P_Rpy_Explore_My_Farm_State, remote, hostTag, __startMs);
					return true;
				}
			// 6036 reads Rpy_Explore_Farm_Reward. The block does not branch on any decoded value,
			// so every check on the reward is left to the handler.
			case (RmiID)6036:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Explore_Farm_Reward rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Explore_Farm_Reward);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Explore_Farm_Reward, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Explore_Farm_Reward, remote, hostTag);
					if (!P_Rpy_Explore_Farm_Reward(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Explore_Farm_Reward);
					AfterCall(__rmiID, RmiName_P_Rpy_Explore_Farm_Reward, remote, hostTag, __startMs);
					return true;
				}
			// 6037 decodes Rpy_Explore_Atk_Find. The attack find, start and finish replies are
			// three ids in a row, each dispatched separately.
			case (RmiID)6037:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Explore_Atk_Find rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Explore_Atk_Find);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Explore_Atk_Find, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Explore_Atk_Find, remote, hostTag);
					if (!P_Rpy_Explore_Atk_Find(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Explore_Atk_Find);
					AfterCall(__rmiID, RmiName_P_Rpy_Explore_Atk_Find, remote, hostTag, __startMs);
					return true;
				}
			// 6038 reads Rpy_Explore_Atk_Start. The handler and the warning path both use the
			// remote captured at the top, not a fresh read of the message.
			case (RmiID)6038:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Explore_Atk_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Explore_Atk_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Explore_Atk_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Explore_Atk_Start, remote, hostTag);
					if (!P_Rpy_Explore_Atk_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Explore_Atk_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_Explore_Atk_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6039 decodes Rpy_Explore_Atk_Finish. When profiling is off, AfterCall does nothing,
			// and the time read in BeforeCall goes unused.
			case (RmiID)6039:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Explore_Atk_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Explore_Atk_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Explore_Atk_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Explore_Atk_Finish, remote, hostTag);
					if (!P_Rpy_Explore_Atk_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Explore_Atk_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_Explore_Atk_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6040 reads Rpy_MissionList. When notification is on, NotifyCallFromStub receives id
			// 6040 together with RmiName_P_Rpy_MissionList and the argument text.
			case (RmiID)6040:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_MissionList rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_MissionList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_MissionList, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_MissionList, remote, hostTag);
					if (!P_Rpy_MissionList(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_MissionList);
					AfterCall(__rmiID, RmiName_P_Rpy_MissionList, remote, hostTag, __startMs);
					return true;
				}
			// 6041 decodes Rpy_MissionComplete. The Ntf_Mission_Complete_Popup body arrives
			// separately, under id 6099.
			case (RmiID)6041:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_MissionComplete rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_MissionComplete);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_MissionComplete, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_MissionComplete, remote, hostTag);
					if (!P_Rpy_MissionComplete(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_MissionComplete);
					AfterCall(__rmiID, RmiName_P_Rpy_MissionComplete, remote, hostTag, __startMs);
					return true;
				}
			// 6042 reads Rpy_WeekDay_Dungeon_Info into a local that exists only for this dispatch
			// and is handed to the handler by value of the local.
			case (RmiID)6042:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_WeekDay_Dungeon_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_WeekDay_Dungeon_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_WeekDay_Dungeon_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_WeekDay_Dungeon_Info, remote, hostTag);
					if (!P_Rpy_WeekDay_Dungeon_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_WeekDay_Dungeon_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_WeekDay_Dungeon_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6043 decodes Rpy_Stage. The case label is cast from an int literal, so it must equal
			// the value the proxy writes for this reply.
			case (RmiID)6043:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Stage rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Stage);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Stage, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Stage, remote, hostTag);
					if (!P_Rpy_Stage(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Stage);
					AfterCall(__rmiID, RmiName_P_Rpy_Stage, remote, hostTag, __startMs);
					return true;
				}
			// 6044 reads Rpy_VIP. If the handler returns true, no warning is shown and control
			// goes straight to AfterCall.
			case (RmiID)6044:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_VIP rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_VIP);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_VIP, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_VIP, remote, hostTag);
					if (!P_Rpy_VIP(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_VIP);
					AfterCall(__rmiID, RmiName_P_Rpy_VIP, remote, hostTag, __startMs);
					return true;
				}
			// 6045 decodes Rpy_ClearTicket. Nothing between the id read and this case consumes
			// bytes, so the header read starts right after the id.
			case (RmiID)6045:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_ClearTicket rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_ClearTicket);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_ClearTicket, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_ClearTicket, remote, hostTag);
					if (!P_Rpy_ClearTicket(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_ClearTicket);
					AfterCall(__rmiID, RmiName_P_Rpy_ClearTicket, remote, hostTag, __startMs);
					return true;
				}
			// 6046 reads Rpy_Navigation_Comp for its handler, with the same order as its
			// neighbours: read, check, notify, time, call.
			case (RmiID)6046:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Navigation_Comp rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Navigation_Comp);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Navigation_Comp, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Navigation_Comp, remote, hostTag);
					if (!P_Rpy_Navigation_Comp(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Navigation_Comp);
					AfterCall(__rmiID, RmiName_P_Rpy_Navigation_Comp, remote, hostTag, __startMs);
					return true;
				}
			// 6047 decodes Rpy_App_Quit. Like the others it returns true, so the caller treats the
			// message as handled here even if the handler declined it.
			case (RmiID)6047:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_App_Quit rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_App_Quit);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_App_Quit, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_App_Quit, remote, hostTag);
					if (!P_Rpy_App_Quit(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_App_Quit);
					AfterCall(__rmiID, RmiName_P_Rpy_App_Quit, remote, hostTag, __startMs);
					return true;
				}
			// 6048 reads Rpy_Arena_Record. Its RmiName constant labels the not-implemented
			// warning, so a wrong constant would point at the wrong handler.
			case (RmiID)6048:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Arena_Record rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Arena_Record);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Arena_Record, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Arena_Record, remote, hostTag);
					if (!P_Rpy_Arena_Record(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Arena_Record);
					AfterCall(__rmiID, RmiName_P_Rpy_Arena_Record, remote, hostTag, __startMs);
					return true;
				}
			// 6049 and 6050 decode the icon list and icon change bodies under consecutive ids,
			// each with its own handler field.
			case (RmiID)6049:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Icon_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Icon_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Icon_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Icon_List, remote, hostTag);
					if (!P_Rpy_Icon_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Icon_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Icon_List, remote, hostTag, __startMs);
					return true;
				}
			// 6050 passes Rpy_Icon_Change to its handler, with the header read just before it.
			// Both reads advance the same message's read offset.
			case (RmiID)6050:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Icon_Change rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Icon_Change);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Icon_Change, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Icon_Change, remote, hostTag);
					if (!P_Rpy_Icon_Change(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Icon_Change);
					AfterCall(__rmiID, RmiName_P_Rpy_Icon_Change, remote, hostTag, __startMs);
					return true;
				}
			// 6051 reads Rpy_ResetEvent. When profiling is on, each dispatch fills a new
			// BeforeRmiSummary object with this id and name.
			case (RmiID)6051:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_ResetEvent rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_ResetEvent);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_ResetEvent, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_ResetEvent, remote, hostTag);
					if (!P_Rpy_ResetEvent(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_ResetEvent);
					AfterCall(__rmiID, RmiName_P_Rpy_ResetEvent, remote, hostTag, __startMs);
					return true;
				}
			// 6052 decodes Rpy_Friend_My_List. The friend replies run from 6052 to 6059, plus
			// 6122, each with its own body type.
			case (RmiID)6052:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Friend_My_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Friend_My_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Friend_My_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Friend_My_List, remote, hostTag);
					if (!P_Rpy_Friend_My_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Friend_My_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Friend_My_List, remote, hostTag, __startMs);
					return true;
				}
			// 6053 reads Rpy_Friend_Popup_List. GameS2C.GameS2C.RmiID takes its matching constant
			// from Common while this label is a literal, so the two must hold the same number for
			// replies sent with that constant to land here.
			case (RmiID)6053:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Friend_Popup_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Friend_Popup_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Friend_Popup_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Friend_Popup_List, remote, hostTag);
					if (!P_Rpy_Friend_Popup_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Friend_Popup_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Friend_Popup_List, remote, hostTag, __startMs);
					return true;
				}
			// 6054 decodes Rpy_Friend_Find. The result reaches the handler only after
			// PostCheckReadMessage has been called on the message.
			case (RmiID)6054:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Friend_Find rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Friend_Find);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Friend_Find, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Friend_Find, remote, hostTag);
					if (!P_Rpy_Friend_Find(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Friend_Find);
					AfterCall(__rmiID, RmiName_P_Rpy_Friend_Find, remote, hostTag, __startMs);
					return true;
				}
			// 6055 reads Rpy_Friend_Soldier_Reg. When notification is on, its text follows the
			// "header,body," pattern that every header-carrying case uses.
			case (RmiID)6055:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Friend_Soldier_Reg rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Friend_Soldier_Reg);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Friend_Soldier_Reg, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Friend_Soldier_Reg, remote, hostTag);
					if (!P_Rpy_Friend_Soldier_Reg(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Friend_Soldier_Reg);
					AfterCall(__rmiID, RmiName_P_Rpy_Friend_Soldier_Reg, remote, hostTag, __startMs);
					return true;
				}
			// 6056 decodes Rpy_Friend_Management. The handler gets the context built for this
			// message, including the hostTag given to ProcessReceivedMessage.
			case (RmiID)6056:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Friend_Management rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Friend_Management);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Friend_Management, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Friend_Management, remote, hostTag);
					if (!P_Rpy_Friend_Management(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Friend_Management);
					AfterCall(__rmiID, RmiName_P_Rpy_Friend_Management, remote, hostTag, __startMs);
					return true;
				}
			// 6057 and 6058 read the stamina send and receive replies as distinct body types, so
			// the layout of one can change without touching the other.
			case (RmiID)6057:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Friend_Stamina_Send rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Friend_Stamina_Send);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Friend_Stamina_Send, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Friend_Stamina_Send, remote, hostTag);
					if (!P_Rpy_Friend_Stamina_Send(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Friend_Stamina_Send);
					AfterCall(__rmiID, RmiName_P_Rpy_Friend_Stamina_Send, remote, hostTag, __startMs);
					return true;
				}
			// 6058 decodes Rpy_Friend_Stamina_Recv. With profiling on, its elapsed time is the
			// difference of two PreciseCurrentTime millisecond readings.
			case (RmiID)6058:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Friend_Stamina_Recv rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Friend_Stamina_Recv);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Friend_Stamina_Recv, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Friend_Stamina_Recv, remote, hostTag);
					if (!P_Rpy_Friend_Stamina_Recv(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Friend_Stamina_Recv);
					AfterCall(__rmiID, RmiName_P_Rpy_Friend_Stamina_Recv, remote, hostTag, __startMs);
					return true;
				}
			// 6059 reads Rpy_Friend_Arena_Start. Its finishing reply is 6122, far from it in the
			// id range but decoded the same way.
			case (RmiID)6059:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Friend_Arena_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Friend_Arena_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Friend_Arena_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Friend_Arena_Start, remote, hostTag);
					if (!P_Rpy_Friend_Arena_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Friend_Arena_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_Friend_Arena_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6060 opens the spell replies, 6060 to 6064. Each has a header and a spell body of
			// its own type, passed to its own handler.
			case (RmiID)6060:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Spell_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Spell_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Spell_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Spell_List, remote, hostTag);
					if (!P_Rpy_Spell_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Spell_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Spell_List, remote, hostTag, __startMs);
					return true;
				}
			// 6061 decodes Rpy_Spell_Inprint. A rename has to change the body type, the handler
			// field and the RmiName constant together.
			case (RmiID)6061:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Spell_Inprint rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Spell_Inprint);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Spell_Inprint, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Spell_Inprint, remote, hostTag);
					if (!P_Rpy_Spell_Inprint(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Spell_Inprint);
					AfterCall(__rmiID, RmiName_P_Rpy_Spell_Inprint, remote, hostTag, __startMs);
					return true;
				}
			// 6062 reads Rpy_Spell_Train. A handler returning false here gives one warning per
			// message, since each message passes through this case once.
			case (RmiID)6062:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Spell_Train rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Spell_Train);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Spell_Train, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Spell_Train, remote, hostTag);
					if (!P_Rpy_Spell_Train(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Spell_Train);
					AfterCall(__rmiID, RmiName_P_Rpy_Spell_Train, remote, hostTag, __startMs);
					return true;
				}
			// 6063 decodes Rpy_Spell_Evolution. The card counterpart is 6013, which has a
			// different body type.
			case (RmiID)6063:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Spell_Evolution rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Spell_Evolution);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Spell_Evolution, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Spell_Evolution, remote, hostTag);
					if (!P_Rpy_Spell_Evolution(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Spell_Evolution);
					AfterCall(__rmiID, RmiName_P_Rpy_Spell_Evolution, remote, hostTag, __startMs);
					return true;
				}
			// 6064 reads Rpy_Spell_Enhance. BeforeCall runs after the read check and the
			// notification, so profiling covers only the handler step onward.
			case (RmiID)6064:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Spell_Enhance rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Spell_Enhance);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Spell_Enhance, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Spell_Enhance, remote, hostTag);
					if (!P_Rpy_Spell_Enhance(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Spell_Enhance);
					AfterCall(__rmiID, RmiName_P_Rpy_Spell_Enhance, remote, hostTag, __startMs);
					return true;
				}
			// 6065 decodes Rpy_Explore_Farm_Invite. 6066 and 6067 follow with the invite list and
			// farm lookup bodies.
			case (RmiID)6065:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Explore_Farm_Invite rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Explore_Farm_Invite);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Explore_Farm_Invite, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Explore_Farm_Invite, remote, hostTag);
					if (!P_Rpy_Explore_Farm_Invite(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Explore_Farm_Invite);
					AfterCall(__rmiID, RmiName_P_Rpy_Explore_Farm_Invite, remote, hostTag, __startMs);
					return true;
				}
			// 6066 reads Rpy_Explore_Invite_List. The list body is read in one call, so its
			// element layout is whatever SRNet.MyMarshaler encodes for that type.
			case (RmiID)6066:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Explore_Invite_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Explore_Invite_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Explore_Invite_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Explore_Invite_List, remote, hostTag);
					if (!P_Rpy_Explore_Invite_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Explore_Invite_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Explore_Invite_List, remote, hostTag, __startMs);
					return true;
				}
			// 6067 decodes Rpy_Explore_Farm_Lookup and hands it over with the sender id, which is
			// HostID_None if the message had no known host.
			case (RmiID)6067:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Explore_Farm_Lookup rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Explore_Farm_Lookup);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Explore_Farm_Lookup, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Explore_Farm_Lookup, remote, hostTag);
					if (!P_Rpy_Explore_Farm_Lookup(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Explore_Farm_Lookup);
					AfterCall(__rmiID, RmiName_P_Rpy_Explore_Farm_Lookup, remote, hostTag, __startMs);
					return true;
				}
			// 6068 starts the ruin replies, 6068 to 6071. GameS2C.GameS2C.RmiID also holds named
			// ids for these four.
			case (RmiID)6068:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Ruin_My_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Ruin_My_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Ruin_My_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Ruin_My_Info, remote, hostTag);
					if (!P_Rpy_Ruin_My_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Ruin_My_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_Ruin_My_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6069 reads Rpy_Ruin_Attack_Start. The notification step is skipped entirely unless
			// enableNotifyCallFromStub is set, so no string is built for it otherwise.
			case (RmiID)6069:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Ruin_Attack_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Ruin_Attack_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Ruin_Attack_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Ruin_Attack_Start, remote, hostTag);
					if (!P_Rpy_Ruin_Attack_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Ruin_Attack_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_Ruin_Attack_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6070 decodes Rpy_Ruin_Attack_Finish. The start time is kept in a local, not a field,
			// so each dispatch measures only its own handler.
			case (RmiID)6070:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Ruin_Attack_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Ruin_Attack_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Ruin_Attack_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Ruin_Attack_Finish, remote, hostTag);
					if (!P_Rpy_Ruin_Attack_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Ruin_Attack_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_Ruin_Attack_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6071 reads Rpy_Ruin_Reward, the last ruin reply. Control never falls through into
			// 6072, because every block ends in a return.
			case (RmiID)6071:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Ruin_Reward rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Ruin_Reward);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Ruin_Reward, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Ruin_Reward, remote, hostTag);
					if (!P_Rpy_Ruin_Reward(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Ruin_Reward);
					AfterCall(__rmiID, RmiName_P_Rpy_Ruin_Reward, remote, hostTag, __startMs);
					return true;
				}
			// 6072 decodes Rpy_Guild_Create and begins the guild replies, which run to 6082. It is
			// also the last reply listed in GameS2C.GameS2C.RmiID.
			case (RmiID)6072:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_Create rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_Create);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_Create, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_Create, remote, hostTag);
					if (!P_Rpy_Guild_Create(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_Create);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_Create, remote, hostTag, __startMs);
					return true;
				}
			// 6073 reads Rpy_Guild_List. The guild search result is a different list and comes as
			// 6074, with its own type.
			case (RmiID)6073:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_List, remote, hostTag);
					if (!P_Rpy_Guild_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_List, remote, hostTag, __startMs);
					return true;
				}
			// 6074 decodes Rpy_Guild_Search. The handler receives the header alongside the body,
			// as in every case except 6001 and 6087.
			case (RmiID)6074:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_Search rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_Search);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_Search, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_Search, remote, hostTag);
					if (!P_Rpy_Guild_Search(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_Search);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_Search, remote, hostTag, __startMs);
					return true;
				}
			// 6075 reads Rpy_Guild_Quit. Its AfterCall gets the same id, name, remote and host tag
			// as its BeforeCall, so the two summaries can be paired.
			case (RmiID)6075:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_Quit rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_Quit);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_Quit, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_Quit, remote, hostTag);
					if (!P_Rpy_Guild_Quit(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_Quit);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_Quit, remote, hostTag, __startMs);
					return true;
				}
			// 6076 decodes Rpy_Guild_My_Guild_Info. The received encryption and compression modes
			// are recorded in rmiContext for the handler.
			case (RmiID)6076:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_My_Guild_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_My_Guild_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_My_Guild_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_My_Guild_Info, remote, hostTag);
					if (!P_Rpy_Guild_My_Guild_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_My_Guild_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_My_Guild_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6077 reads Rpy_Guild_Manage. The block has no branch on the decoded values, so every
			// outcome the body encodes is left to the handler.
			case (RmiID)6077:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_Manage rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_Manage);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_Manage, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_Manage, remote, hostTag);
					if (!P_Rpy_Guild_Manage(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_Manage);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_Manage, remote, hostTag, __startMs);
					return true;
				}
			// 6078 decodes Rpy_Guild_Join and passes it to its handler field. Unlike the
			// unknown-id path, this path never rewinds the message.
			case (RmiID)6078:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_Join rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_Join);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_Join, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_Join, remote, hostTag);
					if (!P_Rpy_Guild_Join(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_Join);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_Join, remote, hostTag, __startMs);
					return true;
				}
			// 6079 reads Rpy_Guild_Donate. When notification is on, the text is built before
			// timing starts, so long string forms do not add to the profile.
			case (RmiID)6079:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_Donate rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_Donate);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_Donate, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_Donate, remote, hostTag);
					if (!P_Rpy_Guild_Donate(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_Donate);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_Donate, remote, hostTag, __startMs);
					return true;
				}
			// 6080 decodes Rpy_Guild_Levelup. With profiling on, a handler that starts and ends
			// within the same millisecond, say at 200 ms, reports an elapsedTime of 0.
			case (RmiID)6080:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_Levelup rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_Levelup);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_Levelup, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_Levelup, remote, hostTag);
					if (!P_Rpy_Guild_Levelup(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_Levelup);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_Levelup, remote, hostTag, __startMs);
					return true;
				}
			// 6081 reads Rpy_Guild_Log, whose whole body is read in one call after the header.
			case (RmiID)6081:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_Log rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_Log);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_Log, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_Log, remote, hostTag);
					if (!P_Rpy_Guild_Log(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_Log);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_Log, remote, hostTag, __startMs);
					return true;
				}
			// 6082 decodes Rpy_Guild_Activity_List, the last guild reply in this run. The guild
			// dungeon replies follow later, at 6125 to 6134.
			case (RmiID)6082:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Guild_Activity_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Guild_Activity_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Guild_Activity_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Guild_Activity_List, remote, hostTag);
					if (!P_Rpy_Guild_Activity_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Guild_Activity_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Guild_Activity_List, remote, hostTag, __startMs);
					return true;
				}
			// 6083 reads Rpy_Member_Check. 6084 follows with the user creation reply, which has
			// its own body type.
			case (RmiID)6083:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Member_Check rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Member_Check);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Member_Check, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Member_Check, remote, hostTag);
					if (!P_Rpy_Member_Check(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Member_Check);
					AfterCall(__rmiID, RmiName_P_Rpy_Member_Check, remote, hostTag, __startMs);
					return true;
				}
			// 6084 decodes Rpy_User_Create. If its warning is raised, it names
			// RmiName_P_Rpy_User_Create.
			case (RmiID)6084:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_User_Create rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_User_Create);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_User_Create, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_User_Create, remote, hostTag);
					if (!P_Rpy_User_Create(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_User_Create);
					AfterCall(__rmiID, RmiName_P_Rpy_User_Create, remote, hostTag, __startMs);
					return true;
				}
			// 6085 and 6086 read the billing check and receipt verification replies. 6135 is a
			// further billing reply with its own type.
			case (RmiID)6085:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Billing_Check rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Billing_Check);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Billing_Check, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Billing_Check, remote, hostTag);
					if (!P_Rpy_Billing_Check(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Billing_Check);
					AfterCall(__rmiID, RmiName_P_Rpy_Billing_Check, remote, hostTag, __startMs);
					return true;
				}
			// 6086 decodes Rpy_Verify_Receipt. The body reaches the handler as read, since this
			// method checks none of its contents.
			case (RmiID)6086:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Verify_Receipt rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Verify_Receipt);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Verify_Receipt, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Verify_Receipt, remote, hostTag);
					if (!P_Rpy_Verify_Receipt(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Verify_Receipt);
					AfterCall(__rmiID, RmiName_P_Rpy_Verify_Receipt, remote, hostTag, __startMs);
					return true;
				}
			// 6087 is the only SRNet reply with no header. A single Rpy_Ping is read right after
			// the id, its notification text is just the body and a comma, and its handler takes no
			// header argument.
			case (RmiID)6087:
				{
					SRNet.Rpy_Ping rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Ping);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Ping, rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Ping, remote, hostTag);
					if (!P_Rpy_Ping(remote, rmiContext, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Ping);
					AfterCall(__rmiID, RmiName_P_Rpy_Ping, remote, hostTag, __startMs);
					return true;
				}
			// 6088 reads Rpy_Event_List. Its reward counterpart is 6089.
			case (RmiID)6088:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Event_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Event_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Event_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Event_List, remote, hostTag);
					if (!P_Rpy_Event_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Event_List);
					AfterCall(__rmiID, RmiName_P_Rpy_Event_List, remote, hostTag, __startMs);
					return true;
				}
			// 6089 decodes Rpy_Event_Reward. Like every case, it does one pair of reads, one
			// optional notification and one handler call.
			case (RmiID)6089:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Event_Reward rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Event_Reward);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Event_Reward, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Event_Reward, remote, hostTag);
					if (!P_Rpy_Event_Reward(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Event_Reward);
					AfterCall(__rmiID, RmiName_P_Rpy_Event_Reward, remote, hostTag, __startMs);
					return true;
				}
			// 6090 reads Rpy_C2S_Sync. Despite the C2S in its name, this stub receives it like
			// every other id in the switch.
			case (RmiID)6090:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_C2S_Sync rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_C2S_Sync);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_C2S_Sync, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_C2S_Sync, remote, hostTag);
					if (!P_Rpy_C2S_Sync(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_C2S_Sync);
					AfterCall(__rmiID, RmiName_P_Rpy_C2S_Sync, remote, hostTag, __startMs);
					return true;
				}
			// 6091 decodes its own body type, separate from the one 6029 reads, for its own
			// handler field.
			case (RmiID)6091:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Arena_My_Info_Redis rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Arena_My_Info_Redis);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Arena_My_Info_Redis, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Arena_My_Info_Redis, remote, hostTag);
					if (!P_Rpy_Arena_My_Info_Redis(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Arena_My_Info_Redis);
					AfterCall(__rmiID, RmiName_P_Rpy_Arena_My_Info_Redis, remote, hostTag, __startMs);
					return true;
				}
			// 6092 reads its own list body type for its handler. Apart from its names, the block
			// matches the one for 6026.
			case (RmiID)6092:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Arena_MatchUserList_Redis rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Arena_MatchUserList_Redis);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Arena_MatchUserList_Redis, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Arena_MatchUserList_Redis, remote, hostTag);
					if (!P_Rpy_Arena_MatchUserList_Redis(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Arena_MatchUserList_Redis);
					AfterCall(__rmiID, RmiName_P_Rpy_Arena_MatchUserList_Redis, remote, hostTag, __startMs);
					return true;
				}
			// 6093 decodes Rpy_Quest_Info and hands it on, with the header read before it.
			case (RmiID)6093:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Quest_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Quest_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Quest_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Quest_Info, remote, hostTag);
					if (!P_Rpy_Quest_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Quest_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_Quest_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6094 reads its body type after the header and calls its handler field. The block
			// follows the common pattern, with no extra steps.
			case (RmiID)6094:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Check_XignCode rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Check_XignCode);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Check_XignCode, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Check_XignCode, remote, hostTag);
					if (!P_Rpy_Check_XignCode(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Check_XignCode);
					AfterCall(__rmiID, RmiName_P_Rpy_Check_XignCode, remote, hostTag, __startMs);
					return true;
				}
			// 6095 and 6096 decode the main shop list and purchase replies. The market replies at
			// 6017, 6018 and 6025 are separate ids.
			case (RmiID)6095:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_MainShop_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_MainShop_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_MainShop_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_MainShop_List, remote, hostTag);
					if (!P_Rpy_MainShop_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_MainShop_List);
					AfterCall(__rmiID, RmiName_P_Rpy_MainShop_List, remote, hostTag, __startMs);
					return true;
				}
			// 6096 reads Rpy_MainShop_Buy. A false handler result raises the warning, and
			// profiling still records the call.
			case (RmiID)6096:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_MainShop_Buy rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_MainShop_Buy);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_MainShop_Buy, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_MainShop_Buy, remote, hostTag);
					if (!P_Rpy_MainShop_Buy(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_MainShop_Buy);
					AfterCall(__rmiID, RmiName_P_Rpy_MainShop_Buy, remote, hostTag, __startMs);
					return true;
				}
			// 6097 decodes Rpy_Item_Use_Only_Exp, a different body from the Rpy_Item_Use that 6023
			// reads, for its own handler.
			case (RmiID)6097:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Item_Use_Only_Exp rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Item_Use_Only_Exp);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Item_Use_Only_Exp, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Item_Use_Only_Exp, remote, hostTag);
					if (!P_Rpy_Item_Use_Only_Exp(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Item_Use_Only_Exp);
					AfterCall(__rmiID, RmiName_P_Rpy_Item_Use_Only_Exp, remote, hostTag, __startMs);
					return true;
				}
			// 6098 reads Rpy_Item_PutOn_Auto, kept apart from the Rpy_Item_PutOn that 6011 reads.
			case (RmiID)6098:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Item_PutOn_Auto rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Item_PutOn_Auto);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Item_PutOn_Auto, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Item_PutOn_Auto, remote, hostTag);
					if (!P_Rpy_Item_PutOn_Auto(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Item_PutOn_Auto);
					AfterCall(__rmiID, RmiName_P_Rpy_Item_PutOn_Auto, remote, hostTag, __startMs);
					return true;
				}
			// 6099 decodes an Ntf_Mission_Complete_Popup body. Notifications named with the P_Ntf
			// prefix take the same header-then-body path as replies.
			case (RmiID)6099:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Ntf_Mission_Complete_Popup rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Ntf_Mission_Complete_Popup);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Ntf_Mission_Complete_Popup, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Ntf_Mission_Complete_Popup, remote, hostTag);
					if (!P_Ntf_Mission_Complete_Popup(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_Mission_Complete_Popup);
					AfterCall(__rmiID, RmiName_P_Ntf_Mission_Complete_Popup, remote, hostTag, __startMs);
					return true;
				}
			// 6100 reads Rpy_Coupon. When profiling is off, this block's __startMs goes unused,
			// because AfterCall then ignores it.
			case (RmiID)6100:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Coupon rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Coupon);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Coupon, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Coupon, remote, hostTag);
					if (!P_Rpy_Coupon(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Coupon);
					AfterCall(__rmiID, RmiName_P_Rpy_Coupon, remote, hostTag, __startMs);
					return true;
				}
			// 6101 begins the raid replies, 6101 to 6103: info, start and finish, each decoded
			// from its own body type.
			case (RmiID)6101:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Raid_MyInfo rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Raid_MyInfo);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Raid_MyInfo, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Raid_MyInfo, remote, hostTag);
					if (!P_Rpy_Raid_MyInfo(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Raid_MyInfo);
					AfterCall(__rmiID, RmiName_P_Rpy_Raid_MyInfo, remote, hostTag, __startMs);
					return true;
				}
			// 6102 decodes Rpy_Raid_Start. The handler runs with rmiContext.sentFrom equal to its
			// remote argument.
			case (RmiID)6102:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Raid_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Raid_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Raid_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Raid_Start, remote, hostTag);
					if (!P_Rpy_Raid_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Raid_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_Raid_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6103 reads Rpy_Raid_Finish. Returning true right after AfterCall ends all processing
			// of this message in this stub.
			case (RmiID)6103:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Raid_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Raid_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Raid_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Raid_Finish, remote, hostTag);
					if (!P_Rpy_Raid_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Raid_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_Raid_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6104 and 6105 read the user cash package info and level-up package replies as two
			// separate body types.
			case (RmiID)6104:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_UserCash_Package_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_UserCash_Package_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_UserCash_Package_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_UserCash_Package_Info, remote, hostTag);
					if (!P_Rpy_UserCash_Package_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_UserCash_Package_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_UserCash_Package_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6105 decodes Rpy_UserCash_LevelUp_Package_Recv. Its long RmiName constant appears
			// five times in the block and must be the same in each.
			case (RmiID)6105:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_UserCash_LevelUp_Package_Recv rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_UserCash_LevelUp_Package_Recv);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_UserCash_LevelUp_Package_Recv, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_UserCash_LevelUp_Package_Recv, remote, hostTag);
					if (!P_Rpy_UserCash_LevelUp_Package_Recv(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_UserCash_LevelUp_Package_Recv);
					AfterCall(__rmiID, RmiName_P_Rpy_UserCash_LevelUp_Package_Recv, remote, hostTag, __startMs);
					return true;
				}
			// 6106 reads Rpy_Change_Language and passes the header and body to the handler in the
			// same order they were read.
			case (RmiID)6106:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Change_Language rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Change_Language);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Change_Language, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Change_Language, remote, hostTag);
					if (!P_Rpy_Change_Language(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Change_Language);
					AfterCall(__rmiID, RmiName_P_Rpy_Change_Language, remote, hostTag, __startMs);
					return true;
				}
			// 6107 opens the summon training replies, 6107 to 6113: info, match user, start, card
			// summon, finish, reward and reset.
			case (RmiID)6107:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_SummonTraining_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_SummonTraining_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_SummonTraining_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_SummonTraining_Info, remote, hostTag);
					if (!P_Rpy_SummonTraining_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_SummonTraining_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_SummonTraining_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6108 decodes Rpy_SummonTraining_MatchUser. The arena match list under 6026 uses a
			// different type.
			case (RmiID)6108:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_SummonTraining_MatchUser rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_SummonTraining_MatchUser);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_SummonTraining_MatchUser, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_SummonTraining_MatchUser, remote, hostTag);
					if (!P_Rpy_SummonTraining_MatchUser(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_SummonTraining_MatchUser);
					AfterCall(__rmiID, RmiName_P_Rpy_SummonTraining_MatchUser, remote, hostTag, __startMs);
					return true;
				}
			// 6109 reads Rpy_SummonTraining_Start. The start and finish replies in this range have
			// separate ids, so a start reply is never decoded as a finish.
			case (RmiID)6109:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_SummonTraining_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_SummonTraining_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_SummonTraining_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_SummonTraining_Start, remote, hostTag);
					if (!P_Rpy_SummonTraining_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_SummonTraining_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_SummonTraining_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6110 decodes Rpy_SummonTraining_Card_Summon, read in one call after the header.
			case (RmiID)6110:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_SummonTraining_Card_Summon rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_SummonTraining_Card_Summon);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_SummonTraining_Card_Summon, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_SummonTraining_Card_Summon, remote, hostTag);
					if (!P_Rpy_SummonTraining_Card_Summon(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_SummonTraining_Card_Summon);
					AfterCall(__rmiID, RmiName_P_Rpy_SummonTraining_Card_Summon, remote, hostTag, __startMs);
					return true;
				}
			// 6111 reads Rpy_SummonTraining_Finish and passes it to its handler with this
			// message's context.
			case (RmiID)6111:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_SummonTraining_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_SummonTraining_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_SummonTraining_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_SummonTraining_Finish, remote, hostTag);
					if (!P_Rpy_SummonTraining_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_SummonTraining_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_SummonTraining_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6112 decodes Rpy_SummonTraining_Reward. With profiling on, its summaries report id
			// 6112 with the reward RMI name.
			case (RmiID)6112:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_SummonTraining_Reward rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_SummonTraining_Reward);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_SummonTraining_Reward, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_SummonTraining_Reward, remote, hostTag);
					if (!P_Rpy_SummonTraining_Reward(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_SummonTraining_Reward);
					AfterCall(__rmiID, RmiName_P_Rpy_SummonTraining_Reward, remote, hostTag, __startMs);
					return true;
				}
			// 6113 reads Rpy_SummonTraining_Reset, the last summon training reply.
			case (RmiID)6113:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_SummonTraining_Reset rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_SummonTraining_Reset);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_SummonTraining_Reset, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_SummonTraining_Reset, remote, hostTag);
					if (!P_Rpy_SummonTraining_Reset(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_SummonTraining_Reset);
					AfterCall(__rmiID, RmiName_P_Rpy_SummonTraining_Reset, remote, hostTag, __startMs);
					return true;
				}
			// 6114 to 6116 read the chaos tower info, start and finish replies under three
			// consecutive ids.
			case (RmiID)6114:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_ChaosTower_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_ChaosTower_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_ChaosTower_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_ChaosTower_Info, remote, hostTag);
					if (!P_Rpy_ChaosTower_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_ChaosTower_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_ChaosTower_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6115 decodes Rpy_ChaosTower_Start, with the common header read first.
			case (RmiID)6115:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_ChaosTower_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_ChaosTower_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_ChaosTower_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_ChaosTower_Start, remote, hostTag);
					if (!P_Rpy_ChaosTower_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_ChaosTower_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_ChaosTower_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6116 reads Rpy_ChaosTower_Finish. A false return from its handler still ends in a
			// true return from this method.
			case (RmiID)6116:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_ChaosTower_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_ChaosTower_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_ChaosTower_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_ChaosTower_Finish, remote, hostTag);
					if (!P_Rpy_ChaosTower_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_ChaosTower_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_ChaosTower_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6117 names its body local ntf rather than rpy. The name has no effect on decoding,
			// which still reads the header and then Ntf_Event_Heavenly_Island_Open.
			case (RmiID)6117:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Ntf_Event_Heavenly_Island_Open ntf;
					SRNet.MyMarshaler.Read(__msg, out ntf);
					core.PostCheckReadMessage(__msg, RmiName_P_Ntf_Event_Heavenly_Island_Open);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Ntf_Event_Heavenly_Island_Open, Hd + "," + ntf + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Ntf_Event_Heavenly_Island_Open, remote, hostTag);
					if (!P_Ntf_Event_Heavenly_Island_Open(remote, rmiContext, Hd, ntf))
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_Event_Heavenly_Island_Open);
					AfterCall(__rmiID, RmiName_P_Ntf_Event_Heavenly_Island_Open, remote, hostTag, __startMs);
					return true;
				}
			// 6118 to 6120 read the heavenly island info, start and finish replies that follow the
			// 6117 notification id.
			case (RmiID)6118:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Heavenly_Island_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Heavenly_Island_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Heavenly_Island_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Heavenly_Island_Info, remote, hostTag);
					if (!P_Rpy_Heavenly_Island_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Heavenly_Island_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_Heavenly_Island_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6119 decodes Rpy_Heavenly_Island_Start in the usual two reads.
			case (RmiID)6119:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Heavenly_Island_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Heavenly_Island_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Heavenly_Island_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Heavenly_Island_Start, remote, hostTag);
					if (!P_Rpy_Heavenly_Island_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Heavenly_Island_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_Heavenly_Island_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6120 reads Rpy_Heavenly_Island_Finish and hands it over with this message's context.
			case (RmiID)6120:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Heavenly_Island_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Heavenly_Island_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Heavenly_Island_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Heavenly_Island_Finish, remote, hostTag);
					if (!P_Rpy_Heavenly_Island_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Heavenly_Island_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_Heavenly_Island_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6121 decodes Rpy_New_User_Attendance, separate from the attendance replies at 6032
			// and 6033.
			case (RmiID)6121:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_New_User_Attendance rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_New_User_Attendance);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_New_User_Attendance, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_New_User_Attendance, remote, hostTag);
					if (!P_Rpy_New_User_Attendance(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_New_User_Attendance);
					AfterCall(__rmiID, RmiName_P_Rpy_New_User_Attendance, remote, hostTag, __startMs);
					return true;
				}
			// 6122 reads Rpy_Friend_Arena_Finish, the finishing reply for the friend arena start
			// at 6059.
			case (RmiID)6122:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Friend_Arena_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Friend_Arena_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Friend_Arena_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Friend_Arena_Finish, remote, hostTag);
					if (!P_Rpy_Friend_Arena_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Friend_Arena_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_Friend_Arena_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6123 and 6124 decode the roulette gift info and play replies, each under its own id.
			case (RmiID)6123:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Roulette_Gift_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Roulette_Gift_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Roulette_Gift_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Roulette_Gift_Info, remote, hostTag);
					if (!P_Rpy_Roulette_Gift_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Roulette_Gift_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_Roulette_Gift_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6124 reads Rpy_Roulette_Gift_Play, with the header read before it.
			case (RmiID)6124:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Roulette_Gift_Play rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Roulette_Gift_Play);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Roulette_Gift_Play, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Roulette_Gift_Play, remote, hostTag);
					if (!P_Rpy_Roulette_Gift_Play(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Roulette_Gift_Play);
					AfterCall(__rmiID, RmiName_P_Rpy_Roulette_Gift_Play, remote, hostTag, __startMs);
					return true;
				}
			// 6125 starts the guild dungeon replies, 6125 to 6134, each with its own GuildDungeon
			// body type and handler.
			case (RmiID)6125:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Info, remote, hostTag);
					if (!P_Rpy_GuildDungeon_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6126 decodes Rpy_GuildDungeon_Detail_Info, which is distinct from the
			// Rpy_GuildDungeon_Info that 6125 reads.
			case (RmiID)6126:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_Detail_Info rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_Detail_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_Detail_Info, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Detail_Info, remote, hostTag);
					if (!P_Rpy_GuildDungeon_Detail_Info(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_Detail_Info);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Detail_Info, remote, hostTag, __startMs);
					return true;
				}
			// 6127 reads Rpy_GuildDungeon_Open and passes it on after the read check.
			case (RmiID)6127:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_Open rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_Open);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_Open, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Open, remote, hostTag);
					if (!P_Rpy_GuildDungeon_Open(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_Open);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Open, remote, hostTag, __startMs);
					return true;
				}
			// 6128 and 6129 decode Rpy_GuildDungeon_DeckSet and Rpy_GuildDungeon_DeckSet_Back as
			// separate bodies.
			case (RmiID)6128:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_DeckSet rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_DeckSet);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_DeckSet, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_DeckSet, remote, hostTag);
					if (!P_Rpy_GuildDungeon_DeckSet(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_DeckSet);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_DeckSet, remote, hostTag, __startMs);
					return true;
				}
			// 6129 reads the DeckSet_Back body. Its RmiName constant differs from the one 6128
			// uses, so profiling keeps the two apart.
			case (RmiID)6129:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_DeckSet_Back rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_DeckSet_Back);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_DeckSet_Back, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_DeckSet_Back, remote, hostTag);
					if (!P_Rpy_GuildDungeon_DeckSet_Back(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_DeckSet_Back);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_DeckSet_Back, remote, hostTag, __startMs);
					return true;
				}
			// 6130 decodes Rpy_GuildDungeon_Start for its handler.
			case (RmiID)6130:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_Start rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_Start, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Start, remote, hostTag);
					if (!P_Rpy_GuildDungeon_Start(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_Start);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Start, remote, hostTag, __startMs);
					return true;
				}
			// 6131 reads Rpy_GuildDungeon_Finish for its handler.
			case (RmiID)6131:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Finish, remote, hostTag);
					if (!P_Rpy_GuildDungeon_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6132 and 6133 decode the giveup list and giveup replies under consecutive ids.
			case (RmiID)6132:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_GiveupList rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_GiveupList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_GiveupList, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_GiveupList, remote, hostTag);
					if (!P_Rpy_GuildDungeon_GiveupList(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_GiveupList);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_GiveupList, remote, hostTag, __startMs);
					return true;
				}
			// 6133 reads Rpy_GuildDungeon_Giveup for its handler.
			case (RmiID)6133:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_Giveup rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_Giveup);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_Giveup, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Giveup, remote, hostTag);
					if (!P_Rpy_GuildDungeon_Giveup(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_Giveup);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Giveup, remote, hostTag, __startMs);
					return true;
				}
			// 6134 decodes Rpy_GuildDungeon_Rank_List, the last guild dungeon reply. The general
			// rank list is 6030.
			case (RmiID)6134:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_GuildDungeon_Rank_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_GuildDungeon_Rank_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_GuildDungeon_Rank_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Rank_List, remote, hostTag);
					if (!P_Rpy_GuildDungeon_Rank_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_GuildDungeon_Rank_List);
					AfterCall(__rmiID, RmiName_P_Rpy_GuildDungeon_Rank_List, remote, hostTag, __startMs);
					return true;
				}
			// 6135 reads Rpy_Taiwan_Billing_Finish, a billing reply separate from 6085 and 6086.
			case (RmiID)6135:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_Taiwan_Billing_Finish rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Taiwan_Billing_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Taiwan_Billing_Finish, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Taiwan_Billing_Finish, remote, hostTag);
					if (!P_Rpy_Taiwan_Billing_Finish(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Taiwan_Billing_Finish);
					AfterCall(__rmiID, RmiName_P_Rpy_Taiwan_Billing_Finish, remote, hostTag, __startMs);
					return true;
				}
			// 6136 is the highest id this switch handles. Any larger id, or any id below 6001,
			// goes to default.
			case (RmiID)6136:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Rpy_BM_Product_List rpy;
					SRNet.MyMarshaler.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_BM_Product_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_BM_Product_List, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_BM_Product_List, remote, hostTag);
					if (!P_Rpy_BM_Product_List(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_BM_Product_List);
					AfterCall(__rmiID, RmiName_P_Rpy_BM_Product_List, remote, hostTag, __startMs);
					return true;
				}
			// Ids of other stubs land here. The offset saved before the id read is restored, so
			// the id bytes are unread again, and false lets the caller try another stub.
			default:
				__msg.ReadOffset = __readOffset;
				return false;
			}
		}

		// The profiling hooks run only while enableStubProfiling is on.
		private long BeforeCall(RmiID rmiID, string rmiName, HostID remote, object hostTag)
		{
			// With profiling on, the hook is told about the call before the handler runs, through
			// a new summary for each call.
			if (enableStubProfiling)
			{
				BeforeRmiSummary summary = new BeforeRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			// The clock is read whether or not profiling is on, but only AfterCall uses the value,
			// and only when profiling is on. For example, a start of 1000 and an end of 1012
			// report 12.
			return PreciseCurrentTime.GetTimeMs();
		}

		/// <summary>
		/// Takes the start time from BeforeCall and reads enableStubProfiling again at this point.
		/// If the flag changes while the handler runs, an after summary can be sent without a
		/// before summary, or the reverse.
		/// </summary>
		private void AfterCall(RmiID rmiID, string rmiName, HostID remote, object hostTag, long startMs)
		{
			if (enableStubProfiling)
			{
				AfterRmiSummary summary = new AfterRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				// Elapsed time is the difference of two PreciseCurrentTime readings in
				// milliseconds, so a handler that finishes within the same millisecond reports 0.
				summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - startMs;
				AfterRmiInvocation(summary);
			}
		}
	}
}
