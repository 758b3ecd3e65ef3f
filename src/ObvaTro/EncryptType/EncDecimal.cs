/*
 * Splits a decimal's 128 bits from decimal.GetBits into two ulongs. The low half goes through
 * EncryptManager.Mask. The high half is XORed with that key and the low half, so it needs no key
 * or check of its own.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A decimal kept masked in memory; converts to and from decimal implicitly.
	/// </summary>
	[Serializable]
	public struct EncDecimal : IEncryptor<decimal>
	{
		private ulong	_key;
		private ulong	_maskedLow;
		private ulong	_maskedHigh;
		private ulong	_check;

		public EncDecimal(decimal value)
		{
			// A struct constructor must assign every field before it can call SetValue on this.
			_key = _maskedLow = _maskedHigh = _check = 0UL;
			SetValue(value);
		}

		public decimal ToSystemType()
		{
			ulong low = EncryptManager.Unmask(_key, _maskedLow, _check);
			// XOR with the key and the recovered low half undoes SetValue, since x ^ k ^ l ^ k ^ l
			// == x.
			ulong high = _maskedHigh ^ _key ^ low;
			return new decimal(new int[] { (int)(uint)low, (int)(uint)(low >> 32), (int)(uint)high, (int)(uint)(high >> 32) });
		}

		public void SetValue(decimal value)
		{
			int[] parts = decimal.GetBits(value);
			ulong low = (uint)parts[0] | ((ulong)(uint)parts[1] << 32);
			ulong high = (uint)parts[2] | ((ulong)(uint)parts[3] << 32);
			EncryptManager.Mask(low, out _key, out _maskedLow, out _check);
			_maskedHigh = high ^ _key ^ low;
		}

		public static implicit operator EncDecimal(decimal value)
		{
			return new EncDecimal(value);
		}

		public static implicit operator decimal(EncDecimal value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
