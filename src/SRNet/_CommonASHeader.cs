namespace SRNet
{
	/// <summary>
	/// Header of every account-server message.
	/// </summary>
	public class _CommonASHeader
	{
		public int iLoginVersion;
		public byte byPhone;

		public _CommonASHeader()
		{
		}
	}
}
