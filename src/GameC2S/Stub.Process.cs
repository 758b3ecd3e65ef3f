/*
 * Decodes each client RMI that reaches the server and routes it to a handler.
 * ProcessReceivedMessage reads the id, picks one of 135 consecutive cases, reads that message's
 * arguments with the marshalers, and passes them with a fresh RmiContext to the matching handler.
 * Every case runs the same steps in order: a post-read check, an optional call notification,
 * BeforeCall to take a start time, the handler, a not-implemented warning when the handler returns
 * false, and AfterCall to report the elapsed time. A recognised id returns true whatever its
 * handler returns.
 */
using Nettention.Proud;

namespace GameC2S
{
	// Receiving half of the client's requests (5001-5135), for the server side: mirrors the writes of GameC2S.Proxy.
	public partial class Stub : RmiStub
	{
		/// <summary>
		/// Reads the RmiID, then the arguments in the order the sending proxy wrote them, and calls the
		/// handler field of that message. False, with the read offset restored, for an id of another stub.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			// Read once and used as the sender for every handler call, notification and profiling
			// summary made for this message.
			HostID remote = pa.RemoteHostID;
			// A message with no sender id only raises a warning; decoding and dispatch still go
			// ahead below.
			if (remote == HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);
			// The message is read in place: each Read below moves its ReadOffset forward, so the
			// reads have to follow the exact order the proxy wrote the values in.
			Message __msg = pa.ReadOnlyMessage;
			// Saved so both ways of not handling the message, an unreadable id and an id no case
			// matches, can put the offset back to where this method found it.
			int __readOffset = __msg.ReadOffset;
			// Preset so the variable has a value if the read fails; that value is never switched
			// on, because a failed read returns first.
			RmiID __rmiID = RmiID.RmiID_None;
			// Fails when the id cannot be read from the message; the offset is then restored and
			// the caller is told the message was not handled here.
			if (!__msg.Read(out __rmiID))
			{
				__msg.ReadOffset = __readOffset;
				return false;
			}
			// A new context for each message, so a handler that keeps it never sees a later
			// message's values. It carries the sender, the relay flag, the host tag, and the
			// encryption and compression modes the message arrived with.
			RmiContext rmiContext = new RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			// The ids run 5001 to 5135 with no gaps. Each case wraps its locals in braces, which
			// is why every case can reuse the names Hd, req and __startMs.
			switch (__rmiID)
			{
			// The only case with no common header: its single argument is a string, and the
			// handler gets the sender, the context and that string.
			case (RmiID)5001:
				{
					string msg;
					// Read with the library's own Nettention.Proud.Marshaler; every other case
					// that reads arguments uses SRNet.MyMarshaler.
					Nettention.Proud.Marshaler.Read(__msg, out msg);
					// Called only after every argument has been read, so it gets the message at
					// its final offset, together with this RMI's name.
					core.PostCheckReadMessage(__msg, RmiName_Ntf_Chat);
					// The notification text is built only while enableNotifyCallFromStub is on.
					// Each argument's string form is followed by a comma, so a message "hi" gives
					// "hi," with the comma at the end.
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_Ntf_Chat, msg + ",");
					// The start time is returned after the before-hook has run, so the span
					// AfterCall measures covers the handler and the warning check, not the hook.
					long __startMs = BeforeCall(__rmiID, RmiName_Ntf_Chat, remote, hostTag);
					// A false return means no handler work was done for this message; it is logged
					// as not implemented, and the case still counts as handled.
					if (!Ntf_Chat(remote, rmiContext, msg))
						core.ShowNotImplementedRmiWarning(RmiName_Ntf_Chat);
					AfterCall(__rmiID, RmiName_Ntf_Chat, remote, hostTag, __startMs);
					// True tells the caller the id belonged to this stub, whether or not the
					// handler did any work.
					return true;
				}
			// First of the three-argument cases: the header, the request and then an
			// SRNet._CheckSum, in that order. 5004 to 5006, 5027, 5028, 5038, 5039, 5045, 5069,
			// 5070, 5114 and 5115 use the same layout.
			case (RmiID)5002:
				{
					SRNet._CommonHeader Hd;
					// Every case except 5001 and 5087 reads the common header first, before its
					// request struct.
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Login req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					// Read last, after the request, so where it starts depends on how much the
					// request read. This method does not look inside it; it only passes it to the
					// handler.
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					// Placed after the checksum read, so the message it gets is past all three
					// arguments.
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Login);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Login, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Login, remote, hostTag);
					// The handler gets the sender and context first, then the three arguments in
					// the order they were read.
					if (!P_Req_Login(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Login);
					AfterCall(__rmiID, RmiName_P_Req_Login, remote, hostTag, __startMs);
					return true;
				}
			// The common two-argument layout, header then request with no checksum. Most cases
			// from here to 5135 repeat it, changing only the request type, the RMI name and the
			// handler.
			case (RmiID)5003:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Card_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Card_List);
					// For two arguments the text is the header and request string forms, each
					// followed by a comma; string forms H and R give "H,R,".
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Card_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Card_List, remote, hostTag);
					if (!P_Req_Card_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Card_List);
					AfterCall(__rmiID, RmiName_P_Req_Card_List, remote, hostTag, __startMs);
					return true;
				}
			// Header, Req_Game_Start and checksum are read in turn and passed to P_Req_Game_Start
			// in the same order.
			case (RmiID)5004:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Game_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Game_Start);
					// The three ToString calls and the joining happen only while notification is
					// enabled; with it off this step does nothing.
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Game_Start, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Game_Start, remote, hostTag);
					if (!P_Req_Game_Start(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Game_Start);
					AfterCall(__rmiID, RmiName_P_Req_Game_Start, remote, hostTag, __startMs);
					return true;
				}
			// Req_Game_Success between the header and the checksum. If the request struct's layout
			// differed from what the proxy wrote, the checksum would be read from the wrong bytes.
			case (RmiID)5005:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Game_Success req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Game_Success);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Game_Success, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Game_Success, remote, hostTag);
					if (!P_Req_Game_Success(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Game_Success);
					AfterCall(__rmiID, RmiName_P_Req_Game_Success, remote, hostTag, __startMs);
					return true;
				}
			// Req_Game_Failure with a checksum, the last of three checksum cases in a row (5004 to
			// 5006); 5007 goes back to two arguments.
			case (RmiID)5006:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Game_Failure req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Game_Failure);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Game_Failure, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Game_Failure, remote, hostTag);
					// When P_Req_Game_Failure returns false, the warning names
					// RmiName_P_Req_Game_Failure; the timing and the true return are not affected.
					if (!P_Req_Game_Failure(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Game_Failure);
					AfterCall(__rmiID, RmiName_P_Req_Game_Failure, remote, hostTag, __startMs);
					return true;
				}
			// The local named req holds an Ntf_TimeStamp; only its type decides how the bytes are
			// read. Two arguments, no checksum.
			case (RmiID)5007:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Ntf_TimeStamp req;
					SRNet.MyMarshaler.Read(__msg, out req);
					// Placed after the second read, so it sees this message with both arguments
					// consumed.
					core.PostCheckReadMessage(__msg, RmiName_P_Ntf_TimeStamp);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Ntf_TimeStamp, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Ntf_TimeStamp, remote, hostTag);
					if (!P_Ntf_TimeStamp(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_TimeStamp);
					AfterCall(__rmiID, RmiName_P_Ntf_TimeStamp, remote, hostTag, __startMs);
					return true;
				}
			// Header and Ntf_Notice_Req_Temp, read with SRNet.MyMarshaler and passed to
			// P_Ntf_Notice_Req_Temp.
			case (RmiID)5008:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Ntf_Notice_Req_Temp req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Ntf_Notice_Req_Temp);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Ntf_Notice_Req_Temp, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Ntf_Notice_Req_Temp, remote, hostTag);
					if (!P_Ntf_Notice_Req_Temp(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_Notice_Req_Temp);
					AfterCall(__rmiID, RmiName_P_Ntf_Notice_Req_Temp, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Cheat, no checksum; it goes through the same check, notification,
			// timing and dispatch steps as every other request.
			case (RmiID)5009:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Cheat req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Cheat);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Cheat, Hd + "," + req + ",");
					// This case's start time stays in its own local and is handed only to its own
					// AfterCall call.
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Cheat, remote, hostTag);
					if (!P_Req_Cheat(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Cheat);
					AfterCall(__rmiID, RmiName_P_Req_Cheat, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Inventory. The stub passes the decoded structs on as read and adds
			// only the sender and the context.
			case (RmiID)5010:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Inventory req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Inventory);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Inventory, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Inventory, remote, hostTag);
					if (!P_Req_Inventory(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Inventory);
					// AfterCall needs the start time from this case's BeforeCall; reordering or
					// dropping one of them would spoil the elapsed time.
					AfterCall(__rmiID, RmiName_P_Req_Inventory, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Item_PutOn. 5098 reads a separate struct, Req_Item_PutOn_Auto, for
			// its own handler.
			case (RmiID)5011:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Item_PutOn req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Item_PutOn);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Item_PutOn, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Item_PutOn, remote, hostTag);
					if (!P_Req_Item_PutOn(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Item_PutOn);
					AfterCall(__rmiID, RmiName_P_Req_Item_PutOn, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Card_Enhance, no checksum; the card requests 5012 and 5013 sit
			// together and decode alike.
			case (RmiID)5012:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Card_Enhance req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Card_Enhance);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Card_Enhance, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Card_Enhance, remote, hostTag);
					// The handler runs between the two clock reads, so its run time is what the
					// profiling summary records for 5012.
					if (!P_Req_Card_Enhance(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Card_Enhance);
					AfterCall(__rmiID, RmiName_P_Req_Card_Enhance, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Card_Evolution; as with 5012, what happens next depends only on what
			// P_Req_Card_Evolution returns.
			case (RmiID)5013:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Card_Evolution req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Card_Evolution);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Card_Evolution, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Card_Evolution, remote, hostTag);
					if (!P_Req_Card_Evolution(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Card_Evolution);
					AfterCall(__rmiID, RmiName_P_Req_Card_Evolution, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Item_Combine, handed to P_Req_Item_Combine with the sender and
			// context.
			case (RmiID)5014:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Item_Combine req;
					SRNet.MyMarshaler.Read(__msg, out req);
					// The check is told this RMI's name, so anything it reports is tied to
					// Req_Item_Combine.
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Item_Combine);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Item_Combine, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Item_Combine, remote, hostTag);
					if (!P_Req_Item_Combine(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Item_Combine);
					AfterCall(__rmiID, RmiName_P_Req_Item_Combine, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Char_SkillUp, two reads with no checksum.
			case (RmiID)5015:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Char_SkillUp req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Char_SkillUp);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Char_SkillUp, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Char_SkillUp, remote, hostTag);
					if (!P_Req_Char_SkillUp(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Char_SkillUp);
					AfterCall(__rmiID, RmiName_P_Req_Char_SkillUp, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Artifact_Enhance, no checksum, dispatched to P_Req_Artifact_Enhance.
			case (RmiID)5016:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Artifact_Enhance req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Artifact_Enhance);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Artifact_Enhance, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Artifact_Enhance, remote, hostTag);
					if (!P_Req_Artifact_Enhance(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Artifact_Enhance);
					AfterCall(__rmiID, RmiName_P_Req_Artifact_Enhance, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_MarketList. The market requests 5017, 5018 and 5025 are not adjacent,
			// but they decode alike.
			case (RmiID)5017:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_MarketList req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_MarketList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_MarketList, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_MarketList, remote, hostTag);
					if (!P_Req_MarketList(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_MarketList);
					AfterCall(__rmiID, RmiName_P_Req_MarketList, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Market_Buy, no checksum, passed to P_Req_Market_Buy.
			case (RmiID)5018:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Market_Buy req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Market_Buy);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Market_Buy, Hd + "," + req + ",");
					// The before-hook gets the id, the name, the sender and the host tag, the same
					// four values AfterCall reports later.
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Market_Buy, remote, hostTag);
					if (!P_Req_Market_Buy(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Market_Buy);
					AfterCall(__rmiID, RmiName_P_Req_Market_Buy, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_MailList; the mail requests run 5019 to 5022, each with two
			// arguments.
			case (RmiID)5019:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_MailList req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_MailList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_MailList, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_MailList, remote, hostTag);
					if (!P_Req_MailList(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_MailList);
					AfterCall(__rmiID, RmiName_P_Req_MailList, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Mail_Read, sent to P_Req_Mail_Read.
			case (RmiID)5020:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Mail_Read req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Mail_Read);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Mail_Read, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Mail_Read, remote, hostTag);
					if (!P_Req_Mail_Read(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Mail_Read);
					AfterCall(__rmiID, RmiName_P_Req_Mail_Read, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Mail_Take, a single-take struct, separate from 5022's.
			case (RmiID)5021:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Mail_Take req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Mail_Take);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Mail_Take, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Mail_Take, remote, hostTag);
					if (!P_Req_Mail_Take(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Mail_Take);
					AfterCall(__rmiID, RmiName_P_Req_Mail_Take, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Mail_Take_All, its own struct and handler, decoded the same way as
			// 5021.
			case (RmiID)5022:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Mail_Take_All req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Mail_Take_All);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Mail_Take_All, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Mail_Take_All, remote, hostTag);
					if (!P_Req_Mail_Take_All(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Mail_Take_All);
					AfterCall(__rmiID, RmiName_P_Req_Mail_Take_All, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Item_Use. 5097 reads Req_Item_Use_Only_Exp instead and has its own
			// handler.
			case (RmiID)5023:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Item_Use req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Item_Use);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Item_Use, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Item_Use, remote, hostTag);
					if (!P_Req_Item_Use(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Item_Use);
					AfterCall(__rmiID, RmiName_P_Req_Item_Use, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Item_Sell, no checksum.
			case (RmiID)5024:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Item_Sell req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Item_Sell);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Item_Sell, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Item_Sell, remote, hostTag);
					if (!P_Req_Item_Sell(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Item_Sell);
					AfterCall(__rmiID, RmiName_P_Req_Item_Sell, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Market_Refresh, the third market id, with its own struct apart from
			// 5017 and 5018.
			case (RmiID)5025:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Market_Refresh req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Market_Refresh);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Market_Refresh, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Market_Refresh, remote, hostTag);
					if (!P_Req_Market_Refresh(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Market_Refresh);
					AfterCall(__rmiID, RmiName_P_Req_Market_Refresh, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Arena_MatchUserList. 5092 reads a different match-list struct for a
			// different handler.
			case (RmiID)5026:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Arena_MatchUserList req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Arena_MatchUserList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Arena_MatchUserList, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Arena_MatchUserList, remote, hostTag);
					if (!P_Req_Arena_MatchUserList(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Arena_MatchUserList);
					AfterCall(__rmiID, RmiName_P_Req_Arena_MatchUserList, remote, hostTag, __startMs);
					return true;
				}
			// Req_Arena_Start is followed by a checksum read third; 5027 and 5028 are the arena
			// cases with three arguments.
			case (RmiID)5027:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Arena_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Arena_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Arena_Start, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Arena_Start, remote, hostTag);
					// The checksum reaches the handler as its last argument, after the header and
					// the request.
					if (!P_Req_Arena_Start(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Arena_Start);
					AfterCall(__rmiID, RmiName_P_Req_Arena_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header, Req_Arena_Finish and checksum, in that order, passed to P_Req_Arena_Finish.
			case (RmiID)5028:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Arena_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Arena_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Arena_Finish, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Arena_Finish, remote, hostTag);
					if (!P_Req_Arena_Finish(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Arena_Finish);
					AfterCall(__rmiID, RmiName_P_Req_Arena_Finish, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Arena_My_Info. 5091 reads its own request struct for a second
			// arena-info handler.
			case (RmiID)5029:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Arena_My_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Arena_My_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Arena_My_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Arena_My_Info, remote, hostTag);
					if (!P_Req_Arena_My_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Arena_My_Info);
					AfterCall(__rmiID, RmiName_P_Req_Arena_My_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Rank_List. 5133 reads a separate Req_GuildDungeon_Rank_List.
			case (RmiID)5030:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Rank_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Rank_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Rank_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Rank_List, remote, hostTag);
					if (!P_Req_Rank_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Rank_List);
					AfterCall(__rmiID, RmiName_P_Req_Rank_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Deck_Set. 5127 carries a separate Req_GuildDungeon_DeckSet with its
			// own handler.
			case (RmiID)5031:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Deck_Set req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Deck_Set);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Deck_Set, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Deck_Set, remote, hostTag);
					if (!P_Req_Deck_Set(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Deck_Set);
					// Reports the span whether or not the handler returned true.
					AfterCall(__rmiID, RmiName_P_Req_Deck_Set, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Attendance_RewardList, the first of two attendance ids in a row.
			case (RmiID)5032:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Attendance_RewardList req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Attendance_RewardList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Attendance_RewardList, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Attendance_RewardList, remote, hostTag);
					if (!P_Req_Attendance_RewardList(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Attendance_RewardList);
					AfterCall(__rmiID, RmiName_P_Req_Attendance_RewardList, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Attendance_Reward_Item. 5120 has a separate attendance request type.
			case (RmiID)5033:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Attendance_Reward_Item req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Attendance_Reward_Item);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Attendance_Reward_Item, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Attendance_Reward_Item, remote, hostTag);
					if (!P_Req_Attendance_Reward_Item(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Attendance_Reward_Item);
					AfterCall(__rmiID, RmiName_P_Req_Attendance_Reward_Item, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Explore_Farm_Start with no checksum, unlike 5038 and 5039 later in
			// the explore group.
			case (RmiID)5034:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Explore_Farm_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Explore_Farm_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Explore_Farm_Start, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Explore_Farm_Start, remote, hostTag);
					if (!P_Req_Explore_Farm_Start(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Explore_Farm_Start);
					AfterCall(__rmiID, RmiName_P_Req_Explore_Farm_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Explore_My_Farm_State, two reads.
			case (RmiID)5035:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Explore_My_Farm_State req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Explore_My_Farm_State);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Explore_My_Farm_State, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Explore_My_Farm_State, remote, hostTag);
					if (!P_Req_Explore_My_Farm_State(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Explore_My_Farm_State);
					AfterCall(__rmiID, RmiName_P_Req_Explore_My_Farm_State, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Explore_Farm_Reward, passed to P_Req_Explore_Farm_Reward.
			case (RmiID)5036:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Explore_Farm_Reward req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Explore_Farm_Reward);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Explore_Farm_Reward, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Explore_Farm_Reward, remote, hostTag);
					if (!P_Req_Explore_Farm_Reward(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Explore_Farm_Reward);
					AfterCall(__rmiID, RmiName_P_Req_Explore_Farm_Reward, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Explore_Atk_Find, the two-argument id just before the
			// checksum-carrying 5038.
			case (RmiID)5037:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Explore_Atk_Find req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Explore_Atk_Find);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Explore_Atk_Find, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Explore_Atk_Find, remote, hostTag);
					if (!P_Req_Explore_Atk_Find(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Explore_Atk_Find);
					AfterCall(__rmiID, RmiName_P_Req_Explore_Atk_Find, remote, hostTag, __startMs);
					return true;
				}
			// Header, Req_Explore_Atk_Start and checksum; the read order matches the handler's
			// parameter order.
			case (RmiID)5038:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Explore_Atk_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					// Comes after the third read here, as in every checksum case.
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Explore_Atk_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Explore_Atk_Start, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Explore_Atk_Start, remote, hostTag);
					if (!P_Req_Explore_Atk_Start(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Explore_Atk_Start);
					AfterCall(__rmiID, RmiName_P_Req_Explore_Atk_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header, Req_Explore_Atk_Finish and checksum, passed together to
			// P_Req_Explore_Atk_Finish.
			case (RmiID)5039:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Explore_Atk_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Explore_Atk_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Explore_Atk_Finish, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Explore_Atk_Finish, remote, hostTag);
					if (!P_Req_Explore_Atk_Finish(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Explore_Atk_Finish);
					AfterCall(__rmiID, RmiName_P_Req_Explore_Atk_Finish, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_MissionList; 5040 and 5041 are the mission pair.
			case (RmiID)5040:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_MissionList req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_MissionList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_MissionList, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_MissionList, remote, hostTag);
					if (!P_Req_MissionList(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_MissionList);
					AfterCall(__rmiID, RmiName_P_Req_MissionList, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_MissionComplete, no checksum.
			case (RmiID)5041:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_MissionComplete req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_MissionComplete);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_MissionComplete, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_MissionComplete, remote, hostTag);
					if (!P_Req_MissionComplete(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_MissionComplete);
					AfterCall(__rmiID, RmiName_P_Req_MissionComplete, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_WeekDay_Dungeon_Info, sent to P_Req_WeekDay_Dungeon_Info.
			case (RmiID)5042:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_WeekDay_Dungeon_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_WeekDay_Dungeon_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_WeekDay_Dungeon_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_WeekDay_Dungeon_Info, remote, hostTag);
					if (!P_Req_WeekDay_Dungeon_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_WeekDay_Dungeon_Info);
					AfterCall(__rmiID, RmiName_P_Req_WeekDay_Dungeon_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Stage, two reads.
			case (RmiID)5043:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Stage req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Stage);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Stage, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Stage, remote, hostTag);
					if (!P_Req_Stage(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Stage);
					AfterCall(__rmiID, RmiName_P_Req_Stage, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_VIP, no checksum.
			case (RmiID)5044:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_VIP req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_VIP);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_VIP, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_VIP, remote, hostTag);
					if (!P_Req_VIP(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_VIP);
					AfterCall(__rmiID, RmiName_P_Req_VIP, remote, hostTag, __startMs);
					return true;
				}
			// Req_ClearTicket is followed by a checksum, which makes this a three-argument case
			// although its neighbours take two.
			case (RmiID)5045:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_ClearTicket req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_ClearTicket);
					// With the checksum included, the notification text has three comma-ended
					// parts.
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_ClearTicket, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_ClearTicket, remote, hostTag);
					if (!P_Req_ClearTicket(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_ClearTicket);
					AfterCall(__rmiID, RmiName_P_Req_ClearTicket, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Navigation_Comp, passed to P_Req_Navigation_Comp.
			case (RmiID)5046:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Navigation_Comp req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Navigation_Comp);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Navigation_Comp, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Navigation_Comp, remote, hostTag);
					if (!P_Req_Navigation_Comp(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Navigation_Comp);
					AfterCall(__rmiID, RmiName_P_Req_Navigation_Comp, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_App_Quit. It is decoded and dispatched like any other request; this
			// method does nothing further with the connection.
			case (RmiID)5047:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_App_Quit req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_App_Quit);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_App_Quit, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_App_Quit, remote, hostTag);
					if (!P_Req_App_Quit(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_App_Quit);
					AfterCall(__rmiID, RmiName_P_Req_App_Quit, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Arena_Record, two reads.
			case (RmiID)5048:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Arena_Record req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Arena_Record);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Arena_Record, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Arena_Record, remote, hostTag);
					if (!P_Req_Arena_Record(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Arena_Record);
					AfterCall(__rmiID, RmiName_P_Req_Arena_Record, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Icon_List; 5049 and 5050 are the icon pair.
			case (RmiID)5049:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Icon_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Icon_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Icon_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Icon_List, remote, hostTag);
					if (!P_Req_Icon_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Icon_List);
					AfterCall(__rmiID, RmiName_P_Req_Icon_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Icon_Change, no checksum.
			case (RmiID)5050:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Icon_Change req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Icon_Change);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Icon_Change, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Icon_Change, remote, hostTag);
					if (!P_Req_Icon_Change(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Icon_Change);
					AfterCall(__rmiID, RmiName_P_Req_Icon_Change, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_ResetEvent, handed to P_Req_ResetEvent.
			case (RmiID)5051:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_ResetEvent req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_ResetEvent);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_ResetEvent, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_ResetEvent, remote, hostTag);
					if (!P_Req_ResetEvent(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_ResetEvent);
					AfterCall(__rmiID, RmiName_P_Req_ResetEvent, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Friend_My_List. The friend requests take 5052 to 5059, each with two
			// arguments.
			case (RmiID)5052:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Friend_My_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Friend_My_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Friend_My_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Friend_My_List, remote, hostTag);
					if (!P_Req_Friend_My_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Friend_My_List);
					AfterCall(__rmiID, RmiName_P_Req_Friend_My_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Friend_Popup_List.
			case (RmiID)5053:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Friend_Popup_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Friend_Popup_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Friend_Popup_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Friend_Popup_List, remote, hostTag);
					if (!P_Req_Friend_Popup_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Friend_Popup_List);
					AfterCall(__rmiID, RmiName_P_Req_Friend_Popup_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Friend_Find, passed to P_Req_Friend_Find.
			case (RmiID)5054:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Friend_Find req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Friend_Find);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Friend_Find, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Friend_Find, remote, hostTag);
					if (!P_Req_Friend_Find(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Friend_Find);
					AfterCall(__rmiID, RmiName_P_Req_Friend_Find, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Friend_Soldier_Reg, no checksum.
			case (RmiID)5055:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Friend_Soldier_Reg req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Friend_Soldier_Reg);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Friend_Soldier_Reg, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Friend_Soldier_Reg, remote, hostTag);
					if (!P_Req_Friend_Soldier_Reg(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Friend_Soldier_Reg);
					AfterCall(__rmiID, RmiName_P_Req_Friend_Soldier_Reg, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Friend_Management.
			case (RmiID)5056:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Friend_Management req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Friend_Management);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Friend_Management, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Friend_Management, remote, hostTag);
					if (!P_Req_Friend_Management(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Friend_Management);
					AfterCall(__rmiID, RmiName_P_Req_Friend_Management, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Friend_Stamina_Send; 5057 and 5058 are the stamina send and receive
			// pair.
			case (RmiID)5057:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Friend_Stamina_Send req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Friend_Stamina_Send);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Friend_Stamina_Send, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Friend_Stamina_Send, remote, hostTag);
					if (!P_Req_Friend_Stamina_Send(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Friend_Stamina_Send);
					AfterCall(__rmiID, RmiName_P_Req_Friend_Stamina_Send, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Friend_Stamina_Recv.
			case (RmiID)5058:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Friend_Stamina_Recv req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Friend_Stamina_Recv);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Friend_Stamina_Recv, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Friend_Stamina_Recv, remote, hostTag);
					if (!P_Req_Friend_Stamina_Recv(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Friend_Stamina_Recv);
					AfterCall(__rmiID, RmiName_P_Req_Friend_Stamina_Recv, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Friend_Arena_Start with no checksum, unlike 5027. Its finish message
			// is 5121, far from here.
			case (RmiID)5059:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Friend_Arena_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Friend_Arena_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Friend_Arena_Start, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Friend_Arena_Start, remote, hostTag);
					if (!P_Req_Friend_Arena_Start(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Friend_Arena_Start);
					AfterCall(__rmiID, RmiName_P_Req_Friend_Arena_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Spell_List. The spell requests run 5060 to 5064.
			case (RmiID)5060:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Spell_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Spell_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Spell_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Spell_List, remote, hostTag);
					if (!P_Req_Spell_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Spell_List);
					AfterCall(__rmiID, RmiName_P_Req_Spell_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Spell_Inprint.
			case (RmiID)5061:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Spell_Inprint req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Spell_Inprint);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Spell_Inprint, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Spell_Inprint, remote, hostTag);
					if (!P_Req_Spell_Inprint(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Spell_Inprint);
					AfterCall(__rmiID, RmiName_P_Req_Spell_Inprint, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Spell_Train, passed to P_Req_Spell_Train.
			case (RmiID)5062:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Spell_Train req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Spell_Train);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Spell_Train, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Spell_Train, remote, hostTag);
					if (!P_Req_Spell_Train(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Spell_Train);
					AfterCall(__rmiID, RmiName_P_Req_Spell_Train, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Spell_Evolution.
			case (RmiID)5063:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Spell_Evolution req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Spell_Evolution);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Spell_Evolution, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Spell_Evolution, remote, hostTag);
					if (!P_Req_Spell_Evolution(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Spell_Evolution);
					AfterCall(__rmiID, RmiName_P_Req_Spell_Evolution, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Spell_Enhance, the last of the spell ids.
			case (RmiID)5064:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Spell_Enhance req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Spell_Enhance);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Spell_Enhance, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Spell_Enhance, remote, hostTag);
					if (!P_Req_Spell_Enhance(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Spell_Enhance);
					AfterCall(__rmiID, RmiName_P_Req_Spell_Enhance, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Explore_Farm_Invite; 5065 to 5067 add three more explore ids, apart
			// from 5034 to 5039.
			case (RmiID)5065:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Explore_Farm_Invite req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Explore_Farm_Invite);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Explore_Farm_Invite, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Explore_Farm_Invite, remote, hostTag);
					if (!P_Req_Explore_Farm_Invite(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Explore_Farm_Invite);
					AfterCall(__rmiID, RmiName_P_Req_Explore_Farm_Invite, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Explore_Invite_List.
			case (RmiID)5066:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Explore_Invite_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Explore_Invite_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Explore_Invite_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Explore_Invite_List, remote, hostTag);
					if (!P_Req_Explore_Invite_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Explore_Invite_List);
					AfterCall(__rmiID, RmiName_P_Req_Explore_Invite_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Explore_Farm_Lookup.
			case (RmiID)5067:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Explore_Farm_Lookup req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Explore_Farm_Lookup);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Explore_Farm_Lookup, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Explore_Farm_Lookup, remote, hostTag);
					if (!P_Req_Explore_Farm_Lookup(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Explore_Farm_Lookup);
					AfterCall(__rmiID, RmiName_P_Req_Explore_Farm_Lookup, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Ruin_My_Info; the ruin requests take 5068 to 5071.
			case (RmiID)5068:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Ruin_My_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Ruin_My_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Ruin_My_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Ruin_My_Info, remote, hostTag);
					if (!P_Req_Ruin_My_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Ruin_My_Info);
					AfterCall(__rmiID, RmiName_P_Req_Ruin_My_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header, Req_Ruin_Attack_Start and checksum, the start of a checksum pair with 5070.
			case (RmiID)5069:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Ruin_Attack_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Ruin_Attack_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Ruin_Attack_Start, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Ruin_Attack_Start, remote, hostTag);
					if (!P_Req_Ruin_Attack_Start(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Ruin_Attack_Start);
					AfterCall(__rmiID, RmiName_P_Req_Ruin_Attack_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header, Req_Ruin_Attack_Finish and checksum.
			case (RmiID)5070:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Ruin_Attack_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Ruin_Attack_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Ruin_Attack_Finish, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Ruin_Attack_Finish, remote, hostTag);
					if (!P_Req_Ruin_Attack_Finish(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Ruin_Attack_Finish);
					AfterCall(__rmiID, RmiName_P_Req_Ruin_Attack_Finish, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Ruin_Reward with no checksum, unlike the two attack ids before it.
			case (RmiID)5071:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Ruin_Reward req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Ruin_Reward);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Ruin_Reward, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Ruin_Reward, remote, hostTag);
					if (!P_Req_Ruin_Reward(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Ruin_Reward);
					AfterCall(__rmiID, RmiName_P_Req_Ruin_Reward, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_Create. The guild requests occupy 5072 to 5082, all with two
			// arguments.
			case (RmiID)5072:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_Create req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_Create);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_Create, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_Create, remote, hostTag);
					if (!P_Req_Guild_Create(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_Create);
					AfterCall(__rmiID, RmiName_P_Req_Guild_Create, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_List.
			case (RmiID)5073:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_List, remote, hostTag);
					if (!P_Req_Guild_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_List);
					AfterCall(__rmiID, RmiName_P_Req_Guild_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_Search.
			case (RmiID)5074:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_Search req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_Search);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_Search, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_Search, remote, hostTag);
					if (!P_Req_Guild_Search(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_Search);
					AfterCall(__rmiID, RmiName_P_Req_Guild_Search, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_Quit, passed to P_Req_Guild_Quit.
			case (RmiID)5075:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_Quit req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_Quit);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_Quit, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_Quit, remote, hostTag);
					if (!P_Req_Guild_Quit(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_Quit);
					AfterCall(__rmiID, RmiName_P_Req_Guild_Quit, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_My_Guild_Info.
			case (RmiID)5076:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_My_Guild_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_My_Guild_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_My_Guild_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_My_Guild_Info, remote, hostTag);
					if (!P_Req_Guild_My_Guild_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_My_Guild_Info);
					AfterCall(__rmiID, RmiName_P_Req_Guild_My_Guild_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_Manage.
			case (RmiID)5077:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_Manage req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_Manage);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_Manage, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_Manage, remote, hostTag);
					if (!P_Req_Guild_Manage(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_Manage);
					AfterCall(__rmiID, RmiName_P_Req_Guild_Manage, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_Join.
			case (RmiID)5078:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_Join req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_Join);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_Join, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_Join, remote, hostTag);
					if (!P_Req_Guild_Join(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_Join);
					AfterCall(__rmiID, RmiName_P_Req_Guild_Join, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_Donate.
			case (RmiID)5079:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_Donate req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_Donate);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_Donate, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_Donate, remote, hostTag);
					if (!P_Req_Guild_Donate(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_Donate);
					AfterCall(__rmiID, RmiName_P_Req_Guild_Donate, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_Levelup.
			case (RmiID)5080:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_Levelup req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_Levelup);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_Levelup, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_Levelup, remote, hostTag);
					if (!P_Req_Guild_Levelup(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_Levelup);
					AfterCall(__rmiID, RmiName_P_Req_Guild_Levelup, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_Log.
			case (RmiID)5081:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_Log req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_Log);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_Log, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_Log, remote, hostTag);
					if (!P_Req_Guild_Log(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_Log);
					AfterCall(__rmiID, RmiName_P_Req_Guild_Log, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Guild_Activity_List, the last of the guild ids.
			case (RmiID)5082:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Guild_Activity_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Guild_Activity_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Guild_Activity_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Guild_Activity_List, remote, hostTag);
					if (!P_Req_Guild_Activity_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Guild_Activity_List);
					AfterCall(__rmiID, RmiName_P_Req_Guild_Activity_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Member_Check, passed to P_Req_Member_Check.
			case (RmiID)5083:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Member_Check req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Member_Check);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Member_Check, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Member_Check, remote, hostTag);
					if (!P_Req_Member_Check(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Member_Check);
					AfterCall(__rmiID, RmiName_P_Req_Member_Check, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_User_Create, two reads.
			case (RmiID)5084:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_User_Create req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_User_Create);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_User_Create, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_User_Create, remote, hostTag);
					if (!P_Req_User_Create(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_User_Create);
					AfterCall(__rmiID, RmiName_P_Req_User_Create, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Billing_Check. The billing ids are scattered: 5085, 5086, 5119 and
			// 5134.
			case (RmiID)5085:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Billing_Check req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Billing_Check);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Billing_Check, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Billing_Check, remote, hostTag);
					if (!P_Req_Billing_Check(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Billing_Check);
					AfterCall(__rmiID, RmiName_P_Req_Billing_Check, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Verify_Receipt. The receipt is whatever that struct's marshaler
			// reads, passed on unchanged.
			case (RmiID)5086:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Verify_Receipt req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Verify_Receipt);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Verify_Receipt, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Verify_Receipt, remote, hostTag);
					if (!P_Req_Verify_Receipt(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Verify_Receipt);
					AfterCall(__rmiID, RmiName_P_Req_Verify_Receipt, remote, hostTag, __startMs);
					return true;
				}
			// The only case that reads no arguments at all, not even the header.
			case (RmiID)5087:
				{
					// Nothing has been read since the id, so the check gets the offset just past
					// the id.
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Ping);
					// No arguments, so the notification text is empty rather than comma-separated.
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Ping, string.Empty);
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Ping, remote, hostTag);
					// The handler takes only the sender and the context.
					if (!P_Req_Ping(remote, rmiContext))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Ping);
					AfterCall(__rmiID, RmiName_P_Req_Ping, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Event_List; 5088 and 5089 are the event pair.
			case (RmiID)5088:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Event_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Event_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Event_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Event_List, remote, hostTag);
					if (!P_Req_Event_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Event_List);
					AfterCall(__rmiID, RmiName_P_Req_Event_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Event_Reward.
			case (RmiID)5089:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Event_Reward req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Event_Reward);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Event_Reward, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Event_Reward, remote, hostTag);
					if (!P_Req_Event_Reward(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Event_Reward);
					AfterCall(__rmiID, RmiName_P_Req_Event_Reward, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_C2S_Sync, passed to P_Req_C2S_Sync.
			case (RmiID)5090:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_C2S_Sync req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_C2S_Sync);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_C2S_Sync, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_C2S_Sync, remote, hostTag);
					if (!P_Req_C2S_Sync(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_C2S_Sync);
					AfterCall(__rmiID, RmiName_P_Req_C2S_Sync, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Arena_My_Info_Redis, its own struct and handler, separate from 5029.
			case (RmiID)5091:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Arena_My_Info_Redis req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Arena_My_Info_Redis);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Arena_My_Info_Redis, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Arena_My_Info_Redis, remote, hostTag);
					if (!P_Req_Arena_My_Info_Redis(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Arena_My_Info_Redis);
					AfterCall(__rmiID, RmiName_P_Req_Arena_My_Info_Redis, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Arena_MatchUserList_Redis, separate from 5026, with the same two-read
			// layout.
			case (RmiID)5092:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Arena_MatchUserList_Redis req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Arena_MatchUserList_Redis);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Arena_MatchUserList_Redis, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Arena_MatchUserList_Redis, remote, hostTag);
					if (!P_Req_Arena_MatchUserList_Redis(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Arena_MatchUserList_Redis);
					AfterCall(__rmiID, RmiName_P_Req_Arena_MatchUserList_Redis, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Quest_Info.
			case (RmiID)5093:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Quest_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Quest_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Quest_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Quest_Info, remote, hostTag);
					if (!P_Req_Quest_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Quest_Info);
					AfterCall(__rmiID, RmiName_P_Req_Quest_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and this case's own request struct, decoded like any other two-argument
			// request.
			case (RmiID)5094:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Check_XignCode req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Check_XignCode);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Check_XignCode, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Check_XignCode, remote, hostTag);
					if (!P_Req_Check_XignCode(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Check_XignCode);
					AfterCall(__rmiID, RmiName_P_Req_Check_XignCode, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_MainShop_List; 5095 and 5096 are the main shop pair.
			case (RmiID)5095:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_MainShop_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_MainShop_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_MainShop_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_MainShop_List, remote, hostTag);
					if (!P_Req_MainShop_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_MainShop_List);
					AfterCall(__rmiID, RmiName_P_Req_MainShop_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_MainShop_Buy, no checksum.
			case (RmiID)5096:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_MainShop_Buy req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_MainShop_Buy);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_MainShop_Buy, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_MainShop_Buy, remote, hostTag);
					if (!P_Req_MainShop_Buy(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_MainShop_Buy);
					AfterCall(__rmiID, RmiName_P_Req_MainShop_Buy, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Item_Use_Only_Exp, apart from 5023's Req_Item_Use.
			case (RmiID)5097:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Item_Use_Only_Exp req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Item_Use_Only_Exp);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Item_Use_Only_Exp, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Item_Use_Only_Exp, remote, hostTag);
					if (!P_Req_Item_Use_Only_Exp(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Item_Use_Only_Exp);
					AfterCall(__rmiID, RmiName_P_Req_Item_Use_Only_Exp, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Item_PutOn_Auto, apart from 5011's Req_Item_PutOn.
			case (RmiID)5098:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Item_PutOn_Auto req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Item_PutOn_Auto);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Item_PutOn_Auto, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Item_PutOn_Auto, remote, hostTag);
					if (!P_Req_Item_PutOn_Auto(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Item_PutOn_Auto);
					AfterCall(__rmiID, RmiName_P_Req_Item_PutOn_Auto, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Coupon, passed to P_Req_Coupon.
			case (RmiID)5099:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Coupon req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Coupon);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Coupon, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Coupon, remote, hostTag);
					if (!P_Req_Coupon(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Coupon);
					AfterCall(__rmiID, RmiName_P_Req_Coupon, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Raid_MyInfo; the raid requests are 5100 to 5102.
			case (RmiID)5100:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Raid_MyInfo req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Raid_MyInfo);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Raid_MyInfo, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Raid_MyInfo, remote, hostTag);
					if (!P_Req_Raid_MyInfo(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Raid_MyInfo);
					AfterCall(__rmiID, RmiName_P_Req_Raid_MyInfo, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Raid_Start with no checksum; the raid start and finish pair take two
			// arguments each.
			case (RmiID)5101:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Raid_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Raid_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Raid_Start, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Raid_Start, remote, hostTag);
					if (!P_Req_Raid_Start(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Raid_Start);
					AfterCall(__rmiID, RmiName_P_Req_Raid_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Raid_Finish, no checksum.
			case (RmiID)5102:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Raid_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Raid_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Raid_Finish, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Raid_Finish, remote, hostTag);
					if (!P_Req_Raid_Finish(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Raid_Finish);
					AfterCall(__rmiID, RmiName_P_Req_Raid_Finish, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_UserCash_Package_Info.
			case (RmiID)5103:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_UserCash_Package_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_UserCash_Package_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_UserCash_Package_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_UserCash_Package_Info, remote, hostTag);
					if (!P_Req_UserCash_Package_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_UserCash_Package_Info);
					AfterCall(__rmiID, RmiName_P_Req_UserCash_Package_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_UserCash_LevelUp_Package_Recv.
			case (RmiID)5104:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_UserCash_LevelUp_Package_Recv req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_UserCash_LevelUp_Package_Recv);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_UserCash_LevelUp_Package_Recv, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_UserCash_LevelUp_Package_Recv, remote, hostTag);
					if (!P_Req_UserCash_LevelUp_Package_Recv(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_UserCash_LevelUp_Package_Recv);
					AfterCall(__rmiID, RmiName_P_Req_UserCash_LevelUp_Package_Recv, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Change_Language, passed to P_Req_Change_Language.
			case (RmiID)5105:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Change_Language req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Change_Language);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Change_Language, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Change_Language, remote, hostTag);
					if (!P_Req_Change_Language(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Change_Language);
					AfterCall(__rmiID, RmiName_P_Req_Change_Language, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_SummonTraining_Info. The summon-training requests run 5106 to 5112,
			// none with a checksum.
			case (RmiID)5106:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_SummonTraining_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_SummonTraining_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_SummonTraining_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_SummonTraining_Info, remote, hostTag);
					if (!P_Req_SummonTraining_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_SummonTraining_Info);
					AfterCall(__rmiID, RmiName_P_Req_SummonTraining_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_SummonTraining_MatchUser.
			case (RmiID)5107:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_SummonTraining_MatchUser req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_SummonTraining_MatchUser);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_SummonTraining_MatchUser, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_SummonTraining_MatchUser, remote, hostTag);
					if (!P_Req_SummonTraining_MatchUser(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_SummonTraining_MatchUser);
					AfterCall(__rmiID, RmiName_P_Req_SummonTraining_MatchUser, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_SummonTraining_Start.
			case (RmiID)5108:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_SummonTraining_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_SummonTraining_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_SummonTraining_Start, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_SummonTraining_Start, remote, hostTag);
					if (!P_Req_SummonTraining_Start(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_SummonTraining_Start);
					AfterCall(__rmiID, RmiName_P_Req_SummonTraining_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_SummonTraining_Card_Summon.
			case (RmiID)5109:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_SummonTraining_Card_Summon req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_SummonTraining_Card_Summon);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_SummonTraining_Card_Summon, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_SummonTraining_Card_Summon, remote, hostTag);
					if (!P_Req_SummonTraining_Card_Summon(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_SummonTraining_Card_Summon);
					AfterCall(__rmiID, RmiName_P_Req_SummonTraining_Card_Summon, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_SummonTraining_Finish.
			case (RmiID)5110:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_SummonTraining_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_SummonTraining_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_SummonTraining_Finish, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_SummonTraining_Finish, remote, hostTag);
					if (!P_Req_SummonTraining_Finish(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_SummonTraining_Finish);
					AfterCall(__rmiID, RmiName_P_Req_SummonTraining_Finish, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_SummonTraining_Reward.
			case (RmiID)5111:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_SummonTraining_Reward req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_SummonTraining_Reward);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_SummonTraining_Reward, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_SummonTraining_Reward, remote, hostTag);
					if (!P_Req_SummonTraining_Reward(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_SummonTraining_Reward);
					AfterCall(__rmiID, RmiName_P_Req_SummonTraining_Reward, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_SummonTraining_Reset, the last summon-training id.
			case (RmiID)5112:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_SummonTraining_Reset req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_SummonTraining_Reset);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_SummonTraining_Reset, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_SummonTraining_Reset, remote, hostTag);
					if (!P_Req_SummonTraining_Reset(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_SummonTraining_Reset);
					AfterCall(__rmiID, RmiName_P_Req_SummonTraining_Reset, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_ChaosTower_Info; 5113 to 5115 are the chaos tower ids.
			case (RmiID)5113:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_ChaosTower_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_ChaosTower_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_ChaosTower_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_ChaosTower_Info, remote, hostTag);
					if (!P_Req_ChaosTower_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_ChaosTower_Info);
					AfterCall(__rmiID, RmiName_P_Req_ChaosTower_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header, Req_ChaosTower_Start and checksum.
			case (RmiID)5114:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_ChaosTower_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_ChaosTower_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_ChaosTower_Start, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_ChaosTower_Start, remote, hostTag);
					if (!P_Req_ChaosTower_Start(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_ChaosTower_Start);
					AfterCall(__rmiID, RmiName_P_Req_ChaosTower_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header, Req_ChaosTower_Finish and checksum, the last id that reads a checksum.
			case (RmiID)5115:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_ChaosTower_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					SRNet._CheckSum Checksum;
					SRNet.MyMarshaler.Read(__msg, out Checksum);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_ChaosTower_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_ChaosTower_Finish, Hd + "," + req + "," + Checksum + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_ChaosTower_Finish, remote, hostTag);
					if (!P_Req_ChaosTower_Finish(remote, rmiContext, Hd, req, Checksum))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_ChaosTower_Finish);
					AfterCall(__rmiID, RmiName_P_Req_ChaosTower_Finish, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Heavenly_Island_Info; 5116 to 5118 form the island group.
			case (RmiID)5116:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Heavenly_Island_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Heavenly_Island_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Heavenly_Island_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Heavenly_Island_Info, remote, hostTag);
					if (!P_Req_Heavenly_Island_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Heavenly_Island_Info);
					AfterCall(__rmiID, RmiName_P_Req_Heavenly_Island_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Heavenly_Island_Start with no checksum, unlike the chaos tower start
			// before it.
			case (RmiID)5117:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Heavenly_Island_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Heavenly_Island_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Heavenly_Island_Start, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Heavenly_Island_Start, remote, hostTag);
					if (!P_Req_Heavenly_Island_Start(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Heavenly_Island_Start);
					AfterCall(__rmiID, RmiName_P_Req_Heavenly_Island_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Heavenly_Island_Finish, no checksum.
			case (RmiID)5118:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Heavenly_Island_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Heavenly_Island_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Heavenly_Island_Finish, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Heavenly_Island_Finish, remote, hostTag);
					if (!P_Req_Heavenly_Island_Finish(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Heavenly_Island_Finish);
					AfterCall(__rmiID, RmiName_P_Req_Heavenly_Island_Finish, remote, hostTag, __startMs);
					return true;
				}
			// The second argument is an Ntf_Billing_Step held in a local named ntf; the reads and
			// the dispatch are the same as in the request cases.
			case (RmiID)5119:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Ntf_Billing_Step ntf;
					SRNet.MyMarshaler.Read(__msg, out ntf);
					core.PostCheckReadMessage(__msg, RmiName_P_Ntf_Billing_Step);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Ntf_Billing_Step, Hd + "," + ntf + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Ntf_Billing_Step, remote, hostTag);
					if (!P_Ntf_Billing_Step(remote, rmiContext, Hd, ntf))
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_Billing_Step);
					AfterCall(__rmiID, RmiName_P_Ntf_Billing_Step, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_New_User_Attendance, separate from the attendance ids 5032 and 5033.
			case (RmiID)5120:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_New_User_Attendance req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_New_User_Attendance);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_New_User_Attendance, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_New_User_Attendance, remote, hostTag);
					if (!P_Req_New_User_Attendance(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_New_User_Attendance);
					AfterCall(__rmiID, RmiName_P_Req_New_User_Attendance, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Friend_Arena_Finish with no checksum, closing the pair opened by
			// 5059.
			case (RmiID)5121:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Friend_Arena_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Friend_Arena_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Friend_Arena_Finish, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Friend_Arena_Finish, remote, hostTag);
					if (!P_Req_Friend_Arena_Finish(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Friend_Arena_Finish);
					AfterCall(__rmiID, RmiName_P_Req_Friend_Arena_Finish, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Roulette_Gift_Info; 5122 and 5123 are the roulette pair.
			case (RmiID)5122:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Roulette_Gift_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Roulette_Gift_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Roulette_Gift_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Roulette_Gift_Info, remote, hostTag);
					if (!P_Req_Roulette_Gift_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Roulette_Gift_Info);
					AfterCall(__rmiID, RmiName_P_Req_Roulette_Gift_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Roulette_Gift_Play.
			case (RmiID)5123:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Roulette_Gift_Play req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Roulette_Gift_Play);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Roulette_Gift_Play, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Roulette_Gift_Play, remote, hostTag);
					if (!P_Req_Roulette_Gift_Play(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Roulette_Gift_Play);
					AfterCall(__rmiID, RmiName_P_Req_Roulette_Gift_Play, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_Info. The guild dungeon requests run 5124 to 5133, none
			// with a checksum.
			case (RmiID)5124:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_Info, remote, hostTag);
					if (!P_Req_GuildDungeon_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_Info);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_Detail_Info.
			case (RmiID)5125:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_Detail_Info req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_Detail_Info);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_Detail_Info, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_Detail_Info, remote, hostTag);
					if (!P_Req_GuildDungeon_Detail_Info(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_Detail_Info);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_Detail_Info, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_Open.
			case (RmiID)5126:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_Open req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_Open);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_Open, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_Open, remote, hostTag);
					if (!P_Req_GuildDungeon_Open(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_Open);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_Open, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_DeckSet, its own struct apart from 5031's Req_Deck_Set.
			case (RmiID)5127:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_DeckSet req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_DeckSet);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_DeckSet, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_DeckSet, remote, hostTag);
					if (!P_Req_GuildDungeon_DeckSet(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_DeckSet);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_DeckSet, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_DeckSet_Back.
			case (RmiID)5128:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_DeckSet_Back req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_DeckSet_Back);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_DeckSet_Back, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_DeckSet_Back, remote, hostTag);
					if (!P_Req_GuildDungeon_DeckSet_Back(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_DeckSet_Back);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_DeckSet_Back, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_Start with no checksum, unlike the arena and chaos tower
			// starts.
			case (RmiID)5129:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_Start req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_Start);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_Start, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_Start, remote, hostTag);
					if (!P_Req_GuildDungeon_Start(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_Start);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_Start, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_Finish, no checksum.
			case (RmiID)5130:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_Finish, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_Finish, remote, hostTag);
					if (!P_Req_GuildDungeon_Finish(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_Finish);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_Finish, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_GiveupList.
			case (RmiID)5131:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_GiveupList req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_GiveupList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_GiveupList, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_GiveupList, remote, hostTag);
					if (!P_Req_GuildDungeon_GiveupList(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_GiveupList);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_GiveupList, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_Giveup.
			case (RmiID)5132:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_Giveup req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_Giveup);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_Giveup, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_Giveup, remote, hostTag);
					if (!P_Req_GuildDungeon_Giveup(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_Giveup);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_Giveup, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_GuildDungeon_Rank_List, separate from 5030's Req_Rank_List.
			case (RmiID)5133:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_GuildDungeon_Rank_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_GuildDungeon_Rank_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_GuildDungeon_Rank_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_GuildDungeon_Rank_List, remote, hostTag);
					if (!P_Req_GuildDungeon_Rank_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_GuildDungeon_Rank_List);
					AfterCall(__rmiID, RmiName_P_Req_GuildDungeon_Rank_List, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_Taiwan_Billing_Finish, passed to P_Req_Taiwan_Billing_Finish.
			case (RmiID)5134:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_Taiwan_Billing_Finish req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_Taiwan_Billing_Finish);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_Taiwan_Billing_Finish, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_Taiwan_Billing_Finish, remote, hostTag);
					if (!P_Req_Taiwan_Billing_Finish(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_Taiwan_Billing_Finish);
					AfterCall(__rmiID, RmiName_P_Req_Taiwan_Billing_Finish, remote, hostTag, __startMs);
					return true;
				}
			// Header and Req_BM_Product_List, the highest id this stub handles.
			case (RmiID)5135:
				{
					SRNet._CommonHeader Hd;
					SRNet.MyMarshaler.Read(__msg, out Hd);
					SRNet.Req_BM_Product_List req;
					SRNet.MyMarshaler.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_BM_Product_List);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_BM_Product_List, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_BM_Product_List, remote, hostTag);
					if (!P_Req_BM_Product_List(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_BM_Product_List);
					AfterCall(__rmiID, RmiName_P_Req_BM_Product_List, remote, hostTag, __startMs);
					return true;
				}
			// Any id outside 5001 to 5135 ends up here.
			default:
				// The id just read is unread again, so the message is left as it arrived for
				// whatever the caller tries next.
				__msg.ReadOffset = __readOffset;
				return false;
			}
		}

		// The profiling hooks run only while enableStubProfiling is on.
		private long BeforeCall(RmiID rmiID, string rmiName, HostID remote, object hostTag)
		{
			// The summary is built only when profiling is on, but the clock is read either way, so
			// every case has a start time to pass to AfterCall.
			if (enableStubProfiling)
			{
				BeforeRmiSummary summary = new BeforeRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			// Read after BeforeRmiInvocation returns, so the before-hook's own time is not part of
			// the measured span.
			return PreciseCurrentTime.GetTimeMs();
		}

		/// <summary>
		/// Closes the span BeforeCall opened, with the same id, name, sender and host tag, so one
		/// call's before and after summaries carry matching fields.
		/// </summary>
		private void AfterCall(RmiID rmiID, string rmiName, HostID remote, object hostTag, long startMs)
		{
			// With profiling off, the start time passed in is not used and no summary is made.
			if (enableStubProfiling)
			{
				AfterRmiSummary summary = new AfterRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				// Milliseconds between the two clock reads: a start of 1000 and an end of 1012
				// report 12, covering the handler and any not-implemented warning.
				summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - startMs;
				AfterRmiInvocation(summary);
			}
		}
	}
}
