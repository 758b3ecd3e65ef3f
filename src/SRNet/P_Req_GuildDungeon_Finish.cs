namespace SRNet
{
	/// <summary>
	/// The RMI number of the P_Req_GuildDungeon_Finish request (GameC2S.Common.P_Req_GuildDungeon_Finish).
	/// </summary>
	public static class P_Req_GuildDungeon_Finish
	{
		public static readonly RmiNumber ID = new RmiNumber(GameC2S.Common.P_Req_GuildDungeon_Finish);
	}
}
