namespace SRNet
{
	/// <summary>
	/// How a guild takes new members, numbered as SRNetManager's EGUILD_JOIN_TYPE (all, confirm, refuse).
	/// </summary>
	public enum E_GUILD_REQUIRE : byte
	{
		EGUILD_REQUIRE_NONE = 0,
		EGUILD_REQUIRE_REQUEST = 1,
		EGUILD_REQUIRE_FORBID = 2,
	}
}
