namespace SRNet
{
	/// <summary>
	/// Takes today's attendance reward. It has no fields.
	/// </summary>
	public class Req_Attendance_Reward_Item
	{
		public Req_Attendance_Reward_Item()
		{
		}
	}
}
