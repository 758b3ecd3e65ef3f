namespace SRNet
{
	/// <summary>
	/// Chat notices shown to the player (Ntf_CS_Notice.byNoticeType): SYSTEM_MSG is ENOTICE_CS_TYPE.MSG; the guild
	/// recruiting notice follows the ENOTICE_CS_TYPE kinds (kicks and closes), which are only logged.
	/// </summary>
	public enum _NTF_CS_NOTICE : byte
	{
		SYSTEM_MSG = 0,
		RECRUIT_GUILD_MSG = 7,
	}
}
