namespace SRNet
{
	/// <summary>
	/// Notice request placeholder; written as zero bytes. It has no fields.
	/// </summary>
	public class Ntf_Notice_Req_Temp
	{
		public Ntf_Notice_Req_Temp()
		{
		}
	}
}
