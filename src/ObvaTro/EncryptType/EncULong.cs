/*
 * Keeps a ulong as key, masked and check words from EncryptManager and unmasks them on every read,
 * so conversions and ToString pass the tamper check.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A ulong kept masked in memory; converts to and from ulong implicitly.
	/// </summary>
	[Serializable]
	public struct EncULong : IEncryptor<ulong>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncULong(ulong value)
		{
			// The full 64 bits are masked with no cast, so every ulong value comes back unchanged.
			EncryptManager.Mask(value, out _key, out _masked, out _check);
		}

		public ulong ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			return bits;
		}

		public void SetValue(ulong value)
		{
			// As a struct, calling this on a copy, such as one returned by a property, leaves the
			// original unchanged.
			EncryptManager.Mask(value, out _key, out _masked, out _check);
		}

		public static implicit operator EncULong(ulong value)
		{
			return new EncULong(value);
		}

		public static implicit operator ulong(EncULong value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
