/*
 * Keeps a ushort as three masked 64-bit words and unmasks them on each read, so the implicit
 * conversion back and ToString both run EncryptManager's tamper check.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A ushort kept masked in memory; converts to and from ushort implicitly.
	/// </summary>
	[Serializable]
	public struct EncUShort : IEncryptor<ushort>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncUShort(ushort value)
		{
			// Zero-extends, so 65535 is masked as 0x000000000000FFFF; the cast in ToSystemType
			// keeps the low 16 bits.
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public ushort ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			return (ushort)bits;
		}

		public void SetValue(ushort value)
		{
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public static implicit operator EncUShort(ushort value)
		{
			return new EncUShort(value);
		}

		public static implicit operator ushort(EncUShort value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
