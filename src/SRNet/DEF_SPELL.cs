namespace SRNet
{
	/// <summary>
	/// Spell training requests: one try or ten tries (Req_Spell_Train type).
	/// </summary>
	public enum DEF_SPELL : byte
	{
		DEF_SPELL_TRAIN_TRY_1 = 1,
		DEF_SPELL_TRAIN_TRY_10 = 10,
	}
}
