/*
 * Stores a double as its raw 64-bit pattern from BitConverter.DoubleToInt64Bits in the three
 * fields that EncryptManager.Mask fills. Negative zero and NaN payloads therefore keep their exact
 * bits.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A double kept masked in memory; converts to and from double implicitly.
	/// </summary>
	[Serializable]
	public struct EncDouble : IEncryptor<double>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncDouble(double value)
		{
			EncryptManager.Mask((ulong)BitConverter.DoubleToInt64Bits(value), out _key, out _masked, out _check);
		}

		public double ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			// This restores the same 64 bits, so 1.0 maps to 0x3FF0000000000000 and back.
			return BitConverter.Int64BitsToDouble((long)bits);
		}

		public void SetValue(double value)
		{
			EncryptManager.Mask((ulong)BitConverter.DoubleToInt64Bits(value), out _key, out _masked, out _check);
		}

		public static implicit operator EncDouble(double value)
		{
			return new EncDouble(value);
		}

		public static implicit operator double(EncDouble value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
