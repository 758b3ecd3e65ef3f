namespace SRNet
{
	/// <summary>
	/// The RMI number of the P_Req_Taiwan_Billing_Finish request (GameC2S.Common.P_Req_Taiwan_Billing_Finish).
	/// </summary>
	public static class P_Req_Taiwan_Billing_Finish
	{
		public static readonly RmiNumber ID = new RmiNumber(GameC2S.Common.P_Req_Taiwan_Billing_Finish);
	}
}
