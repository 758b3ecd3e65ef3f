/*
 * Reports the stub's RMI IDs by returning the array held in Common.RmiIDList.
 */
using System;
using Nettention.Proud;

namespace GameC2S
{
	public partial class Stub : RmiStub
	{
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
	}
}
