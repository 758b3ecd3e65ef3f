namespace SRNet
{
	/// <summary>
	/// Friend management actions (Req_Friend_Management), numbered as SRNetManager's EFRIEND_MANAGEMENT_TYPE.
	/// </summary>
	public enum EFRIEND_ACTION_TYPE : byte
	{
		EFRIEND_ACTION_TYPE_PROPOSE = 0,
		EFRIEND_ACTION_TYPE_PROPOSE_CANCEL = 1,
		EFRIEND_ACTION_TYPE_ACCEPT = 2,
		EFRIEND_ACTION_TYPE_DENY = 3,
		EFRIEND_ACTION_TYPE_DELETE = 4,
	}
}
