#pragma warning disable 1591
namespace GameC2S
{
    /// <summary>
    /// 클라이언트에서 서버로의 RMI stub 입니다.
    /// </summary>
    public partial class Proxy : Nettention.Proud.RmiProxy
    { 
		// Friend

        /// <summary>
		/// RMI stub function for P_Req_Friend_Find
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Find req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Find(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Find req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// The receiving side uses this number to pick the handler for a friend search. The ids
			// here run one per request type from 5054 to 5073, which makes 20 request types, and
			// both overloads of a request share one id. Changing the number on one side only sends
			// the call to the wrong handler, or to none.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5054;
			// The id has to be the first thing in the message. The receiver reads it before it
			// knows how to parse the rest.
			__msg.Write(rmiId);
            // The common header always comes before the request body. The two are written back to
            // back with nothing between them, so the reader must take them in the same order and
            // under the same marshaling rules.
            SRNet.MyMarshaler.Write(__msg, Hd);
            // The body's layout is whatever MyMarshaler writes for this request type. A field
            // added there must also be read on the receiving side, because nothing in the message
            // marks where the body ends.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				// The single-host overload wraps its one target in a one-element array. That way
				// both overloads reach the network through the same base RmiSend call.
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				// A true result only means the message was handed to the network layer. It does
				// not mean the server handled the request, so any outcome has to arrive as a
				// separate reply.
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Friend_Find, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Friend_Find
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Find req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Find(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Find req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// This overload uses the same id as the single-host one. The two differ only in where
			// the target list comes from.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5054;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				// Every host in remotes receives the one message built above. The caller owns the
				// array and its contents decide who is addressed.
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Friend_Find, rmiId);
			}
		}

		// Soldier

        /// <summary>
		/// RMI stub function for P_Req_Friend_Soldier_Reg
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Soldier_Reg req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Soldier_Reg(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Soldier_Reg req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Friend soldier registration takes 5055, one above friend search. Each request needs
			// a number that no other request here uses. Two requests sharing an id could not be
			// told apart by the receiver.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5055;
			__msg.Write(rmiId);
            // The header goes first here as in every request in this class. Code that reads the
            // header without knowing the request type relies on that fixed position.
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				// A fresh array is made on every call, so no target list is shared between sends.
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				// The name constant is passed together with the id. If a request is renumbered or
				// renamed, keep the pair matched so both describe the same call.
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Friend_Soldier_Reg, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Friend_Soldier_Reg
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Soldier_Reg req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Soldier_Reg(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Soldier_Reg req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5055 as the single-host overload above.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5055;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // The body is written exactly as in the single-host overload. Both overloads must
            // produce identical bytes for the same header and body.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Friend_Soldier_Reg, rmiId);
			}
		}

		// Management

        /// <summary>
		/// RMI stub function for P_Req_Friend_Management
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Management req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Management(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Management req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Friend management takes 5056. Ids must stay unique across the whole range from 5054
			// to 5073.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5056;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // Only the header and the body follow the id here, with no checksum. The receiver must
            // not expect a third field for this id.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				// The single target is placed in slot 0 of a one-element array, and that array is
				// the only list passed on.
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Friend_Management, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Friend_Management
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Management req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Management(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Management req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5056 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5056;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				// A false return means the message was not sent. Nothing is queued for later, so a
				// caller that needs the request to go through has to send it again.
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Friend_Management, rmiId);
			}
		}

		// Stamina

        /// <summary>
		/// RMI stub function for P_Req_Friend_Stamina_Send
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Stamina_Send req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Stamina_Send(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Stamina_Send req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Stamina send takes 5057. It has its own id, separate from stamina receive at 5058,
			// so the receiver can tell a gift being sent from one being collected.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5057;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // The body type Req_Friend_Stamina_Send fixes the layout for id 5057. Pairing this id
            // with another body type would be misread on arrival.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				// The result reflects only the local send attempt, not whether the gift was
				// accepted.
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Friend_Stamina_Send, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Friend_Stamina_Send
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Stamina_Send req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Stamina_Send(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Stamina_Send req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5057 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5057;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Friend_Stamina_Send, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Friend_Stamina_Recv
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Stamina_Recv req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Stamina_Recv(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Stamina_Recv req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Stamina receive takes 5058, directly after stamina send. The two ids must not be
			// swapped, or a send would be handled as a receive.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5058;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // The body is Req_Friend_Stamina_Recv, which is distinct from the send body even
            // though the two requests sit next to each other.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Friend_Stamina_Recv, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Friend_Stamina_Recv
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Stamina_Recv req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Stamina_Recv(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Stamina_Recv req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5058 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5058;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Friend_Stamina_Recv, rmiId);
			}
		}

		// Arena

        /// <summary>
		/// RMI stub function for P_Req_Friend_Arena_Start
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Arena_Start req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Arena_Start(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Arena_Start req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Friend arena start takes 5059. Unlike the ruin battle start, it carries no checksum,
			// so only the header and body follow the id.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5059;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // Nothing is written after the body for this request. Adding a trailing field would
            // need a matching read on the receiving side.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Friend_Arena_Start, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Friend_Arena_Start
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Friend_Arena_Start req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Friend_Arena_Start(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Friend_Arena_Start req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5059 as the single-host overload, and likewise without a checksum.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5059;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Friend_Arena_Start, rmiId);
			}
		}

		// Spell

        /// <summary>
		/// RMI stub function for P_Req_Spell_List
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_List req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_List(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_List req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Spell list takes 5060, the first of five spell requests that run from 5060 to 5064.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5060;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // Even a list request sends a body of its own type after the header. Every request
            // here carries a header and a body, with no exception.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Spell_List, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Spell_List
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_List req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_List(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_List req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5060 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5060;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Spell_List, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Spell_Inprint
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_Inprint req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_Inprint(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_Inprint req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Spell inprint takes 5061. The name is used as written, and the same spelling appears
			// in the name constant passed to RmiSend below.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5061;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				// The name constant for inprint must stay paired with id 5061.
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Spell_Inprint, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Spell_Inprint
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_Inprint req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_Inprint(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_Inprint req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5061 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5061;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Spell_Inprint, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Spell_Train
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_Train req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_Train(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_Train req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Spell train takes 5062.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5062;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // The body type Req_Spell_Train fixes the layout the receiver expects under id 5062.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Spell_Train, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Spell_Train
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_Train req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_Train(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_Train req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5062 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5062;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Spell_Train, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Spell_Evolution
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_Evolution req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_Evolution(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_Evolution req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Spell evolution takes 5063.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5063;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Spell_Evolution, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Spell_Evolution
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_Evolution req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_Evolution(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_Evolution req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5063 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5063;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Spell_Evolution, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Spell_Enhance
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_Enhance req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_Enhance(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_Enhance req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Spell enhance takes 5064, the last of the spell ids. The exploration requests follow
			// from 5065.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5064;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Spell_Enhance, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Spell_Enhance
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Spell_Enhance req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Spell_Enhance(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Spell_Enhance req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5064 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5064;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Spell_Enhance, rmiId);
			}
		}

		// Explore

        /// <summary>
		/// RMI stub function for P_Req_Explore_Farm_Invite
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Explore_Farm_Invite req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Explore_Farm_Invite(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Invite req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Explore farm invite takes 5065, the first of three exploration ids running from 5065
			// to 5067.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5065;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // The invite body follows the header directly. No checksum is sent, unlike the ruin
            // battle requests.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				// Sending the invite to one host goes through the same array path as sending it to
				// many.
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Explore_Farm_Invite, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Explore_Farm_Invite
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Explore_Farm_Invite req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Explore_Farm_Invite(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Invite req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5065 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5065;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				// When several hosts are listed, all of them receive the same message, and the
				// single bool reports on the send as a whole.
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Explore_Farm_Invite, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Explore_Invite_List
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Explore_Invite_List req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Explore_Invite_List(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Explore_Invite_List req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Explore invite list takes 5066.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5066;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Explore_Invite_List, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Explore_Invite_List
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Explore_Invite_List req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Explore_Invite_List(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Explore_Invite_List req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5066 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5066;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Explore_Invite_List, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Explore_Farm_Lookup
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Explore_Farm_Lookup req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Explore_Farm_Lookup(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Lookup req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Explore farm lookup takes 5067, the last exploration id.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5067;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Explore_Farm_Lookup, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Explore_Farm_Lookup
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Explore_Farm_Lookup req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Explore_Farm_Lookup(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Lookup req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5067 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5067;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Explore_Farm_Lookup, rmiId);
			}
		}

		// Ruin

        /// <summary>
		/// RMI stub function for P_Req_Ruin_My_Info
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Ruin_My_Info req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Ruin_My_Info(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Ruin_My_Info req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Ruin my info takes 5068. It is the first of four ruin ids running from 5068 to 5071,
			// and it carries no checksum.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5068;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // For this ruin request the body is the last field. Only the attack start and finish
            // requests add a checksum after it.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Ruin_My_Info, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Ruin_My_Info
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Ruin_My_Info req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Ruin_My_Info(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Ruin_My_Info req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5068 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5068;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Ruin_My_Info, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Ruin_Attack_Start
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Ruin_Attack_Start req : 내용
        /// <br></br>[IN] SRNet._CheckSum Checksum : 체크섬
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Ruin_Attack_Start(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Attack_Start req, SRNet._CheckSum Checksum)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Ruin attack start takes 5069. Its message has one more field than most requests
			// here, because a checksum follows the body.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5069;
			__msg.Write(rmiId);
            // The header, body and checksum are written by three separate calls. Their order here
            // is the order in which the receiver reads them.
            SRNet.MyMarshaler.Write(__msg, Hd);
            // The body is written before the checksum. Any value the checksum is meant to cover
            // has to be set on req and Checksum before this method is called, because the message
            // is sent from here without further changes.
            SRNet.MyMarshaler.Write(__msg, req);
            // The checksum is written after the body, so this message carries the id, then the
            // header, the body and the checksum, in that order. The receiving side reads these
            // three fields one after another after the id. Dropping the checksum or moving it
            // ahead of the body shifts every later read.
            SRNet.MyMarshaler.Write(__msg, Checksum);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				// The checksum does not change how the message is sent. It travels through the
				// same RmiSend path as every other request.
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Ruin_Attack_Start, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Ruin_Attack_Start
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Ruin_Attack_Start req : 내용
        /// <br></br>[IN] SRNet._CheckSum Checksum : 체크섬
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Ruin_Attack_Start(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Attack_Start req, SRNet._CheckSum Checksum)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5069 as the single-host overload, with the same trailing checksum.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5069;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);
            // This is the same four-part layout as the single-host overload under id 5069. Both
            // overloads must write exactly the same fields in the same order, or messages sent
            // through one of them will be read wrongly.
            SRNet.MyMarshaler.Write(__msg, Checksum);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Ruin_Attack_Start, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Ruin_Attack_Finish
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Ruin_Attack_Finish req : 내용
        /// <br></br>[IN] SRNet._CheckSum Checksum : 체크섬
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Ruin_Attack_Finish(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Attack_Finish req, SRNet._CheckSum Checksum)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Ruin attack finish takes 5070. Like attack start, it appends a checksum after the
			// body.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5070;
			__msg.Write(rmiId);
            // The header keeps its first position even when a checksum follows, so code that reads
            // the header alone needs no change for these two requests.
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);
            // Ruin attack finish also ends with a checksum. Only ruin attack start and finish
            // append one, so ids 5069 and 5070 expect one more field after the body than every
            // other request here.
            SRNet.MyMarshaler.Write(__msg, Checksum);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Ruin_Attack_Finish, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Ruin_Attack_Finish
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Ruin_Attack_Finish req : 내용
        /// <br></br>[IN] SRNet._CheckSum Checksum : 체크섬
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Ruin_Attack_Finish(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Attack_Finish req, SRNet._CheckSum Checksum)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5070;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);
            // The checksum comes last, as in the single-host overload for id 5070. Keep the two
            // overloads in step whenever the checksum type or its position changes.
            SRNet.MyMarshaler.Write(__msg, Checksum);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Ruin_Attack_Finish, rmiId);
			}
		}

        /// <summary>
		/// RMI stub function for P_Req_Ruin_Reward
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Ruin_Reward req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Ruin_Reward(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Reward req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Ruin reward takes 5071. It carries no checksum, even though it comes right after the
			// two checksummed ruin requests.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5071;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // The body is the last field for this id. The receiver must not try to read a checksum
            // here.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Ruin_Reward, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Ruin_Reward
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Ruin_Reward req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Ruin_Reward(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Reward req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5071 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5071;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Ruin_Reward, rmiId);
			}
		}

		// Guild

        /// <summary>
		/// RMI stub function for P_Req_Guild_Create
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Guild_Create req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Guild_Create(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Guild_Create req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Guild create takes 5072.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5072;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            // The guild create body follows the header directly, with nothing after it.
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Guild_Create, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Guild_Create
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Guild_Create req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Guild_Create(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Guild_Create req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5072 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5072;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Guild_Create, rmiId);
			}
		}

		// List

        /// <summary>
		/// RMI stub function for P_Req_Guild_List
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID remote : 원격 호스트
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Guild_List req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Guild_List(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Guild_List req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Guild list takes 5073, the highest id in this class. A new request needs a number
			// that no request here already uses.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5073;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
				__remotes[0]=remote;
				// The name constant for guild list must stay matched with id 5073.
				return base.RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_Guild_List, rmiId);
			}
		}
        /// <summary>
		/// RMI stub function for P_Req_Guild_List
        /// <br></br>
        /// <br></br>[IN] Nettention.Proud.HostID[] remotes : 원격 호스트 배열
        /// <br></br>[IN] Nettention.Proud.RmiContext rmiContext : RMI 전송 옵션
        /// <br></br>[IN] SRNet._CommonHeader Hd : 헤더
        /// <br></br>[IN] SRNet.Req_Guild_List req : 내용
        /// <br></br>
        /// <br></br>return bool : 메시지를 보냈다면 true, 아니면(연결이 안되어있다거나하면) false가 리턴됩니다.
        /// </summary>
		public bool P_Req_Guild_List(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext
			, SRNet._CommonHeader Hd, SRNet.Req_Guild_List req)
		{
			// 파라메터 코드 생성기를 통해 params를 marshal합니다.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// packetMode: 필요시 Proud.Message.SimplePacketMode 값을 true로 설정하시면 패킷의 네트워크 전송량이 26byte 감소하지만, CPU 부하가 커지니 주의
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// Same id 5073 as the single-host overload.
			Nettention.Proud.RmiID rmiId = (Nettention.Proud.RmiID)5073;
			__msg.Write(rmiId);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, req);

			{
				// The return value covers only the local send. A guild list result has to come
				// back as its own message.
				return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Guild_List, rmiId);
			}
		}
	}
}
#pragma warning restore 1591
