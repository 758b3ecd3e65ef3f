namespace ObvaTro
{
	/// <summary>
	/// Something a MemoryScope tracks by instance ID and unloads when its scope ends.
	/// </summary>
	public interface IScopeObject
	{
		int		scopeIndex			{ get; set; }
		bool	scopeUsed			{ get; set; }
		int		objectInstanceID	{ get; }

		void Unload();
	}
}
