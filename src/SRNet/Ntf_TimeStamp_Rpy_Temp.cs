namespace SRNet
{
	/// <summary>
	/// Time stamp reply placeholder; written as zero bytes. It has no fields.
	/// </summary>
	public class Ntf_TimeStamp_Rpy_Temp
	{
		public Ntf_TimeStamp_Rpy_Temp()
		{
		}
	}
}
