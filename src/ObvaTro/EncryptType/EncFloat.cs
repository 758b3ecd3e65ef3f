/*
 * Stores a float as its raw 32-bit pattern in the three fields that EncryptManager.Mask fills, and
 * reads it back through EncryptManager.Unmask.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A float kept masked in memory; converts to and from float implicitly.
	/// </summary>
	[Serializable]
	public struct EncFloat : IEncryptor<float>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncFloat(float value)
		{
			// The (uint) cast stops the sign from spreading on widening: -1f is 0xBF800000, which
			// a straight int cast would turn into 0xFFFFFFFFBF800000.
			EncryptManager.Mask((ulong)(uint)BitConverter.SingleToInt32Bits(value), out _key, out _masked, out _check);
		}

		public float ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			return BitConverter.Int32BitsToSingle((int)(uint)bits);
		}

		public void SetValue(float value)
		{
			EncryptManager.Mask((ulong)(uint)BitConverter.SingleToInt32Bits(value), out _key, out _masked, out _check);
		}

		public static implicit operator EncFloat(float value)
		{
			return new EncFloat(value);
		}

		public static implicit operator float(EncFloat value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
