using Nettention.Proud;

namespace SRNet
{
	public partial class NetManager_GS : Singleton<NetManager_GS>
	{
		/// <summary>
		/// The send target that the arena, inventory and market requests name as c2sProxy.HostID_Server.
		/// </summary>
		private static class c2sProxy
		{
			public const HostID HostID_Server = HostID.HostID_Server;
		}
	}
}
