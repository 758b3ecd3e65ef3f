// Stand-in for ProudNet's Message: a growable byte buffer with a read cursor. Every value written reads back the same.
// Layout (little-endian): fixed-size primitives, scalars as zigzag 7-bit varints, strings as a scalar byte count
// (-1 for null) followed by UTF-8 bytes.
using System;
using System.Text;

namespace Nettention.Proud
{
	public class Message
	{
		private byte[] m_data;
		private int m_length;
		private int m_readOffset;
		private bool m_readFailed;

		// Carried as a value only; the stand-in's wire format does not change with it.
		public bool SimplePacketMode;

		public Message()
		{
			m_data = new byte[64];
		}

		public Message(byte[] data)
		{
			m_data = new byte[Math.Max(64, data.Length)];
			Buffer.BlockCopy(data, 0, m_data, 0, data.Length);
			m_length = data.Length;
		}

		public int Length { get { return m_length; } }

		public int ReadOffset
		{
			get { return m_readOffset; }
			set
			{
				if (value < 0 || value > m_length)
					throw new ArgumentOutOfRangeException("value", "read offset " + value + " outside 0.." + m_length);
				m_readOffset = value;
			}
		}

		// True once a Read ran past the end; PostCheckReadMessage reports it.
		public bool ReadFailed { get { return m_readFailed; } }

		public byte[] Data
		{
			get
			{
				byte[] copy = new byte[m_length];
				Buffer.BlockCopy(m_data, 0, copy, 0, m_length);
				return copy;
			}
		}

		#region raw bytes
		private void Reserve(int count)
		{
			if (m_length + count <= m_data.Length)
				return;
			int size = m_data.Length * 2;
			while (size < m_length + count)
				size *= 2;
			Array.Resize(ref m_data, size);
		}

		private void Put(ulong bits, int size)
		{
			Reserve(size);
			for (int i = 0; i < size; i++)
				m_data[m_length++] = (byte)(bits >> (8 * i));
		}

		private bool Take(int size, out ulong bits)
		{
			bits = 0;
			if (m_readOffset + size > m_length)
			{
				m_readFailed = true;
				return false;
			}
			for (int i = 0; i < size; i++)
				bits |= (ulong)m_data[m_readOffset + i] << (8 * i);
			m_readOffset += size;
			return true;
		}

		private void WriteBytes(byte[] data, int offset, int count)
		{
			Reserve(count);
			Buffer.BlockCopy(data, offset, m_data, m_length, count);
			m_length += count;
		}

		private bool ReadBytes(int count, out byte[] data)
		{
			data = null;
			if (count < 0 || m_readOffset + count > m_length)
			{
				m_readFailed = true;
				return false;
			}
			data = new byte[count];
			Buffer.BlockCopy(m_data, m_readOffset, data, 0, count);
			m_readOffset += count;
			return true;
		}
		#endregion

		#region primitives
		public void Write(bool value) { Put(value ? 1UL : 0UL, 1); }
		public void Write(byte value) { Put(value, 1); }
		public void Write(sbyte value) { Put((byte)value, 1); }
		public void Write(short value) { Put((ushort)value, 2); }
		public void Write(ushort value) { Put(value, 2); }
		public void Write(char value) { Put(value, 2); }
		public void Write(int value) { Put((uint)value, 4); }
		public void Write(uint value) { Put(value, 4); }
		public void Write(long value) { Put((ulong)value, 8); }
		public void Write(ulong value) { Put(value, 8); }
		public void Write(float value) { Put((uint)BitConverter.SingleToInt32Bits(value), 4); }
		public void Write(double value) { Put((ulong)BitConverter.DoubleToInt64Bits(value), 8); }

		public bool Read(out bool value) { ulong b; bool ok = Take(1, out b); value = b != 0; return ok; }
		public bool Read(out byte value) { ulong b; bool ok = Take(1, out b); value = (byte)b; return ok; }
		public bool Read(out sbyte value) { ulong b; bool ok = Take(1, out b); value = (sbyte)(byte)b; return ok; }
		public bool Read(out short value) { ulong b; bool ok = Take(2, out b); value = (short)(ushort)b; return ok; }
		public bool Read(out ushort value) { ulong b; bool ok = Take(2, out b); value = (ushort)b; return ok; }
		public bool Read(out char value) { ulong b; bool ok = Take(2, out b); value = (char)b; return ok; }
		public bool Read(out int value) { ulong b; bool ok = Take(4, out b); value = (int)(uint)b; return ok; }
		public bool Read(out uint value) { ulong b; bool ok = Take(4, out b); value = (uint)b; return ok; }
		public bool Read(out long value) { ulong b; bool ok = Take(8, out b); value = (long)b; return ok; }
		public bool Read(out ulong value) { ulong b; bool ok = Take(8, out b); value = b; return ok; }
		public bool Read(out float value) { ulong b; bool ok = Take(4, out b); value = BitConverter.Int32BitsToSingle((int)(uint)b); return ok; }
		public bool Read(out double value) { ulong b; bool ok = Take(8, out b); value = BitConverter.Int64BitsToDouble((long)b); return ok; }
		#endregion

		#region scalars (compact counts)
		public void WriteScalar(long value)
		{
			ulong zig = (ulong)((value << 1) ^ (value >> 63));
			do
			{
				byte b = (byte)(zig & 0x7F);
				zig >>= 7;
				if (zig != 0)
					b |= 0x80;
				Put(b, 1);
			}
			while (zig != 0);
		}

		public void WriteScalar(int value) { WriteScalar((long)value); }

		public bool ReadScalar(ref long value)
		{
			int start = m_readOffset;
			ulong zig = 0;
			for (int shift = 0; shift < 70; shift += 7)
			{
				ulong b;
				if (!Take(1, out b))
				{
					m_readOffset = start;
					return false;
				}
				zig |= (b & 0x7F) << shift;
				if ((b & 0x80) == 0)
				{
					value = (long)(zig >> 1) ^ -(long)(zig & 1);
					return true;
				}
			}
			m_readOffset = start;
			m_readFailed = true;
			return false;
		}

		public bool ReadScalar(ref int value)
		{
			long v = 0;
			if (!ReadScalar(ref v))
				return false;
			value = (int)v;
			return true;
		}
		#endregion

		#region strings and library types
		public void Write(string value)
		{
			if (value == null)
			{
				WriteScalar(-1);
				return;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(value);
			WriteScalar(bytes.Length);
			WriteBytes(bytes, 0, bytes.Length);
		}

		public bool Read(out string value)
		{
			value = null;
			int start = m_readOffset;
			int count = 0;
			if (!ReadScalar(ref count))
				return false;
			if (count < 0)
				return true;
			byte[] bytes;
			if (!ReadBytes(count, out bytes))
			{
				m_readOffset = start;
				return false;
			}
			value = Encoding.UTF8.GetString(bytes);
			return true;
		}

		public void Write(RmiID value) { Write((int)value); }
		public bool Read(out RmiID value) { int v; bool ok = Read(out v); value = (RmiID)v; return ok; }

		public void Write(HostID value) { Write((int)value); }
		public bool Read(out HostID value) { int v; bool ok = Read(out v); value = (HostID)v; return ok; }

		public void Write(ByteArray value)
		{
			byte[] bytes = value == null ? new byte[0] : value.ToArray();
			WriteScalar(bytes.Length);
			WriteBytes(bytes, 0, bytes.Length);
		}

		public bool Read(out ByteArray value)
		{
			value = new ByteArray();
			int start = m_readOffset;
			int count = 0;
			if (!ReadScalar(ref count))
				return false;
			byte[] bytes;
			if (!ReadBytes(count, out bytes))
			{
				m_readOffset = start;
				return false;
			}
			value = new ByteArray(bytes);
			return true;
		}

		public void Write(byte[] value)
		{
			Write(new ByteArray(value ?? new byte[0]));
		}

		public bool Read(out byte[] value)
		{
			ByteArray a;
			bool ok = Read(out a);
			value = a.ToArray();
			return ok;
		}

		public void Write(Guid value)
		{
			byte[] bytes = value.ToByteArray();
			WriteBytes(bytes, 0, bytes.Length);
		}

		public bool Read(out Guid value)
		{
			byte[] bytes;
			bool ok = ReadBytes(16, out bytes);
			value = ok ? new Guid(bytes) : new Guid();
			return ok;
		}
		#endregion

		public override string ToString()
		{
			return "Message(" + m_length + " bytes, read " + m_readOffset + ")";
		}
	}
}
