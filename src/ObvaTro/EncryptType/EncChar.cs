/*
 * Stores a char's UTF-16 code unit widened to a ulong in the three fields that EncryptManager.Mask
 * fills. Reading hands them back to EncryptManager.Unmask and narrows the result to a char.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A char kept masked in memory; converts to and from char implicitly.
	/// </summary>
	[Serializable]
	public struct EncChar : IEncryptor<char>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncChar(char value)
		{
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public char ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			// The cast keeps the low 16 bits, the whole range of a char, so 'A' comes back as 65.
			return (char)bits;
		}

		public void SetValue(char value)
		{
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public static implicit operator EncChar(char value)
		{
			return new EncChar(value);
		}

		public static implicit operator char(EncChar value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
