namespace ObvaTro.EncryptType
{
	/// <summary>
	/// A value of type T kept masked in memory.
	/// </summary>
	public interface IEncryptor<T>
	{
		T ToSystemType();
		void SetValue(T value);
	}
}
