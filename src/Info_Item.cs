/*
 * Keeps the item master data and the player's owned items in memory. Data_Init loads three tables
 * into dictionaries keyed by id: items, recipes and artifact enhance stats. Master_Item objects
 * look up their recipe and enhance data through the Info_Manager singleton the first time they are
 * asked, then keep them. Server reply handlers (Recv_*) feed owned-item changes through
 * SetHaveItem and RemoveItem_UID. Those write to _dicHaveItem, which is keyed by item PID, and
 * tell the Card info whenever an item is first added, changes quantity or is removed. Sorting and
 * filtering helpers read snapshots of that dictionary for the UI.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using SRNet;

using static Def;
#endregion

public class Info_Item : InfoType
{
	#region Construction, destruction

	// Item
	private const string c_ItemTable = "Item_Table";
	private const string c_ItemTable_Recipe = "ItemRecipe_Table";
	private const string c_ArtifactEnhanceStatTable = "Artifact_Enhance_Stat_Table";

	public const int STATUS_COUNT = 21;
	private const int SOURCE_COUNT = 6;

	/// <summary>
	/// Master item table keyed by item PID; Load_Item_Table replaces the whole dictionary instance
	/// rather than filling it.
	/// </summary>
	private Dictionary<int, Master_Item> _dicMasterItem = new Dictionary<int, Master_Item>();
	private Dictionary<int, Master_ItemRecipe> _dicMasterItemRecipe = new Dictionary<int, Master_ItemRecipe>();
	/// <summary>
	/// GetItemRecipe returns this single instance for every unknown recipe id, so anything it hands
	/// out is shared by all items without a recipe.
	/// </summary>
	private readonly Master_ItemRecipe _masterEmptyItemRecipe = new Master_ItemRecipe(); // 존재하지 않는 레시피 Find시 반환됨(읽기 전용)
	private Dictionary<int, Master_ArtifactEnhanceStat> _dicMasterArtifectEnhance = new Dictionary<int, Master_ArtifactEnhanceStat>(); // 아이템 강화 수치(별로만)

	// 보유중인 아이템
	private Dictionary<int, HaveItemInfo> _dicHaveItem = new Dictionary<int, HaveItemInfo>();

	public Info_Item()
	{
	}

	/// <summary>
	/// The three loads do not depend on each other. Master_Item resolves recipes and enhance stats
	/// lazily on first use, so those lookups only work once Data_Init has run.
	/// </summary>
	public override void Data_Init()
	{
		Load_Item_Table();
		Load_ItemRecipe_Table();
		Load_Artifact_Enhance_Stat_Table();
	}

	/// <summary>
	/// The owned-item dictionary is emptied along with the master tables. After a reload nothing is
	/// owned until inventory packets set items again.
	/// </summary>
	public override void Data_Release()
	{
		Util.DicDeleteAll(ref _dicMasterItem);
		Util.DicDeleteAll(ref _dicMasterItemRecipe);
		Util.DicDeleteAll(ref _dicMasterArtifectEnhance);

		_dicHaveItem.Clear();
	}

	// 아이템 테이블 정보를 로딩함
	private void Load_Item_Table()
	{
		string strTable = c_ItemTable;
		_dicMasterItem = LoadFile<Dictionary<int, Master_Item>>(strTable);
	}

	/// <summary>
	/// One material line of a recipe: the material's item PID and how many of it are needed. The
	/// copy constructor lets GetSourceItemList merge quantities without touching the table's own
	/// entries.
	/// </summary>
	[Serializable]
	public class Item_Source
	{
		public readonly int PID;
		private int _iQty;

		public Item_Source(int pid, int qty)
		{
			PID = pid;
			_iQty = qty;
		}

		public Item_Source(Item_Source srcData)
		{
			PID = srcData.PID;
			_iQty = srcData.Qty;
		}

		public int Qty { get { return _iQty; } }

		/// <summary>
		/// Plain sum of PID and quantity, so PID 1001 with quantity 3 contributes 1004 to the
		/// recipe checksum.
		/// </summary>
		public int Get_CheckSum()
		{
			int iSum = 0;

			iSum += PID;
			iSum += _iQty;

			return iSum;
		}

		/// <summary>
		/// Adds to the quantity with no range check; a negative argument lowers it.
		/// </summary>
		public void AddQty(int addQty)
		{
			_iQty += addQty;
		}
	}

	/* 공통 */
	public enum EITEM_TYPE : byte
	{
		EQUIP_NotUsed = 0,
		SUMMON_STONE = 1,
		ARTEFACT, // 2
		RECIPE, // 3
		CONSUMABLE, // 4
		SPELLBOOK_NotUsed, // 5
		COIN, // 6
		PIECE, // 7
		USER_EXP, // 8
		STAMINA, // 9
		SPELLITEM, // 10
		USR_FRAME, // 11
		/// <summary>
		/// END is one past the last real type (12). Master_Item's default constructor and
		/// HaveItemInfo.ItemType use it to mean "no type".
		/// </summary>
		END,

		// Older names of the same types: the card exp potion is a consumable (subtype CHAR_EXP).
		CHAR_EXP = CONSUMABLE, NORMAL = CONSUMABLE, EXP_UP_ITEM = CONSUMABLE, CHEST = CONSUMABLE, CARD = SUMMON_STONE, Crystal = SPELLITEM,
	}

	// 아이템 SubType별 모두 레어등급이 있다.
	public enum ERARITY_TYPE : byte
	{
		/// <summary>
		/// Rarity values grow with grade, and CheckTypeForSortSameItemType sorts the lower value
		/// first.
		/// </summary>
		NORMAL = 0,
		MAGIC,
		RARE,
		UNIQUE,
		LEGENDARY,
		END
	}

	// 주화
	public enum EITEMSUB_COIN_TYPE : byte
	{
		/// <summary>
		/// Coin subtypes start at 1, while the other subtype enums here start at 0.
		/// </summary>
		DIA = 1,
		GOLD,
		ARENA,
		SUMMONERS_WAR,
		GUILD,
	}

	// 소비
	public enum EITEMSUB_CONSUMABLE_TYPE : byte
	{
		CHAR_EXP = 0,
		GOLD_NUGGET, // 1
		ARTIFACT_ENHANCE, // 2
		USER_STAMINA, // 3
		CHEST_BOX, // 4
		CARD_EVOLUTION, // 5
		CARD_SELECTION, // 6
	}

	// 조각
	public enum EITEMSUB_PIECE_TYPE : byte
	{
		EQUIP_PIECE = 0, // 장비 조각
		RECIPE_PIECE, // 레시피 조각
		/// <summary>
		/// PIECE is another name for EQUIP_PIECE (0), not a third subtype.
		/// </summary>
		PIECE = EQUIP_PIECE,
	}

	// 스펠 아이템
	public enum EITEMSUB_SPELLITEM_TYPE : byte
	{
		CRYSTAL = 0, // 결정
		SPIRIT_STONE, // 정령석
		MANA_STONE, // 마나석
		MANA_PIECE, // 마나파편
	}

	// 스태미너
	public enum EITEMSUB_STAMINA_TYPE : byte
	{
		USER_STAMINA = 0,
		EXPLORE_STAMINA,
	}

	// 유저 프레임
	public enum EITEMSUB_USER_FRAME_TYPE : byte
	{
		NOT_USE = 0,
		DEFAULT,
		ARENA_RAKING,
		VIP_GRADE,
	}
	#endregion

	#region 등장 경로

	/* 
		아이템 등장경로
	*/
	public enum EITEM_APPEARPLACE : byte
	{
		/// <summary>
		/// Stored on each Master_Item as AppearPlace. TryGetAppearStagePIDs and GetAppearContents
		/// translate it into game modes and content types.
		/// </summary>
		REWARDBOX_NORMAL_ADV = 0,	// Hidden 스테이지에 등장합니다.
		REWARDBOX_HERO_ADV,			// Boss 스테이지에 등장합니다.
		REWARDBOX_DAILY,			// 차원의 틈, 영웅 시련의 성소에 등장합니다.
		REWARDBOX_TESTTOWER,		// 혼돈의 탑에 등장합니다.
		BMSHOP_SUMMON,				// BM소환 상점에 등장합니다.
		NORMAL_SHOP,				// 일반 상정에 등장합니다.
		HIDDEN_SHOP,				// 비밀의 상점에 등장합니다.
		BLACK_SHOP,					// 혼돈의 상점에 등장합니다.
		ARENA_SHOP,					// 아레나 상점에 등장합니다.
		RAID_SHOP,					// 레이드 상점에 등장합니다.
		SUMMONERS_SHOP,				// 소환사의 전쟁 상점에 등장합니다.
		GUILD_SHOP,					// 길드 상점에 등장합니다.
		/// <summary>
		/// The explicit 13 leaves 12 unused after GUILD_SHOP (11); HEAVENLY_ISLAND follows as 14.
		/// </summary>
		ATTENDANCE = 13,			// 상시 이벤트(주간) 출석보상에 등장합니다.
      HEAVENLY_ISLAND,  // 하늘섬 모드에 등장
		/// <summary>
		/// GetAppearContents has no case for NO_WHERE, so it maps to ECONTENTS_TYPE.END.
		/// </summary>
		NO_WHERE = 51,
		EVENT = 52,					// 이벤트
	}
	#endregion

	#region SRT
	// item recipe
	[Serializable]
	public class Master_ItemRecipe
	{
		/// <summary>
		/// An iPID of 0 is what IsExistRecipe reads as "no recipe", matching the shared empty
		/// recipe.
		/// </summary>
		public readonly int iPID;
		public readonly int iMake_Gold;
		public readonly List<Item_Source> SourceList;

		/// <summary>
		/// Not serialized, so a deserialized recipe has this field null and GetSourceItemList
		/// builds the merged list on first call; a constructed one starts with an empty list.
		/// </summary>
		[NonSerialized]
		private List<Item_Source> lstItemSource;

		public Master_ItemRecipe()
		{
			iPID = 0;
			iMake_Gold = 0;
			SourceList = new List<Item_Source>();
			lstItemSource = new List<Item_Source>();
		}

		/// <summary>
		/// Sums make gold and every source line's checksum; the recipe's own iPID is not included.
		/// </summary>
		public int Get_CheckSum()
		{
			int iSum = 0;

			iSum += iMake_Gold;

			foreach (Item_Source src in SourceList)
			{
				iSum += src.Get_CheckSum();
			}

			return iSum;
		}

		/// <summary>
		/// 해당 레시피를 구성하는 재료인지 확인(다른 레시피인지 모름)
		/// </summary>
		public bool IsSourceItem(int iPieceItemPID)
		{
			bool bRet = false;

			foreach (Item_Source srcInfo in SourceList)
			{
				if (srcInfo.PID == iPieceItemPID)
				{
					bRet = true;
					break;
				}
			}

			return bRet;
		}

		/// <summary>
		/// Compares only the first source line; false when the recipe has no sources.
		/// </summary>
		public bool IsFirstSourceItem(int iPieceItemPID)
		{
			bool bRet = false;

			if (SourceList.Count > 0)
			{
				bRet = (SourceList[0].PID == iPieceItemPID);
			}

			return bRet;
		}

		/// <summary>
		/// Quantity of the first source line only, or 0 when there are none.
		/// </summary>
		public int GetFirstSourceItemNeedQty()
		{
			return SourceList.Count > 0 ? SourceList[0].Qty : 0;
		}

		/// <summary>
		/// An index at or past the end of the list returns null instead of throwing.
		/// </summary>
		public Item_Source GetSourceItem(int index)
		{
			return (index < SourceList.Count) ? SourceList[index] : null;
		}

		/// <summary>
		/// Builds, once, a list with one entry per distinct material PID. The first occurrence is
		/// copied with its quantity, and each later occurrence of the same PID adds one. For
		/// example, entries (A,2),(B,1),(A,2) become A=3, B=1.
		/// </summary>
		public List<Item_Source> GetSourceItemList()
		{
			if (lstItemSource == null)
			{
				lstItemSource = new List<Item_Source>();

				foreach (Item_Source srcItem in SourceList)
				{
					int iIdx = lstItemSource.FindIndex(item => item.PID == srcItem.PID);
					if (iIdx == -1)
					{
						lstItemSource.Add(new Item_Source(srcItem));
					}
					else
					{
						lstItemSource[iIdx].AddQty(1);
					}
				}
			}

			// The cached list itself is returned, so every caller shares it and any change a
			// caller makes is seen by later callers.
			return lstItemSource;
		}
	}

	// item info
	[Serializable]
	public class Master_Item
	{
		/// <summary>
		/// Item master row: read-only table data plus non-serialized caches that hold the item's
		/// recipe and enhance data after first use.
		/// </summary>
		public readonly int PID;
		public readonly string Name;
		public readonly string IconName;
		public readonly EITEM_TYPE ItemType;
		public readonly sbyte ItemSubType;
		public readonly int Value1;              // SUMMON_STONE(소환될 카드의 PID), CONSUMABLE(소모값)
		public readonly int Value2;
		public readonly int Retention_limit;  // SUMMON_STONE(최대 보유 갯수), USR_FRAME(EITEMSUB_USER_FRAME_TYPE 값), 다른 곳은 의미 없음
		public readonly ERARITY_TYPE ItemRarityType; // U150316
		public readonly int EnhancePoint;        // 아이템 강화됨 딸려옴
		public readonly int Require_Level;
		/// <summary>
		/// Resolved only through GetRecipe; an id that is not in the recipe table yields the shared
		/// empty recipe.
		/// </summary>
		private readonly int RecipePID;         // EQUIP(레시피PID), SUMMON_STONE(카드PID)
		/// <summary>
		/// Stat values indexed by stat slot; GetStatValue and GetItemStateDesc read it by index.
		/// </summary>
		public readonly Info_Stat.ItemStat_Values iStatValues;
		public readonly int SellPrice;

		public readonly string Description_Stat;
		public readonly string Description_Item;

		public readonly EITEM_APPEARPLACE AppearPlace;

		//불변아님으로 수정
		[NonSerialized]
		private Master_ItemRecipe masterRecipeRef;
		/// <summary>
		/// The cached references in these fields are filled on first call by GetRecipe,
		/// GetEnhanceArtifactInfo and GetEnhanceStatInfo, and are never cleared afterward.
		/// </summary>
		[NonSerialized]
		private Info_Item_Reference.Master_EnhanceArtifact masterEnhanceRef;
		[NonSerialized]
		private Master_ArtifactEnhanceStat masterEnhanceStatRef;

		[NonSerialized]
		private List<int> lstAppearStagePID; // 지역 보상으로 등장하는 내역

		/// <summary>
		/// ItemType and ItemRarityType set to END mark a placeholder row, as returned by FindItem
		/// for unknown ids; Require_Level defaults to 1.
		/// </summary>
		public Master_Item()
		{
			PID = 0;
			Name = string.Empty;
			IconName = string.Empty;
			ItemType = EITEM_TYPE.END;
			ItemSubType = 0;
			Value1 = 0;
			Retention_limit = 0;
			ItemRarityType = ERARITY_TYPE.END;
			EnhancePoint = 0;
			Require_Level = 1;

			RecipePID = 0;

			iStatValues = new Info_Stat.ItemStat_Values();
			SellPrice = 0;

			Description_Stat = string.Empty;
			Description_Item = string.Empty;
		}

		/// <summary>
		/// Make gold comes from the recipe, so an item without a recipe gets the shared empty
		/// recipe's 0.
		/// </summary>
		public int iMake_Gold
		{
			get { return (GetRecipe() == null ? 0 : masterRecipeRef.iMake_Gold); }
		}

		/// <summary>
		/// Covers the numeric fields that affect gameplay. Name, icon, descriptions, Value1/Value2,
		/// Retention_limit and AppearPlace are left out, so changing them does not change the table
		/// checksum.
		/// </summary>
		public int Get_CheckSum()
		{
			int iSum = 0;

			iSum += PID;
			iSum += (byte)ItemType;
			iSum += ItemSubType;
			iSum += (byte)ItemRarityType;
			iSum += EnhancePoint;
			iSum += Require_Level;
			iSum += RecipePID;
			iSum += iStatValues.Get_CheckSum();
			iSum += SellPrice;

			return iSum;
		}

		public bool CheckItemType(EITEM_TYPE ckType)
		{
			return (ItemType == ckType);
		}

		public bool CheckItemType(EITEM_TYPE ckType, sbyte subType)
		{
			return (ItemType == ckType && ItemSubType == subType);
		}

		public bool CheckItemType(EITEM_TYPE ckType, sbyte subType1, sbyte subType2)
		{
			return (ItemType == ckType && (ItemSubType == subType1 || ItemSubType == subType2));
		}

		/// <summary>
		/// COIN, USER_EXP and STAMINA are not stored as owned items; Recv_Rpy_ChaosTower_Finish
		/// uses this check to send them to the user data instead.
		/// </summary>
		public bool CheckItemTypeSortOfNoneItem()
		{
			return (ItemType == EITEM_TYPE.COIN || ItemType == EITEM_TYPE.USER_EXP || ItemType == EITEM_TYPE.STAMINA);
		}

		public bool CheckItemTypeSortOfGoldNugget()
		{
			return (CheckItemType(EITEM_TYPE.CONSUMABLE, (sbyte)EITEMSUB_CONSUMABLE_TYPE.GOLD_NUGGET));
		}

		public bool CheckItemTypeSortOfArtifaceEnhance()
		{
			return (CheckItemType(EITEM_TYPE.CONSUMABLE, (sbyte)EITEMSUB_CONSUMABLE_TYPE.ARTIFACT_ENHANCE));
		}

		/// <summary>
		/// Any item with EnhancePoint above 0 counts as an enhance material, whatever its type.
		/// </summary>
		public bool CheckSortOfArtifactEnhanceMaterial()
		{
			return EnhancePoint > 0;
		}

		public bool CheckItemTypeIsSortOfEquip()
		{
			return (ItemType == EITEM_TYPE.ARTEFACT || ItemType == EITEM_TYPE.EQUIP_NotUsed
				|| ItemType == EITEM_TYPE.RECIPE || ItemType == EITEM_TYPE.PIECE);
		}

		/// <summary>
		/// GetRecipe falls back to the shared empty recipe, whose iPID is 0, so the iPID test is
		/// what decides whether a recipe exists.
		/// </summary>
		public bool IsExistRecipe()
		{
			Master_ItemRecipe masterInfo = GetRecipe();
			if (masterInfo == null) return false;

			return (masterInfo.iPID != 0);
		}

		// item piece가 해당 아이템의 재료인지 확인, 한단계 아래만 확인됨(piece와 직통인 부분만 확인)
		public bool IsSourceItem(int iPieceItemPID)
		{
			return (GetRecipe() != null && masterRecipeRef.IsSourceItem(iPieceItemPID));
		}

		public bool IsFirstSourceItem(int iPieceItemPID)
		{
			return (GetRecipe() != null && masterRecipeRef.IsFirstSourceItem(iPieceItemPID));
		}

		public int GetFirstSourceItemNeedQty()
		{
			return (GetRecipe() == null ? 0 : masterRecipeRef.GetFirstSourceItemNeedQty());
		}

		public Item_Source GetSourceItem(int index)
		{
			return (GetRecipe() == null ? null : masterRecipeRef.GetSourceItem(index));
		}

		/// <summary>
		/// Returns the recipe's shared merged list, or a new empty list when no recipe is found.
		/// </summary>
		public List<Item_Source> GetSourceItemList()
		{
			List<Item_Source> lstItemSources = null;

			if (GetRecipe() != null)
			{
				lstItemSources = masterRecipeRef.GetSourceItemList();
			}
			else
			{
				lstItemSources = new List<Item_Source>();
			}

			return lstItemSources;
		}

		public int GetStatValue(int index)
		{
			return iStatValues[index];
		}

		// 필요한 재료를 모두 가지고 있는지 확인하고, fuse 가능하다면 만들 수 있는 개수 반환
		public bool IsFuseEnable(out int FuseEnableQty, out int FuseGold)
		{
			// Both outputs are set before any early return.
			FuseEnableQty	= 0;
			FuseGold		= 0;

			// 만들 수 없는 경우
			if (!IsExistRecipe()) return false;

			// Owned quantities come from the global Info_Item instance, not from this master row.
			Info_Item info = MonoSingleton<Info_Manager>.instance.Item;
			// 재료 아이템 리스트는 필요한 개수만큼(2개 필요하면 2개, 3개 필요하면 3개) 등장한다
			List<Item_Source> lstSource = GetSourceItemList();

			foreach (Item_Source srcItem in lstSource)
			{
				// A shortfall is covered by fusing the missing material recursively from its own
				// recipe, so a chain of recipes is followed downward.
				int iHaveQty = info.GetHaveItemQty(srcItem.PID);
				if (iHaveQty < srcItem.Qty)
				{
					// 개수가 모자라지만 조합 가능한 경우
					Master_Item mstSrcItem = null;
					int			iFuseEnableQty;
					int			iSubFuseGold;

					if (info.TryGetItem(srcItem.PID, out mstSrcItem) &&
						mstSrcItem.IsExistRecipe() &&
						mstSrcItem.IsFuseEnable(out iFuseEnableQty, out iSubFuseGold))
					{
						// Fusing must fully cover the gap. With 1 owned, 2 more makeable and 3
						// needed, it succeeds and counts 3; with 0 makeable, the whole item is
						// reported as not fusable.
						if (iHaveQty + iFuseEnableQty >= srcItem.Qty)
						{
							iHaveQty += iFuseEnableQty;
							// Gold adds the sub-fusion's nested gold plus one make-gold charge of
							// the material, whatever number of materials that covers.
							FuseGold += iSubFuseGold + mstSrcItem.iMake_Gold;
						}
						else
						{
							// fuse 해도 모자라는 경우
							return false;
						}
					}
					else
					{
						// 재료가 부족한 경우는 false 반환
						return false;
					}
				}

				// How many times this material alone allows the item to be made; with 7 owned and
				// 3 needed, that is 2.
				int iMacQty = iHaveQty / srcItem.Qty;
				// Keeps the smallest count over all materials, with 0 meaning no material checked
				// yet. If A allows 2 and B allows 5, the result is 2.
				FuseEnableQty = (FuseEnableQty == 0 ? iMacQty : (FuseEnableQty > iMacQty ? iMacQty : FuseEnableQty));
			}

			return true;		// true == 조합 가능
		}

		public List<int> GetFuseRecipePIDList(bool bCheckHaveItem)
		{
			// Delegates to EquipNeedItemCalculator with this item's PID.
			return EquipNeedItemCalculator.GetItemEnableFusePIDs(PID, bCheckHaveItem);
		}

		public bool IsAppearOnStage()
		{
			return (AppearPlace == EITEM_APPEARPLACE.REWARDBOX_DAILY ||
					AppearPlace == EITEM_APPEARPLACE.REWARDBOX_HERO_ADV ||
					AppearPlace == EITEM_APPEARPLACE.REWARDBOX_NORMAL_ADV ||
					AppearPlace == EITEM_APPEARPLACE.REWARDBOX_DAILY ||
					AppearPlace == EITEM_APPEARPLACE.REWARDBOX_TESTTOWER
					);
		}

		/// <summary>
		/// Returns the game mode where this item drops and a copy of the stage PIDs found there.
		/// The stage list is cached on the item between calls.
		/// </summary>
		public EGAME_MODE_TYPE TryGetAppearStagePIDs(out List<int> lstPID)
		{
			bool			bFind		= false;
			EGAME_MODE_TYPE eModeType	= EGAME_MODE_TYPE.END;

			if (lstAppearStagePID != null)
			{
				lstPID = new List<int>(lstAppearStagePID);
				bFind  = true;
			}

			switch (AppearPlace)
			{
			case EITEM_APPEARPLACE.REWARDBOX_NORMAL_ADV:
				eModeType		= EGAME_MODE_TYPE.CAMPAIGN_NORMAL;
				break;
			case EITEM_APPEARPLACE.REWARDBOX_HERO_ADV:
				eModeType		= EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
				break;
			case EITEM_APPEARPLACE.REWARDBOX_DAILY:
				eModeType		= EGAME_MODE_TYPE.DIMENSIONAL_RIFT1;
				// For daily reward boxes, tries DIMENSIONAL_RIFT1, DIMENSIONAL_RIFT2, HERO_TEST1,
				// HERO_TEST2 and HERO_TEST3 in that order. It stops at the first mode with a
				// non-empty stage list, and that mode is the one returned.
				lstAppearStagePID = MonoSingleton<Info_Manager>.instance.Reward.FindStagePlace(eModeType, this.PID);
				if (lstAppearStagePID == null || lstAppearStagePID.Count == 0)
				{
					eModeType		= EGAME_MODE_TYPE.DIMENSIONAL_RIFT2;
					lstAppearStagePID = MonoSingleton<Info_Manager>.instance.Reward.FindStagePlace(eModeType, this.PID);
					if (lstAppearStagePID == null || lstAppearStagePID.Count == 0)
					{
						eModeType		= EGAME_MODE_TYPE.HERO_TEST1;
						lstAppearStagePID = MonoSingleton<Info_Manager>.instance.Reward.FindStagePlace(eModeType, this.PID);
						if (lstAppearStagePID == null || lstAppearStagePID.Count == 0)
						{
							eModeType		= EGAME_MODE_TYPE.HERO_TEST2;
							lstAppearStagePID = MonoSingleton<Info_Manager>.instance.Reward.FindStagePlace(eModeType, this.PID);
							if (lstAppearStagePID == null || lstAppearStagePID.Count == 0)
							{
								eModeType		= EGAME_MODE_TYPE.HERO_TEST3;
								lstAppearStagePID = MonoSingleton<Info_Manager>.instance.Reward.FindStagePlace(eModeType, this.PID);
							}
							else
							{
								bFind = true;
							}
						}
						else
						{
							bFind = true;
						}
					}
					else
					{
						bFind = true;
					}
				}
				else
				{
					bFind = true;
				}
				break;

			case EITEM_APPEARPLACE.REWARDBOX_TESTTOWER:
				eModeType = EGAME_MODE_TYPE.CHAOS_TOWER;
				break;
			}

			// Places without a case in the switch keep eModeType at END and are still queried with
			// it.
			if (!bFind)
			{
				lstAppearStagePID = MonoSingleton<Info_Manager>.instance.Reward.FindStagePlace(eModeType, this.PID);
				bFind = (lstAppearStagePID != null) ? true : false;
			}

			// A copy is returned, so callers can change their list without touching the cached
			// one.
			lstPID  = new List<int>(lstAppearStagePID);
			return eModeType;
		}

		/// <summary>
		/// Maps the item's appear place to the content screen it belongs to; places with no case,
		/// such as NO_WHERE, give END.
		/// </summary>
		public ECONTENTS_TYPE GetAppearContents()
		{
			switch (this.AppearPlace)
			{
			case EITEM_APPEARPLACE.BMSHOP_SUMMON:
				return ECONTENTS_TYPE.BM_SHOP;

			case EITEM_APPEARPLACE.NORMAL_SHOP:
				return ECONTENTS_TYPE.MARKET_NORMAL;
			case EITEM_APPEARPLACE.HIDDEN_SHOP:
				return ECONTENTS_TYPE.MARKET_HIDDEN;
			case EITEM_APPEARPLACE.BLACK_SHOP:
				return ECONTENTS_TYPE.MARKET_BALCK;
			case EITEM_APPEARPLACE.ARENA_SHOP:
				return ECONTENTS_TYPE.MODE_ARENA;
			case EITEM_APPEARPLACE.ATTENDANCE:
				return ECONTENTS_TYPE.ATTENDANCE;
			case EITEM_APPEARPLACE.EVENT:
				return ECONTENTS_TYPE.EVENT;

			case EITEM_APPEARPLACE.GUILD_SHOP:
				return ECONTENTS_TYPE.GUILD;

			case EITEM_APPEARPLACE.RAID_SHOP:
				return ECONTENTS_TYPE.AKA_RAID;

			case EITEM_APPEARPLACE.SUMMONERS_SHOP:
				return ECONTENTS_TYPE.MODE_SUMMONERS_WAR;

			case EITEM_APPEARPLACE.REWARDBOX_NORMAL_ADV:
				return ECONTENTS_TYPE.MODE_CAMPAIGN_NORMAL;
			case EITEM_APPEARPLACE.REWARDBOX_HERO_ADV:
				return ECONTENTS_TYPE.MODE_CAMPAIGN_HEROIC;
			case EITEM_APPEARPLACE.REWARDBOX_DAILY:
				return ECONTENTS_TYPE.DAILY_DUNGEON;
			case EITEM_APPEARPLACE.REWARDBOX_TESTTOWER:
				return ECONTENTS_TYPE.MODE_CHAOSTOWER;
      case EITEM_APPEARPLACE.HEAVENLY_ISLAND:
        return ECONTENTS_TYPE.HEAVENLY_ISLAND;
			}

			return ECONTENTS_TYPE.END;
		}

		/// <summary>
		/// Picks a string-table key by content type and returns the localized text; every type
		/// without a case, END included, uses the stage-reward key.
		/// </summary>
		public static string GetItemAppearDes(Def.ECONTENTS_TYPE place)
		{
			string desc = "";

			switch(place)
			{
			case ECONTENTS_TYPE.AKA_RAID:
				desc = "Unit37"; // "레이드 보상"
				break;
			case ECONTENTS_TYPE.ATTENDANCE:
				desc = "Unit41"; // "출석보상"
				break;
			case Def.ECONTENTS_TYPE.BM_SHOP:
				desc = "Unit32"; // "영혼석 상점"
				break;
			case ECONTENTS_TYPE.EVENT:
				desc = "Unit43"; // "이벤트 상점"
				break;
			case ECONTENTS_TYPE.GUILD:
				desc = "Unit39"; // "길드 상점"
				break;
			case ECONTENTS_TYPE.MARKET_BALCK:
				desc = "Unit35"; // "혼돈의 상점"
				break;
			case ECONTENTS_TYPE.MARKET_HIDDEN:
				desc = "Unit34"; // "비밀의 상점"
				break;
			case ECONTENTS_TYPE.MARKET_NORMAL:
				desc = "Unit33"; // "일반 상점"
				break;
			case ECONTENTS_TYPE.MODE_ARENA:
				desc = "Unit36"; // "아레나 상점"
				break;
			case ECONTENTS_TYPE.MODE_SUMMONERS_WAR:
				desc = "Unit38"; // "소환사의 전쟁 상점"
				break;
			case Def.ECONTENTS_TYPE.HEAVENLY_ISLAND:    // 하늘섬 상점
				desc = "Unit44";
				break;
			default:
				desc = "Unit42"; // "스테이지 보상"
				break;
			}

			return MonoSingleton<Info_Manager>.instance.String.GetString(desc);
		}

		/// <summary>
		/// True only for content types the UI can move to directly; EVENT, END and any other type
		/// give false.
		/// </summary>
		public static bool IsEnableMoveAppearPlace(Def.ECONTENTS_TYPE place)
		{
			switch(place)
			{
			// 아이템 보상 상자의 경우
			case Def.ECONTENTS_TYPE.MODE_CAMPAIGN_NORMAL:
			case Def.ECONTENTS_TYPE.MODE_CAMPAIGN_HEROIC:
			case Def.ECONTENTS_TYPE.DAILY_DUNGEON:

			// 상점 상품의 경우
			case Def.ECONTENTS_TYPE.MARKET_NORMAL:
			case Def.ECONTENTS_TYPE.MARKET_BALCK:
			case Def.ECONTENTS_TYPE.MARKET_HIDDEN:
			case Def.ECONTENTS_TYPE.MODE_ARENA:
			case Def.ECONTENTS_TYPE.MODE_SUMMONERS_WAR:
			case Def.ECONTENTS_TYPE.MODE_CHAOSTOWER:
			case Def.ECONTENTS_TYPE.AKA_RAID:
			case Def.ECONTENTS_TYPE.GUILD:
			case Def.ECONTENTS_TYPE.ATTENDANCE:
			case Def.ECONTENTS_TYPE.BM_SHOP:
			case Def.ECONTENTS_TYPE.HEAVENLY_ISLAND:    // 하늘섬에서 바로 이동
				return true;

			default:
				break;
			}

			return false;
		}

		// 장비에 대한 Stat와 Skill 정보
		public Master_ItemRecipe GetRecipe()
		{
			// Only a null cache triggers a lookup, and GetItemRecipe never returns null, so the
			// lookup runs at most once per item.
			if (masterRecipeRef == null)
			{
				masterRecipeRef = MonoSingleton<Info_Manager>.instance.Item.GetItemRecipe(RecipePID);
			}

			return masterRecipeRef;
		}

		public Info_Item_Reference.Master_EnhanceArtifact GetEnhanceArtifactInfo()
		{
			if (masterEnhanceRef == null)
			{
				// Looked up by this item's rarity, not by its PID, so all items of one rarity
				// share the same enhance rules.
				masterEnhanceRef = MonoSingleton<Info_Manager>.instance.Item_Reference.FindEnhanceArtifact(ItemRarityType, true);
			}
			return masterEnhanceRef;
		}

		/// <summary>
		/// 0 when no enhance rule is found for the rarity.
		/// </summary>
		public byte GetItemEnhance(int iEnhancePoint)
		{
			return (this.GetEnhanceArtifactInfo() == null ? (byte)0 : masterEnhanceRef.GetItemEnhance(iEnhancePoint));
		}

		public Master_ArtifactEnhanceStat GetEnhanceStatInfo()
		{
			// Find_ArtifactEnhanceInfo returns an empty row when the PID has no entry, so the
			// cache is filled even for items without enhance stats.
			if (masterEnhanceStatRef == null)
			{
				masterEnhanceStatRef = MonoSingleton<Info_Manager>.instance.Item.Find_ArtifactEnhanceInfo(PID);
			}
			return masterEnhanceStatRef;
		}

		// 아이템 이름
		public string GetItemName()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(Name);
		}

		// 아이템 상태창 설명
		public string GetItemStateDesc(byte byEnhance = 255)
		{
			// byEnhance defaults to 255, which takes the plain-stats branch for artefacts; only
			// values below 9 add enhancement bonuses.
			string strRet = string.Empty;

			switch (ItemType)
			{
			case EITEM_TYPE.SUMMON_STONE:
				// U141218 CARD_NAME + " 카드로 교환 가능" 반환
				string strText = MonoSingleton<Info_Manager>.instance.String.GetString(Description_Stat);
				string strName = MonoSingleton<Info_Manager>.instance.String.GetString(Name);
				// Description_Stat is a format string with {0} filled by the item's localized
				// name.
				strRet = string.Format(strText, strName);
				break;

			case EITEM_TYPE.ARTEFACT:
				var sb = new System.Text.StringBuilder();
				var statsList = new List<string>();
				int iLength = iStatValues.Length;

				// Each non-zero stat gets its own line, built in sb and then moved into statsList,
				// with sb reset to length 0 after each stat.
				if (byEnhance < 9)
				{
					Master_ArtifactEnhanceStat masterEnhance = this.GetEnhanceStatInfo();
					
					for (int i = 0; i < iLength; i++)
					{
						if (iStatValues[i] != 0)
						{
							sb.AppendFormat("[FFD34B]{0}", iStatValues.ToString(i));
							// The bonus is the per-level enhance value times the enhance level,
							// truncated to int. At 1.5 per level and level 3 the bonus is 4, and
							// it is shown only when positive.
							int val = (int)(masterEnhance.GetStatValue(i) * byEnhance);
							if (val > 0)
							{
								sb.AppendFormat("[B4EAE7]  +{0}", val);
							}
							statsList.Add(sb.ToString());
							sb.Length = 0;
						}
					}
				}
				else
				{
					// Without a valid enhance level, the stat strings come directly from the stat
					// values object.
					statsList = iStatValues.ToStringList();
				}
				
				var statsListEnum = statsList.GetEnumerator();
				int statsCount = statsList.Count;
				int current = 0;
				while (statsListEnum.MoveNext())
				{
					sb.Append(statsListEnum.Current);
					// Adds a newline after every entry except the last, so the text has no
					// trailing newline.
					if (current++ < statsCount - 1)
					{
						sb.Append("\n");
					}
				}
				
				strRet = sb.ToString();
				break;
			case EITEM_TYPE.RECIPE:
			case EITEM_TYPE.CONSUMABLE:
				int sParam = 0;
			
				// Recipe items also go through the consumable subtype switch; subtypes with no
				// case leave the parameter at 0.
				switch ((EITEMSUB_CONSUMABLE_TYPE)ItemSubType)
				{
				case EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:
					sParam = Value1;
					break;
				case EITEMSUB_CONSUMABLE_TYPE.GOLD_NUGGET:
					sParam = SellPrice;
					break;
				case EITEMSUB_CONSUMABLE_TYPE.ARTIFACT_ENHANCE:
					sParam = EnhancePoint;
					break;
				case EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:
                    sParam = Value1;
					break;
				}
			
				string sFormat = MonoSingleton<Info_Manager>.instance.String.GetString(Description_Stat);
				// The chosen number is formatted with thousands commas before it fills the
				// description's {0}.
				strRet = string.Format(sFormat, Util.ConvNumberToStringWithComma(sParam));
				break;
			default:
				// Other types show the localized Description_Stat as is, or an empty string when
				// it is not set.
				if (!string.IsNullOrEmpty(Description_Stat))
				{
					strRet = MonoSingleton<Info_Manager>.instance.String.GetString(Description_Stat);
				}
				break;
			}

			return strRet;
		}

	}

	#region EnhanceStat
	[Serializable]
	public class Master_ArtifactEnhanceStat
	{
		/// <summary>
		/// Per-artifact enhance bonus row; fStatValues holds float bonuses per stat slot, read by
		/// GetItemStateDesc.
		/// </summary>
		public readonly int PID;
		public readonly string Name;
		public readonly Info_Stat.ArtifactEnhanceStat_Values fStatValues;

		public Master_ArtifactEnhanceStat()
		{
			PID			= 0;
			Name		= string.Empty;
			fStatValues	= new Info_Stat.ArtifactEnhanceStat_Values();
		}

		public int Length				{ get { return fStatValues.Length;				} }

		/// <summary>
		/// Leaves out PID; Get_Artiface_Enhance_Stat_CheckSum adds the PID separately.
		/// </summary>
		public int Get_CheckSum()
		{
			int iSum= 0;
			iSum += fStatValues.Get_CheckSum();
			return iSum;
		}

		public float GetStatValue(int index)
		{
			return fStatValues[index];
		}
	}

	public bool TryGetArtifactEnhance(int iPID, out Master_ArtifactEnhanceStat info)
	{
		return _dicMasterArtifectEnhance.TryGetValue(iPID, out info);
	}

	// 없으면 empty 반환
	public Master_ArtifactEnhanceStat Find_ArtifactEnhanceInfo(int iPID)
	{
		Master_ArtifactEnhanceStat info;
		if (!TryGetArtifactEnhance(iPID, out info))
		{
			// A new empty row is created on every miss, not a shared one; Master_Item caches the
			// result so it stays a single object per item.
			info = new Master_ArtifactEnhanceStat();
		}

		return info;
	}

	#endregion

	#endregion

	#region master item pid
	/// <summary>
	/// -1 is accepted as valid even though it is not a table key.
	/// </summary>
	public bool IsValidItem(int pid)
	{
		return (pid == -1 || _dicMasterItem.ContainsKey(pid));
	}

	// 세부 데이타
	public bool TryGetItem(int pid, out Master_Item info)
	{
		return _dicMasterItem.TryGetValue(pid, out info);
	}

	// 없으면 empty 반환
	public Master_Item FindItem(int pid)
	{
		Master_Item info = null;

		if (!TryGetItem(pid, out info))
		{
			// Unknown PIDs get a new placeholder row with END type and rarity instead of null.
			info = new Master_Item();
		}
		return info;
	}

	/// <summary>
	/// Scans the whole master table; the order follows dictionary enumeration.
	/// </summary>
	public List<Master_Item> GetUserFrameList()
	{
		List<Master_Item> list = new List<Master_Item>();

		foreach (var keyValue in _dicMasterItem)
		{
			Master_Item info = keyValue.Value;
			if (info.CheckItemType(EITEM_TYPE.USR_FRAME))
				list.Add(info);
		}
		return list;
	}

	// piece를 재료로 사용하는 첫번째 아이템 반환
	public Master_Item TryGetCompleteItem(int iPieceItemPID)
	{
		// Returns the first item in dictionary enumeration order whose recipe lists the piece
		// directly, or null when none does.
		Master_Item oData = null;

		foreach (var keyValue in _dicMasterItem)
		{
			Master_Item curInfo = keyValue.Value;
			if (curInfo.IsSourceItem(iPieceItemPID))
			{
				oData = curInfo;
				break;
			}
		}
		return oData;
	}

	// 해당 아이템을 재료로 사용하는 아이템 PID 목록
	public List<int> GetCombinableList(int mainItemPID)
	{
		// Collects every item whose recipe lists mainItemPID directly; deeper recipe levels are
		// not searched.
		List<int> list = new List<int>();

		foreach (var keyValue in _dicMasterItem)
		{
			Master_Item curInfo = keyValue.Value;
			if (curInfo.IsSourceItem(mainItemPID))
				list.Add(curInfo.PID);
		}
		return list;
	}

	/// <summary>
	/// False unless both PIDs exist, the first is of type PIECE, and the second's recipe lists it
	/// as a material.
	/// </summary>
	public bool CheckItemPiece(int iPiecePID, int iItemPID)
	{
		Master_Item pieceInfo;
		if (!TryGetItem(iPiecePID, out pieceInfo)) return false;
		if (pieceInfo.ItemType != EITEM_TYPE.PIECE) return false;

		Master_Item itemInfo;
		if (!TryGetItem(iItemPID, out itemInfo)) return false;

		return itemInfo.IsSourceItem(iPiecePID);
	}

	/// <summary>
	/// 0 for unknown PIDs; Retention_limit only has meaning for some item types.
	/// </summary>
	public int GetRetentionlimit(int pid)
	{
		int iLimit = 0;
		Master_Item info;
		if (TryGetItem(pid, out info))
		{
			iLimit = info.Retention_limit;
		}
		return iLimit;
	}

	/// <summary>
	/// Keeps overwriting oData, so with several matches the last one in enumeration order wins;
	/// returns null when there is none.
	/// </summary>
	public Master_Item GetStaminaInfo()
	{
		Master_Item oData = null;
		sbyte sbySubType = (sbyte)EITEMSUB_STAMINA_TYPE.USER_STAMINA;

		foreach (var keyValue in _dicMasterItem)
		{
			Master_Item curInfo = keyValue.Value;

			if (curInfo.CheckItemType(EITEM_TYPE.STAMINA, sbySubType))
			{
				oData = curInfo;
			}
		}
		return oData;
	}
	#endregion

	#region user inventory
	// 가지고 있는 아이템 정보
	public class Item_ClearTicketReward
	{
		/// <summary>
		/// iAddQty is the quantity change SetHaveItem reported for this reward, not the new total.
		/// </summary>
		public readonly HaveItemInfo haveItem;
		public readonly int iAddQty;
		public Item_ClearTicketReward(HaveItemInfo info, int qty)
		{
			haveItem	= info;
			iAddQty		= qty;
		}
	}

	/// <summary>
	/// One result per dropped group in a clear-ticket reply, holding that group's rewards in order.
	/// </summary>
	public class Item_ClearTicketResult
	{
		public List<Item_ClearTicketReward> lstReward;
		public Item_ClearTicketResult()
		{
			lstReward = new List<Item_ClearTicketReward>();
		}
	}

	/// <summary>
	/// An owned stack: server UID, a link to the master row and the quantity. Every pass-through
	/// getter returns a default when masterRef is null.
	/// </summary>
	public class HaveItemInfo
	{
		public readonly long nUID;
		public readonly Master_Item masterRef;
		private int _iQty;

		public HaveItemInfo()
		{
			nUID = 0;
			masterRef = null;
			_iQty = 0;
		}

		public HaveItemInfo(long uid, Master_Item info, int qty)
		{
			nUID = uid;
			masterRef = info;
			_iQty = qty;
		}

		public int PID					{ get { return ( masterRef == null ? 0 : masterRef.PID					); } }
		public string Name				{ get { return ( masterRef == null ? string.Empty : masterRef.Name				); } }
		public EITEM_TYPE ItemType		{ get { return ( masterRef == null ? EITEM_TYPE.END : masterRef.ItemType			); } }
		public sbyte ItemSubType		{ get { return ( masterRef == null ? (sbyte)0 : masterRef.ItemSubType		); } }
		public int Consum_Value			{ get { return ( masterRef == null ? 0 : masterRef.Value1				); } }
		public int Consum_Value2		{ get { return ( masterRef == null ? 0 : masterRef.Value2				); } }
		public int Require_Level		{ get { return ( masterRef == null ? 0 : masterRef.Require_Level			); } }
		public int EnhancePoint			{ get { return ( masterRef == null ? 0 : masterRef.EnhancePoint			); } }
		public int SellPrice			{ get { return ( masterRef == null ? 0 : masterRef.SellPrice			); } }
		public string Description_Stat	{ get { return ( masterRef == null ? string.Empty : masterRef.Description_Stat	); } }
		public string Description_Item	{ get { return ( masterRef == null ? string.Empty : masterRef.Description_Item	); } }

		public int Qty					{ get { return _iQty; } }
		/// <summary>
		/// The maximum stack size comes from the master row's Retention_limit.
		/// </summary>
		public int QtyMax				{ get { return ( masterRef == null ? 0 : masterRef.Retention_limit); } }

		// ckType가 같은지 확인
		public bool CheckItemType(EITEM_TYPE ckType)
		{
			return (masterRef == null ? false : masterRef.CheckItemType(ckType));
		}

		public bool CheckItemType(EITEM_TYPE ckType, sbyte subType)
		{
			return (masterRef == null ? false : masterRef.CheckItemType(ckType, subType));
		}

		public bool CheckItemType(EITEM_TYPE ckType, sbyte subType1, sbyte subType2)
		{
			return (masterRef == null ? false : masterRef.CheckItemType(ckType, subType1, subType2));
		}

		public bool CheckItemTypeSortOfGoldNugget()
		{
			return (masterRef == null ? false : masterRef.CheckItemTypeSortOfGoldNugget());
		}

		public bool CheckItemTypeSortOfArtifaceEnhance()
		{
			return (masterRef == null ? false : masterRef.CheckItemTypeSortOfArtifaceEnhance());
		}

		public bool CheckSortOfArtifactEnhanceMaterial()
		{
			return (masterRef == null ? false : masterRef.CheckSortOfArtifactEnhanceMaterial());
		}

		public bool CheckItemTypeIsSortOfEquip()
		{
			return (masterRef == null ? false : masterRef.CheckItemTypeIsSortOfEquip());
		}

		/* Itemtype별 Sort 우선순위
		1 : 소비아이템
		2 : 스펠
		3 : 조각
		4 : 장비
		5 : 레시피
		6 : 소환석
		*/
		private int checkTypeForSort(Info_Item.HaveItemInfo nextItem, EITEM_TYPE itemType)
		{
			// Within one type in the priority list: if only one item has it, that item sorts first
			// (-1 or 1). If both have it, they are ordered by subtype, rarity and PID. If neither
			// has it, the result is 0 and the caller moves on to the next type.
			int iRet = 0;

			bool bCurType = CheckItemType(itemType);
			bool bNextType = nextItem.CheckItemType(itemType);

			if (bCurType != bNextType)
			{
				iRet = (bCurType ? -1 : 1);
			}
			else if (bCurType && bNextType)
			{
				// 같은 Type일 경우 SubType에 따라서 다시 분류 SubType별 EX) 스펠의 경우 스펠타입별 분류, SubType도 같으면 PID값 기준으로 소팅
				iRet = CheckTypeForSortSameItemType(nextItem);
			}

			return iRet;
		}

		public int CheckTypeForSortSameItemType(Info_Item.HaveItemInfo nextItem)
		{
			int iRet = 0;

			sbyte byCurSubType = this.ItemSubType;
			sbyte byNextSubType = nextItem.ItemSubType;

			// ItemType이 같을 경우 SubType 기준 정렬, 값은 작은 것이 상위로 표시됨(튜토리얼 이후 기준)
			if (byCurSubType != byNextSubType)
			{
				// Lower subtype sorts first; for consumables CHAR_EXP (0) comes before GOLD_NUGGET
				// (1).
				iRet = (byCurSubType < byNextSubType ? -1 : 1);
			}
			else
			{
				// Reads masterRef directly, unlike the null-guarded getters above.
				ERARITY_TYPE eCurRarity = masterRef.ItemRarityType;
				ERARITY_TYPE eNextRarity = nextItem.masterRef.ItemRarityType;

				// ItemType, ItemSubType 모두 같으면 Rarity값으로 정렬
				if (eCurRarity != eNextRarity)
				{
					iRet = (eCurRarity < eNextRarity ? -1 : 1);
				}
				else
				{
					// ItemType, ItemSubType, Rarity 모두 같으면 PID 값으로 정렬
					iRet = (this.PID < nextItem.PID ? -1 : 1);
				}
			}
			return iRet;
		}

		public int CheckTypeForSort(Info_Item.HaveItemInfo nextItem)
		{
			// Type priority: a consumable compared with an artefact returns -1 at the first step,
			// so the consumable comes first.
			EITEM_TYPE[] SortOrder = {
				EITEM_TYPE.CONSUMABLE,
				EITEM_TYPE.SPELLITEM,
				EITEM_TYPE.PIECE,
				EITEM_TYPE.ARTEFACT,
				EITEM_TYPE.RECIPE,
				EITEM_TYPE.SUMMON_STONE
			};

			int _side = 0;
			int iMax = SortOrder.Length;

			for (int i = 0; i < iMax; i++)
			{
				_side = checkTypeForSort(nextItem, SortOrder[i]);
				if (_side != 0) break;
			}

			// Types not in SortOrder, such as COIN or USR_FRAME, match no step and fall through to
			// PID order, after all listed types.
			if (_side == 0)
			{
				_side = (this.PID < nextItem.PID ? -1 : 1);
			}

			return _side;
		}

		/// <summary>
		/// Sets the quantity without notifying anyone; inventory code goes through
		/// changeHaveItemQty so the Card info is informed.
		/// </summary>
		public void SetQty(int qty)
		{
			_iQty = qty;
		}
	}

	/// <summary>
	/// Ascending by PID; it is used for lists whose PIDs are unique because the dictionary is keyed
	/// by PID.
	/// </summary>
	private static int CompareHaveItemByPID(Info_Item.HaveItemInfo a, Info_Item.HaveItemInfo b)
	{
		return a.PID < b.PID ? -1 : 1;
	}

	private void SortHaveItemListByPID(ref List<Info_Item.HaveItemInfo> lstHaveItem)
	{
		lstHaveItem.Sort(CompareHaveItemByPID);
	}

	#region haveitem data pick
	/// <summary>
	/// The dictionary is keyed by PID, so a UID lookup has to scan every owned item.
	/// </summary>
	public Info_Item.HaveItemInfo TryGetHaveItem_UID(long uid)
	{
		Info_Item.HaveItemInfo info = null;
		foreach (var keyValue in _dicHaveItem)
		{
			Info_Item.HaveItemInfo cur = keyValue.Value;
			if (uid == cur.nUID)
			{
				info = cur;
				break;
			}
		}

		return info;
	}

	public Info_Item.HaveItemInfo TryGetHaveItem(int pid)
	{
		Info_Item.HaveItemInfo info = null;
		_dicHaveItem.TryGetValue(pid, out info);
		return info;
	}

	private List<Info_Item.HaveItemInfo> GetHaveItemList()
	{
		// Returns a new list each call, so sorting or filtering it never changes the dictionary.
		return _dicHaveItem.Values.ToList();
	}

	public List<Info_Item.HaveItemInfo> GetHaveItemListOnCondition(Predicate<Info_Item.HaveItemInfo> match)
	{
		return new List<Info_Item.HaveItemInfo>(GetHaveItemList().FindAll(match));
	}

	public Info_Item.HaveItemInfo GetHaveItem_Terms(Predicate<Info_Item.HaveItemInfo> match)
	{
		return GetHaveItemList().Find(match);
	}

	// 정령석, 강화별 제작 재료가 되는 목록 반환
	public List<Info_Item.HaveItemInfo> GetHaveItemsWithArtifactEnhancMaterial()
	{
		// Only items with EnhancePoint above 0 are kept.
		List<Info_Item.HaveItemInfo> lstResult = this.GetHaveItemListOnCondition((item) => { return item.CheckSortOfArtifactEnhanceMaterial(); });
		lstResult.Sort((a, b) =>
		{
			bool aIsArtifaceEnhance = a.CheckItemTypeSortOfArtifaceEnhance();
			bool bIsArtifaceEnhance = b.CheckItemTypeSortOfArtifaceEnhance();

			if (aIsArtifaceEnhance == bIsArtifaceEnhance)
			{
				// 등급별로 보낸 경우, Enhance별로 정렬
				if (a.EnhancePoint < b.EnhancePoint)
					return -1;

				if (a.EnhancePoint > b.EnhancePoint)
					return 1;

				return a.PID < b.PID ? -1 : 1;
			}

			// ARTIFACT_ENHANCE consumables come before other materials; within each group, lower
			// EnhancePoint and then lower PID come first.
			return (aIsArtifaceEnhance ? -1 : 1);

		});

		return lstResult;
	}

	public List<Info_Item.HaveItemInfo> GetHaveItemGoldNuggetList()
	{
		// Gold nugget consumables, ordered by PID.
		List<Info_Item.HaveItemInfo> list = GetHaveItemListOnCondition((item) =>
			{
				return item.CheckItemTypeSortOfGoldNugget();
			});

		SortHaveItemListByPID(ref list);

		return list;
	}

	// NONE 타입은 제외
	public void GatherAndSortHaveItemsAll(ref List<Info_Item.HaveItemInfo> out_lstPickItem)
	{
		// Replaces the caller's list with a new one holding every owned item; nothing is filtered
		// out, and the order follows CheckTypeForSort.
		out_lstPickItem = GetHaveItemList();
		if (out_lstPickItem.Count > 0)
			out_lstPickItem.Sort((a, b) => { return a.CheckTypeForSort(b); });
	}

	// NONE 타입은 제외
	public void GatherAndSortEquipHaveItems(ref List<Info_Item.HaveItemInfo> out_lstPickItem, Info_Item.EITEM_TYPE pickItemType)
	{
		// This overload appends to the caller's list instead of replacing it, so out_lstPickItem
		// must already exist.
		List<Info_Item.HaveItemInfo> oRetList = new List<Info_Item.HaveItemInfo>();
		foreach (var keyValue in _dicHaveItem)
		{
			Info_Item.HaveItemInfo info = keyValue.Value;
			if (info.CheckItemType(pickItemType))
			{
				oRetList.Add(info);
			}
		}

		if (oRetList.Count > 0)
		{
			oRetList.Sort((a, b) => { return a.CheckTypeForSortSameItemType(b); });
			// The matches are appended, sorted by subtype, rarity and PID, after whatever the
			// caller's list already holds.
			out_lstPickItem.AddRange(oRetList);
			oRetList.Clear();
		}
	}

	public void GatherAndSortSpellHaveItems(ref List<Info_Item.HaveItemInfo> out_lstPickItem)
	{
		// Spell items reuse the generic type gather, so they are sorted by spell subtype first.
		GatherAndSortEquipHaveItems(ref out_lstPickItem, EITEM_TYPE.SPELLITEM);
	}

	public void GatherAndSortEquipHaveItems(ref List<Info_Item.HaveItemInfo> out_lstPickItem)
	{
		// Appends every artefact by PID, then only equip-type pieces by PID; recipe pieces are
		// left out.
		EITEM_TYPE eArtifact		= EITEM_TYPE.ARTEFACT;
		EITEM_TYPE ePieceType		= EITEM_TYPE.PIECE;
		sbyte		sbyEquipPiece	= (sbyte)EITEMSUB_PIECE_TYPE.EQUIP_PIECE;

		List<Info_Item.HaveItemInfo> oRetArtifactList = new List<Info_Item.HaveItemInfo>();
		List<Info_Item.HaveItemInfo> oRetArtifactPieceList = new List<Info_Item.HaveItemInfo>();
		foreach (var keyValue in _dicHaveItem)
		{
			Info_Item.HaveItemInfo info = keyValue.Value;
			if (info.CheckItemType(eArtifact))
			{
				oRetArtifactList.Add(info);
			}
			else if (info.CheckItemType(ePieceType, sbyEquipPiece))
			{
				oRetArtifactPieceList.Add(info);
			}
		}

		if (oRetArtifactList.Count > 0)
		{
			SortHaveItemListByPID(ref oRetArtifactList);
		}
		if (oRetArtifactPieceList.Count > 0)
		{
			SortHaveItemListByPID(ref oRetArtifactPieceList);
		}

		out_lstPickItem.AddRange(oRetArtifactList);
		out_lstPickItem.AddRange(oRetArtifactPieceList);

		oRetArtifactList.Clear();
		oRetArtifactPieceList.Clear();
	}
	#endregion

	#region char exp
	// NONE 타입은 제외
	public List<Info_Item.HaveItemInfo> GatherAndSortCharExpHaveItems()
	{
		// Character-exp consumables only; they share type and subtype, so the sort ends up
		// ordering by rarity and then PID.
		sbyte subType = (sbyte)EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP;

		List<Info_Item.HaveItemInfo> oRetList = GetHaveItemListOnCondition((item) =>
			{
				return item.CheckItemType(EITEM_TYPE.CONSUMABLE, subType);
			});

		// item type(소비)가 같으니까 item subtype, rarity, pid 순으로 정렬됨
		oRetList.Sort((a, b) => { return a.CheckTypeForSortSameItemType(b); });

		return oRetList;
	}
	#endregion

	#region user haveitem - get

	public int GetHaveItemQty(int pid)
	{
		Info_Item.HaveItemInfo info = TryGetHaveItem(pid);
		return (info == null ? 0 : info.Qty);
	}

	public int GetHaveItemQty(EITEM_TYPE itemType, sbyte itemSubType)
	{
		// Returns the quantity of the first owned item that matches, not a total over all matching
		// stacks.
		Info_Item.HaveItemInfo info = this.GetHaveItem_Terms((item) => { return item.CheckItemType(itemType, itemSubType); });
		return (info == null ? 0 : info.Qty);
	}

	#endregion

	#region user haveitem - set
	// qty값 변경시 기본으로 호출되는 함수
	private void changeHaveItemQty(HaveItemInfo haveItem, int qty)
	{
		// Every quantity change that stays above zero passes through here so the Card info can
		// react.
		haveItem.SetQty(qty);
		MonoSingleton<Info_Manager>.instance.Card.OnHaveItemQtyChanged(haveItem.PID);
	}

	// haveitem 새로 만들고 상속
	private Info_Item.HaveItemInfo addToHaveItemList(long uid, int pid, int qty)
	{
		// Returns null and adds nothing when the PID has no master row.
		HaveItemInfo info = null;
		Info_Item.Master_Item masterInfo = null;
		if (TryGetItem(pid, out masterInfo))
		{
			info = addToHaveItemList(uid, masterInfo, qty);
		}
		return info;
	}

	// haveitem 새로 만들고 상속
	private Info_Item.HaveItemInfo addToHaveItemList(long uid, Master_Item masterInfo, int qty)
	{
		Info_Item.HaveItemInfo haveInfo = new Info_Item.HaveItemInfo(uid, masterInfo, qty);
		// Dictionary.Add throws if the PID is already owned, so callers only add after a lookup
		// has failed.
		_dicHaveItem.Add(haveInfo.PID, haveInfo);
		MonoSingleton<Info_Manager>.instance.Card.OnHaveItemFirstAdded(masterInfo.PID);
		return haveInfo;
	}

	// 일괄 덮어쓰기
	// return : 새 아이템이 추가 되었는지 여부
	public bool SetHaveItems(List<SItem> lstItem, Queue<int> queRealDeltaQty = null)
	{
		// Applies a batch of absolute quantities in order, through the same path as single
		// updates.
		bool bNewItemListIn = false;
		foreach (var item in lstItem)
		{
			// 새 아이템 여부 체크
			Info_Item.HaveItemInfo oldItemInfo = TryGetHaveItem(item.iPID);
			// Set for any entry whose PID was not owned before, even when that entry's quantity is
			// 0 and nothing gets added.
			bNewItemListIn |= oldItemInfo == null;

			// 수량 변경
			int changedQty = SetHaveItem(item);
			// The queue receives one delta per entry, in input order, including zero deltas.
			if (queRealDeltaQty != null)
				queRealDeltaQty.Enqueue(changedQty);
		}

		return bNewItemListIn;
	}

	// 한개 덮어쓰기
	// return : 변경된 수량
	public int SetHaveItem(SItem sItemInfo)
	{
		// The SItem's quantity is the new total, not an amount to add.
		return SetHaveItem(sItemInfo.lUID, sItemInfo.iPID, sItemInfo.iQty);
	}

	public int SetHaveItem(SItem sItemInfo, out Info_Item.HaveItemInfo haveItem)
	{
		return SetHaveItem(sItemInfo.lUID, sItemInfo.iPID, sItemInfo.iQty, out haveItem);
	}

	// 덮어쓰기
	public int SetHaveItem(long uid, int pid, int qty)
	{
		HaveItemInfo haveItem;
		return SetHaveItem(uid, pid, qty, out haveItem);
	}

	// 덮어쓰기
	public int SetHaveItem(long uid, int pid, int qty, out Info_Item.HaveItemInfo haveItem)
	{
		// Sets the owned quantity to qty and returns the change in quantity.
		int realDeltaQty = 0;
		// A PID above 0 is looked up by PID; otherwise by UID. Recv_Rpy_Item_Sell passes PID 0 to
		// force the UID lookup.
		haveItem = (pid > 0 ? TryGetHaveItem(pid) : TryGetHaveItem_UID(uid));
		if (haveItem != null)
		{
			// 수량 계산
			realDeltaQty = (qty - haveItem.Qty);
			// With 5 owned: setting 3 gives a delta of -2, and setting 0 gives -5 and removes the
			// entry, so Card gets only the removal notice, not a quantity change.
			if (qty <= 0)
			{
				haveItem.SetQty(0);
				removeHaveItemFromList(haveItem);
			}
			else
			{
				changeHaveItemQty(haveItem, qty);
			}
		}
		else
		{
			// An unowned item with qty 4 is added with a delta of +4. With qty at or below 0,
			// nothing happens and the delta stays 0.
			if (qty > 0)
			{
				// 개수만큼 증가한 것이라 생각함
				haveItem = addToHaveItemList(uid, pid, qty);
				// addToHaveItemList returns null for unknown PIDs; the delta then stays 0 and
				// haveItem stays null.
				if (haveItem != null)
					realDeltaQty = qty;
			}
		}

		return realDeltaQty;
	}

	// 개별
	private void removeHaveItem(HaveItemInfo haveItem, int qty)
	{
		// qty is the remaining quantity to keep, not the amount to subtract; 0 or less drops the
		// whole stack.
		if (haveItem != null)
		{
			if (qty > 0)
			{
				changeHaveItemQty(haveItem, qty);
			}
			else
			{
				removeHaveItemFromList(haveItem);
			}
		}
		else
		{
			Debug.Log("Info_Item - RemoveItem Error : 925, 가지고 있지 않은 아이템입니다.");
		}
	}

	/// <summary>
	/// Removes by PID and then notifies Card, so the item is already gone when the handler runs.
	/// </summary>
	private void removeHaveItemFromList(HaveItemInfo haveItem)
	{
		int pid = haveItem.PID;
		_dicHaveItem.Remove(pid);
		MonoSingleton<Info_Manager>.instance.Card.OnHaveItemRemoved(pid);
	}

	/// <summary>
	/// Both Card evolution and artifact enhance use this path, passing the server's quantity as the
	/// remaining total.
	/// </summary>
	public void RemoveItem_UID(long uid, int qty)
	{
		HaveItemInfo haveItem = TryGetHaveItem_UID(uid);
		removeHaveItem(haveItem, qty);
	}
	#endregion

	public bool CheckAbleSummonCard()
	{
		// A summon stone counts only when it has at least 10, its card is not yet owned, and its
		// quantity also meets the first-evolution recipe's need. For example, 12 stones against a
		// need of 20 give false.
		const int AbleSummonCount = 10;

		Info_Manager info_manager = MonoSingleton<Info_Manager>.instance;

		foreach (var item in _dicHaveItem)
		{
			Info_Item.HaveItemInfo itemInfo = item.Value;
			if (itemInfo.CheckItemType(EITEM_TYPE.SUMMON_STONE))
			{
				if (itemInfo.Qty >= AbleSummonCount)
				{
					int itemPID = itemInfo.PID;
					Info_Char.Master_Char charInfo = MonoSingleton<Info_Manager>.instance.Char.GetCharDataBySummonStonePID(itemPID);
					if (charInfo != null)
					{
						PlayerMyCharInfo myCharInfo = info_manager.Card.GetMyCardByPID(charInfo.PID, true);
						if (myCharInfo == null)
						{
							int needItemQty = info_manager.Card_Reference.GetEvolutionRecipeQty(charInfo.byFirstEvolution);
							if (itemInfo.Qty >= needItemQty)
							{
								return true;
							}
						}
					}
				}
			}
		}

		return false;
	}

	// 아이템 테이블 체크썸
	public int Get_CheckSum()		// 기획서 상에서는 UInt32
	{
		// Adds up every item's checksum. Addition does not depend on dictionary order, and in the
		// default unchecked context an overflow wraps instead of throwing.
		int iSum = 0;
		int nResult = 0;

		try 
		{
			// Any exception raised in the loop is swallowed, and the sum gathered so far is
			// returned.
			foreach (var keyValue in _dicMasterItem)
			{
				Master_Item info = keyValue.Value;
				iSum += info.Get_CheckSum();
				++nResult;
			}
		}

		catch
		{
		}

		return iSum;
	}

	/// <summary>
	/// Each enhance row adds its PID plus its stat checksum, since the row's own checksum leaves
	/// the PID out.
	/// </summary>
	public int Get_Artiface_Enhance_Stat_CheckSum()		// 기획서 상에서는 UInt32
	{
		int iSum = 0;
		int nResult = 0;

		try
		{
			foreach (var keyValue in _dicMasterArtifectEnhance)
			{
				Master_ArtifactEnhanceStat ArtiStat = keyValue.Value;
				iSum += ArtiStat.PID;
				iSum += ArtiStat.Get_CheckSum();
				++nResult;
			}
		}

		catch
		{
		}

		return iSum;
	}
	#endregion

	#region load_table
	private void Load_ItemRecipe_Table()
	{
		string strTable = c_ItemTable_Recipe;
		_dicMasterItemRecipe = LoadFile<Dictionary<int, Master_ItemRecipe>>(strTable);
	}

	private void Load_Artifact_Enhance_Stat_Table()
	{
		string strTable = c_ArtifactEnhanceStatTable;
		_dicMasterArtifectEnhance = LoadFile< Dictionary<int, Master_ArtifactEnhanceStat> >(strTable);
	}

	/// <summary>
	/// Never returns null: unknown ids, including RecipePID 0, get the shared empty recipe.
	/// </summary>
	public Master_ItemRecipe GetItemRecipe(int iRecipePID)
	{
		Master_ItemRecipe mstInfo;
		if (!_dicMasterItemRecipe.TryGetValue(iRecipePID, out mstInfo))
		{
			mstInfo = _masterEmptyItemRecipe;
		}
		return mstInfo;
	}
	#endregion

	#region recv_packet
	/// <summary>
	/// Each listed item has its quantity overwritten; owned items missing from the packet stay as
	/// they are.
	/// </summary>
	public void Recv_Rpy_Inventory(Rpy_Inventory rpy)
	{
		// Item, Card
		foreach (var item in rpy.ItemList)
		{
			SetHaveItem(item);
		}
	}

	public void Recv_Rpy_Game_Success(List<SItem> listItem)
	{
		foreach (var item in listItem)
		{
			// Only positive quantities are applied, so these entries can add or raise items but
			// never remove them.
			if (item.iQty > 0)
				SetHaveItem(item);
		}
	}

	public List<UI_RewardInfo_Popup.SRewardInfo> Recv_Rpy_ChaosTower_Finish(Rpy_ChaosTower_Finish rpy)
	{
		// Entries with a PID of 0 or less are skipped and not stored.
		if (rpy.listReward != null && rpy.listReward.Count > 0)
		{
			foreach (var item in rpy.listReward)
			{
				if (item.iPID > 0)
				{
					SetHaveItem(item);
				}
			}
		}

		List<UI_RewardInfo_Popup.SRewardInfo> listReward = new List<UI_RewardInfo_Popup.SRewardInfo>();

		for (int i = 0; i < rpy.lstEventReward.Count; i++)
		{
			int _pid = 0;
			int _qty = 0;

			var item = FindItem(rpy.lstEventReward[i].iPID);

			// Currency-like rewards go to the user data with the raw quantity; unknown PIDs get a
			// placeholder of type END and take the inventory branch.
			if (item.CheckItemTypeSortOfNoneItem())
			{
				MonoSingleton<Info_Manager>.instance.User.AddNoneItemData(rpy.lstEventReward[i].iPID, rpy.lstEventReward[i].iQty);
				_qty = rpy.lstEventReward[i].iQty;
				_pid = rpy.lstEventReward[i].iPID;
			}
			else
			{
				// For inventory items, the popup shows the quantity change SetHaveItem reports,
				// not the packet's total.
				_qty = SetHaveItem(rpy.lstEventReward[i]);
				_pid = rpy.lstEventReward[i].iPID;
			}

			// Entries with PID 0 are left out of the popup list.
			if (_pid != 0)
			{
				listReward.Add(new UI_RewardInfo_Popup.SRewardInfo() {
					bIsCard = false,
					iQty = _qty,
                    iPID = rpy.lstEventReward[i].iPID
				});
			}
		}

		return listReward;
	}

	public void Recv_Rpy_Item_PutOn(Rpy_Item_PutOn rpy)
	{
		SetHaveItem(rpy.sItem);
	}

	public void Recv_Rpy_Item_PutOn_Auto(Rpy_Item_PutOn_Auto rpy)
	{
		foreach (var item in rpy.lst_UseItem)
		{
			// Logs each used item's PID, new quantity and server delta before its quantity is
			// overwritten.
			Debug.LogWarningFormat("Recv_Rpy_Item_PutOn_Auto():: Item({0}) Qty({1}) DeltaQty({2})", item.iPID, item.iQty, item.iDeltaQty);
			SetHaveItem(item);
		}
	}

	public void Recv_Rpy_Card_Evolution(Rpy_Card_Evolution rpy)
	{
		// The summon stone stack is set to the quantity the server reports, or dropped when that
		// is 0 or less.
		RemoveItem_UID(rpy.lSummonStone_UID, rpy.iSummonStone_Qty);
	}

	public void Recv_Rpy_Item_Combine(ref Rpy_Item_Combine rpy)
	{
		foreach (var item in rpy.lst_Item)
		{
			SetHaveItem(item);
		}
	}

	public void Recv_Rpy_Artifact_Enhance(Rpy_Artifact_Enhance rpy)
	{
		foreach (var retItem in rpy.ItemList)
		{
			// Each listed item is set to the quantity the server reports, and removed when that is
			// 0 or less.
			RemoveItem_UID(retItem.lUID, retItem.iQty);
		}
	}

	public void Recv_Rpy_Market_Buy(Rpy_Market_Buy rpy)
	{
		// Bought items go through the batch path; whether new items were added is not used here.
		SetHaveItems(rpy.lstItem);
	}

	public void Recv_Rpy_Item_Sell(long uid, int qty)
	{
		// PID 0 makes SetHaveItem find the stack by UID and set its quantity to qty.
		SetHaveItem(uid, 0, qty);
	}

	public List<Item_ClearTicketResult> Recv_Rpy_ClearTicket(ref Rpy_ClearTicket rpy)
	{
		// Builds one result per drop group, in packet order, so callers can line results up with
		// the drop list.
		List<Item_ClearTicketResult> oRetList = new List<Item_ClearTicketResult>();
		foreach (var item in rpy.listDrop_Item)
		{
			Item_ClearTicketResult lstReward = new Item_ClearTicketResult();
			SReward_ClearTicket drop_item = item;
			foreach (var j in drop_item.listReward_Item)
			{
				HaveItemInfo haveItem;
				int addQty = SetHaveItem(j, out haveItem);

				// Entries whose PID has no master row create no item and are left out of the
				// group's rewards.
				if (haveItem != null)
					lstReward.lstReward.Add(new Item_ClearTicketReward(haveItem, addQty));
			}
			oRetList.Add(lstReward);
		}
		return oRetList;
	}
	#endregion
}
