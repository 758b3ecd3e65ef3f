/*
 * Names the byte values of a chat-server login result, SUCCESS as 1 and the other outcomes
 * numbered 2 to 13 without gaps.
 */
namespace SRNet
{
	/// <summary>
	/// Chat-server login results (Rpy_CS_Login.byRet).
	/// </summary>
	public enum _Rpy_CS_Login : byte
	{
		SUCCESS = 1,
		DUPLICATION = 2,
		PACKET_HEADER_WRONG = 3,
		NOT_REGISTERD_ACCOUNT = 4,
		SERVER_INTERNAL_PROBLEM = 5,
		ALREADY_CLIENT_MAX = 6,
		ERROR_CS = 7,
		Rpy_CS_Login_Inspection = 8,
		ALREADY_IN_CHANNEL = 9,
		NOT_IN_SERVER = 10,
		BAN_ACCOUNT = 11,
		PAUSE_ACCOUNT = 12,
		Reqeust_OverFlow = 13,
	}
}
