/*
 * Stores a byte widened to a ulong in the three fields that EncryptManager.Mask fills. Reading
 * hands the fields back to EncryptManager.Unmask and narrows the result to a byte.
 */
using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A byte kept masked in memory; converts to and from byte implicitly.
	/// </summary>
	[Serializable]
	public struct EncByte : IEncryptor<byte>
	{
		private ulong	_key;
		private ulong	_masked;
		private ulong	_check;

		public EncByte(byte value)
		{
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public byte ToSystemType()
		{
			ulong bits = EncryptManager.Unmask(_key, _masked, _check);
			// The cast keeps only the low 8 bits, so a result of 0x1FF would read as 255.
			return (byte)bits;
		}

		public void SetValue(byte value)
		{
			EncryptManager.Mask((ulong)value, out _key, out _masked, out _check);
		}

		public static implicit operator EncByte(byte value)
		{
			return new EncByte(value);
		}

		public static implicit operator byte(EncByte value)
		{
			return value.ToSystemType();
		}

		public override string ToString()
		{
			return ToSystemType().ToString();
		}
	}
}
