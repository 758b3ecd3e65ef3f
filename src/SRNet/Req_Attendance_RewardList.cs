namespace SRNet
{
	/// <summary>
	/// Attendance reward list request. It has no fields.
	/// </summary>
	public class Req_Attendance_RewardList
	{
		public Req_Attendance_RewardList()
		{
		}
	}
}
