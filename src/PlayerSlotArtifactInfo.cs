/// <summary>
/// 각각의 슬롯 데이터.
/// </summary>
public class PlayerSlotArtifactInfo : PlayerSlotInfo
{
	/// <summary>
	/// 슬롯에 장착한 장비의 착용 상태.
	/// </summary>
	public enum EEQUIP_STATE
	{
		EQUIP_ON,				/// 착용중,
		EQUIP_ENABLE,			/// 착용 가능
		FUSE_ENABLE,			/// 제작 가능
		EQUIP_ENABLE_BUT_LEVEL,	/// 래벨제한 때문에 착용 불가능
		FUSE_ENABLE_BUT_LEVEL,	/// 래벨제한 때문에 제작 불가능
		NOT_HAVE,				/// 보유,제작 불가능
		UNKNOWN,				/// 알수 없음.
		CAN_EQUIP = EQUIP_ENABLE,
		CANT_EQUIP_PROHIBIT_TYPE = UNKNOWN,	/// 착용 불가 (유형은 상태조정에서 정함)
	}

	/////////////////////////////////////////////////////////////

	private Info_Item.Master_Item _recipeItemMasterRef;

	////////////////////////////////

	private byte _byEnhance_NotUseDirectly;
	private Info_Stat.ArtifactStat_Values _enhanceStat = new Info_Stat.ArtifactStat_Values();

	////////////////////////////////	

	/// <summary>
	/// Constructor
	/// </summary>
	public PlayerSlotArtifactInfo() : base()
	{
		iRecipeItemPID = 0;
		_recipeItemMasterRef = null;
		eEquipState = EEQUIP_STATE.UNKNOWN;
		byEnhance = 0;
	}

	////////////////////////////////

	public int	iItemPID { get { return iPID; } }
	public int	iEnhancePoint { get { return iValue; } }

	/// <summary>
	/// 원래 해당 슬롯이 모집하는 아티펙트 아이템 PID
	/// </summary>
	public int	iRecipeItemPID { get; private set; }
	public Info_Item.Master_Item itemMaster { get { return _recipeItemMasterRef; } }

	public EEQUIP_STATE eEquipState{ get; private set; }

	public bool IsSortOfEquipEnableState { get { return eEquipState == EEQUIP_STATE.EQUIP_ENABLE || eEquipState == EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL; } }
	public bool IsSortOfFuseEnabelState { get { return eEquipState == EEQUIP_STATE.FUSE_ENABLE || eEquipState == EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL; } }

	/// <summary>
	/// 각성단계. 진화, 게이지 누적에 따른 능력치 상승의 단계로 치환.
	/// </summary>
	public byte	byEnhance
	{
		get
		{
			// The enhance step is computed lazily and cached only while it is still zero, so a
			// step of zero is recomputed on every read until a master is known and the points are
			// positive.
			if(_byEnhance_NotUseDirectly == 0 && iEnhancePoint > 0 && _recipeItemMasterRef != null)
			{
				_byEnhance_NotUseDirectly = _recipeItemMasterRef.GetItemEnhance(iEnhancePoint);
			}

			return _byEnhance_NotUseDirectly;
		}
		set
		{
			_byEnhance_NotUseDirectly = value;
		}
	}
	public Info_Stat.ArtifactStat_Values enhanceStat{ get { return _enhanceStat; } }

	////////////////////////////////
	protected override void onClear()
	{
		iRecipeItemPID = 0;
		_recipeItemMasterRef = null;
		eEquipState = EEQUIP_STATE.UNKNOWN;
		byEnhance = 0;
		
		_enhanceStat.Clear();
	}

	/// <summary>
	/// The equip state moves to EQUIP_ON only for a positive PID; clearing the item does not reset
	/// it here, so the caller must run SetRecipeItemPID or a state check afterwards.
	/// </summary>
	protected override void onSetPID()
	{
		if(iItemPID > 0)
		{
			// iRecipeItemPID는 변경하지 않는다.
			// 나머지 정보는 밖에서 SetXXX함수들 중 하나를 호출하여 MasterRef를 갱신해줘야 한다.
			eEquipState = EEQUIP_STATE.EQUIP_ON;
		}
	}

	protected override void onSetValue()
	{
		if(_recipeItemMasterRef != null)
		{
			// The step is derived from the accumulated points before the stat table is rebuilt,
			// because the stat set depends on that step.
			byte byEnhanceSet = _recipeItemMasterRef.GetItemEnhance(iEnhancePoint);
			byEnhance = byEnhanceSet;
			_enhanceStat.Set(_recipeItemMasterRef.GetEnhanceStatInfo(), byEnhance);
		}
	}

	protected override void onCopyFrom(PlayerSlotInfo src)
	{
		PlayerSlotArtifactInfo srcCast = src as PlayerSlotArtifactInfo;
		if(srcCast != null)
		{
			iRecipeItemPID = srcCast.iRecipeItemPID;
			_recipeItemMasterRef = srcCast.itemMaster;
			eEquipState = srcCast.eEquipState;
			byEnhance = srcCast.byEnhance;
			_enhanceStat.CopyFrom(srcCast.enhanceStat);
		}
	}

	/// <summary>
	/// 이 슬롯이 먹을 수 있는 아이템 PID를 지정하고, 이 슬롯이 장착 가능한 상태인지 확인하여
	/// eEquipState에 설정.
	/// </summary>
	/// <param name="recipeItemPID"></param>
	/// <param name="iCharLevel"></param>
	/// <param name="bCharEnhance"></param>
	public void SetRecipeItemPID(int recipeItemPID, int iCharLevel, bool bCharEnhance)
	{
		// 캐릭터 강화시 무조건 초기화 한다.
		if(bCharEnhance)
		{
			// Clear also resets the slot's PID and value, so on a character enhance the equipped
			// item is dropped before the new recipe is applied.
			Clear();
		}
		else
		{
			// 장착템이 있으면 래벨제한에 상관없이 무조건 장착상태로 지정
			// iItemPID는 세팅전이니 외부에서 넣어둔 값.
			if(iItemPID > 0)
			{
				// This branch runs before the recipe lookup, so an equipped slot stays EQUIP_ON
				// even when the new recipe item is above the character's level.
				eEquipState = EEQUIP_STATE.EQUIP_ON;
			}
		}

		iRecipeItemPID = recipeItemPID;
		// The master reference is nulled first so that a failed lookup or a zero PID leaves no
		// stale master from the previous recipe.
		_recipeItemMasterRef = null;
		
		if(recipeItemPID > 0 && MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iRecipeItemPID, out _recipeItemMasterRef))
		{
			if(iItemPID > 0)
			{ 	
				// 장착상태면 Enhance관련 정보 갱신해야 함.(slot설정을 받으면 갱신해줘야 함.)
				_enhanceStat.Set(_recipeItemMasterRef.GetEnhanceStatInfo(), byEnhance);
			}
			else
			{
				// 장비가 없는 상태면 조건따져서 제작가능한지 판단여부 확인.
				doCheckEquipState(iCharLevel);
			}
		}
	}

	////////////////////////////////
	// etc functions - start
	
	private void doCheckEquipState(int iCharLevel)
	{
		// Owning the recipe item itself decides between "can wear" and "can craft"; crafting is
		// checked only when it is not owned.
		Info_Item.HaveItemInfo haveRecipeItem = MonoSingleton<Info_Manager>.instance.Item.TryGetHaveItem(iRecipeItemPID);
		if(haveRecipeItem != null)
		{
			doCheckEquipStateRecipeHaveItem(iCharLevel);
		}
		else
		{
			doCheckEquipStateFuseEnableOrNot(iCharLevel);
		}
	}

	private void doCheckEquipStateRecipeHaveItem(int iCharLevel)
	{
		eEquipState = calcEquipStateRecipeItem(iCharLevel);
	}

	private void doCheckEquipStateFuseEnableOrNot(int iCharLevel)
	{
		eEquipState = calcEquipStateFuseItemOrNot(iCharLevel);
	}

	private EEQUIP_STATE calcEquipStateRecipeItem(int iCharLevel)
	{
		// 제작 아이템이 있는 상황.
		// 유저의 현재 레벨로 착용가능 판단.
		return (iCharLevel >= _recipeItemMasterRef.Require_Level) ? EEQUIP_STATE.EQUIP_ENABLE : EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL;
	}

	private EEQUIP_STATE calcEquipStateFuseItemOrNot(int iCharLevel)
	{
		EEQUIP_STATE retVal = EEQUIP_STATE.NOT_HAVE;

		// 제작 아이템이 없는 상황.
		// 유저의 현재 인벤에 해당 슬롯이 모집하는 아티펙트를 제작 가능한지 판단.
		bool bIsItemFuesEnable = EquipNeedItemCalculator.IsArtefactEnableFuse(_recipeItemMasterRef);
		if(bIsItemFuesEnable)
		{
			// 유저의 현재 레벨로 제작가능 판단.
			retVal = (iCharLevel >= _recipeItemMasterRef.Require_Level) ? EEQUIP_STATE.FUSE_ENABLE : EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL;
		}

		// The assignment and the return keep the field and the result equal, so callers may use
		// either one.
		if(eEquipState != retVal)
		{
			eEquipState = retVal;
		}

		return eEquipState;
	}

	// etc functions - end

	////////////////////////////////
	// recv events - start

	public void OnHaveItemFirstAdded(int iCharLevel, int iAddedItemPID)
	{
		if(iItemPID <= 0 && _recipeItemMasterRef != null)
		{
			// Once the slot is wearable, gaining more items cannot improve its state, so the check
			// is skipped.
			if(!IsSortOfEquipEnableState)
			{
				if(_recipeItemMasterRef.PID == iAddedItemPID)
				{
					doCheckEquipStateRecipeHaveItem(iCharLevel);
				}
				else
				{
					doCheckEquipStateFuseEnableOrNot(iCharLevel);
				}
			}
		}
	}

	public void OnHaveItemQtyChanged(int iCharLevel, int itemPID)
	{
		if(iItemPID <= 0 && _recipeItemMasterRef != null)
		{
			// Only a change in a material's quantity can alter craftability; a change to the
			// recipe item itself does not move a wearable slot.
			if(_recipeItemMasterRef.PID != itemPID && !IsSortOfEquipEnableState)
			{
				doCheckEquipStateFuseEnableOrNot(iCharLevel);
			}
		}
	}

	public void OnHaveItemRemoved(int iCharLevel, int iRemovedItemPID)
	{
		if(iItemPID <= 0 && _recipeItemMasterRef != null)
		{
			// Losing the recipe item or any material can break a wearable or craftable state, so
			// the state is recomputed from the craft side.
			if(_recipeItemMasterRef.PID == iRemovedItemPID || IsSortOfFuseEnabelState)
			{
				doCheckEquipStateFuseEnableOrNot(iCharLevel);
			}
		}
	}

	public void OnLevelUp(int iCharLevel)
	{
		if(iItemPID <= 0 && _recipeItemMasterRef != null)
		{ 
			doCheckEquipState(iCharLevel);
		}
	}

	public EEQUIP_STATE GetEquipState(int iCharLevel, bool bReCheckState)
	{
		// UNKNOWN forces a first evaluation even without a recheck request; equipped slots or
		// slots with no master keep their stored state.
		if(bReCheckState || eEquipState == EEQUIP_STATE.UNKNOWN)
		{
			if(iItemPID <= 0 && _recipeItemMasterRef != null)
			{
				doCheckEquipState(iCharLevel);
			}
		}

		return eEquipState;
	}

	public EEQUIP_STATE GetEquipStateHaveItemOrNot(int itemPID, int iCharLevel)
	{
		EEQUIP_STATE retVal = EEQUIP_STATE.UNKNOWN;
		
		if(_recipeItemMasterRef != null)
		{
			if(_recipeItemMasterRef.PID == itemPID)
			{
				// When the item offered is the recipe item, the result is only EQUIP_ON or
				// EQUIP_ENABLE; the level limit is ignored here.
				retVal = (GetEquipState(iCharLevel, true) == EEQUIP_STATE.EQUIP_ON) ? EEQUIP_STATE.EQUIP_ON : EEQUIP_STATE.EQUIP_ENABLE;
			}
			else
			{
				if(EquipNeedItemCalculator.IsArtefactEnableFuse(_recipeItemMasterRef))
				{ 
					retVal = EEQUIP_STATE.FUSE_ENABLE;
				}
			}
		}

		return retVal;
	}
	
	// recv events - end

	////////////////////////////////
	public bool IsEquipOnNotApplyed()
	{
		// True when an item is set but its state has not been marked EQUIP_ON yet, for example
		// after CopyFrom or before the recipe is applied.
		return iItemPID > 0 && eEquipState != EEQUIP_STATE.EQUIP_ON;
	}
}
