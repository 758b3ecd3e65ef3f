namespace SRNet
{
	/// <summary>
	/// Kind of a chat line (Ntf_CS_Chat.byChatType).
	/// </summary>
	public enum ECHAT_TYPE : byte
	{
		ECHAT_NORMAL = 0,
		ECHAT_GUILD = 1,
		ECHAT_BROADCAST = 2,
		ECHAT_BLOCK = 3,
	}
}
