/*
 * Sends four kinds of server-to-client reply messages, each through a pair of overloads: one takes
 * a single host and one takes an array of hosts. Every method builds a new message and sets its
 * packet mode from the core. It then writes a fixed RMI ID, marshals the common header and then
 * the reply body, and passes the message to the base proxy's send together with a name and the
 * same ID. The single-host overloads differ only in wrapping the host in a one-element array
 * first. A reader of these messages has to take the ID, header and body in that same order.
 */
namespace GameS2C {
    public partial class Proxy : Nettention.Proud.RmiProxy {
        #region send methods
        /// <summary>
        /// Single-host form of the give-up reply, which uses ID 6133.
        /// </summary>
        public bool P_Rpy_GuildDungeon_Giveup( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader  Hd, SRNet.Rpy_GuildDungeon_Giveup  rpy)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            // The packet mode is copied from the core onto each new message before anything is
            // written to it.
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6133);
            // The ID goes first so the receiver can choose how to read the rest. The same 6133 is
            // passed again to RmiSend below, and the two values have to stay equal.
            __msg.Write(__rmiID);
            // The header is written before the reply body. Reversing these two calls would change
            // the byte layout the receiver reads.
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, rpy);
            // Wrapping the one host in a one-element array lets this overload use the same
            // array-based RmiSend as the multi-host form.
            Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
            remotes[0] = remote;
                // Returns the bool from the base send unchanged, and nothing here retries.
                return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_GuildDungeon_Giveup, (Nettention.Proud.RmiID)(6133));
        }

        /// <summary>
        /// Multi-host form, which passes the caller's array straight to the send. Its message body
        /// is identical to the single-host version.
        /// </summary>
        public bool P_Rpy_GuildDungeon_Giveup( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader  Hd, SRNet.Rpy_GuildDungeon_Giveup  rpy)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6133);
            __msg.Write(__rmiID);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, rpy);
            return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_GuildDungeon_Giveup, (Nettention.Proud.RmiID)(6133));
        }

        /// <summary>
        /// The rank-list reply uses the next ID in sequence, 6134, and otherwise follows the same
        /// steps as the give-up reply.
        /// </summary>
        public bool P_Rpy_GuildDungeon_Rank_List( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader  Hd, SRNet.Rpy_GuildDungeon_Rank_List  rpy)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6134);
            __msg.Write(__rmiID);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, rpy);
            Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
            remotes[0] = remote;
                // Both the name constant and the ID are passed, and both must belong to this same
                // reply.
                return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_GuildDungeon_Rank_List, (Nettention.Proud.RmiID)(6134));
        }

        public bool P_Rpy_GuildDungeon_Rank_List( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader  Hd, SRNet.Rpy_GuildDungeon_Rank_List  rpy)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6134);
            __msg.Write(__rmiID);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, rpy);
            return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_GuildDungeon_Rank_List, (Nettention.Proud.RmiID)(6134));
        }

        /// <summary>
        /// The billing-finish reply uses ID 6135 and has the same header-then-body layout.
        /// </summary>
        public bool P_Rpy_Taiwan_Billing_Finish( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader  Hd, SRNet.Rpy_Taiwan_Billing_Finish  rpy)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6135);
            __msg.Write(__rmiID);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, rpy);
            Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
            remotes[0] = remote;
                return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Taiwan_Billing_Finish, (Nettention.Proud.RmiID)(6135));
        }

        public bool P_Rpy_Taiwan_Billing_Finish( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader  Hd, SRNet.Rpy_Taiwan_Billing_Finish  rpy)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6135);
            __msg.Write(__rmiID);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, rpy);
            return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Taiwan_Billing_Finish, (Nettention.Proud.RmiID)(6135));
        }

        /// <summary>
        /// The product-list reply uses ID 6136, the highest ID in this file.
        /// </summary>
        public bool P_Rpy_BM_Product_List( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader  Hd, SRNet.Rpy_BM_Product_List  rpy)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6136);
            __msg.Write(__rmiID);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, rpy);
            Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
            remotes[0] = remote;
                return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_BM_Product_List, (Nettention.Proud.RmiID)(6136));
        }

        /// <summary>
        /// Multi-host product-list form, which writes the same bytes as the single-host overload
        /// above it.
        /// </summary>
        public bool P_Rpy_BM_Product_List( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader  Hd, SRNet.Rpy_BM_Product_List  rpy)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6136);
            __msg.Write(__rmiID);
            SRNet.MyMarshaler.Write(__msg, Hd);
            SRNet.MyMarshaler.Write(__msg, rpy);
            return base.RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_BM_Product_List, (Nettention.Proud.RmiID)(6136));
        }
        #endregion
        /// <summary>
        /// Returns the list stored in Common instead of building one here, so the IDs 6133 to 6136
        /// used in this file are not restated in this method.
        /// </summary>
        public override Nettention.Proud.RmiID[] GetRmiIDList() { return Common.RmiIDList; }
    }
}
