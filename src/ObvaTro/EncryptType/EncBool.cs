/*
 * Stores a bool as 1 for true or 0 for false in the three ulongs that EncryptManager.Mask fills.
 * Reading passes those same three fields back to EncryptManager.Unmask, and each implicit
 * conversion goes through this pair.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A bool kept masked in memory; converts to and from bool implicitly.
	/// </summary>
	[Serializable]
	public struct EncBool : IEncryptor<bool>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncBool(bool value)
		{
			EncryptManager.Mask(value ? 1UL : 0UL, out _key, out _masked, out _check);
		}

		public bool ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			// Any nonzero result reads as true, not only the 1 that was stored.
			return bits != 0UL;
		}

		public void SetValue(bool value)
		{
			EncryptManager.Mask(value ? 1UL : 0UL, out _key, out _masked, out _check);
		}

		public static implicit operator EncBool(bool value)
		{
			return new EncBool(value);
		}

		public static implicit operator bool(EncBool value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
