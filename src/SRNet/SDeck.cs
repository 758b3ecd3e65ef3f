namespace SRNet
{
	/// <summary>
	/// One card's place in one deck, as the card list reply is unpacked for the log (NetGS.P_Rpy_Card_List).
	/// </summary>
	public struct SDeck
	{
		public int iDeckNo;
		public long lCard_UID;
		public byte byCardLocaion;
	}
}
