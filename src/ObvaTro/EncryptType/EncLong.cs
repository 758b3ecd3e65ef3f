/*
 * Keeps a long as key, masked and check words from EncryptManager.Mask and unmasks them on each
 * read, so every implicit conversion and ToString runs the tamper check.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A long kept masked in memory; converts to and from long implicitly.
	/// </summary>
	[Serializable]
	public struct EncLong : IEncryptor<long>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncLong(long value)
		{
			// The cast keeps all 64 bits as they are, so -1 is masked as 0xFFFFFFFFFFFFFFFF and
			// reads back as -1.
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public long ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			return (long)bits;
		}

		public void SetValue(long value)
		{
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public static implicit operator EncLong(long value)
		{
			return new EncLong(value);
		}

		public static implicit operator long(EncLong value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
