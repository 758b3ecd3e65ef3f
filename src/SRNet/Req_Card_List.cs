namespace SRNet
{
	/// <summary>
	/// Card list request; the header says everything. It has no fields.
	/// </summary>
	public class Req_Card_List
	{
		public Req_Card_List()
		{
		}
	}
}
