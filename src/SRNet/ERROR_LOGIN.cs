namespace SRNet
{
	/// <summary>
	/// Result codes are bytes: 1 is success everywhere and 100..118 are the errors common to all requests.
	/// Login errors start after the member check results (MEMBER_CHECK_RET 1..3), which share the reply byte.
	/// </summary>
	public enum ERROR_LOGIN : byte
	{
		REF_ERROR_LOGIN_OK = 1,
		REF_ERROR_LOGIN_NoID = 4,
		REF_ERROR_LOGIN_NotUser = 5,
		REF_ERROR_LOGIN_Edit_Exp = 6,
		REF_ERROR_LOGIN_Edit_No = 7,
		REF_ERROR_LOGIN_No_Assemble = 8,
		REF_ERROR_LOGIN_No_UnitSlot = 9,
		REF_ERROR_LOGIN_Not_Blueprint = 10,
		REF_ERROR_LOGIN_Remove_Need_Item = 11,
		REF_ERROR_LOGIN_No_Point = 12,
		REF_ERROR_LOGIN_Lack_FriendCnt = 13,
		REF_ERROR_LOGIN_Friend_List_Full = 14,
		REF_ERROR_LOGIN_No_Account = 15,
		REF_ERROR_LOGIN_No_UserNickName = 16,
		REF_ERROR_LOGIN_No_UserMSG = 17,
		REF_ERROR_LOGIN_No_UnitInfoChange = 18,
		REF_ERROR_LOGIN_Login_BEFORE = 19,
		REF_ERROR_LOGIN_Tutorial_IS_FAIL = 20,
		REF_ERROR_LOGIN_Mission_Check_Fail = 21,
	}
}
