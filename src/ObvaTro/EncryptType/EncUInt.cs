/*
 * Keeps a uint as three 64-bit words from EncryptManager.Mask and rebuilds it with Unmask on every
 * read, so conversions and ToString run the tamper check.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A uint kept masked in memory; converts to and from uint implicitly.
	/// </summary>
	[Serializable]
	public struct EncUInt : IEncryptor<uint>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncUInt(uint value)
		{
			// Zero-extends, so the upper 32 bits of the masked value are always zero and the cast
			// back in ToSystemType drops them.
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public uint ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			return (uint)bits;
		}

		public void SetValue(uint value)
		{
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public static implicit operator EncUInt(uint value)
		{
			return new EncUInt(value);
		}

		public static implicit operator uint(EncUInt value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
