/*
 * Gives each of the seven chat-server-to-client messages a fixed RmiID and gathers them into one
 * list, as the CHS and ChatC2S Common classes do for theirs.
 */
using Nettention.Proud;

namespace ChatS2C
{
	/// <summary>
	/// Message numbers of the chat server's replies and notices (8001-8007), as ChatS2C.Stub dispatches them.
	/// </summary>
	public class Common
	{
		/// <summary>
		/// Each proxy writes the RmiID first and each stub switches on it, so both sides must agree
		/// on these numbers.
		/// </summary>
		public const RmiID RmiID_P_Rpy_CS_Login = (RmiID)8001;
		public const RmiID RmiID_P_Ntf_CS_Notice = (RmiID)8002;
		public const RmiID RmiID_P_Ntf_CS_Chat = (RmiID)8003;
		public const RmiID RmiID_P_Rpy_CS_Change_Channel = (RmiID)8004;
		public const RmiID RmiID_P_Ntf_CS_PlayerGet = (RmiID)8005;
		public const RmiID RmiID_P_Rpy_CS_Change_Language = (RmiID)8006;
		public const RmiID RmiID_P_Ntf_CS_Save_Guild_Chat = (RmiID)8007;

		/// <summary>
		/// Lists each constant above once; a new message needs an entry here as well as its
		/// constant.
		/// </summary>
		public static RmiID[] RmiIDList = new RmiID[]
		{
			RmiID_P_Rpy_CS_Login,
			RmiID_P_Ntf_CS_Notice,
			RmiID_P_Ntf_CS_Chat,
			RmiID_P_Rpy_CS_Change_Channel,
			RmiID_P_Ntf_CS_PlayerGet,
			RmiID_P_Rpy_CS_Change_Language,
			RmiID_P_Ntf_CS_Save_Guild_Chat,
		};
	}
}
