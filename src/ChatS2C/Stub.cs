/*
 * Turns incoming network messages into calls on handler delegates that the owning code assigns.
 * ProcessReceivedMessage reads an RMI ID and picks one of seven cases, 8001 to 8007. Each case
 * reads a common header and then a body with SRNet.MyMarshaler_CS. It then optionally logs the
 * arguments and runs a before-hook, calls the matching delegate, warns when that delegate returns
 * false, and optionally runs an after-hook with the elapsed milliseconds. An unknown ID rewinds
 * the read offset and returns false. Every handler field starts as a delegate returning false, so
 * the real handlers must be assigned before messages arrive.
 */
using Nettention.Proud;
using System.Reflection;

#pragma warning disable 1591 // "Missing XML comment"
#pragma warning disable 1573 // "<param> tag is missing in the comment for the parameter"

/// <summary>
/// 이 파일은 SRNet.cs 입니다.
/// 주의: 이 파일을 수정하지 마십시오. 모든 변경은 자동으로 덮어씌워 질 수 있습니다.
/// 이 파일은 ProudNetSrc\ProudNet\Tools\IDLCompiler\Utility.Generator.CS.cs 에 의해 자동으로 생성되었습니다.
/// </summary>
namespace ChatS2C
{
	/// <summary>
	/// Each public delegate field is a replaceable handler slot. The base class's
	/// ProcessReceivedMessage override below is the only place in this class that invokes those
	/// slots.
	/// </summary>
	public class Stub : RmiStub
	{
		/// <summary>
		/// Both hooks start as empty delegates, so they can be invoked without a null check. They
		/// run only when enableStubProfiling is set. Assigning null to either would make a profiled
		/// call throw.
		/// </summary>
		public AfterRmiInvocationDelegate AfterRmiInvocation = delegate(AfterRmiSummary summary){};
		public BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(BeforeRmiSummary summary){};
		/// <summary>
		/// The handler receives the sender's host ID, a per-message context, the decoded header and
		/// the decoded body. Returning true means the handler dealt with the call.
		/// </summary>
		public delegate bool P_Rpy_CS_LoginDelegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Rpy_CS_Login rpy );
		/// <summary>
		/// The default body returns false, so an unassigned handler makes the stub log a
		/// not-implemented warning. The message still counts as consumed, because the case returns
		/// true anyway.
		/// </summary>
		public P_Rpy_CS_LoginDelegate P_Rpy_CS_Login = delegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Rpy_CS_Login rpy ) 
			{ return false; };
		/// <summary>
		/// This one name string is used four ways in case 8001: for the post-read check, for the
		/// call log, for both profiling summaries and for the not-implemented warning.
		/// </summary>
		private const string RmiName_P_Rpy_CS_Login = "P_Rpy_CS_Login";
		public delegate bool P_Ntf_CS_NoticeDelegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Ntf_CS_Notice rpy );
		public P_Ntf_CS_NoticeDelegate P_Ntf_CS_Notice = delegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Ntf_CS_Notice rpy ) 
			{ return false; };
		private const string RmiName_P_Ntf_CS_Notice = "P_Ntf_CS_Notice";
		public delegate bool P_Ntf_CS_ChatDelegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Ntf_CS_Chat rpy );
		public P_Ntf_CS_ChatDelegate P_Ntf_CS_Chat = delegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Ntf_CS_Chat rpy ) 
			{ return false; };
		private const string RmiName_P_Ntf_CS_Chat = "P_Ntf_CS_Chat";
		public delegate bool P_Rpy_CS_Change_ChannelDelegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Rpy_CS_Change_Channel rpy );
		public P_Rpy_CS_Change_ChannelDelegate P_Rpy_CS_Change_Channel = delegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Rpy_CS_Change_Channel rpy ) 
			{ return false; };
		private const string RmiName_P_Rpy_CS_Change_Channel = "P_Rpy_CS_Change_Channel";
		public delegate bool P_Ntf_CS_PlayerGetDelegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Ntf_CS_PlayerGet rpy );
		public P_Ntf_CS_PlayerGetDelegate P_Ntf_CS_PlayerGet = delegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Ntf_CS_PlayerGet rpy ) 
			{ return false; };
		private const string RmiName_P_Ntf_CS_PlayerGet = "P_Ntf_CS_PlayerGet";
		public delegate bool P_Rpy_CS_Change_LanguageDelegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Rpy_CS_Change_Language rpy );
		public P_Rpy_CS_Change_LanguageDelegate P_Rpy_CS_Change_Language = delegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Rpy_CS_Change_Language rpy ) 
			{ return false; };
		private const string RmiName_P_Rpy_CS_Change_Language = "P_Rpy_CS_Change_Language";
		/// <summary>
		/// This signature has the same shape as the others, but its body parameter is named ntf
		/// instead of rpy. That name carries through into case 8007.
		/// </summary>
		public delegate bool P_Ntf_CS_Save_Guild_ChatDelegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Ntf_CS_Save_Guild_Chat ntf );
		public P_Ntf_CS_Save_Guild_ChatDelegate P_Ntf_CS_Save_Guild_Chat = delegate(HostID remote,RmiContext rmiContext , SRNet._CommonCSHeader Hd,SRNet.Ntf_CS_Save_Guild_Chat ntf ) 
			{ return false; };
		private const string RmiName_P_Ntf_CS_Save_Guild_Chat = "P_Ntf_CS_Save_Guild_Chat";
	
		private const string RmiName_First = "P_Rpy_CS_Login";

		/// <summary>
		/// Returns true whenever the ID matches a case, whatever the handler returned. Returns
		/// false when the ID cannot be read or matches no case, so the caller can offer the message
		/// elsewhere.
		/// </summary>
		public override bool ProcessReceivedMessage( ReceivedMessage pa, object hostTag )
		{
			HostID remote = pa.RemoteHostID;
			// A missing sender ID only produces a warning. Decoding and dispatch still go ahead
			// with HostID_None as the remote.
			if( remote == HostID.HostID_None )
				ShowUnknownHostIDWarning(remote);

			Message message = pa.ReadOnlyMessage;
			
			// The offset is saved before the ID is read, so that the default case can restore the
			// message to where it started.
			int __messageReadOffset = message.ReadOffset;
			RmiID rmiID = RmiID.RmiID_None;
			// If even the ID cannot be read, the method returns false before any case runs, and
			// the offset is not restored here.
			if( !message.Read(out rmiID) )
				return false;

			// Each case follows the same fixed order: build the context, read the header, read the
			// body, post-check, log, before-hook, handler, warning, after-hook. For example, a
			// message whose ID reads as 8003 reads a _CommonCSHeader, then an Ntf_CS_Chat, and is
			// passed to P_Ntf_CS_Chat.
			switch(rmiID)
			{
			case (RmiID)8001:
				{
					// A fresh context is built for every message from the packet's own fields. The
					// handler therefore sees the relay, encryption and compression state of this
					// specific message.
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
				
					SRNet._CommonCSHeader Hd;
										// The header must be read before the body, because the
										// reads consume the message in sequence. Swapping the two
										// lines would decode the wrong bytes into each value.
										SRNet.MyMarshaler_CS.Read(message, out Hd);			
					SRNet.Rpy_CS_Login rpy;
										SRNet.MyMarshaler_CS.Read(message, out rpy);			

					// Called once both values are read and before any logging, hook or handler
					// runs, with the method name so the core can tie its check to this call.
					core.PostCheckReadMessage(message, RmiName_P_Rpy_CS_Login);
															
					if (enableNotifyCallFromStub)
					{
						// Each argument's ToString is followed by a comma, so the text always ends
						// in a trailing comma. For example, a header printing "H" and a body
						// printing "R" give "H,R,".
						string __rmiArgsText = string.Empty;
						__rmiArgsText += Hd.ToString()+",";
						__rmiArgsText += rpy.ToString()+",";
						
						NotifyCallFromStub((RmiID)( 8001 ), RmiName_P_Rpy_CS_Login,__rmiArgsText);
					}

											

					// The before-hook fires ahead of the timer start, so time spent inside the
					// hook is excluded from elapsedTime.
					if (enableStubProfiling)
					{
						BeforeRmiSummary rmiSummary = new BeforeRmiSummary();
						rmiSummary.rmiID = (RmiID)(8001);
						rmiSummary.rmiName = RmiName_P_Rpy_CS_Login;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						
						BeforeRmiInvocation(rmiSummary);
					}
					
					// The timer starts just before the handler. The measured span therefore covers
					// the handler and any not-implemented warning.
					long __nativeStartTimeMs = PreciseCurrentTime.GetTimeMs();
					bool ret = P_Rpy_CS_Login(remote,rmiContext, Hd,rpy );
					
					// A false result only logs a warning naming the method. It neither stops the
					// after-hook nor changes this case's return value.
					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_CS_Login);						
					}

					if (enableStubProfiling)
					{
						AfterRmiSummary rmiSummary = new AfterRmiSummary();
						rmiSummary.rmiID = (RmiID)(8001);
						rmiSummary.rmiName = RmiName_P_Rpy_CS_Login;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						// The elapsed time is a plain difference of two millisecond readings. For
						// example, a start of 1000 and an end of 1004 give 4.
						rmiSummary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__nativeStartTimeMs;
						
						AfterRmiInvocation(rmiSummary);
					}
					// Returns true even when the handler returned false, which tells the caller
					// the message was recognised and consumed.
					return true;
				}

			// Same steps as case 8001, decoding an Ntf_CS_Notice body and calling P_Ntf_CS_Notice.
			case (RmiID)8002:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
				
					SRNet._CommonCSHeader Hd;
										SRNet.MyMarshaler_CS.Read(message, out Hd);			
					SRNet.Ntf_CS_Notice rpy;
										SRNet.MyMarshaler_CS.Read(message, out rpy);			

					core.PostCheckReadMessage(message, RmiName_P_Ntf_CS_Notice);
															
					if (enableNotifyCallFromStub)
					{
						string __rmiArgsText = string.Empty;
						__rmiArgsText += Hd.ToString()+",";
						__rmiArgsText += rpy.ToString()+",";
						
						NotifyCallFromStub((RmiID)( 8002 ), RmiName_P_Ntf_CS_Notice,__rmiArgsText);
					}

											

					if (enableStubProfiling)
					{
						BeforeRmiSummary rmiSummary = new BeforeRmiSummary();
						rmiSummary.rmiID = (RmiID)(8002);
						rmiSummary.rmiName = RmiName_P_Ntf_CS_Notice;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						
						BeforeRmiInvocation(rmiSummary);
					}
					
					long __nativeStartTimeMs = PreciseCurrentTime.GetTimeMs();
					// The body is passed under the name rpy, although its type is a notice.
					bool ret = P_Ntf_CS_Notice(remote,rmiContext, Hd,rpy );
					
					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_Notice);						
					}

					if (enableStubProfiling)
					{
						AfterRmiSummary rmiSummary = new AfterRmiSummary();
						rmiSummary.rmiID = (RmiID)(8002);
						rmiSummary.rmiName = RmiName_P_Ntf_CS_Notice;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						rmiSummary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__nativeStartTimeMs;
						
						AfterRmiInvocation(rmiSummary);
					}
					return true;
				}

			// Same steps, decoding an Ntf_CS_Chat body for P_Ntf_CS_Chat.
			case (RmiID)8003:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
				
					SRNet._CommonCSHeader Hd;
										SRNet.MyMarshaler_CS.Read(message, out Hd);			
					SRNet.Ntf_CS_Chat rpy;
										SRNet.MyMarshaler_CS.Read(message, out rpy);			

					core.PostCheckReadMessage(message, RmiName_P_Ntf_CS_Chat);
															
					if (enableNotifyCallFromStub)
					{
						string __rmiArgsText = string.Empty;
						__rmiArgsText += Hd.ToString()+",";
						__rmiArgsText += rpy.ToString()+",";
						
						NotifyCallFromStub((RmiID)( 8003 ), RmiName_P_Ntf_CS_Chat,__rmiArgsText);
					}

											

					if (enableStubProfiling)
					{
						BeforeRmiSummary rmiSummary = new BeforeRmiSummary();
						rmiSummary.rmiID = (RmiID)(8003);
						rmiSummary.rmiName = RmiName_P_Ntf_CS_Chat;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						
						BeforeRmiInvocation(rmiSummary);
					}
					
					long __nativeStartTimeMs = PreciseCurrentTime.GetTimeMs();
					// This is the dispatch point for chat messages. Replacing P_Ntf_CS_Chat
					// changes what happens from here on.
					bool ret = P_Ntf_CS_Chat(remote,rmiContext, Hd,rpy );
					
					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_Chat);						
					}

					if (enableStubProfiling)
					{
						AfterRmiSummary rmiSummary = new AfterRmiSummary();
						rmiSummary.rmiID = (RmiID)(8003);
						rmiSummary.rmiName = RmiName_P_Ntf_CS_Chat;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						rmiSummary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__nativeStartTimeMs;
						
						AfterRmiInvocation(rmiSummary);
					}
					return true;
				}

			// Same steps, decoding an Rpy_CS_Change_Channel body for P_Rpy_CS_Change_Channel.
			case (RmiID)8004:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
				
					SRNet._CommonCSHeader Hd;
										SRNet.MyMarshaler_CS.Read(message, out Hd);			
					SRNet.Rpy_CS_Change_Channel rpy;
										SRNet.MyMarshaler_CS.Read(message, out rpy);			

					core.PostCheckReadMessage(message, RmiName_P_Rpy_CS_Change_Channel);
															
					if (enableNotifyCallFromStub)
					{
						string __rmiArgsText = string.Empty;
						__rmiArgsText += Hd.ToString()+",";
						__rmiArgsText += rpy.ToString()+",";
						
						NotifyCallFromStub((RmiID)( 8004 ), RmiName_P_Rpy_CS_Change_Channel,__rmiArgsText);
					}

											

					if (enableStubProfiling)
					{
						BeforeRmiSummary rmiSummary = new BeforeRmiSummary();
						rmiSummary.rmiID = (RmiID)(8004);
						rmiSummary.rmiName = RmiName_P_Rpy_CS_Change_Channel;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						
						BeforeRmiInvocation(rmiSummary);
					}
					
					long __nativeStartTimeMs = PreciseCurrentTime.GetTimeMs();
					// A channel-change reply reaches its handler here, after the header and body
					// have both been read.
					bool ret = P_Rpy_CS_Change_Channel(remote,rmiContext, Hd,rpy );
					
					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_CS_Change_Channel);						
					}

					if (enableStubProfiling)
					{
						AfterRmiSummary rmiSummary = new AfterRmiSummary();
						rmiSummary.rmiID = (RmiID)(8004);
						rmiSummary.rmiName = RmiName_P_Rpy_CS_Change_Channel;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						rmiSummary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__nativeStartTimeMs;
						
						AfterRmiInvocation(rmiSummary);
					}
					return true;
				}

			// Same steps, decoding an Ntf_CS_PlayerGet body for P_Ntf_CS_PlayerGet.
			case (RmiID)8005:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
				
					SRNet._CommonCSHeader Hd;
										SRNet.MyMarshaler_CS.Read(message, out Hd);			
					SRNet.Ntf_CS_PlayerGet rpy;
										SRNet.MyMarshaler_CS.Read(message, out rpy);			

					core.PostCheckReadMessage(message, RmiName_P_Ntf_CS_PlayerGet);
															
					if (enableNotifyCallFromStub)
					{
						string __rmiArgsText = string.Empty;
						__rmiArgsText += Hd.ToString()+",";
						__rmiArgsText += rpy.ToString()+",";
						
						NotifyCallFromStub((RmiID)( 8005 ), RmiName_P_Ntf_CS_PlayerGet,__rmiArgsText);
					}

											

					if (enableStubProfiling)
					{
						BeforeRmiSummary rmiSummary = new BeforeRmiSummary();
						rmiSummary.rmiID = (RmiID)(8005);
						rmiSummary.rmiName = RmiName_P_Ntf_CS_PlayerGet;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						
						BeforeRmiInvocation(rmiSummary);
					}
					
					long __nativeStartTimeMs = PreciseCurrentTime.GetTimeMs();
					// The handler's boolean decides only whether the not-implemented warning
					// appears.
					bool ret = P_Ntf_CS_PlayerGet(remote,rmiContext, Hd,rpy );
					
					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_PlayerGet);						
					}

					if (enableStubProfiling)
					{
						AfterRmiSummary rmiSummary = new AfterRmiSummary();
						rmiSummary.rmiID = (RmiID)(8005);
						rmiSummary.rmiName = RmiName_P_Ntf_CS_PlayerGet;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						rmiSummary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__nativeStartTimeMs;
						
						AfterRmiInvocation(rmiSummary);
					}
					return true;
				}

			// Same steps, decoding an Rpy_CS_Change_Language body for P_Rpy_CS_Change_Language.
			case (RmiID)8006:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
				
					SRNet._CommonCSHeader Hd;
										SRNet.MyMarshaler_CS.Read(message, out Hd);			
					SRNet.Rpy_CS_Change_Language rpy;
										SRNet.MyMarshaler_CS.Read(message, out rpy);			

					core.PostCheckReadMessage(message, RmiName_P_Rpy_CS_Change_Language);
															
					if (enableNotifyCallFromStub)
					{
						string __rmiArgsText = string.Empty;
						__rmiArgsText += Hd.ToString()+",";
						__rmiArgsText += rpy.ToString()+",";
						
						NotifyCallFromStub((RmiID)( 8006 ), RmiName_P_Rpy_CS_Change_Language,__rmiArgsText);
					}

											

					if (enableStubProfiling)
					{
						BeforeRmiSummary rmiSummary = new BeforeRmiSummary();
						rmiSummary.rmiID = (RmiID)(8006);
						rmiSummary.rmiName = RmiName_P_Rpy_CS_Change_Language;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						
						BeforeRmiInvocation(rmiSummary);
					}
					
					long __nativeStartTimeMs = PreciseCurrentTime.GetTimeMs();
					// The language-change reply is dispatched here, using the context built at the
					// top of this case.
					bool ret = P_Rpy_CS_Change_Language(remote,rmiContext, Hd,rpy );
					
					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_CS_Change_Language);						
					}

					if (enableStubProfiling)
					{
						AfterRmiSummary rmiSummary = new AfterRmiSummary();
						rmiSummary.rmiID = (RmiID)(8006);
						rmiSummary.rmiName = RmiName_P_Rpy_CS_Change_Language;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						rmiSummary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__nativeStartTimeMs;
						
						AfterRmiInvocation(rmiSummary);
					}
					return true;
				}

			// Same steps, decoding an Ntf_CS_Save_Guild_Chat body for P_Ntf_CS_Save_Guild_Chat.
			case (RmiID)8007:
				{
					RmiContext rmiContext = new RmiContext();
					rmiContext.sentFrom = pa.RemoteHostID;
					rmiContext.relayed = pa.IsRelayed;
					rmiContext.hostTag = hostTag;
					rmiContext.encryptMode = pa.EncryptMode;
					rmiContext.compressMode = pa.CompressMode;
				
					SRNet._CommonCSHeader Hd;
										SRNet.MyMarshaler_CS.Read(message, out Hd);			
					SRNet.Ntf_CS_Save_Guild_Chat ntf;
										SRNet.MyMarshaler_CS.Read(message, out ntf);			

					core.PostCheckReadMessage(message, RmiName_P_Ntf_CS_Save_Guild_Chat);
															
					if (enableNotifyCallFromStub)
					{
						string __rmiArgsText = string.Empty;
						__rmiArgsText += Hd.ToString()+",";
						// The body variable here is ntf, so its text goes into the log instead of
						// an rpy value.
						__rmiArgsText += ntf.ToString()+",";
						
						NotifyCallFromStub((RmiID)( 8007 ), RmiName_P_Ntf_CS_Save_Guild_Chat,__rmiArgsText);
					}

											

					if (enableStubProfiling)
					{
						BeforeRmiSummary rmiSummary = new BeforeRmiSummary();
						rmiSummary.rmiID = (RmiID)(8007);
						rmiSummary.rmiName = RmiName_P_Ntf_CS_Save_Guild_Chat;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						
						BeforeRmiInvocation(rmiSummary);
					}
					
					long __nativeStartTimeMs = PreciseCurrentTime.GetTimeMs();
					// This is the last dispatch in the switch. Any new message ID needs its own
					// case like this one, or it falls into the default case.
					bool ret = P_Ntf_CS_Save_Guild_Chat(remote,rmiContext, Hd,ntf );
					
					if (!ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_Save_Guild_Chat);						
					}

					if (enableStubProfiling)
					{
						AfterRmiSummary rmiSummary = new AfterRmiSummary();
						rmiSummary.rmiID = (RmiID)(8007);
						rmiSummary.rmiName = RmiName_P_Ntf_CS_Save_Guild_Chat;
						rmiSummary.hostID = remote;
						rmiSummary.hostTag = hostTag;
						rmiSummary.elapsedTime = PreciseCurrentTime.GetTimeMs()-__nativeStartTimeMs;
						
						AfterRmiInvocation(rmiSummary);
					}
					return true;
				}

			default:

				// Restoring the offset undoes the ID read. Another stub given the same message can
				// then read the ID from the start.
				message.ReadOffset = __messageReadOffset;
				
				// False here means the ID is not one of 8001 to 8007. No handler, hook or log runs
				// for it.
				return false;
			}
		}

		/// <summary>
		/// The ID list comes from Common rather than from the cases above, so adding or removing a
		/// case here does not change what this property returns.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
	}
} // end of namespace
#pragma warning restore 1573 // "<param> tag is missing in the comment for the parameter"
#pragma warning restore 1591 // "Missing XML comment"
