/*
 * Builds and holds the per-card data the unit panel shows. The constructor wraps either the user's
 * card or, for a PID the user doesn't own, card info built from the PID. It then copies the stats
 * and attack values, builds a SkillData per skill slot and looks up the stages where the summon
 * stone appears. The Recv_Rpy_* methods recompute stats and skill values after server replies, and
 * some of them keep the old stats as a previous snapshot. Equip states are cached until
 * RefreshEquipStates, which also runs AutoEquipCalc to collect the items and fusions an automatic
 * equip would consume.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Unit_CardInfoData
{
	/// <summary>
	/// Stage PIDs of the summon stone item; stays null when that item is not found.
	/// </summary>
	private List<int> _lstStoneAppearStagePID;
	/// <summary>
	/// Filled on the first GetEquipStates call and replaced by RefreshEquipStates.
	/// </summary>
	private PlayerSlotArtifactInfo.EEQUIP_STATE[] _equipStates;
	/// <summary>
	/// Copied from myCharStat by resetCharValues and fed to every skill's damage calculation;
	/// Recv_Rpy_Char_SkillUp reuses them without copying them again.
	/// </summary>
	private float _fPhysicAttack;
	private float _fMagicAttack;

	// 장비 자동 착용
	private AutoEquipCalc _autoEquipCalc = new AutoEquipCalc();

	/// <summary>
	/// View of one skill slot. iSlotIndex is the actual slot, which can differ from the position in
	/// _lstSkillInfo when a slot's skill is missing from the skill table.
	/// </summary>
	public class SkillData
	{
		public readonly int iSlotIndex;
		public readonly Info_Skill.Master_Skill masterSkillInfo;

		PlayerSlotSkillInfo _playerSkill;

		public SkillData(int idxSlot, Info_Skill.Master_Skill info, PlayerSlotSkillInfo playerSkill, int charLevel, byte byCardEnhance, float fPhysicAttack, float fMagicAttack)
		{
			iSlotIndex = idxSlot;
			masterSkillInfo = info;

			CalcSkillValues(playerSkill, charLevel, byCardEnhance, fPhysicAttack, fMagicAttack);
		}

		/// <summary>
		/// The skill level reads 0 until a player slot is set, and the next properties give 0 or an
		/// empty string when there is no master skill.
		/// </summary>
		public int iSkillLevel            { get { return _playerSkill == null ? 0 : _playerSkill.iSkillLevel; } }
		public int iSkillPID              { get { return masterSkillInfo == null ? 0 : masterSkillInfo.iPID; } }
		public string strSkillName        { get { return masterSkillInfo == null ? string.Empty : MonoSingleton<Info_Manager>.instance.String.GetString(masterSkillInfo.strName); } }
		public string strIconName         { get { return masterSkillInfo == null ? string.Empty : masterSkillInfo.strIconName; } }
		public string strTooltip          { get { return masterSkillInfo == null ? string.Empty : masterSkillInfo.GetSkillDesc(); } }
		public int iSkillMaxLevel         { get; private set; }
		public int iNeedGold              { get; private set; }
		public byte byNeedEnhance         { get; private set; }		// 오픈 조건

		public float fSkillDamage         { get; private set; }
		public bool bSkillOpened     { get; private set; }

		/// <summary>
		/// Picks this skill's player slot out of the list by iSlotIndex, then recomputes the values
		/// from it.
		/// </summary>
		public void CalcSkillValues(PlayerSlotSkillList skillList, int charLevel, byte byCardEnhance, float fPhysicAttack, float fMagicAttack)
		{
			CalcSkillValues(skillList[iSlotIndex], charLevel, byCardEnhance, fPhysicAttack, fMagicAttack);
		}

		public void CalcSkillValues(PlayerSlotSkillInfo playerSkill, int charLevel, byte byCardEnhance, float fPhysicAttack, float fMagicAttack)
		{
			_playerSkill = playerSkill;
			CalcSkillValuesByCharValues(charLevel, byCardEnhance, fPhysicAttack, fMagicAttack);
		}

		/// <summary>
		/// Max level equals the character level, and the gold cost is looked up for this slot at
		/// the current skill level. The skill is open when the character level is positive and the
		/// card's enhance reaches the slot's requirement. Example: a slot that needs enhance 2, on
		/// a level 10 card at enhance 3, is open with max level 10; at enhance 1 it is closed.
		/// Damage is the attack-based part plus the level-based part, or 0 without a master skill.
		/// </summary>
		public void CalcSkillValuesByCharValues(int charLevel, byte byCardEnhance, float fPhysicAttack, float fMagicAttack)
		{
			iSkillMaxLevel = charLevel;
			iNeedGold = MonoSingleton<Info_Manager>.instance.SkillLevel.Get_SkillLevel_NeedGold(iSlotIndex, iSkillLevel);
			byNeedEnhance = Info_Skill.GetNeedEnhance(iSlotIndex);
			
			// 오픈 여부
			bSkillOpened = charLevel > 0 && byNeedEnhance <= byCardEnhance;

			if (masterSkillInfo != null)
			{
				fSkillDamage = masterSkillInfo.CalcSkillAttack(fPhysicAttack, fMagicAttack)
					+ masterSkillInfo.CalcSkillLevelAttack(iSkillLevel);
			}
			else
			{
				fSkillDamage = 0;
			}
		}

		public string GetSkillDesc()
		{
			return masterSkillInfo.GetSkillDesc();
		}
	}

	List<SkillData> _lstSkillInfo = new List<SkillData>();

	/// <summary>
	/// An owned card is fetched through GetMyCardByPID; otherwise UnitCard_Info is built from the
	/// PID alone. The other properties read through unitCardInfo, so it must be set before initData
	/// runs.
	/// </summary>
	public UI_Unit_CardInfoData(int iPID)
	{
		PlayerMyCharInfo myCardInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iPID, true);

		if (myCardInfo != null)
		{
			unitCardInfo = new UI_Unit_CardList.UnitCard_Info(myCardInfo);
		}
		else
		{
			unitCardInfo = new UI_Unit_CardList.UnitCard_Info(iPID);
		}

		isSummoner = Info_Char.IsSummonerPID(iPID);

		initData();
	}

	/// <summary>
	/// The properties below read through myCharInfo and masterCharInfo, so they are usable only
	/// until Release sets unitCardInfo to null.
	/// </summary>
	public UI_Unit_CardList.UnitCard_Info unitCardInfo   { get; private set; }
	public PlayerMyCharInfo myCharInfo                    { get { return unitCardInfo.cardInfo; } }
	public Info_Char.Master_Char masterCharInfo           { get { return myCharInfo.charMasterRef; } }
	public Info_Stat.CharStat_Values myCharStat           { get; private set; }
	public Info_Stat.CharStat_Values myCharPrevStat       { get; private set; }
	public bool isSummoner                                { get; private set; }
	/// <summary>
	/// A card UID of 0 or less means the user doesn't own this card.
	/// </summary>
	public bool bHaveCard                                 { get { return myCharInfo.nCard_UID > 0; } }
	public int iCardPID                                   { get { return masterCharInfo.PID; } }
	public long lCardUID                                  { get { return myCharInfo.nCard_UID; } }
	public int iRecipePID                                 { get { return myCharInfo.iRecipePID; } }
	public int iSummonStone_PID                           { get { return masterCharInfo.iSummonStone_PID; } }
	public byte byEnhance                                 { get { return myCharInfo.byEnhance; } }
	public byte byEvolution                               { get { return myCharInfo.byEvolution; } }
	public int iCharLevel                                 { get { return myCharInfo.iLevel; } }
	public int iSkillCount                                { get { return _lstSkillInfo.Count; } }
	/// <summary>
	/// Positions at or past the count return null.
	/// </summary>
	public SkillData this[int index]                      { get { return index < _lstSkillInfo.Count ? _lstSkillInfo[index] : null; } }
	public List<int> lstStoneAppearStagePID               { get { return _lstStoneAppearStagePID; } }

	/// <summary>
	/// Stats must be copied before the skills are built, because each SkillData uses the attack
	/// values that resetCharValues sets.
	/// </summary>
	void initData()
	{
		myCharStat = new Info_Stat.CharStat_Values();
		myCharPrevStat = new Info_Stat.CharStat_Values();

		resetCharValues();
		resetSkillData();

		Info_Item.Master_Item stoneItem = null;
		if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iSummonStone_PID, out stoneItem))
		{
			stoneItem.TryGetAppearStagePIDs(out _lstStoneAppearStagePID);
		}
	}

	/// <summary>
	/// Leaves the object unusable, with its lists, stats and calculator nulled; UI_Unit_CardInfo
	/// calls it only when it destroys or replaces the data.
	/// </summary>
	public void Release()
	{
		unitCardInfo = null;
		myCharStat = null;
		myCharPrevStat = null;

		_autoEquipCalc.Release();
		_autoEquipCalc = null;

		if (_lstStoneAppearStagePID != null)
		{
			_lstStoneAppearStagePID.Clear();
			_lstStoneAppearStagePID = null;
		}

		_lstSkillInfo.Clear();
		_lstSkillInfo = null;
	}

	/// <summary>
	/// Copies the card's current stats into myCharStat and keeps physical and magic attack for
	/// skill damage.
	/// </summary>
	void resetCharValues()
	{
		myCharInfo.CopyStatTo(myCharStat);

		_fPhysicAttack = myCharStat[Info_Stat.ECHAR_STAT_TYPE.ATK];
		_fMagicAttack = myCharStat[Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK];
	}

	/// <summary>
	/// The slot count is the smaller of the card's skill slots and the master's skill PIDs, and
	/// PIDs missing from the skill table are skipped. Example: 4 slots and 3 PIDs give slots 0 to
	/// 2; if slot 1's PID is unknown, the list holds only slots 0 and 2.
	/// </summary>
	void resetSkillData()
	{
		_lstSkillInfo.Clear();

		int iSkillSlotCount = Mathf.Min(myCharInfo.SkillSlot.Length, masterCharInfo.UnitSkillPIDs.Count);
		Info_Manager infoManager = MonoSingleton<Info_Manager>.instance;
		byte byCardEnhance = myCharInfo.byEnhance;

		Info_Skill.Master_Skill skillInfo;
		for (int idxSlot = 0; idxSlot < iSkillSlotCount; ++idxSlot)
		{
			int iSkillPID = masterCharInfo.UnitSkillPIDs[idxSlot];

			if (infoManager.Skill.TryGetSkillData(iSkillPID, out skillInfo))
			{
				_lstSkillInfo.Add(new SkillData(idxSlot, skillInfo, myCharInfo.SkillSlot[idxSlot], iCharLevel, byCardEnhance, _fPhysicAttack, _fMagicAttack));
			}
		}
	}

	/// <summary>
	/// Keeps the old stats as the previous snapshot only for an owned card. It then recomputes the
	/// stats and each skill's max level, open state and damage without rereading the skill slots.
	/// </summary>
	void resetMyCardInfo()
	{
		if (bHaveCard)
		{
			myCharPrevStat.CopyFrom(myCharStat);
		}

		resetCharValues();

		if (_lstSkillInfo.Count > 0)
		{
			byte byCardEnhance = myCharInfo.byEnhance;

			foreach (SkillData skillData in _lstSkillInfo)
			{
				skillData.CalcSkillValuesByCharValues(iCharLevel, byCardEnhance, _fPhysicAttack, _fMagicAttack);
			}
		}
	}

	/// <summary>
	/// Compares the card level with the item's required level; equal levels pass.
	/// </summary>
	public bool CheckCanEquipItem(Info_Item.HaveItemInfo haveItemData)
	{
		return myCharInfo.GetLevel() >= haveItemData.Require_Level;
	}

	/// <summary>
	/// Unlike resetMyCardInfo, this takes the previous snapshot for unowned cards as well.
	/// </summary>
	public void Recv_Rpy_Item_PutOn()
	{
		myCharPrevStat.CopyFrom(myCharStat);
		resetCharValues();

		foreach (SkillData skillData in _lstSkillInfo)
		{
			skillData.CalcSkillValuesByCharValues(iCharLevel, myCharInfo.byEnhance, _fPhysicAttack, _fMagicAttack);
		}
	}

	public void Recv_Rpy_Item_PutOn_Auto()
	{
		Recv_Rpy_Item_PutOn();
	}

	public void Recv_Rpy_Card_Evolution()
	{
		resetMyCardInfo();
	}

	public void Recv_Rpy_Card_Enhance()
	{
		resetMyCardInfo();
	}

	/// <summary>
	/// Rereads each skill's player slot to pick up new skill levels, and keeps the cached attack
	/// values instead of copying the stats again.
	/// </summary>
	public void Recv_Rpy_Char_SkillUp()
	{
		if (_lstSkillInfo.Count > 0)
		{
			byte byCardEnhance = myCharInfo.byEnhance;

			foreach (SkillData skillData in _lstSkillInfo)
			{
				skillData.CalcSkillValues(myCharInfo.SkillSlot, iCharLevel, byCardEnhance, _fPhysicAttack, _fMagicAttack);
			}
		}
	}

	public void Recv_Rpy_Item_Use_Only_Exp()
	{
		resetMyCardInfo();
	}

	public void Recv_Rpy_Artifact_Enhance()
	{
		resetMyCardInfo();
	}

	/// <summary>
	/// Computed on the first call and reused until RefreshEquipStates replaces it.
	/// </summary>
	public PlayerSlotArtifactInfo.EEQUIP_STATE[] GetEquipStates()
	{
		if (_equipStates == null)
		{
			_equipStates = myCharInfo.GetEquipStates(true);
		}

		return _equipStates;
	}

	/// <summary>
	/// This and the next two getters return what the last RefreshEquipStates collected; before any
	/// refresh, the recipe list is empty and the gold is 0.
	/// </summary>
	public List<int> GetCombineRecipeList()
	{
		return _autoEquipCalc.GetCombineRecipeList();
	}

	public int GetAutoEquipFuseGold()
	{
		return _autoEquipCalc.GetFuseNeedGold();
	}

	public List<Info_Item.HaveItemInfo> GatherEquipUseItem()
	{
		return _autoEquipCalc.GatherEquipUseItem();
	}

	/// <summary>
	/// Recomputes the equip states from the card and rebuilds the auto-equip plan; true means that
	/// plan reserved at least one item.
	/// </summary>
	public bool RefreshEquipStates()
	{
		bool bCanAllEquip = false;

		// 장착 가능 상태 갱신
		_equipStates = myCharInfo.GetEquipStates(true);

		// 장착 또는 제작 정보 갱신
		bCanAllEquip = _autoEquipCalc.RefreshData(myCharInfo, _equipStates);

		return bCanAllEquip;
	}

	/// <summary>
	/// Plans an automatic equip: for each equip slot it reserves owned items, either directly or
	/// through fusion recipes, and tracks the total fuse gold and the PIDs of the fused items.
	/// </summary>
	class AutoEquipCalc : EquipNeedItemCalculator
	{
		int _iFuseGold;
		NeedItemDataDic _dicAutoEquipNeedItem = new NeedItemDataDic();
		List<int> _lstFuseResultItemPID = new List<int>();

		public void Release()
		{
			NeedItemDataDic.Release(ref _dicAutoEquipNeedItem);

			if(_lstFuseResultItemPID != null) {
			_lstFuseResultItemPID.Clear();
			_lstFuseResultItemPID = null;
			}
		}

		public List<int> GetCombineRecipeList()
		{
			return _lstFuseResultItemPID;
		}

		/// <summary>
		/// Resets all totals, then walks the slots up to the smaller of the states array and the
		/// recipe length. Only EQUIP_ENABLE and FUSE_ENABLE slots add anything, and a null recipe
		/// gives false.
		/// </summary>
		public bool RefreshData(PlayerMyCharInfo myCharInfo, PlayerSlotArtifactInfo.EEQUIP_STATE[] equipStates)
		{
			_dicAutoEquipNeedItem.ClearDic();
			_lstFuseResultItemPID.Clear();
			_iFuseGold = 0;
			
			Info_Card_Reference.Enhance_Source enhanceList = myCharInfo.enhaceRecipe;
			
			if (enhanceList != null)
			{
				Info_Item infoItem = MonoSingleton<Info_Manager>.instance.Item;
				
				int iEquipSlotCount = Mathf.Min(equipStates.Length, enhanceList.Length);
				
				for (int iIdxEquip = 0; iIdxEquip < iEquipSlotCount; ++iIdxEquip)
				{
					int itemPID = enhanceList[iIdxEquip];
					PlayerSlotArtifactInfo.EEQUIP_STATE equipState = equipStates[iIdxEquip];
					
					switch (equipState)
					{
					case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE:
						// Each directly equipped slot takes one piece of its item.
						int iEquipConsumeQty = 1;
						
						NeedItemData needItemData;
						// Several slots can need the same item PID. A later slot raises the needed
						// quantity only within the owned Qty (AddNeedQty refuses more), as a first
						// slot is skipped when the owned Qty is short.
						if (_dicAutoEquipNeedItem.TryGetValue(itemPID, out needItemData))
						{
							needItemData.AddNeedQty(iEquipConsumeQty);
						}
						else
						{
							// A first reservation needs the item in stock with a quantity of at
							// least 1; otherwise this slot is skipped.
							Info_Item.HaveItemInfo storeItemInfo = infoItem.TryGetHaveItem(itemPID);

							if(storeItemInfo != null)
							{
								if(iEquipConsumeQty <= storeItemInfo.Qty)
									_dicAutoEquipNeedItem.Add(itemPID, storeItemInfo, iEquipConsumeQty);
							}
						}
						break;
						
					case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE:
						// Fusion needs go into a temporary dictionary, checked against the items
						// already reserved, and are merged only when checkRecipeItemsEnough
						// returns true; gold is added into _iFuseGold by ref.
						NeedItemDataDic dicTempNeedItem = new NeedItemDataDic();

						List<int> tempLstResultItemPID = new List<int>();
						if (checkRecipeItemsEnough(infoItem, itemPID, 1, 
						                           ref _iFuseGold, dicTempNeedItem, _dicAutoEquipNeedItem, tempLstResultItemPID, true))
						{
							_dicAutoEquipNeedItem.MergeDic(dicTempNeedItem);

							foreach (int resultPID in tempLstResultItemPID)
							{
								_lstFuseResultItemPID.Add(resultPID);
							}
						}

						// The temporary dictionary and list are released on every pass, whether or
						// not the check succeeded.
						NeedItemDataDic.Release(ref dicTempNeedItem);

						tempLstResultItemPID.Clear();
						tempLstResultItemPID = null;
						
						break;
					}
				}
			}
			
			// True when any item, whether equipped directly or used in a fusion, ended up
			// reserved.
			bool ret = _dicAutoEquipNeedItem.Count > 0;

			return ret;
		}

		public List<Info_Item.HaveItemInfo> GatherEquipUseItem()
		{
			return _dicAutoEquipNeedItem.GatherNeedItemToList();
		}

		public int GetFuseNeedGold()
		{
			return _iFuseGold;
		}
	}
}
