namespace SRNet
{
	/// <summary>
	/// Kind of an attendance reward (SAttendance_RewardList.byObject_type): a card; any other value is an item. A card
	/// is 0, as UI_Attendance and Info_Manager.Recv_Rpy_Attendance_Reward_Item test it.
	/// </summary>
	public enum EItemType : byte
	{
		Char = 0,
	}
}
