namespace SRNet
{
	/// <summary>
	/// The RMI number of the P_Req_GuildDungeon_GiveupList request (GameC2S.Common.P_Req_GuildDungeon_GiveupList).
	/// </summary>
	public static class P_Req_GuildDungeon_GiveupList
	{
		public static readonly RmiNumber ID = new RmiNumber(GameC2S.Common.P_Req_GuildDungeon_GiveupList);
	}
}
