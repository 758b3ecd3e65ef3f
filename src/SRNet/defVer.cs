/*
 * Holds a version string as a shared singleton value.
 */
namespace SRNet
{
	public class defVer : Singleton<SRNet.defVer>
	{
		public string Ver = "v1.0";
	}
}
