namespace SRNet
{
	/// <summary>
	/// The RMI number of the P_Req_GuildDungeon_Detail_Info request (GameC2S.Common.P_Req_GuildDungeon_Detail_Info).
	/// </summary>
	public static class P_Req_GuildDungeon_Detail_Info
	{
		public static readonly RmiNumber ID = new RmiNumber(GameC2S.Common.P_Req_GuildDungeon_Detail_Info);
	}
}
