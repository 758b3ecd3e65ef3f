// Stand-in for ProudNet's Guid: a 16-byte value made from the C-style text
// "{0x3ae33249,0xecc6,0x4980,{0xbc,0x5d,...}}" or from a System.Guid; used as the protocol version of a connection.
using System;
using System.Globalization;

namespace Nettention.Proud
{
	public class Guid
	{
		private readonly System.Guid m_value;

		public Guid()
		{
			m_value = System.Guid.Empty;
		}

		public Guid(System.Guid value)
		{
			m_value = value;
		}

		public Guid(byte[] bytes)
		{
			m_value = new System.Guid(bytes);
		}

		// Accepts the C-style initializer text (11 hex numbers) or any text System.Guid parses.
		public Guid(string text)
		{
			System.Guid parsed;
			if (System.Guid.TryParse(text, out parsed))
			{
				m_value = parsed;
				return;
			}
			string[] parts = text.Replace("{", "").Replace("}", "").Split(',');
			if (parts.Length != 11)
				throw new FormatException("not a GUID: " + text);
			ulong[] n = new ulong[11];
			for (int i = 0; i < 11; i++)
			{
				string p = parts[i].Trim();
				if (p.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
					p = p.Substring(2);
				n[i] = ulong.Parse(p, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}
			m_value = new System.Guid((uint)n[0], (ushort)n[1], (ushort)n[2], (byte)n[3], (byte)n[4], (byte)n[5], (byte)n[6], (byte)n[7], (byte)n[8], (byte)n[9], (byte)n[10]);
		}

		public static Guid NewGuid()
		{
			return new Guid(System.Guid.NewGuid());
		}

		public byte[] ToByteArray() { return m_value.ToByteArray(); }

		public override bool Equals(object obj)
		{
			Guid other = obj as Guid;
			return !ReferenceEquals(other, null) && other.m_value == m_value;
		}

		public override int GetHashCode() { return m_value.GetHashCode(); }

		public static bool operator ==(Guid a, Guid b)
		{
			if (ReferenceEquals(a, null))
				return ReferenceEquals(b, null);
			return a.Equals(b);
		}

		public static bool operator !=(Guid a, Guid b) { return !(a == b); }

		public override string ToString() { return m_value.ToString("B"); }
	}
}
