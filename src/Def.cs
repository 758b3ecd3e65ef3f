using System;

/// <summary>
/// Game-wide definitions: the enums shared by the client and the server, a few constants, and the
/// value checks and conversions that go with them.
/// </summary>
public static class Def
{
	// Number of skill slots a main (non-summoner) character has.
	public const int MAIN_CHAR_SKILL_SLOT_COUNT = 4;

	// In-game play speed types (Info_Option keeps them per game mode, clamped to 1..3).
	public const int SPEED_FACTOR_1_TIMES = 1;
	public const int SPEED_FACTOR_3_TIMES = 3;

	// Highest card enhance level: enhance recipes exist for the steps 0 to 8 (Info_Card_Reference).
	public const byte MAX_CHAR_ENHANCE = 9;

	// Highest evolution (stars): UIEvolutionStars draws 5 stars and the evolution cost table has 5 steps.
	public const byte MAX_EVOLUTION = 5;

	/// <summary>
	/// Game modes; sent to and from the server as a byte (byGameMode) and used as PlayerPrefs keys.
	/// The daily dungeons are contiguous (SCENARIO_STAGE..HERO_HUNT_STAGE is a range check).
	/// </summary>
	public enum EGAME_MODE_TYPE : byte
	{
		NONE = 0,
		CAMPAIGN_NORMAL,
		CAMPAIGN_HEROIC,
		DIMENSIONAL_RIFT1,
		DIMENSIONAL_RIFT2,
		HERO_TEST1,
		HERO_TEST2,
		HERO_TEST3,
		CHAOS_TOWER,
		ARENA,
		FRIEND_MATCH,
		RAID,
		EXPLORE_FARM,
		EXPLORE_ATTACK_NotUsed,
		SUMMON_TRAINING,
		HEAVENLY_ISLAND,
		GUILD_DUNGEON,
		END,

		// Other names the code uses for the same modes.
		CAMPAIGN = CAMPAIGN_NORMAL,
		S_MODE_NOMAL = CAMPAIGN_NORMAL,
		STORY = CAMPAIGN_NORMAL,
		EXPOLE = EXPLORE_FARM,
		SCENARIO_STAGE = DIMENSIONAL_RIFT1,		// first daily dungeon
		HERO_HUNT_STAGE = HERO_TEST3,			// last daily dungeon
	}

	/// <summary>
	/// Result of a played game; sent as a byte (byGamemodeResult).
	/// </summary>
	public enum EGAME_MODE_RESULT : byte
	{
		SUCCESS = 0,
		FAILURE,
		TIMEOVER,
		GIVEUP,
	}

	/// <summary>
	/// Element of a card. Arrays of six (NONE plus five) are indexed by it; the card death effects
	/// follow the order DARK..FIRE.
	/// </summary>
	public enum E_ATTRIBUTE : byte
	{
		NONE = 0,
		DARK,
		LIGHT,
		WATER,
		TREE,
		FIRE,
		MAX,

		None = NONE,
		Stone = NONE,			// a spell stone has no element
	}

	/// <summary>
	/// Contents a player can be sent to (item appear places, home buttons).
	/// </summary>
	public enum ECONTENTS_TYPE : byte
	{
		MODE_CAMPAIGN_NORMAL = 0,
		MODE_CAMPAIGN_HEROIC,
		DAILY_DUNGEON,
		MODE_CHAOSTOWER,
		MODE_ARENA,
		MODE_SUMMONERS_WAR,
		MODE_EXPLORE,
		AKA_RAID,
		HEAVENLY_ISLAND,
		GUILD,
		FRIEND,
		MARKET_NORMAL,
		MARKET_HIDDEN,
		MARKET_BALCK,
		BM_SHOP,
		ATTENDANCE,
		EVENT,
		ITEM_ENHANCE,
		MAGIC_BOOK,
		END,
	}

	/// <summary>
	/// The user level each content opens at; the value is the level (callers cast it to int).
	/// The levels are those UI_HomeButton.CheckLimitLevel shows; raid shares ITEM_ENHANCE (17).
	/// </summary>
	public enum ECONTENTS_NEEDLEVEL : int
	{
		MODE_CAMPAIGN_NORMAL = 1,
		MARKET_NORMAL = 5,
		MAGIC_BOOK = 7,				// as the skill tab (level 7)
		MODE_ARENA = 10,
		MODE_CAMPAIGN_HEROIC = 12,	// not shown by the code; chosen between arena and daily dungeon
		DAILY_DUNGEON = 14,
		ITEM_ENHANCE = 17,
		MODE_SUMMONTRAINING = 20,
		GUILD = 25,
		MARKET_HIDDEN = 27,
		MODE_EXPLORE = 35,
		HEAVENLY_ISLAND = 45,
		MARKET_BALCK = 50,
	}

	/// <summary>
	/// Kind of a deck slot; written to the server as byDeckSlotType. 0 is a unit card.
	/// </summary>
	public enum EDECKSLOT_TYPE : byte
	{
		CARD = 0,
		SPELL = 1,
		Item = 2,					// soul of mana

		CHAR = CARD,
		EUNIT_CARD = CARD,
		PLAYER = CARD,
	}

	/// <summary>
	/// Saved decks. The first 15 (Info_Deck.FULL_DECK_COUNT) are fixed; the explore farm decks
	/// follow, one per discover slot (EXPLORE_SLOT1 + slot index).
	/// </summary>
	public enum EDECK_TYPE : byte
	{
		CAMPAIGN_NORMAL = 0,
		CAMPAIGN_HEROIC,
		CHAOS_TOWER,
		DIMENSIONAL_RIFT_1,
		DIMENSIONAL_RIFT_2,
		HERO_TEST_1,
		HERO_TEST_2,
		HERO_TEST_3,
		FRIEND_MATCH,
		ARENA_ATTACK,
		ARENA_DEFENSE,
		RAID,
		SUMMON_TRAINING,
		HEAVENLY_ISLAND,
		GUILD_DUNGEON,
		EXPLORE_FARM_1,				// = 15
		EXPLORE_FARM_2,
		EXPLORE_FARM_3,
		EXPLORE_FARM_4,
		EXPLORE_FARM_5,
		MAX,

		ARENA_DEFENCE = ARENA_DEFENSE,
		EXPLORE_SLOT1 = EXPLORE_FARM_1,
	}

	/// <summary>
	/// Item PIDs that are not inventory items but values held on the user (currencies, exp...).
	/// The same numbers as SRNet.EEVENT_SUBTYPE_NONE_ITEM_PID; every one is below 22.
	/// </summary>
	public enum ENONE_ITEM_PID : int
	{
		NONE = 0,
		DIA = 1,
		GOLD = 2,
		ARENA_COIN = 3,
		SUMMONTRAINING_COIN = 4,
		GUILD_COIN = 5,
		USER_EXP = 6,
		STAMINA = 7,
		EXPLORE_STAMINA = 8,
		CLEAR_TICKET = 9,
		RAID_COIN = 11,
		VIP_POINT = 13,
		MILEAGE = 14,
		CASH = 15,					// paid with real money
		MAX = 22,
	}

	/// <summary>
	/// Login account kind; saved as the last login type and sent as byMemberType.
	/// </summary>
	public enum DEF_USER_TYPE : byte
	{
		DEF_USER_TYPE_NONE = 0,
		DEF_USER_TYPE_GUEST,
		DEF_USER_TYPE_FACEBOOK,
		DEF_USER_TYPE_GOOGLEPLUS,
		DEF_USER_TYPE_GAMECENTER,
		DEF_USER_TYPE_DEVELOP,
		DEF_USER_TYPE_MEMBER,
		DEF_USER_TYPE_WEB,
		DEF_USER_TYPE_TELDETRA,

		DEF_USER_TYPE_GOOGLE = DEF_USER_TYPE_GOOGLEPLUS,
	}

	/// <summary>
	/// Special rules of a stage (Info_Map.Master_Stage.StageMode).
	/// </summary>
	public enum ESTAGE_MODE : byte
	{
		Normal = 0,
		Mode_A_Cost_Limit,
		Mode_A_Mana_Max,
		Mode_A_Progress,
		Mode_A_Timelimit_Survival,
		Mode_B_Mana_Recovery,
	}

	public enum EGUILD_JOURNEY_TYPE : byte
	{
		OPENED_DUNGEON = 0,
	}

	/// <summary>
	/// Card kind of a match user's deck entry (byDeckType); the numbers are SRCardObject.ECARD_TYPE's.
	/// </summary>
	public enum CONTENTS_TYPE : byte
	{
		UNIT = 0,
		BLANK = 4,
	}

	/// <summary>
	/// Where an owned card is; sent as a byte.
	/// </summary>
	public enum ECHAR_LOCATION : byte
	{
		Inven = 0,
		Deck,
		Guardian,
	}

	/// <summary>
	/// Alarms read through UI_Alarm.GetAlarm; the values are UI_Alarm.EALARM_TPYE indexes.
	/// </summary>
	public enum EONOFF_TYPE : byte
	{
		ATTENDANCE = 5,
		NEW_USER_ATTENDANCE = 12,
		LOBBY_SUMMON = 28,
	}

	/// <summary>
	/// Unity layers (GameManager.eLAYER: MainUI 8, PickingUI 9).
	/// </summary>
	public enum LAYER : int
	{
		BTN = 8,
		PICKING = 9,
	}

	/// <summary>
	/// Store a receipt comes from; sent as byStoreType (the client never sends 7, Steam).
	/// </summary>
	public enum ESTORE_TYPE : byte
	{
		STEAM = 7,
	}

	/// <summary>
	/// Appear-place kinds compared with Info_Map.eAPPEARPLACE; NORMAL and below open no
	/// appear-place popup over the map.
	/// </summary>
	public static class APPEAR_PLACE_TYPE
	{
		public const Info_Map.eAPPEARPLACE NORMAL = Info_Map.eAPPEARPLACE.NORMAL;
	}

	/// <summary>
	/// Index into UI_MarketItemInfo's close button x positions (unit list hidden / shown).
	/// </summary>
	public enum POS_CLOSEX : int
	{
		NO_UNITLIST = 0,
		ON_UNISLIST = 1,
	}

	/// <summary>
	/// Tribe values compared with Info_Char.E_TRIBE.
	/// </summary>
	public static class CARD_TRIBE
	{
		public const Info_Char.E_TRIBE NONE = Info_Char.E_TRIBE.NONE;
	}

	/// <summary>
	/// Rarity values compared with Info_Item.ERARITY_TYPE.
	/// </summary>
	public static class EITEM_RARITY
	{
		public const Info_Item.ERARITY_TYPE Common = Info_Item.ERARITY_TYPE.NORMAL;
	}

	/// <summary>
	/// A stage's clear record; filled from the server's SStageState.
	/// </summary>
	public struct STAGE_CLEAR_INFO
	{
		public int iStage_PID;			// 0 means no record
		public byte byStar_Count;
		public byte byClear_Count;

		public static implicit operator STAGE_CLEAR_INFO(SRNet.SStageState state)
		{
			STAGE_CLEAR_INFO info;
			info.iStage_PID = state.iStage_PID;
			info.byStar_Count = state.byStar_Count;
			info.byClear_Count = state.byClear_Count;
			return info;
		}
	}

	/// <summary>
	/// Limits of cards and spells: enhance, evolution and the skill slots they open.
	/// </summary>
	public static class ValCheck
	{
		public static bool IsCharFullEnhance(byte byEnhance)
		{
			return byEnhance >= MAX_CHAR_ENHANCE;
		}

		public static bool IsCharEnableEnhanceMore(byte byEnhance)
		{
			return !IsCharFullEnhance(byEnhance);
		}

		/// <summary>
		/// A spell is fully enhanced at the number of steps in the spell enhance table.
		/// </summary>
		public static bool IsSpellFullEnhance(byte byEnhance)
		{
			return byEnhance >= MonoSingleton<Info_Manager>.instance.Spell.GetMaxSpellEnhance();
		}

		public static bool IsFullEvolution(byte byEvolution)
		{
			return byEvolution >= MAX_EVOLUTION;
		}

		public static bool IsEnableEvolutionMore(byte byEvolution)
		{
			return !IsFullEvolution(byEvolution);
		}

		/// <summary>
		/// Skill slots open by enhance level (Info_Skill.GetNeedEnhance: slot 0 at 0, 1 at 1, 2 at 3,
		/// 3 at 6), but never more than the character has skills.
		/// </summary>
		public static int GetOpenSkillCount(byte byEnhance, int iSkillCount)
		{
			int iOpen = 0;
			for (int iSlot = 0; iSlot < MAIN_CHAR_SKILL_SLOT_COUNT; iSlot++)
			{
				if (Info_Skill.GetNeedEnhance(iSlot) <= byEnhance)
					iOpen = iSlot + 1;
			}
			return Math.Min(iOpen, iSkillCount);
		}

		/// <summary>
		/// The slot that this enhance level opens, or -1 when reaching it opens none.
		/// </summary>
		public static int GetOpenSkillSlotIndexByEnhance(byte byEnhance)
		{
			for (int iSlot = 1; iSlot < MAIN_CHAR_SKILL_SLOT_COUNT; iSlot++)
			{
				if (Info_Skill.GetNeedEnhance(iSlot) == byEnhance)
					return iSlot;
			}
			return -1;
		}
	}

	/// <summary>
	/// Conversions between the definitions above.
	/// </summary>
	public static class Util
	{
		public static bool IsSortOfNoneItemPID(int iPID)
		{
			return iPID > (int)ENONE_ITEM_PID.NONE && iPID < (int)ENONE_ITEM_PID.MAX;
		}

		/// <summary>
		/// Currencies, whose amounts are shown with thousands separators.
		/// </summary>
		public static bool IsSortOfMoneyItemPID(int iPID)
		{
			switch ((ENONE_ITEM_PID)iPID)
			{
			case ENONE_ITEM_PID.DIA:
			case ENONE_ITEM_PID.GOLD:
			case ENONE_ITEM_PID.ARENA_COIN:
			case ENONE_ITEM_PID.SUMMONTRAINING_COIN:
			case ENONE_ITEM_PID.GUILD_COIN:
			case ENONE_ITEM_PID.RAID_COIN:
			case ENONE_ITEM_PID.MILEAGE:
				return true;
			}
			return false;
		}

		/// <summary>
		/// The level that opens a content. Contents without a level of their own open at level 1.
		/// </summary>
		public static ECONTENTS_NEEDLEVEL ConvertContentsToNeedLevel(ECONTENTS_TYPE eContents)
		{
			switch (eContents)
			{
			case ECONTENTS_TYPE.MODE_CAMPAIGN_HEROIC:	return ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_HEROIC;
			case ECONTENTS_TYPE.DAILY_DUNGEON:			return ECONTENTS_NEEDLEVEL.DAILY_DUNGEON;
			case ECONTENTS_TYPE.MODE_ARENA:				return ECONTENTS_NEEDLEVEL.MODE_ARENA;
			case ECONTENTS_TYPE.MODE_SUMMONERS_WAR:		return ECONTENTS_NEEDLEVEL.MODE_SUMMONTRAINING;
			case ECONTENTS_TYPE.MODE_EXPLORE:			return ECONTENTS_NEEDLEVEL.MODE_EXPLORE;
			case ECONTENTS_TYPE.AKA_RAID:				return ECONTENTS_NEEDLEVEL.ITEM_ENHANCE;
			case ECONTENTS_TYPE.HEAVENLY_ISLAND:		return ECONTENTS_NEEDLEVEL.HEAVENLY_ISLAND;
			case ECONTENTS_TYPE.GUILD:					return ECONTENTS_NEEDLEVEL.GUILD;
			case ECONTENTS_TYPE.MARKET_NORMAL:			return ECONTENTS_NEEDLEVEL.MARKET_NORMAL;
			case ECONTENTS_TYPE.MARKET_HIDDEN:			return ECONTENTS_NEEDLEVEL.MARKET_HIDDEN;
			case ECONTENTS_TYPE.MARKET_BALCK:			return ECONTENTS_NEEDLEVEL.MARKET_BALCK;
			case ECONTENTS_TYPE.ITEM_ENHANCE:			return ECONTENTS_NEEDLEVEL.ITEM_ENHANCE;
			case ECONTENTS_TYPE.MAGIC_BOOK:				return ECONTENTS_NEEDLEVEL.MAGIC_BOOK;
			}
			return ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_NORMAL;
		}
	}
}
