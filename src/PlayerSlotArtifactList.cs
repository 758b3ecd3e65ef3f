/*
 * Keeps the six artifact slots of one character tied to the character's enhance recipe, which
 * gives, for each slot index, the artifact item PID that slot collects. The recipe and the
 * battle-power stat object are loaded on first need and cached, and the recipe is looked up again
 * when the character enhance value changes. Constructors fill slots from a network card, a
 * training match card or stage monster data. Later inventory and level events reach the slots only
 * once a recipe is loaded, and stat queries build the stat object first.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 캐릭터에 대한 아티팩트 슬롯 목록.
/// </summary>
public class PlayerSlotArtifactList : PlayerSlotList<PlayerSlotArtifactInfo>
{
	/// <summary>
	/// GetEquipStates sizes its result array with this constant and loops over Values up to it, so
	/// it is expected to match the slot count passed to the base list.
	/// </summary>
	private const int c_cntSlot = 6;

	////////////////////////////////

	private byte	_byCharEnhanceForRecipe;
	/// <summary>
	/// Cached recipe, valid only for the enhance value stored in _byCharEnhanceForRecipe; null
	/// means not yet loaded or not found.
	/// </summary>
	private Info_Card_Reference.Enhance_Source _recipeMasterRef = null;

	/// <summary>
	/// Built lazily by validateStatBattlePower; while null, setSlot reports no equip-off events.
	/// </summary>
	private Info_Stat.MyCharTotalStat_BattlePower _statBattlePower;

	////////////////////////////////
	// Constructor
	public PlayerSlotArtifactList(PlayerCharInfo owner) : base(owner, c_cntSlot)
	{
	}

	public PlayerSlotArtifactList(PlayerCharInfo owner, ref SRNet.SCard card) : base(owner, c_cntSlot)
	{
		// Loads the recipe and slot states before the card values overwrite the slots.
		ValidateStates();
		// Only indices present in both card lists are used: with 4 PIDs and 6 enhance points the
		// loop sets slots 3 down to 0.
		for(int i = Mathf.Min(Length, Mathf.Min(card.list_Artifact_PID.Count, card.list_Artifact_EnhancePoint.Count)) - 1; i >= 0 ; i--)
		{
			Values[i].SetSlot(card.list_Artifact_PID[i], card.list_Artifact_EnhancePoint[i]);
		}
	}

	public PlayerSlotArtifactList(PlayerCharInfo owner, ref SRNet.SSummonTrainingMatchInfo matchCard) : base(owner, c_cntSlot)
	{
		// A slot is filled only when its put-on count is above zero, and its item comes from the
		// recipe, not from the match card.
		for(int i = Mathf.Min(matchCard.lst_ArtifactPuton_Cnt.Count, matchCard.lst_Artifact_Enhance.Count) - 1; i >= 0; i--)
		{
			if(matchCard.lst_ArtifactPuton_Cnt[i] > 0)
			{
				if(_recipeMasterRef == null)
				{
					// Loads the recipe once, on the first filled slot, from the owner's level and
					// enhance.
					onCharEnhanceForRecipe(owner.iLevel, owner.byEnhance, false);

					if(_recipeMasterRef == null)
					{
						// Without a recipe no slot can be mapped to an item, so the remaining
						// indices are skipped.
						break;
					}
				}

				// Zero or less means the recipe has no artifact for this slot, so the slot stays
				// empty.
				int _itemIndex = _recipeMasterRef[i];
				if(_itemIndex > 0)
				{
					PlayerSlotArtifactInfo _artifactInfo = Values[i];
					_artifactInfo.SetSlot(_itemIndex, 0);

					byte artifactEnhance = matchCard.lst_Artifact_Enhance[i];
					if(artifactEnhance > 0)
					{
						// The enhance level from the match card is turned into accumulated enhance
						// points through the source found for the item's rarity.
						var artifactEnhanceSource = MonoSingleton<Info_Manager>.instance.Item_Reference.FindEnhanceArtifact(_artifactInfo.itemMaster.ItemRarityType, false);

						if(artifactEnhanceSource != null)
						{
							_artifactInfo.SetValue(artifactEnhanceSource.GetAccumEnhancePoint(artifactEnhance));
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 스테이지 몬스터 정보로 초기화
	/// </summary>
	/// <param name="owner"></param>
	/// <param name="stageMob"></param>
	public PlayerSlotArtifactList(PlayerCharInfo owner, Info_Map.Master_StageMonsterSimple stageMob) : base(owner, c_cntSlot)
	{
		// Slots from 0 up to this count minus one are filled from the recipe.
		int countArtifact = stageMob.byEquipCount_DownToUp;
		if(countArtifact > 0)
		{
			onCharEnhanceForRecipe(stageMob.iLevel, stageMob.byEnhance, false);

			if(_recipeMasterRef != null)
			{
				for(int i = countArtifact - 1; i >= 0; i--)
				{
					int itemIndex = _recipeMasterRef[i];
					if(itemIndex > 0)
					{
						PlayerSlotArtifactInfo _artifactInfo = Values[i];
						_artifactInfo.SetSlot(itemIndex, 0);

						if(stageMob.byArtifactEnhanceMax > 0)
						{
							var artifactEnhanceSource = MonoSingleton<Info_Manager>.instance.Item_Reference.FindEnhanceArtifact(_artifactInfo.itemMaster.ItemRarityType, false);

							if(artifactEnhanceSource != null)
							{
								// The stage's enhance cap is clamped to the item's own maximum: a
								// stage cap of 7 with an item maximum of 5 gives level 5.
								byte maxEnhanceLevel = (byte)System.Math.Min(stageMob.byArtifactEnhanceMax, artifactEnhanceSource.GetItemEnhanceMax());

								if(maxEnhanceLevel > 0)
								{
									_artifactInfo.SetValue(artifactEnhanceSource.GetAccumEnhancePoint(maxEnhanceLevel));
								}
							}
						}
					}
				}
			}
		}
	}

	// Constructor - end

	///////////////////////////////

	public Info_Card_Reference.Enhance_Source Recipe { get { validateEnhanceRecipe(); return _recipeMasterRef; } }

	/// <summary>
	/// Used by Recipe; loads with the current character enhance only when nothing is cached.
	/// </summary>
	private bool validateEnhanceRecipe()
	{
		if(_recipeMasterRef == null)
		{
			return validateEnhanceRecipe(this.GetCharEnhance());
		}

		return true;
	}

	private bool validateEnhanceRecipe(byte byCharEnhance)
	{
		// Reloads when nothing is cached or the requested enhance differs from the one the cache
		// was built for.
		if(_recipeMasterRef == null || _byCharEnhanceForRecipe != byCharEnhance)
		{
			_byCharEnhanceForRecipe = byCharEnhance;
			
			// Cleared first so a failed lookup or missing char master leaves null rather than the
			// old recipe.
			_recipeMasterRef = null;

			var charMaster = GetCharMaster();
			if(charMaster != null)
			{
				_recipeMasterRef = MonoSingleton<Info_Manager>.instance.Card_Reference.GetCharEnhanceRecipe(charMaster.iRecipe_PID, _byCharEnhanceForRecipe);
			}
		}

		return _recipeMasterRef != null;
	}

	private bool validateStatBattlePower()
	{
		// Built once; later evolution and enhance changes are passed to it through OnCharEvolution
		// and OnCharEnhance.
		if(_statBattlePower == null)
		{
			var charMaster = GetCharMaster();

			if(charMaster != null)
			{
				byte		charEvolution;
				byte		charEnhance;
				int			charLevel;
				GetCharEvolutionEnhanceLevel(out charEvolution, out charEnhance, out charLevel);

				_statBattlePower = new Info_Stat.MyCharTotalStat_BattlePower(charMaster, charEvolution, charEnhance, this);

				// Slots holding an item but not yet in the EQUIP_ON state have their item reported
				// to the new stat object.
				foreach(PlayerSlotArtifactInfo	slot in this.Values)
				{
					if(slot.IsEquipOnNotApplyed())
					{
						_statBattlePower.OnArtifactEquipOn(slot.itemMaster);
					}
				}

				// Runs after the loop because it moves slots that hold an item into EQUIP_ON, so
				// they are not reported again.
				onCharEnhanceForRecipe(charLevel, charEnhance, false);
			}
		}

		return _statBattlePower != null;
	}

	public override void SetSlot(int idxSlot, int pid, int val)
	{
		setSlot(GetSlot(idxSlot), pid, val);
	}

	private void setSlot(PlayerSlotArtifactInfo slot, int pid, int val)
	{
		if(slot == null)
		{
			return;
		}

		// Skipped when the PID is unchanged, so resending the same item leaves its stats in place.
		if(_statBattlePower != null)
		{
			// slot객체에 설정하기전에 호출되어야 한다.

			if(slot.iItemPID != pid && slot.itemMaster != null)
			{
				_statBattlePower.OnArtifactEquipOff(slot.itemMaster);
			}
		}

		slot.SetSlot(pid, val);
	}

	////////////////////////////////
	// external event - start

	public void OnCharEvolution(byte byCharEvolution)
	{
		if(_statBattlePower != null)
		{
			_statBattlePower.OnCharEvolution(byCharEvolution);
		}
	}

	public void OnCharEnhance(int iCharLevel, byte byCharEnhance)
	{
		// Passing true makes each slot clear itself before taking its new recipe item.
		onCharEnhanceForRecipe(iCharLevel, byCharEnhance, true);

		if(_statBattlePower != null)
		{
			_statBattlePower.OnCharEnhance(byCharEnhance);
		}
	}

	/// <summary>
	/// Slots beyond the shorter of the recipe and the slot list keep their previous recipe item.
	/// </summary>
	private void onCharEnhanceForRecipe(int iCharLevel, byte byCharEnhance, bool bCharEnhance)
	{
		if(validateEnhanceRecipe(byCharEnhance))
		{
			int idx_lenMin = Mathf.Min(_recipeMasterRef.Length, Length);
			for(int i = idx_lenMin - 1; i >= 0; i--)
			{
				Values[i].SetRecipeItemPID(_recipeMasterRef[i], iCharLevel, bCharEnhance);
			}
		}
	}

	public void OnLevelUp(int iCharLevel)
	{
		// Does not load a recipe; before one is loaded, level changes are ignored.
		if(_recipeMasterRef != null)
		{
			int idx_lenMin = Mathf.Min(_recipeMasterRef.Length, Length);

			for(int i = idx_lenMin - 1; i >= 0; i--)
			{
				Values[i].OnLevelUp(iCharLevel);
			}
		}
	}

	private void ValidateStates()
	{
		ValidateStates(GetCharLevel(), GetCharEvolution(), GetCharEnhance());
	}

	public void ValidateStates(int iCharLevel, byte byCharEvolution, byte byCharEnhance)
	{
		// Only the first call with no recipe does work; evolution is not used.
		if(_recipeMasterRef == null)
		{
			onCharEnhanceForRecipe(iCharLevel, byCharEnhance, false);
		}
	}

	public void OnHaveItemFirstAdded(int iCharLevel, int iAddedItemPID)
	{
		// Inventory events are ignored until a recipe is loaded, since slot states depend on it.
		if(_recipeMasterRef != null)
		{
			foreach(PlayerSlotArtifactInfo slot in this.Values)
			{
				slot.OnHaveItemFirstAdded(iCharLevel, iAddedItemPID);
			}
		}
	}

	public void OnHaveItemQtyChanged(int iCharLevel, int itemPID)
	{
		if(_recipeMasterRef != null)
		{
			foreach(PlayerSlotArtifactInfo slot in this.Values)
			{
				slot.OnHaveItemQtyChanged(iCharLevel, itemPID);
			}
		}
	}

	public void OnHaveItemRemoved(int iCharLevel, int iRemovedItemPID)
	{
		if(_recipeMasterRef != null)
		{
			foreach(PlayerSlotArtifactInfo slot in this.Values)
			{
				slot.OnHaveItemRemoved(iCharLevel, iRemovedItemPID);
			}
		}
	}

	// external event - end

	//////////////////////////////

	public void CalcCharTotalStatTo(PlayerCharInfo pci, ref Info_Stat.CharStat_Result totalCharStat)
	{
		// Builds the stat object on first use; if no char master is found, the output is left
		// untouched.
		if(validateStatBattlePower())
		{
			_statBattlePower.CalcCharTotalStatTo(pci, this, ref totalCharStat);
		}
	}

	public int GetCharStateAndBattlePower(PlayerCharInfo pci, ref Info_Stat.CharStat_Result totalStats)
	{
		int iBattlePower = 0;

		if(validateStatBattlePower())
		{
			iBattlePower = _statBattlePower.GetTatalStatAndBattlePower(pci, this, ref totalStats, null);
		}

		return iBattlePower;
	}

	public void GetCharStatsForStatUI(PlayerCharInfo pci, ref Info_Stat.CharStat_Result totalStats, ref Info_Stat.CharStat_Result baseStats)
	{
		if(validateStatBattlePower())
		{
			_statBattlePower.GetCharStatsForStatUI(pci, this, ref totalStats, ref baseStats);
		}
		else
		{
			// Both outputs are cleared so callers never read stale stats when no stat object
			// exists.
			totalStats.Clear();
			baseStats.Clear();
		}
	}

	public PlayerSlotArtifactInfo.EEQUIP_STATE GetEquipState(int idxSlot, int iCharLevel, bool bReCheckState)
	{
		PlayerSlotArtifactInfo.EEQUIP_STATE retVal = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;
		// An index out of range returns UNKNOWN instead of throwing.
		if(idxSlot >= 0 && idxSlot < Length)
		{
			retVal = Values[idxSlot].GetEquipState(iCharLevel, bReCheckState);
		}

		return retVal;
	}

	public PlayerSlotArtifactInfo.EEQUIP_STATE[] GetEquipStates(bool bHaveChar, int iCharLevel, bool bReCheckState)
	{
		PlayerSlotArtifactInfo.EEQUIP_STATE[] retVals = new PlayerSlotArtifactInfo.EEQUIP_STATE[c_cntSlot]
			{
				PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN,
				PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN,
				PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN,
				PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN,
				PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN,
				PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN,
			}
			;

		// Without the character every entry stays UNKNOWN.
		if(bHaveChar)
		{
			for(int i = 0; i < c_cntSlot; i++)
			{
				retVals[i] = Values[i].GetEquipState(iCharLevel, bReCheckState);
			}
		}

		return retVals;
	}

	public PlayerSlotArtifactInfo.EEQUIP_STATE CalcEquipStateHaveItemOrNot(int idxSlot, int itemPID, int iCharLevel)
	{
		PlayerSlotArtifactInfo.EEQUIP_STATE retVal = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

		if(idxSlot >= 0 && idxSlot < Length)
		{
			// Reading Recipe loads it if needed; with no recipe the result stays UNKNOWN.
			if(Recipe != null)
			{
				retVal = Values[idxSlot].GetEquipStateHaveItemOrNot(itemPID, iCharLevel);
			}
		}

		return retVal;
	}

	public List<int> Recv_Rpy_Item_PutOn_Auto(SRNet.Rpy_Item_PutOn_Auto rpy)
	{
		List<int>		retIndics = new List<int>();

		int cntSlot = Mathf.Min(Length, rpy.list_Artifact_PID.Count);
		for(int i = 0; i < cntSlot; i++)
		{
			PlayerSlotArtifactInfo	slot = Values[i];

			int pid = rpy.list_Artifact_PID[i];

			// Only slots whose item PID changes are rewritten, and their indices are returned to
			// the caller.
			if(slot.iPID != pid)
			{
				setSlot(slot, pid, rpy.list_Artifact_EnhancePoint[i]);
				retIndics.Add(i);
			}
		}

		return retIndics;
	}

	public void Recv_Rpy_Artifact_Enhance(int idxSlot, int iEnhancePoint)
	{
		SetValue(idxSlot, iEnhancePoint);
	}

}
