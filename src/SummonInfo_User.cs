/*
 * Tracks summon state for a side with no summoner character. It keeps its own cost between 0 and a
 * fixed maximum of 10, starting full, and a cloned unit card list popped from the front. Spells,
 * auto summon and the pending-card lookup do nothing here. Summoning a card deducts its cost and
 * passes the card's PID to StageManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class SummonInfo_User : SummonInfo, ISummonInfo_UI
{
	#region variable
	int _iCurCost;
	List<Info_Deck.CDeckCard> _lstUnitCardData = new List<Info_Deck.CDeckCard>();
	#endregion

	public SummonInfo_User()
	{
		// iMaxCost is a constant getter, so the cost starts at 10.
		_iCurCost = iMaxCost;
		_lstUnitCardData = MonoSingleton<Info_Manager>.instance.InGame.CloneMyDeckCardList();
	}

	public override bool isPlayer
	{
		get { return false; }
	}

	public int iMaxCost
	{
		get { return 10; }
	}

	public int iCurCost
	{
		get { return _iCurCost; }
	}

	public int UnitCardCount
	{
		get { return _lstUnitCardData.Count; }
	}

	public int SpellCardCount
	{
		get { return 0; }
	}

	public bool isAlive
	{
		get { return true; }
	}

	public override void Release()
	{
		Util.ListDeleteAll<Info_Deck.CDeckCard>(_lstUnitCardData);
		base.Release();
	}

	void setCurrCost(int iNewCost)
	{
		// Clamps to 0 through 10, so 8 plus 5 gives 10 and 3 minus 5 gives 0, and refreshes the UI
		// cost display on every change.
		_iCurCost = Mathf.Clamp(iNewCost, 0, iMaxCost);
		MonoSingleton<UI_InGameUI_Manager>.instance.SetSummonCost();
	}

	public bool IsEnableAutoSummon()
	{
		return false;
	}

	public void Add_ResetCardDeck(long uid)
	{
	}

	public PlayerCharInfo PopUnitCard()
	{
		// The list must not be empty, or indexing throws.
		Info_Deck.CDeckCard spd = _lstUnitCardData[0];
		_lstUnitCardData.RemoveAt(0);
		return spd.myCard;
	}

	public SummonInfo_Player.SpellSlotData PopSpellCardInfo()
	{
		return null;
	}

	public override void Add_SummonCost(int iAddCost)
	{
		setCurrCost(_iCurCost + iAddCost);
	}

	public override void Sub_SummonCost(int iSubCost)
	{
		setCurrCost(_iCurCost - iSubCost);
	}

	public bool CheckSummonCardCost(int iNeedCost)
	{
		return iNeedCost <= _iCurCost;
	}

	public bool CheckSummonSpellCost(int iNeedCost)
	{
		return false;
	}

	public bool Summon_CardPlayer(PlayerCharInfo pci, int iNeedCost)
	{
		// A cost equal to the current amount is allowed and leaves 0.
		if (_iCurCost < iNeedCost)
			return false;

		setCurrCost(_iCurCost - iNeedCost);
		MonoSingleton<StageManager>.instance.NotifySummonTrainingUseCard(pci.iPID);

		return true;
	}

	public PlayerCharInfo GetSeqSummonCardInfo()
	{
		return null;
	}
}
