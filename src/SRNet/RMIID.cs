namespace SRNet
{
	/// <summary>
	/// Game-server request ids by number, as the IDL numbered them (IDL_5063 is GameC2S.Common id 5063).
	/// </summary>
	public enum RMIID
	{
		IDL_5063 = 5063,
		IDL_5064 = 5064,
		IDL_5065 = 5065,
		IDL_5066 = 5066,
		IDL_5067 = 5067,
		IDL_5072 = 5072,
		IDL_5073 = 5073,
		IDL_5074 = 5074,
		IDL_5075 = 5075,
		IDL_5076 = 5076,
		IDL_5077 = 5077,
		IDL_5078 = 5078,
		IDL_5079 = 5079,
	}
}
