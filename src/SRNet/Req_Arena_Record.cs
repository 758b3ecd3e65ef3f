namespace SRNet
{
	/// <summary>
	/// Arena record request. It has no fields.
	/// </summary>
	public class Req_Arena_Record
	{
		public Req_Arena_Record()
		{
		}
	}
}
