namespace SRNet
{
	/// <summary>
	/// The RMI number of the P_Req_GuildDungeon_Giveup request (GameC2S.Common.P_Req_GuildDungeon_Giveup).
	/// </summary>
	public static class P_Req_GuildDungeon_Giveup
	{
		public static readonly RmiNumber ID = new RmiNumber(GameC2S.Common.P_Req_GuildDungeon_Giveup);
	}
}
