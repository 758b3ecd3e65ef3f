namespace SRNet
{
	/// <summary>
	/// Game-server request ids named after their request messages; each equals the GameC2S.Common id of P_<name>.
	/// </summary>
	public enum PacketID
	{
		Req_Arena_MatchUserList = 5026,
		Req_Arena_Start = 5027,
		Req_Item_Use = 5023,
		Req_Item_Sell = 5024,
		Req_Market_Refresh = 5025,
		Req_MarketList = 5017,
		Req_Market_Buy = 5018,
		Req_MailList = 5019,
		Req_Mail_Read = 5020,
		Req_Mail_Take = 5021,
		Req_Mail_Take_All = 5022,
	}
}
