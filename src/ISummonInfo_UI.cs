/// <summary>
/// The player's side of a battle as the in-game card UI sees it: cost, the unit and spell cards in
/// hand, and summoning them.
/// </summary>
public interface ISummonInfo_UI
{
	bool isAlive { get; }
	int iMaxCost { get; }
	int iCurCost { get; }
	int UnitCardCount { get; }
	int SpellCardCount { get; }

	bool IsEnableAutoSummon();
	void Add_SummonCost(int iAddCost);
	void Sub_SummonCost(int iSubCost);
	bool CheckSummonCardCost(int iNeedCost);
	bool CheckSummonSpellCost(int iNeedCost);
	PlayerCharInfo GetSeqSummonCardInfo();
	PlayerCharInfo PopUnitCard();
	SummonInfo_Player.SpellSlotData PopSpellCardInfo();
	void Add_ResetCardDeck(long uid);
	bool Summon_CardPlayer(PlayerCharInfo pci, int iNeedCost);
	void Release();
}
