namespace SRNet
{
	/// <summary>
	/// Game mode of a stage result (Rpy_Game_Success.byGameMode); NORMAL is Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL.
	/// </summary>
	public enum EGAME_MODE : byte
	{
		NORMAL = 1,
	}
}
