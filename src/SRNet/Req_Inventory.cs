namespace SRNet
{
	/// <summary>
	/// Inventory request; the header says everything. It has no fields.
	/// </summary>
	public class Req_Inventory
	{
		public Req_Inventory()
		{
		}
	}
}
