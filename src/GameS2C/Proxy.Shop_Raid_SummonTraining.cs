/*
 * Builds and sends server-to-client remote calls over ProudNet for quest info, a XignCode check,
 * the main shop, item use and auto-equip, mission popups, coupons, raids, cash packages, language
 * change and summon training. Every method follows the same path. It creates a new Message, copies
 * the core's simple-packet flag onto it, writes the message's fixed RmiID, and marshals the shared
 * _CommonHeader and then the message body through SRNet.MyMarshaler. It then passes the message,
 * its RmiName and its ID to the inherited RmiSend. Single-host overloads wrap their HostID in a
 * one-element array, so both forms end in the same RmiSend call and put the same bytes on the
 * wire.
 */
using Nettention.Proud;



namespace GameS2C
{
    /// The proxy of S2C (Server to Client)
    public partial class Proxy : Nettention.Proud.RmiProxy
    {
        /// <summary>
        /// Wire IDs for this group of messages, numbered consecutively from 6093 to 6113. Each ID
        /// is the first value written into its message and is what identifies the call to the
        /// receiving side. Changing a value, or reusing one already taken by another message,
        /// therefore changes which handler runs unless the receiver changes with it.
        /// </summary>
        private const Nettention.Proud.RmiID RmiID_P_Rpy_Quest_Info = (Nettention.Proud.RmiID)6093;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_Check_XignCode = (Nettention.Proud.RmiID)6094;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_MainShop_List = (Nettention.Proud.RmiID)6095;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_MainShop_Buy = (Nettention.Proud.RmiID)6096;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_Item_Use_Only_Exp = (Nettention.Proud.RmiID)6097;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_Item_PutOn_Auto = (Nettention.Proud.RmiID)6098;
        private const Nettention.Proud.RmiID RmiID_P_Ntf_Mission_Complete_Popup = (Nettention.Proud.RmiID)6099;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_Coupon = (Nettention.Proud.RmiID)6100;
        /// <summary>
        /// The three raid messages use adjacent IDs 6101 to 6103: my info, start and finish.
        /// </summary>
        private const Nettention.Proud.RmiID RmiID_P_Rpy_Raid_MyInfo = (Nettention.Proud.RmiID)6101;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_Raid_Start = (Nettention.Proud.RmiID)6102;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_Raid_Finish = (Nettention.Proud.RmiID)6103;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_UserCash_Package_Info = (Nettention.Proud.RmiID)6104;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_UserCash_LevelUp_Package_Recv = (Nettention.Proud.RmiID)6105;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_Change_Language = (Nettention.Proud.RmiID)6106;
        /// <summary>
        /// The summon-training messages take the last seven IDs, 6107 to 6113: info, match user,
        /// start, card summon, finish, reward and reset.
        /// </summary>
        private const Nettention.Proud.RmiID RmiID_P_Rpy_SummonTraining_Info = (Nettention.Proud.RmiID)6107;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_SummonTraining_MatchUser = (Nettention.Proud.RmiID)6108;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_SummonTraining_Start = (Nettention.Proud.RmiID)6109;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_SummonTraining_Card_Summon = (Nettention.Proud.RmiID)6110;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_SummonTraining_Finish = (Nettention.Proud.RmiID)6111;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_SummonTraining_Reward = (Nettention.Proud.RmiID)6112;
        private const Nettention.Proud.RmiID RmiID_P_Rpy_SummonTraining_Reset = (Nettention.Proud.RmiID)6113;

        /// <summary>
        /// Sends the quest info reply to every host in remotes with a single RmiSend call. In this
        /// class this message has only the array form, so a caller with one HostID must wrap it in
        /// an array itself.
        /// </summary>
        public bool P_Rpy_Quest_Info(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Quest_Info rpy)
        {
            // A new Message is created on every call, so no buffer is shared between sends or
            // between overloads.
            Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
            // The flag is read from the core on each call rather than cached, so every message
            // matches the mode the core reports at send time.
            __msgOutput.SimplePacketMode = core.IsSimplePacketMode();

            // make RMI invocation message
            Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Quest_Info;
            // The ID is written before any payload. The receiver reads it first to decide how to
            // decode the rest, so nothing may be written ahead of it.
            __msgOutput.Write(attr___rmiID);

            // The header is written before the reply body. This order is the wire layout, so
            // swapping these two writes, or changing how either type is marshaled, changes what
            // the receiver decodes.
            SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);


            // Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
            return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_Quest_Info, attr___rmiID);
        }
        /// <summary>
        /// Single-host form of the XignCode check reply. It builds exactly the same message as the
        /// array overload below and differs only in wrapping remote before sending.
        /// </summary>
        public bool P_Rpy_Check_XignCode(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Check_XignCode rpy)
        {
            Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
            __msgOutput.SimplePacketMode = core.IsSimplePacketMode();

            // make RMI invocation message
            Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Check_XignCode;
            __msgOutput.Write(attr___rmiID);

            SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);


            // Send
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            // __sendTo always has length one. For example, remote = h gives __sendTo = [h], which
            // is the same as calling the array overload with an array holding only h.
            __sendTo[0] = remote;
            // The ID is passed again alongside the message, and the name string goes with it.
            // These are metadata for RmiSend; they are not written into the payload a second time.
            return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_Check_XignCode, attr___rmiID);
        }
        /// <summary>
        /// Array form of the XignCode check reply. remotes goes straight to RmiSend without a copy
        /// or a check, so its contents decide every destination.
        /// </summary>
        public bool P_Rpy_Check_XignCode(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Check_XignCode rpy)
        {
            Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
            __msgOutput.SimplePacketMode = core.IsSimplePacketMode();

            // make RMI invocation message
            Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Check_XignCode;
            __msgOutput.Write(attr___rmiID);

            SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);


            // Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
            return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_Check_XignCode, attr___rmiID);
        }
        /// <summary>
        /// Sends the main shop list reply to one host. It serializes the header and the
        /// Rpy_MainShop_List body in that order after ID 6095.
        /// </summary>
        public bool P_Rpy_MainShop_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_MainShop_List rpy)
        {
            Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
            __msgOutput.SimplePacketMode = core.IsSimplePacketMode();

            // make RMI invocation message
            Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_MainShop_List;
            __msgOutput.Write(attr___rmiID);

            SRNet.MyMarshaler.Write(__msgOutput, Hd);
            // The body comes after the header here as in every method of this class; a receiver
            // expecting a different order would misread both values.
            SRNet.MyMarshaler.Write(__msgOutput, rpy);


            // Send
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            // The target host is placed in the only slot of the fresh array; no other host is ever
            // added.
            __sendTo[0] = remote;
            return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_MainShop_List, attr___rmiID);
        }
        /// <summary>
        /// Array form of the main shop list reply. It produces the same bytes as the single-host
        /// form and differs only in how many hosts RmiSend targets.
        /// </summary>
        public bool P_Rpy_MainShop_List(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_MainShop_List rpy)
        {
            Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
            __msgOutput.SimplePacketMode = core.IsSimplePacketMode();

            // make RMI invocation message
            Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_MainShop_List;
            __msgOutput.Write(attr___rmiID);

            SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);


            // Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
            return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_MainShop_List, attr___rmiID);
        }
        /// <summary>
        /// Sends the main shop buy result to one host. It uses ID 6096 with the header followed by
        /// the Rpy_MainShop_Buy body.
        /// </summary>
        public bool P_Rpy_MainShop_Buy(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_MainShop_Buy rpy)
        {
            Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
            __msgOutput.SimplePacketMode = core.IsSimplePacketMode();

            // make RMI invocation message
            Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_MainShop_Buy;
            __msgOutput.Write(attr___rmiID);

            SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);


            // Send
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_MainShop_Buy, attr___rmiID);
        }
        /// <summary>
        /// Array form of the main shop buy result. Like the other array forms, it returns whatever
        /// RmiSend reports for the whole target list.
        /// </summary>
        public bool P_Rpy_MainShop_Buy(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_MainShop_Buy rpy)
        {
            Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
            __msgOutput.SimplePacketMode = core.IsSimplePacketMode();

            // make RMI invocation message
            Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_MainShop_Buy;
            __msgOutput.Write(attr___rmiID);

            SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);


            // Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
            return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_MainShop_Buy, attr___rmiID);
        }
		/// <summary>
		/// Sends the experience-only item use reply to one host, under ID 6097.
		/// </summary>
		public bool P_Rpy_Item_Use_Only_Exp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Item_Use_Only_Exp rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Item_Use_Only_Exp;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            // The reply object is handed to the marshaler as given; this method adds no field of
            // its own to the payload.
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_Item_Use_Only_Exp, attr___rmiID);
		}
		/// <summary>
		/// Array form of the experience-only item use reply. It builds the same message and passes
		/// remotes directly to RmiSend.
		/// </summary>
		public bool P_Rpy_Item_Use_Only_Exp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Item_Use_Only_Exp rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Item_Use_Only_Exp;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_Item_Use_Only_Exp, attr___rmiID);
		}
		/// <summary>
		/// Sends the automatic equip reply to one host under ID 6098. The message layout is the ID,
		/// then the header, then the Rpy_Item_PutOn_Auto body.
		/// </summary>
		public bool P_Rpy_Item_PutOn_Auto(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Item_PutOn_Auto rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Item_PutOn_Auto;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_Item_PutOn_Auto, attr___rmiID);
		}
		/// <summary>
		/// Array form of the automatic equip reply. Because a message is built per call, sending to
		/// several hosts here costs one serialization rather than one per host.
		/// </summary>
		public bool P_Rpy_Item_PutOn_Auto(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Item_PutOn_Auto rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Item_PutOn_Auto;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_Item_PutOn_Auto, attr___rmiID);
		}
		/// <summary>
		/// Sends the mission-complete popup notification to one host under ID 6099. The body has
		/// type Ntf_Mission_Complete_Popup, although the parameter is named rpy like the reply
		/// bodies elsewhere in the class.
		/// </summary>
		public bool P_Ntf_Mission_Complete_Popup(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Mission_Complete_Popup rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Ntf_Mission_Complete_Popup;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            // The notification body is marshaled through the same MyMarshaler.Write entry point as
            // the replies; the overload chosen depends on the argument's static type.
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Ntf_Mission_Complete_Popup, attr___rmiID);
		}
		/// <summary>
		/// Array form of the mission-complete popup notification. It is useful when the same popup
		/// goes to several hosts at once.
		/// </summary>
		public bool P_Ntf_Mission_Complete_Popup(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Mission_Complete_Popup rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Ntf_Mission_Complete_Popup;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Ntf_Mission_Complete_Popup, attr___rmiID);
		}
		/// <summary>
		/// Sends the coupon reply to one host, using ID 6100 followed by the header and the
		/// Rpy_Coupon body.
		/// </summary>
		public bool P_Rpy_Coupon(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Coupon rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Coupon;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_Coupon, attr___rmiID);
		}
		/// <summary>
		/// Array form of the coupon reply. It differs from the single-host form only in the target
		/// list passed to RmiSend.
		/// </summary>
		public bool P_Rpy_Coupon(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Coupon rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Coupon;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_Coupon, attr___rmiID);
		}
		/// <summary>
		/// Sends the raid my-info reply to one host under ID 6101.
		/// </summary>
		public bool P_Rpy_Raid_MyInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Raid_MyInfo rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Raid_MyInfo;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            // Serialization writes into the message created above and into nothing else, so two
            // calls made in parallel do not share output buffers.
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_Raid_MyInfo, attr___rmiID);
		}
		/// <summary>
		/// Array form of the raid my-info reply. The header Hd is written for the whole message
		/// once, so every host in remotes receives the same header values.
		/// </summary>
		public bool P_Rpy_Raid_MyInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Raid_MyInfo rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Raid_MyInfo;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_Raid_MyInfo, attr___rmiID);
		}
		/// <summary>
		/// Sends the raid start reply to one host, using ID 6102 with the header and the
		/// Rpy_Raid_Start body.
		/// </summary>
		public bool P_Rpy_Raid_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Raid_Start rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Raid_Start;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_Raid_Start, attr___rmiID);
		}
		/// <summary>
		/// Array form of the raid start reply. It goes through RmiSend with the remotes array
		/// unchanged.
		/// </summary>
		public bool P_Rpy_Raid_Start(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Raid_Start rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Raid_Start;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_Raid_Start, attr___rmiID);
		}
		/// <summary>
		/// Sends the raid finish reply to one host under ID 6103.
		/// </summary>
		public bool P_Rpy_Raid_Finish(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Raid_Finish rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Raid_Finish;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_Raid_Finish, attr___rmiID);
		}
		/// <summary>
		/// Array form of the raid finish reply. It builds the same bytes as its single-host
		/// counterpart and sends them to each host listed.
		/// </summary>
		public bool P_Rpy_Raid_Finish(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Raid_Finish rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Raid_Finish;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_Raid_Finish, attr___rmiID);
		}
		/// <summary>
		/// Sends the cash package info reply to one host, using ID 6104 followed by the header and
		/// the Rpy_UserCash_Package_Info body.
		/// </summary>
		public bool P_Rpy_UserCash_Package_Info(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_UserCash_Package_Info rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_UserCash_Package_Info;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_UserCash_Package_Info, attr___rmiID);
		}
		/// <summary>
		/// Array form of the cash package info reply. The rmiContext argument passes through
		/// untouched, so send options such as reliability come entirely from the caller.
		/// </summary>
		public bool P_Rpy_UserCash_Package_Info(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_UserCash_Package_Info rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_UserCash_Package_Info;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_UserCash_Package_Info, attr___rmiID);
		}
		/// <summary>
		/// Sends the level-up cash package receive reply to one host under ID 6105.
		/// </summary>
		public bool P_Rpy_UserCash_LevelUp_Package_Recv(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_UserCash_LevelUp_Package_Recv rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_UserCash_LevelUp_Package_Recv;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            // The body type written here decides which marshaler overload runs, so passing a
            // different reply type would not compile against this parameter.
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_UserCash_LevelUp_Package_Recv, attr___rmiID);
		}
		/// <summary>
		/// Array form of the level-up cash package receive reply. It sends through RmiSend with the
		/// caller's remotes and rmiContext.
		/// </summary>
		public bool P_Rpy_UserCash_LevelUp_Package_Recv(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_UserCash_LevelUp_Package_Recv rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_UserCash_LevelUp_Package_Recv;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_UserCash_LevelUp_Package_Recv, attr___rmiID);
		}
		/// <summary>
		/// Sends the language change reply to one host, using ID 6106 and the Rpy_Change_Language
		/// body after the header.
		/// </summary>
		public bool P_Rpy_Change_Language(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Change_Language rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Change_Language;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_Change_Language, attr___rmiID);
		}
		/// <summary>
		/// Array form of the language change reply. It produces the same message layout as the
		/// single-host form.
		/// </summary>
		public bool P_Rpy_Change_Language(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Change_Language rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_Change_Language;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_Change_Language, attr___rmiID);
		}
		/// <summary>
		/// Sends the summon-training info reply to one host. This is the first of the
		/// summon-training group, under ID 6107.
		/// </summary>
		public bool P_Rpy_SummonTraining_Info(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Info rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Info;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            // The body follows the header just as in every other method, so a shared reader can
            // parse the header of any message in this class the same way.
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Info, attr___rmiID);
		}
		/// <summary>
		/// Array form of the summon-training info reply. remotes is handed to RmiSend as is.
		/// </summary>
		public bool P_Rpy_SummonTraining_Info(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Info rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Info;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Info, attr___rmiID);
		}
		/// <summary>
		/// Sends the summon-training match-user reply to one host under ID 6108.
		/// </summary>
		public bool P_Rpy_SummonTraining_MatchUser(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_MatchUser rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_MatchUser;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			// This one-element array is created per call and passed straight to RmiSend; nothing
			// here keeps a reference to it afterwards.
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_MatchUser, attr___rmiID);
		}
		/// <summary>
		/// Array form of the summon-training match-user reply. The same header and body reach every
		/// listed host.
		/// </summary>
		public bool P_Rpy_SummonTraining_MatchUser(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_MatchUser rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_MatchUser;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_MatchUser, attr___rmiID);
		}
		/// <summary>
		/// Sends the summon-training start reply to one host, using ID 6109 followed by the header
		/// and the Rpy_SummonTraining_Start body.
		/// </summary>
		public bool P_Rpy_SummonTraining_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Start rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Start;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Start, attr___rmiID);
		}
		/// <summary>
		/// Array form of the summon-training start reply. It differs from the method above only in
		/// its target list.
		/// </summary>
		public bool P_Rpy_SummonTraining_Start(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Start rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Start;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Start, attr___rmiID);
		}
		/// <summary>
		/// Sends the summon-training card summon reply to one host under ID 6110.
		/// </summary>
		public bool P_Rpy_SummonTraining_Card_Summon(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Card_Summon rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Card_Summon;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Card_Summon, attr___rmiID);
		}
		/// <summary>
		/// Array form of the summon-training card summon reply. The message is built once and sent
		/// to all hosts in remotes through one RmiSend call.
		/// </summary>
		public bool P_Rpy_SummonTraining_Card_Summon(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Card_Summon rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Card_Summon;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Card_Summon, attr___rmiID);
		}
		/// <summary>
		/// Sends the summon-training finish reply to one host, using ID 6111 with the header and
		/// the Rpy_SummonTraining_Finish body.
		/// </summary>
		public bool P_Rpy_SummonTraining_Finish(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Finish rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Finish;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Finish, attr___rmiID);
		}
		/// <summary>
		/// Array form of the summon-training finish reply. It returns the result RmiSend gives for
		/// the whole list.
		/// </summary>
		public bool P_Rpy_SummonTraining_Finish(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Finish rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Finish;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Finish, attr___rmiID);
		}
		/// <summary>
		/// Sends the summon-training reward reply to one host under ID 6112.
		/// </summary>
		public bool P_Rpy_SummonTraining_Reward(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Reward rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Reward;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Reward, attr___rmiID);
		}
		/// <summary>
		/// Array form of the summon-training reward reply. It has the same layout as the
		/// single-host form: ID, then header, then body.
		/// </summary>
		public bool P_Rpy_SummonTraining_Reward(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Reward rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Reward;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send - 모든 Realy나 Send는 최종적으로 이 루틴으로 메시지를 보내게 됨
			return RmiSend(remotes, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Reward, attr___rmiID);
		}
		/// <summary>
		/// Sends the summon-training reset reply under ID 6113, the last ID in the group. In this
		/// class this message has only the single-host form, so sending it to several hosts means
		/// calling it once per HostID.
		/// </summary>
		public bool P_Rpy_SummonTraining_Reset(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Reset rpy)
		{
			Nettention.Proud.Message __msgOutput = new Nettention.Proud.Message();
			__msgOutput.SimplePacketMode = core.IsSimplePacketMode();

			// make RMI invocation message
			Nettention.Proud.RmiID attr___rmiID = RmiID_P_Rpy_SummonTraining_Reset;
			__msgOutput.Write(attr___rmiID);

			SRNet.MyMarshaler.Write(__msgOutput, Hd);
            // As in every method here, the header is written first and the reset body last; the
            // receiver depends on this order to decode the message.
            SRNet.MyMarshaler.Write(__msgOutput, rpy);
			

			// Send
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;
			// Each call produces exactly one RmiSend call for its one-element target array, and
			// that call's result is returned to the caller unchanged.
			return RmiSend(__sendTo, rmiContext, __msgOutput, RmiName_P_Rpy_SummonTraining_Reset, attr___rmiID);
		}
	};
    
     





};
