namespace SRNet
{
	/// <summary>
	/// The RMI number of the P_Req_GuildDungeon_Open request (GameC2S.Common.P_Req_GuildDungeon_Open).
	/// </summary>
	public static class P_Req_GuildDungeon_Open
	{
		public static readonly RmiNumber ID = new RmiNumber(GameC2S.Common.P_Req_GuildDungeon_Open);
	}
}
