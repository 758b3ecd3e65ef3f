// Stand-in for ProudNet's PreciseCurrentTime: a monotonic millisecond clock.
using System.Diagnostics;

namespace Nettention.Proud
{
	public static class PreciseCurrentTime
	{
		private static readonly Stopwatch s_clock = Stopwatch.StartNew();

		public static long GetTimeMs()
		{
			return s_clock.ElapsedMilliseconds;
		}
	}
}
