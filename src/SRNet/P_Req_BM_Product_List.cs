namespace SRNet
{
	/// <summary>
	/// The RMI number of the P_Req_BM_Product_List request (GameC2S.Common.P_Req_BM_Product_List).
	/// </summary>
	public static class P_Req_BM_Product_List
	{
		public static readonly RmiNumber ID = new RmiNumber(GameC2S.Common.P_Req_BM_Product_List);
	}
}
