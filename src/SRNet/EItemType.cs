namespace SRNet
{
	/// <summary>
	/// Kind of an attendance reward (SAttendance_RewardList.byObject_type): a card; any other value is an item.
	/// </summary>
	public enum EItemType : byte
	{
		Char = 1,
	}
}
