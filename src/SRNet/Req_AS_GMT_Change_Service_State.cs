namespace SRNet
{
	/// <summary>
	/// Operator request that changes the service state.
	/// </summary>
	public class Req_AS_GMT_Change_Service_State
	{
		public byte byServiceState;

		public Req_AS_GMT_Change_Service_State()
		{
		}
	}
}
