/*
 * Keeps a short as three masked 64-bit words from EncryptManager and unmasks them whenever it is
 * read, so conversions and ToString pass the tamper check.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A short kept masked in memory; converts to and from short implicitly.
	/// </summary>
	[Serializable]
	public struct EncShort : IEncryptor<short>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncShort(short value)
		{
			// Goes through ushort, so -2 is masked as 0xFFFE; reading keeps the low 16 bits and
			// gives -2 again.
			EncryptManager.Mask((ulong)(ushort)value, out _key, out _masked, out _check);
		}

		public short ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			return (short)(ushort)bits;
		}

		public void SetValue(short value)
		{
			// Draws a new key, so rewriting the same number still changes all three stored words.
			EncryptManager.Mask((ulong)(ushort)value, out _key, out _masked, out _check);
		}

		public static implicit operator EncShort(short value)
		{
			return new EncShort(value);
		}

		public static implicit operator short(EncShort value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
