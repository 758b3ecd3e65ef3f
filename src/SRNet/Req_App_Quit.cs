namespace SRNet
{
	/// <summary>
	/// Sent when the app quits. It has no fields.
	/// </summary>
	public class Req_App_Quit
	{
		public Req_App_Quit()
		{
		}
	}
}
