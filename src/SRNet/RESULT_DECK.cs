namespace SRNet
{
	/// <summary>
	/// Deck-set codes start at ERR_DECK_SET; ErrorMessage_Deck_Set tells them apart (240..255).
	/// </summary>
	public enum RESULT_DECK : byte
	{
		ERR_DECK_SET = 240,
	}
}
