namespace SRNet
{
	/// <summary>
	/// Version check result (Rpy_AS_Version_Check.byRet): 1 passes, ONLY_GUEST_LOGIN passes for guests only.
	/// </summary>
	public enum EAS_VERSION_CHECK_RESULT : byte
	{
		EVERSION_CHECK_RESULT_NONE = 0,
		EVERSION_CHECK_RESULT_ONLY_GUEST_LOGIN = 2,
	}
}
