/*
 * Builds and sends client-to-server remote calls over the Nettention.Proud RMI layer, with one
 * overload pair per call and RmiIDs running from 5074 to 5094 without gaps. Each method takes the
 * same path: it creates a fresh Message and copies the core's simple-packet setting into it. It
 * writes the RmiID first, then the _CommonHeader and the request body through SRNet.MyMarshaler,
 * and hands the message to the base RmiSend together with the same ID and a name constant. The two
 * overloads of a pair differ only in addressing: one wraps a single HostID in a one-element array,
 * the other passes the caller's array straight through. No state is shared between calls except
 * the core reference read for the packet mode.
 */
using Nettention.Proud;
using SRNet;
namespace GameC2S
{
    public partial class Proxy : Nettention.Proud.RmiProxy
    {
        /// <summary>
        /// Single-target overload for ID 5074. The receiver has to read the ID, then a
        /// _CommonHeader, then a Req_Guild_Search, in exactly this order, so swapping the two
        /// marshaler writes below would make the bytes unreadable on the other side.
        /// </summary>
        public bool P_Req_Guild_Search(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Search req)
        {
            Message __msg = new Message();
            // The mode is read from core on every call rather than cached, so a change to the
            // core's setting takes effect on the next message built by any method here.
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // The ID goes into the message body and is also passed as the last RmiSend argument;
            // both must carry the same value, 5074 here, or the message would be dispatched under
            // one ID and sent under another.
            RmiID __met=(RmiID)(5074);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            // RmiSend only accepts an array of targets, so the single remote becomes a one-element
            // array: __sendTo.Length is 1 and __sendTo[0] is the caller's HostID.
            HostID[] __sendTo=new HostID[1];
            // The result is whatever RmiSend reports; this method performs no check of its own and
            // returns that value unchanged.
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Guild_Search ,(RmiID)(5074) );
        }
        /// <summary>
        /// Multicast form of the 5074 call. The message is built once and the caller's remotes
        /// array reaches RmiSend unchanged, so three HostIDs, for example, are all sent the same
        /// header and request bytes.
        /// </summary>
        public bool P_Req_Guild_Search(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Search req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // This uses the same ID as the single-target overload, so the payload carries nothing
            // that tells a receiver which overload sent it.
            RmiID __met=(RmiID)(5074);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Guild_Search ,(RmiID)(5074) );
        }
        /// <summary>
        /// ID 5075, one above the search call. The payload layout is the same: the common header
        /// followed by a Req_Guild_Quit.
        /// </summary>
        public bool P_Req_Guild_Quit(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Quit req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // The written ID and the ID passed to RmiSend must both stay 5075. Editing only one of
            // them would make the two disagree.
            RmiID __met=(RmiID)(5075);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Guild_Quit ,(RmiID)(5075) );
        }
        /// <summary>
        /// Multicast twin of the 5075 call, with identical serialization; only the list of targets
        /// differs.
        /// </summary>
        public bool P_Req_Guild_Quit(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Quit req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5075);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Guild_Quit ,(RmiID)(5075) );
        }
        /// <summary>
        /// ID 5076 carries a _CommonHeader and a Req_Guild_My_Guild_Info, written in that order
        /// after the ID.
        /// </summary>
        public bool P_Req_Guild_My_Guild_Info(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Guild_My_Guild_Info req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5076);__msg.Write(__met);
			// In every pair that carries a payload, the header precedes the request, which keeps a
			// single fixed layout of ID, header, body across the class.
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Guild_My_Guild_Info ,(RmiID)(5076) );
        }
        /// <summary>
        /// Sends the same 5076 message to each HostID in remotes; the single-target form above
        /// reduces to this shape with a one-element array.
        /// </summary>
        public bool P_Req_Guild_My_Guild_Info(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Guild_My_Guild_Info req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5076);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Guild_My_Guild_Info ,(RmiID)(5076) );
        }
        /// <summary>
        /// ID 5077 with a Req_Guild_Manage body. The marshaler overload used for the body is picked
        /// at compile time from the parameter's declared type.
        /// </summary>
        public bool P_Req_Guild_Manage(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Manage req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5077);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Guild_Manage ,(RmiID)(5077) );
        }
        /// <summary>
        /// Multicast form of 5077; the Message is created inside the method, so concurrent calls
        /// never share a buffer.
        /// </summary>
        public bool P_Req_Guild_Manage(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Manage req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5077);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Guild_Manage ,(RmiID)(5077) );
        }
        /// <summary>
        /// ID 5078 with a Req_Guild_Join body after the header.
        /// </summary>
        public bool P_Req_Guild_Join(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Join req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // The ID is cast from a literal at both points of use, so renumbering this call means
            // changing 5078 in two places here and in the matching overload below.
            RmiID __met=(RmiID)(5078);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Guild_Join ,(RmiID)(5078) );
        }
        /// <summary>
        /// Multicast twin of 5078; the remotes array is not copied before RmiSend.
        /// </summary>
        public bool P_Req_Guild_Join(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Join req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5078);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Guild_Join ,(RmiID)(5078) );
        }
        /// <summary>
        /// ID 5079 with a Req_Guild_Donate body.
        /// </summary>
        public bool P_Req_Guild_Donate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Donate req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5079);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Guild_Donate ,(RmiID)(5079) );
        }
        /// <summary>
        /// Multicast form of 5079, serialized exactly like the single-target version.
        /// </summary>
        public bool P_Req_Guild_Donate(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Donate req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5079);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Guild_Donate ,(RmiID)(5079) );
        }
        /// <summary>
        /// ID 5080 with a Req_Guild_Levelup body.
        /// </summary>
        public bool P_Req_Guild_Levelup(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Levelup req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5080);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Guild_Levelup ,(RmiID)(5080) );
        }
        /// <summary>
        /// Multicast form of 5080.
        /// </summary>
        public bool P_Req_Guild_Levelup(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Levelup req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5080);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Guild_Levelup ,(RmiID)(5080) );
        }
        /// <summary>
        /// ID 5081 with a Req_Guild_Log body.
        /// </summary>
        public bool P_Req_Guild_Log(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Log req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5081);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Guild_Log ,(RmiID)(5081) );
        }
        /// <summary>
        /// Multicast form of 5081; the header and body are written once, whatever the number of
        /// remotes.
        /// </summary>
        public bool P_Req_Guild_Log(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Log req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5081);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Guild_Log ,(RmiID)(5081) );
        }
        /// <summary>
        /// ID 5082 with a Req_Guild_Activity_List body, the last of the consecutive guild-named
        /// calls that began at 5074.
        /// </summary>
        public bool P_Req_Guild_Activity_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Activity_List req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5082);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Guild_Activity_List ,(RmiID)(5082) );
        }
        /// <summary>
        /// Multicast form of 5082.
        /// </summary>
        public bool P_Req_Guild_Activity_List(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Guild_Activity_List req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5082);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Guild_Activity_List ,(RmiID)(5082) );
        }
        /// <summary>
        /// ID 5083 with a Req_Member_Check body. Its layout matches the guild calls, so the
        /// receiver can use one header reader for all of them.
        /// </summary>
        public bool P_Req_Member_Check(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Member_Check req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5083);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Member_Check ,(RmiID)(5083) );
        }
        /// <summary>
        /// Multicast form of 5083.
        /// </summary>
        public bool P_Req_Member_Check(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Member_Check req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5083);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Member_Check ,(RmiID)(5083) );
        }
        /// <summary>
        /// ID 5084 with a Req_User_Create body after the common header.
        /// </summary>
        public bool P_Req_User_Create(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_User_Create req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5084);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_User_Create ,(RmiID)(5084) );
        }
        /// <summary>
        /// Multicast form of 5084.
        /// </summary>
        public bool P_Req_User_Create(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_User_Create req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5084);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_User_Create ,(RmiID)(5084) );
        }
        /// <summary>
        /// ID 5085 with a Req_Billing_Check body.
        /// </summary>
        public bool P_Req_Billing_Check(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Billing_Check req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5085);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Billing_Check ,(RmiID)(5085) );
        }
        /// <summary>
        /// Multicast form of 5085.
        /// </summary>
        public bool P_Req_Billing_Check(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Billing_Check req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5085);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Billing_Check ,(RmiID)(5085) );
        }
        /// <summary>
        /// ID 5086 with a Req_Verify_Receipt body. Like every call here, it only queues the
        /// outgoing message through RmiSend and returns its bool; nothing in this method waits for
        /// a reply.
        /// </summary>
        public bool P_Req_Verify_Receipt(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Verify_Receipt req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5086);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Verify_Receipt ,(RmiID)(5086) );
        }
        /// <summary>
        /// Multicast form of 5086.
        /// </summary>
        public bool P_Req_Verify_Receipt(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Verify_Receipt req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5086);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Verify_Receipt ,(RmiID)(5086) );
        }
        /// <summary>
        /// ID 5087 is the only call here with no header and no request. The message holds just the
        /// RmiID, so the receiving handler for 5087 must not try to read a _CommonHeader.
        /// </summary>
        public bool P_Req_Ping(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext )
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // With no marshaler writes after the ID, the whole payload is the encoded RmiID.
            RmiID __met=(RmiID)(5087);__msg.Write(__met);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Ping ,(RmiID)(5087) );
        }
        /// <summary>
        /// Multicast form of 5087. Like its single-target twin, it takes no header or body
        /// parameters, so the two overloads differ only in the first argument.
        /// </summary>
        public bool P_Req_Ping(HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5087);__msg.Write(__met);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Ping ,(RmiID)(5087) );
        }
        /// <summary>
        /// ID 5088 goes back to the header-plus-request layout, with a Req_Event_List body.
        /// </summary>
        public bool P_Req_Event_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Event_List req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5088);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Event_List ,(RmiID)(5088) );
        }
        /// <summary>
        /// Multicast form of 5088.
        /// </summary>
        public bool P_Req_Event_List(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Event_List req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5088);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Event_List ,(RmiID)(5088) );
        }
        /// <summary>
        /// ID 5089 with a Req_Event_Reward body.
        /// </summary>
        public bool P_Req_Event_Reward(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Event_Reward req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5089);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Event_Reward ,(RmiID)(5089) );
        }
        /// <summary>
        /// Multicast form of 5089.
        /// </summary>
        public bool P_Req_Event_Reward(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Event_Reward req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5089);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Event_Reward ,(RmiID)(5089) );
        }
        /// <summary>
        /// ID 5090 with a Req_C2S_Sync body.
        /// </summary>
        public bool P_Req_C2S_Sync(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_C2S_Sync req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // The header is still written before the body here; the sync payload gets no special
            // framing beyond what MyMarshaler emits for its type.
            RmiID __met=(RmiID)(5090);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_C2S_Sync ,(RmiID)(5090) );
        }
        /// <summary>
        /// Multicast form of 5090.
        /// </summary>
        public bool P_Req_C2S_Sync(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_C2S_Sync req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5090);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_C2S_Sync ,(RmiID)(5090) );
        }
        /// <summary>
        /// ID 5091 with a Req_Arena_My_Info_Redis body.
        /// </summary>
        public bool P_Req_Arena_My_Info_Redis(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Arena_My_Info_Redis req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5091);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Arena_My_Info_Redis ,(RmiID)(5091) );
        }
        /// <summary>
        /// Multicast form of 5091.
        /// </summary>
        public bool P_Req_Arena_My_Info_Redis(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Arena_My_Info_Redis req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5091);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Arena_My_Info_Redis ,(RmiID)(5091) );
        }
        /// <summary>
        /// ID 5092 with a Req_Arena_MatchUserList_Redis body.
        /// </summary>
        public bool P_Req_Arena_MatchUserList_Redis(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Arena_MatchUserList_Redis req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5092);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Arena_MatchUserList_Redis ,(RmiID)(5092) );
        }
        /// <summary>
        /// Multicast form of 5092.
        /// </summary>
        public bool P_Req_Arena_MatchUserList_Redis(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Arena_MatchUserList_Redis req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5092);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Arena_MatchUserList_Redis ,(RmiID)(5092) );
        }
        /// <summary>
        /// ID 5093 with a Req_Quest_Info body.
        /// </summary>
        public bool P_Req_Quest_Info(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Quest_Info req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5093);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Quest_Info ,(RmiID)(5093) );
        }
        /// <summary>
        /// Multicast form of 5093.
        /// </summary>
        public bool P_Req_Quest_Info(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Quest_Info req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5093);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Quest_Info ,(RmiID)(5093) );
        }
        /// <summary>
        /// ID 5094, the highest value in this class, with a Req_Check_XignCode body. Any call added
        /// here needs a value that the receiving stub maps to the matching handler, and it must be
        /// used in both the write and the RmiSend argument.
        /// </summary>
        public bool P_Req_Check_XignCode(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext ,SRNet._CommonHeader Hd ,SRNet.Req_Check_XignCode req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5094);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            HostID[] __sendTo=new HostID[1];
            __sendTo[0]=remote;            return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Req_Check_XignCode ,(RmiID)(5094) );
        }
        /// <summary>
        /// Multicast form of 5094, the last pair; it follows the same ID, header, body, RmiSend
        /// sequence as every other payload-carrying method above.
        /// </summary>
        public bool P_Req_Check_XignCode(HostID[] remotes, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd ,SRNet.Req_Check_XignCode req)
        {
            Message __msg = new Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID __met=(RmiID)(5094);__msg.Write(__met);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
            // As in each multicast method, the caller's array is the exact target list, so
            // duplicates or an empty array are passed to RmiSend as given.
            return RmiSend(remotes, rmiContext,__msg,RmiName_P_Req_Check_XignCode ,(RmiID)(5094) );
        }
    }
}
