// Stand-in for ProudNet's ByteArray: a growable list of bytes (join replies, custom fields, user messages).
using System.Collections.Generic;

namespace Nettention.Proud
{
	public class ByteArray
	{
		private readonly List<byte> m_bytes;

		public ByteArray()
		{
			m_bytes = new List<byte>();
		}

		public ByteArray(byte[] data)
		{
			m_bytes = new List<byte>(data ?? new byte[0]);
		}

		public int Count { get { return m_bytes.Count; } }

		public byte this[int index]
		{
			get { return m_bytes[index]; }
			set { m_bytes[index] = value; }
		}

		public void Add(byte value) { m_bytes.Add(value); }

		public void Clear() { m_bytes.Clear(); }

		public byte[] ToArray() { return m_bytes.ToArray(); }
	}
}
