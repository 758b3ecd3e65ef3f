/*
 * Builds client-to-server remote calls on top of Proud's RmiProxy and sends them to one host or to
 * a list of hosts. Each public method follows one path: create a fresh Message, copy the packet
 * mode from core, write a fixed RmiID, marshal the common header and the request, and pass the
 * result to RmiSend together with that call's name constant. Three calls also append a checksum
 * after the request. Apart from reading core, no method here reads or writes shared state, so each
 * send depends only on its arguments.
 */
using UnityEngine;
using Nettention.Proud;
using SRNet;


namespace GameC2S
{
    public partial class Proxy : RmiProxy
    {
        /// <summary>
        /// Array form for the attendance reward request. The remotes array goes to RmiSend as
        /// given, so one message reaches every listed host, and an empty array gets whatever result
        /// RmiSend gives for no targets.
        /// </summary>
        public bool P_Req_Attendance_Reward_Item(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Attendance_Reward_Item req) 
        {
            
            // A new Message is made on every call, so bytes from an earlier request can never end
            // up in this one. Only this method holds the buffer until it is handed to RmiSend.
            Message __msg = new Message();
            // The mode is read from core on each call and not cached, so a mode change on core
            // affects the next message built. It is set before any Write, so the whole payload is
            // written in one mode.
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // Every call name in this file has its own ID, 5033 through 5053, one apart. The two
            // overloads of a call always share the same number, so the receiver sees no difference
            // between them.
            RmiID __rmiID = (RmiID)5033;
            // The ID goes in ahead of all arguments, which lets the receiving stub choose a
            // handler before it reads the payload.
            __msg.Write(__rmiID);
            
            // Writing order is part of the wire format: header first, then the request. If the two
            // are swapped or another value is inserted, the receiver decodes the header bytes as
            // the request.
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			// The bool is whatever RmiSend returns. This method neither retries nor throws when
			// the send reports false.
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Attendance_Reward_Item, __rmiID);
		}

        /// <summary>
        /// Single-target form. It builds exactly the bytes the array overload builds and wraps
        /// remote in a one-element array at the send.
        /// </summary>
        public bool P_Req_Explore_Farm_Start(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Farm_Start req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5034;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            // Request data always follows the header. For this call the payload is ID 5034, then
            // Hd, then req.
            MyMarshaler.Write(__msg,req);
			// The one-element array is the only difference from the array overload below, so
			// changing one overload's writes means changing the other's to match.
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Explore_Farm_Start, __rmiID);
		}
        /// <summary>
        /// Array form of the farm start call. It uses the same ID 5034, so hosts cannot tell which
        /// overload sent it.
        /// </summary>
        public bool P_Req_Explore_Farm_Start(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Farm_Start req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5034;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Explore_Farm_Start, __rmiID);
		}

        /// <summary>
        /// Single-target farm state query. Besides the ID, the payload holds only the header and
        /// the request.
        /// </summary>
        public bool P_Req_Explore_My_Farm_State(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_My_Farm_State req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // The number must stay 5035 in both overloads. If only one is changed, the two forms
            // of the same call no longer reach the same handler.
            RmiID __rmiID = (RmiID)5035;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Explore_My_Farm_State, __rmiID);
		}
        /// <summary>
        /// Array form of the farm state query. The array is forwarded without being copied or
        /// checked here.
        /// </summary>
        public bool P_Req_Explore_My_Farm_State(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_My_Farm_State req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5035;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Explore_My_Farm_State, __rmiID);
		}

        /// <summary>
        /// Single-target farm reward request, with the same header-then-request layout as the calls
        /// around it.
        /// </summary>
        public bool P_Req_Explore_Farm_Reward(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Farm_Reward req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5036;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Explore_Farm_Reward, __rmiID);
		}
        /// <summary>
        /// Array form of the farm reward request, ID 5036.
        /// </summary>
        public bool P_Req_Explore_Farm_Reward(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Farm_Reward req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5036;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Explore_Farm_Reward, __rmiID);
		}

        /// <summary>
        /// Single-target find request for the explore attack flow. Its payload has no checksum,
        /// unlike the start and finish calls that follow.
        /// </summary>
        public bool P_Req_Explore_Atk_Find(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Atk_Find req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5037;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Explore_Atk_Find, __rmiID);
		}
        /// <summary>
        /// Array form of the find request, ID 5037.
        /// </summary>
        public bool P_Req_Explore_Atk_Find(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Atk_Find req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5037;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Explore_Atk_Find, __rmiID);
		}

        /// <summary>
        /// Attack start request. It is one of three calls in this file that take a checksum
        /// argument as well as the request.
        /// </summary>
        public bool P_Req_Explore_Atk_Start(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Atk_Start req,SRNet._CheckSum Checksum) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5038;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
            // The checksum is written last, after the header and the request, so the payload reads
            // ID 5038, Hd, req, Checksum. The receiver must read it in that position.
            MyMarshaler.Write(__msg,Checksum);
            // Both overloads of this call pass the checksum the same way. Only the target array
            // differs.
            return RmiSend(new HostID[] { remote }, rmiContext, __msg, RmiName_P_Req_Explore_Atk_Start, __rmiID);
		}
        /// <summary>
        /// Array form of the attack start request. It repeats the checksum write, so any change to
        /// the payload layout has to be made in both bodies.
        /// </summary>
        public bool P_Req_Explore_Atk_Start(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Atk_Start req,SRNet._CheckSum Checksum) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5038;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
            MyMarshaler.Write(__msg,Checksum);
            return RmiSend(remotes, rmiContext , __msg, RmiName_P_Req_Explore_Atk_Start, __rmiID);
		}

        /// <summary>
        /// Attack finish request. Like attack start, it carries a checksum after the request.
        /// </summary>
        public bool P_Req_Explore_Atk_Finish(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Atk_Finish req,SRNet._CheckSum Checksum) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5039;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
            // For ID 5039 the order is the same: header, request, then checksum.
            MyMarshaler.Write(__msg, Checksum);
            return RmiSend(new HostID[] { remote }, rmiContext, __msg, RmiName_P_Req_Explore_Atk_Finish, __rmiID);
		}
        /// <summary>
        /// Array form of the attack finish request, with the same four-part payload.
        /// </summary>
        public bool P_Req_Explore_Atk_Finish(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Explore_Atk_Finish req,SRNet._CheckSum Checksum) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5039;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
            MyMarshaler.Write(__msg, Checksum);
            return RmiSend(remotes, rmiContext , __msg, RmiName_P_Req_Explore_Atk_Finish, __rmiID);
		}

        /// <summary>
        /// Single-target mission list request. It returns to the two-part payload with no checksum.
        /// </summary>
        public bool P_Req_MissionList(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_MissionList req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // ID 5040 is used by both mission list overloads.
            RmiID __rmiID = (RmiID)5040;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_MissionList, __rmiID);
		}
        /// <summary>
        /// Array form of the mission list request.
        /// </summary>
        public bool P_Req_MissionList(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_MissionList req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5040;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_MissionList, __rmiID);
		}

        /// <summary>
        /// Single-target mission complete request. The payload is the header plus the request only.
        /// </summary>
        public bool P_Req_MissionComplete(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_MissionComplete req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5041;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_MissionComplete, __rmiID);
		}
        /// <summary>
        /// Array form of the mission complete request, ID 5041.
        /// </summary>
        public bool P_Req_MissionComplete(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_MissionComplete req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5041;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_MissionComplete, __rmiID);
		}

        /// <summary>
        /// Single-target weekday dungeon info request, ID 5042.
        /// </summary>
        public bool P_Req_WeekDay_Dungeon_Info(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_WeekDay_Dungeon_Info req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5042;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_WeekDay_Dungeon_Info, __rmiID);
		}
        /// <summary>
        /// Array form of the weekday dungeon info request. The bytes are the same as in the single
        /// form.
        /// </summary>
        public bool P_Req_WeekDay_Dungeon_Info(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_WeekDay_Dungeon_Info req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5042;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_WeekDay_Dungeon_Info, __rmiID);
		}

        /// <summary>
        /// Single-target stage request, ID 5043.
        /// </summary>
        public bool P_Req_Stage(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Stage req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5043;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Stage, __rmiID);
		}
        /// <summary>
        /// Array form of the stage request. The remotes array goes straight to RmiSend.
        /// </summary>
        public bool P_Req_Stage(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Stage req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5043;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Stage, __rmiID);
		}

        /// <summary>
        /// Single-target VIP request, ID 5044. The payload is header and request only.
        /// </summary>
        public bool P_Req_VIP(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_VIP req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5044;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_VIP, __rmiID);
		}
        /// <summary>
        /// Array form of the VIP request.
        /// </summary>
        public bool P_Req_VIP(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_VIP req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5044;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_VIP, __rmiID);
		}

        /// <summary>
        /// Ticket clear request. It is the third and last call in this file that appends a
        /// checksum.
        /// </summary>
        public bool P_Req_ClearTicket(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_ClearTicket req,SRNet._CheckSum Checksum) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5045;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
            // The checksum follows the request, so the payload for ID 5045 is the ID, then Hd,
            // then req, then Checksum.
            MyMarshaler.Write(__msg, Checksum);
            return RmiSend(new HostID[] { remote }, rmiContext, __msg, RmiName_P_Req_ClearTicket, __rmiID);
		}
        /// <summary>
        /// Array form of the ticket clear request. It writes the same three values in the same
        /// order.
        /// </summary>
        public bool P_Req_ClearTicket(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_ClearTicket req,SRNet._CheckSum Checksum) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5045;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
            MyMarshaler.Write(__msg, Checksum);
            return RmiSend(remotes, rmiContext , __msg, RmiName_P_Req_ClearTicket, __rmiID);
		}

        /// <summary>
        /// Single-target navigation completion request, ID 5046.
        /// </summary>
        public bool P_Req_Navigation_Comp(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Navigation_Comp req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5046;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Navigation_Comp, __rmiID);
		}
        /// <summary>
        /// Array form of the navigation completion request.
        /// </summary>
        public bool P_Req_Navigation_Comp(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Navigation_Comp req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5046;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Navigation_Comp, __rmiID);
		}

        /// <summary>
        /// Single-target app quit request, ID 5047. A false return only reports what RmiSend
        /// returned; nothing here waits for a reply.
        /// </summary>
        public bool P_Req_App_Quit(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_App_Quit req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5047;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_App_Quit, __rmiID);
		}
        /// <summary>
        /// Array form of the app quit request.
        /// </summary>
        public bool P_Req_App_Quit(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_App_Quit req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5047;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_App_Quit, __rmiID);
		}

        /// <summary>
        /// Single-target arena record request, ID 5048.
        /// </summary>
        public bool P_Req_Arena_Record(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Arena_Record req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5048;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Arena_Record, __rmiID);
		}
        /// <summary>
        /// Array form of the arena record request.
        /// </summary>
        public bool P_Req_Arena_Record(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Arena_Record req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5048;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Arena_Record, __rmiID);
		}

        /// <summary>
        /// Single-target icon list request, ID 5049.
        /// </summary>
        public bool P_Req_Icon_List(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Icon_List req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5049;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Icon_List, __rmiID);
		}
        /// <summary>
        /// Array form of the icon list request.
        /// </summary>
        public bool P_Req_Icon_List(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Icon_List req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5049;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Icon_List, __rmiID);
		}

        /// <summary>
        /// Single-target icon change request, ID 5050. It has the same two-part payload as the icon
        /// list call but is told apart by its ID.
        /// </summary>
        public bool P_Req_Icon_Change(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Icon_Change req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5050;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Icon_Change, __rmiID);
		}
        /// <summary>
        /// Array form of the icon change request.
        /// </summary>
        public bool P_Req_Icon_Change(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Icon_Change req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5050;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Icon_Change, __rmiID);
		}

        /// <summary>
        /// Single-target event reset request, ID 5051.
        /// </summary>
        public bool P_Req_ResetEvent(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_ResetEvent req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5051;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_ResetEvent, __rmiID);
		}
        /// <summary>
        /// Array form of the event reset request.
        /// </summary>
        public bool P_Req_ResetEvent(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_ResetEvent req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5051;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_ResetEvent, __rmiID);
		}

        /// <summary>
        /// Single-target request for the friend list, ID 5052.
        /// </summary>
        public bool P_Req_Friend_My_List(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Friend_My_List req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5052;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Friend_My_List, __rmiID);
		}
        /// <summary>
        /// Array form of the friend list request.
        /// </summary>
        public bool P_Req_Friend_My_List(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Friend_My_List req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5052;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Friend_My_List, __rmiID);
		}

        /// <summary>
        /// Single-target friend popup list request. At 5053 it has the highest ID in this file.
        /// </summary>
        public bool P_Req_Friend_Popup_List(HostID remote, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Friend_Popup_List req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5053;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg ,RmiName_P_Req_Friend_Popup_List, __rmiID);
		}
        /// <summary>
        /// Array form of the friend popup list request. Like every array overload here, it forwards
        /// remotes without checking it and returns RmiSend's result.
        /// </summary>
        public bool P_Req_Friend_Popup_List(HostID[] remotes, RmiContext rmiContext ,
            SRNet._CommonHeader Hd,SRNet.Req_Friend_Popup_List req) 
        {
            
            Message __msg = new Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            RmiID __rmiID = (RmiID)5053;
            __msg.Write(__rmiID);
            
            MyMarshaler.Write(__msg,Hd);
            MyMarshaler.Write(__msg,req);
			return RmiSend(remotes, rmiContext , __msg ,RmiName_P_Req_Friend_Popup_List, __rmiID);
		}

    }
}
