namespace SRNet
{
	/// <summary>
	/// Client version check before the patch.
	/// </summary>
	public class Req_AS_Version_Check
	{
		public byte byPlatform;
		public string strAppVer;
		public int iBundleVer;

		public Req_AS_Version_Check()
		{
		}
	}
}
