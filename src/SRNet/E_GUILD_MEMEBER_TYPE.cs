namespace SRNet
{
	/// <summary>
	/// A guild member's rank (SGuildMember.byMemberType), numbered as SRNetManager's EGUILD_MEMBER_TYPE: a join request
	/// is a waiting member and SELF the place of a member who quit.
	/// </summary>
	public enum E_GUILD_MEMEBER_TYPE : byte
	{
		EGUILD_MEMEBER_GUILD = 0,
		EGUILD_MEMEBER_MASTER = 1,
		EGUILD_MEMEBER_REQUEST = 2,
		EGUILD_MEMEBER_SELF = 3,
		EGUILD_MEMEBER_SUBMASTER = 4,
	}
}
