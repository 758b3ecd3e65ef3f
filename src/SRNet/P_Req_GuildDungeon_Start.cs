namespace SRNet
{
	/// <summary>
	/// The RMI number of the P_Req_GuildDungeon_Start request (GameC2S.Common.P_Req_GuildDungeon_Start).
	/// </summary>
	public static class P_Req_GuildDungeon_Start
	{
		public static readonly RmiNumber ID = new RmiNumber(GameC2S.Common.P_Req_GuildDungeon_Start);
	}
}
