using Nettention.Proud;

namespace ChatC2S
{
	/// <summary>
	/// Message numbers of the client's requests to the chat server (7001-7005).
	/// </summary>
	public class Common
	{
		public const RmiID P_Req_CS_Login = (RmiID)7001;
		public const RmiID P_Ntf_CS_Chat = (RmiID)7002;
		public const RmiID P_Req_CS_Change_Channel = (RmiID)7003;
		public const RmiID P_Ntf_CS_Client_Dump = (RmiID)7004;
		public const RmiID P_Req_CS_Change_Language = (RmiID)7005;

		public static RmiID[] RmiIDList = new RmiID[]
		{
			P_Req_CS_Login,
			P_Ntf_CS_Chat,
			P_Req_CS_Change_Channel,
			P_Ntf_CS_Client_Dump,
			P_Req_CS_Change_Language,
		};
	}
}
