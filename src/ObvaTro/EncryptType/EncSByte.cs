/*
 * Keeps a sbyte as three masked 64-bit words and unmasks them on each read, so the implicit
 * conversion back and ToString both run EncryptManager's tamper check.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A sbyte kept masked in memory; converts to and from sbyte implicitly.
	/// </summary>
	[Serializable]
	public struct EncSByte : IEncryptor<sbyte>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncSByte(sbyte value)
		{
			// Goes through byte so the sign is not spread into the upper bits: -5 is masked as
			// 0xFB, and (sbyte)(byte) turns 0xFB back into -5.
			EncryptManager.Mask((ulong)(byte)value, out _key, out _masked, out _check);
		}

		public sbyte ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			return (sbyte)(byte)bits;
		}

		public void SetValue(sbyte value)
		{
			EncryptManager.Mask((ulong)(byte)value, out _key, out _masked, out _check);
		}

		public static implicit operator EncSByte(sbyte value)
		{
			return new EncSByte(value);
		}

		public static implicit operator sbyte(EncSByte value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
