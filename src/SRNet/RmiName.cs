namespace SRNet
{
	/// <summary>
	/// Short names of game-server requests, valued as their GameC2S.Common ids; Item_PutOn_All is P_Req_Item_PutOn_Auto
	/// and Package_* are the P_Req_UserCash_* requests.
	/// </summary>
	public enum RmiName
	{
		Item_Use_Only_Exp = 5097,
		Item_PutOn_All = 5098,
		Coupon = 5099,
		Raid_MyInfo = 5100,
		Raid_Start = 5101,
		Raid_Finish = 5102,
		Package_Market_Info = 5103,
		Package_LevelUp_Recv = 5104,
		SummonTraining_Info = 5106,
		SummonTraining_MatchUser = 5107,
		SummonTraining_Start = 5108,
		SummonTraining_Card_Summon = 5109,
		SummonTraining_Finish = 5110,
	}
}
