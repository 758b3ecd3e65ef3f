/*
 * Holds an int as three 64-bit words made by EncryptManager.Mask and rebuilds it with Unmask on
 * every read, so conversions and ToString all go through the tamper check.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A int kept masked in memory; converts to and from int implicitly.
	/// </summary>
	[Serializable]
	public struct EncInt : IEncryptor<int>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncInt(int value)
		{
			// Zero-extends through uint, so -1 is masked as 0x00000000FFFFFFFF, and the cast back
			// in ToSystemType keeps only the low 32 bits.
			EncryptManager.Mask((ulong)(uint)value, out _key, out _masked, out _check);
		}

		public int ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			return (int)(uint)bits;
		}

		public void SetValue(int value)
		{
			EncryptManager.Mask((ulong)(uint)value, out _key, out _masked, out _check);
		}

		public static implicit operator EncInt(int value)
		{
			return new EncInt(value);
		}

		public static implicit operator int(EncInt value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
