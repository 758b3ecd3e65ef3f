using System;

namespace SRNet
{
	/// <summary>
	/// Network-side helpers shared by the managers.
	/// </summary>
	public static class NetManager
	{
		/// <summary>
		/// Whole Unix seconds of a time, as written to the packet headers (TimeManager's conversion).
		/// </summary>
		public static long DateTimeToUnixTimestamp(DateTime dateTime)
		{
			return TimeManager.DateTimeToUnixTimestamp(dateTime);
		}
	}
}
