namespace SRNet
{
	/// <summary>
	/// The byRefresh value of a friend list request: DEFAULT is the plain request (the lobby's refresh
	/// button sends 1).
	/// </summary>
	public enum eFriend_ReqCategory : byte
	{
		DEFAULT = 0,
	}
}
