namespace SRNet
{
	/// <summary>
	/// Reply to the service state change.
	/// </summary>
	public class Rpy_AS_GMT_Change_Service_State
	{
		public byte byRet;

		public Rpy_AS_GMT_Change_Service_State()
		{
		}
	}
}
