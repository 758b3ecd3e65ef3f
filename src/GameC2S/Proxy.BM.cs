// Client to server proxy.
namespace GameC2S
{
	///
	/// @brief Proxy
	///
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		///
		/// @brief P_Req_BM_Product_List
		///
		public bool P_Req_BM_Product_List(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Req_BM_Product_List req)
		{
			
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// Copies the core's simple packet mode so the message format follows the connection's
			// current setting.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			// This ID leads the message and must equal the one passed to RmiSend and the one in
			// the array overload.
			Nettention.Proud.RmiID rmiMarshalID=(Nettention.Proud.RmiID)5135;
			__msg.Write(rmiMarshalID);
			// The header precedes the request body, so the receiver must read them in this order.
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			
			// Wraps the single host in a one-element array to reuse the multi-host RmiSend path.
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
			__remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Req_BM_Product_List, (Nettention.Proud.RmiID)5135);
		}
		
		///
		/// @brief P_Req_BM_Product_List
		///
		public bool P_Req_BM_Product_List(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Req_BM_Product_List req)
		{
			
			// Same encoding as the single-host overload, but one message goes to every host in the
			// array.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			Nettention.Proud.RmiID rmiMarshalID=(Nettention.Proud.RmiID)5135;
			__msg.Write(rmiMarshalID);
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,req);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_BM_Product_List, (Nettention.Proud.RmiID)5135);
		}
		
		/// <summary>
		/// Returns the shared list from Common rather than building one here.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList() { return Common.RmiIDList; }
	}

}
