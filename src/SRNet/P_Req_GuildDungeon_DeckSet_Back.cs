namespace SRNet
{
	/// <summary>
	/// The RMI number of the P_Req_GuildDungeon_DeckSet_Back request (GameC2S.Common.P_Req_GuildDungeon_DeckSet_Back).
	/// </summary>
	public static class P_Req_GuildDungeon_DeckSet_Back
	{
		public static readonly RmiNumber ID = new RmiNumber(GameC2S.Common.P_Req_GuildDungeon_DeckSet_Back);
	}
}
