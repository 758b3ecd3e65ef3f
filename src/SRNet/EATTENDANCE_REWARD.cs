namespace SRNet
{
	/// <summary>
	/// Attendance state (Rpy_Attendance_RewardList.byRet); MAX is the state before the first reply.
	/// </summary>
	public enum EATTENDANCE_REWARD : byte
	{
		FAIL = 0,
		SUCCESS = 1,
		YET_NOT_THE_TIME = 2,
		VIP_GRADE_GROW = 3,
		ALL_RECV = 4,
		MAX = 5,
	}
}
