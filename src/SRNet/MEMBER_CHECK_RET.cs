namespace SRNet
{
	/// <summary>
	/// Member check and user create results: REF_MUST_GOTO_USER_CREATE is an existing member (the client logs in),
	/// REF_MUST_USER_CREATE a new one (the client creates the user); other codes are ERROR_LOGIN codes.
	/// </summary>
	public enum MEMBER_CHECK_RET : byte
	{
		REF_NATIONAL_OK = 1,
		REF_MUST_GOTO_USER_CREATE = 2,
		REF_MUST_USER_CREATE = 3,
	}
}
