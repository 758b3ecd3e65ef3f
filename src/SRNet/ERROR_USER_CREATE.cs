namespace SRNet
{
	/// <summary>
	/// Result codes are bytes: 1 is success everywhere and 100..118 are the errors common to all requests.
	/// </summary>
	public enum ERROR_USER_CREATE : byte
	{
		REF_ERROR_USER_CREATE_OK = 1,
		REF_ERROR_USER_CREATE_NotUser = 4,
		REF_ERROR_USER_CREATE_Mission_Check_Fail = 5,
		REF_ERROR_USER_CREATE_Name_Overlap = 6,
		REF_ERROR_USER_CREATE_Name_Inadequacy = 7,
		REF_ERROR_USER_CREATE_Name_Syntax = 8,
		REF_ERROR_USER_NotAppear = 9,
		REF_ERROR_USER_CREATE_No_Account = 10,
	}
}
