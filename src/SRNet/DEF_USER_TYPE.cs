namespace SRNet
{
	/// <summary>
	/// How new the account is (Rpy_Login.byUserType): an existing user, a new one, or one who came back.
	/// </summary>
	public enum DEF_USER_TYPE : byte
	{
		EXISTING = 0,
		NEW = 1,
		RETURN = 2,
	}
}
