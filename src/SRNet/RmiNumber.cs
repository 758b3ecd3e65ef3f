using Nettention.Proud;

namespace SRNet
{
	/// <summary>
	/// An RMI number that converts to the int of _CommonHeader.iRmiNo and to the RmiID written into a Message,
	/// as the guild dungeon and shop senders use their P_Req_*.ID.
	/// </summary>
	public struct RmiNumber
	{
		private readonly int m_value;

		public RmiNumber(RmiID id)
		{
			m_value = (int)id;
		}

		public static implicit operator int(RmiNumber n)
		{
			return n.m_value;
		}

		public static implicit operator RmiID(RmiNumber n)
		{
			return (RmiID)n.m_value;
		}

		public override string ToString()
		{
			return m_value.ToString();
		}
	}
}
