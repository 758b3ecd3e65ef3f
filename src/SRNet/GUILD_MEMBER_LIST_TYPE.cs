namespace SRNet
{
	/// <summary>
	/// Which members Info_Guild.GetGuildMemberList picks; the value is the member type compared.
	/// </summary>
	public enum GUILD_MEMBER_LIST_TYPE : byte
	{
		REQUEST_LIST = (byte)E_GUILD_MEMEBER_TYPE.EGUILD_MEMEBER_REQUEST,
	}
}
