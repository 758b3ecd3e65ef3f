/*
 * Declares the game server payload types. These include a common header, a checksum list, and
 * request and reply pairs for account checks, login, skills, artifacts, market, mail and items.
 * Most are plain field holders, and the logic sits in three structs. SCard keeps deck membership
 * and deck position as bitmasks indexed by deck number. SMarket_Product prefers a sale price over
 * the regular price, and DeckSlot builds a slot from a UID, a card PID or string values.
 */
using Nettention.Proud;
using System;
using System.Collections.Generic;

namespace SRNet
{
    public class MyClass
    {
		public int a;
		public float b;
		public double c;
	}

    public class _CommonHeader
	{
		public int		iLoginVersion;
		public byte		byPhone;
		public int		iChannelNo_CS;
		public int		iAlarm;
		public long		lLastLoginTime;
		public long		lServerTime;
		public long		lPacketSendTime;
		public int		iRmiNo;
		public int		iSeqNo;
		public _CommonHeader()                       
		{
		}
	}

	public class _CheckSum
	{
		public List<SCheckSum> lstCheckSum;
		public _CheckSum()                       
		{
		}
	}

	/// <summary>
	/// SCard is a struct, so the deck setters change only the instance they run on. Modifying an
	/// element taken from a List&lt;SCard&gt; changes a copy, and that copy must be written back to
	/// the list to take effect.
	/// </summary>
	public struct SCard
	{
		public long lCard_UID;
		public int iChar_PID;
		public byte byCharType;
		/// <summary>
		/// Bitmask of deck membership: bit (n-1) set means the card is in deck n. Example: 5
		/// (binary 101) means decks 1 and 3.
		/// </summary>
		public int iDeckInfo;
		/// <summary>
		/// Uses the same bit per deck as iDeckInfo. A set bit marks the guardian position for that
		/// deck, and a clear bit marks the regular deck position.
		/// </summary>
		public int iDeckLocationInfo; //요철공개 + 후방배치
		public byte byEvolution;
		public byte byEnhance;
		public int iExp;
		public int iSummonTrainExp;
		public byte byTrainDeckPos;
		public List<int> list_Artifact_PID;
		public List<int> list_Artifact_EnhancePoint;
		public List<byte> list_Skill_Level;

		/// <summary>
		/// Maps a deck number to its bit by computing 2^(n-1) with Math.Pow and casting to int.
		/// Example: deck 1 gives 1 and deck 3 gives 4. Decks 1 through 31 get distinct bits. Deck 0
		/// gives 0.5, which the cast truncates to 0, so every check on it is false and the setters
		/// leave the masks unchanged.
		/// </summary>
		public int GetStdValue(int iDeckNo)				{ return (int)Math.Pow (2, (iDeckNo - 1)); }
		public bool IsInDeck(int iDeckNo)				{ bool bResult = false; if ((iDeckInfo & GetStdValue(iDeckNo)) != 0) { bResult = true; } return bResult; }		//덱정보 넘겨줄 때 DeckValue 1부터 주니 주의
		/// <summary>
		/// Setting and clearing are idempotent. With iDeckInfo 5, AddDeck(3) leaves 5, and
		/// DelDeck(3) gives 5 &amp; ~4 = 1.
		/// </summary>
		public void AddDeck(int iDeckNo)				{ iDeckInfo |= GetStdValue(iDeckNo); }
		public void DelDeck(int iDeckNo)				{ iDeckInfo &= ~GetStdValue(iDeckNo); }
		public bool IsInGuardian(int iDeckNo)			{ bool bResult = false; if ((iDeckLocationInfo & GetStdValue(iDeckNo)) != 0) { bResult = true; } return bResult; }
		/// <summary>
		/// These touch only iDeckLocationInfo. Calling SetPos_Guardian without AddDeck leaves the
		/// card outside the deck, and GetCardLocaion still reports Inven for that deck.
		/// </summary>
		public void SetPos_Guardian(int iDeckNo)		{ iDeckLocationInfo |= GetStdValue(iDeckNo); } 
		public void SetPos_Deck(int iDeckNo)			{ iDeckLocationInfo &= ~GetStdValue(iDeckNo); }
		/// <summary>
		/// Deck membership is checked first, so the guardian bit is ignored for a deck the card is
		/// not in. Example: with iDeckInfo 5 and iDeckLocationInfo 4, deck 3 gives Guardian, deck 1
		/// gives Deck and deck 2 gives Inven.
		/// </summary>
		public byte GetCardLocaion(int iDeckNo)			{ if (IsInDeck (iDeckNo)) { if (IsInGuardian (iDeckNo)) return (byte)Def.ECHAR_LOCATION.Guardian; return (byte)Def.ECHAR_LOCATION.Deck; } return (byte)Def.ECHAR_LOCATION.Inven; }
		public bool IsOnlyInven()						{ return iDeckInfo == 0; }		//인벤에서만 있는 캐릭터인지 체크. iDeckLocationInfo는 iDeckInfo가 false이면 false이니 별도 체크 안해도 됨
	}

	public class Req_Member_Check
	{
		public byte byLoginType;
		public byte byUserType;
		public string strLoginToken;
		public Req_Member_Check()
		{
		}
	}

	public class Rpy_Member_Check
	{
		public byte byRet;
		public string strUserID;
		public string strNickName;
		public string strCountryCode;
		public byte bySkipTuto;
		public byte bySkipNevi;
		public int iSvrVersion;
		public byte byIOSCouponOpen;
		public Rpy_Member_Check()
		{
		}
	}

	public class Req_User_Create
	{
		public string strUserID;
		public string strUserPassword;
		public string strNickName;
		public int iCardPID;
		public Req_User_Create()
		{
		}
	}

	public class Rpy_User_Create
	{
		public byte byRet;
		public string strUserID;
		public string strNickName;
		public int iCardPID;
		public Rpy_User_Create()
		{
		}
	}

	public class Req_Login
	{
		public byte byLoginType;
		public string strID;
		public string strPW;
		public byte byLanguage;
		public Req_Login()
		{
		}
	}

	public class Rpy_Login
	{
		public byte byRet;
		public byte byMemberCls;
		public int iHostID;
		public long lUserNo;
		public string strNickname;
		public short shWorldCode;
		public short shServerCode;
		public long lLastLoginTime;
		public int iExp;
		public int iStamina;
		public long IStaminaNextTime;
		public int iGold;
		public int iDia;
		public int iSkillPoint;
		public long ISkillPoint_NextTime;
		public long lServerTime;
		public TVIP_USER tVip;
		public int iClearStage;
		public byte byDeckNo;
		public int iArenaCoin;
		public int iSummonTrainingCoin;
		public long lMonth_Cash_EndTime;
		public int iAccureTime;
		public int iCharIcon_PID;
		public int iFrameIcon_PID;
		public List<SIcon> list_Unique_Icon;
		public List<SIcon> list_Frame_Icon;
		public byte byFriendDelCnt;
		public long lGuildNo;
		public long lMyDonate;
		public byte byGuildMemberType;
		public string strGuildNotice;
		public int iClearTicket;
		public long lClearTicketNextTime;
		public long lRaidCoin;
		public int iChaosTower_ClearPID;
		public string strChatBlockEndTime;
		public byte byHeavenlyIsland_Open;
		public int iHeavenlyIsland_UID;
		public long lHeavenlyIsland_RemainTime;
		public int iBattlePoint;
		public int iRoulette_Count;
		public long IRoulette_NextTime;
		public byte byUserType;
		public int iMiliege;
		public List<int> lst_NavigationComp;
		public List<SGuild_Buff> lst_GuildBuff;
		public List<TUserCash_Package> lst_PackageProduct;
		public Rpy_Login()
		{
		}
	}

	public class Req_Char_SkillUp
	{
		public long lCard_UID;
		public int iCard_PID;
		public byte bySkillSlot;
		public int iSkill_PID;
		public int iUser_SkillPoint;
		public int iNeedGold;
		public Req_Char_SkillUp()
		{
		}
	}

	public class Rpy_Char_SkillUp
	{
		public byte byRet;
		public long lCard_UID;
		public int iCard_PID;
		public byte bySkillSlot;
		public int iSkill_PID;
		public int iSkill_Level;
		public int iUser_SkillPoint;
		public long lRefillSkillPoint_NextTime;
		public int iGold;
		public Rpy_Char_SkillUp()
		{
		}
	}

	public class Req_Artifact_Enhance
	{
		public long lCard_UID;
		public int iCard_PID;
		public int iTarget_SlotNum;
		public int iItem_Target_PID;
		public byte byUseDia;
		public List<SItem> ItemList;
		public Req_Artifact_Enhance()
		{
		}
	}

	public class Rpy_Artifact_Enhance
	{
		public byte byRet;
		public long lCard_UID;
		public int iCard_PID;
		public int iTarget_SlotNum;
		public SItem sItem_Target;
		public int iTarget_EnhancePoint;
		public int iGold;
		public byte byUseDia;
		public int iDia;
		public List<SItem> ItemList;
		public Rpy_Artifact_Enhance()
		{
		}
	}

	public class Req_MarketList
	{
		public byte byMarketType;
		public Req_MarketList()
		{
		}
	}

	public struct SMarket_Product
	{
		public byte bySlotNum;
		public byte byIsBuy;
		public byte byCostType;
		public int iCost;
		public int iCost_Event;
		public byte byObjectType;
		public int iProduct_PID;
		public int iProductQty;
		public byte byProductMark;
		public byte byEventType;
		public int iEventRemainTime;
		public int iEventValue1;
		public int iEventValue2;

		/// <summary>
		/// Any positive iCost_Event counts as a sale and replaces iCost, while zero or a negative
		/// value falls back to the regular price. Example: with iCost 100, an iCost_Event of 80
		/// gives 80 and an iCost_Event of 0 gives 100.
		/// </summary>
		public int GetProductCost ()     { return IsSale () ? iCost_Event : iCost; }
		public bool IsSale ()            { return iCost_Event > 0; }
	}
	public class Rpy_MarketList
	{
		public byte byRet;
		public byte byMarketType;
		public int iRefresh_Cnt;
		public int iNext_Refresh_Cost;
		public int iNextFreshTime;
		public List<SMarket_Product> lstMarket_Product;
		public Rpy_MarketList()
		{
		}
	}

	public class Req_Market_Buy
	{
		public byte byMarketType;
		public byte bySlotNum;
		public int iProduct_PID;
		public long lBMEventUID;
		public Req_Market_Buy()
		{
		}
	}

	public class Rpy_Market_Buy
	{
		public byte byRet;
		public byte byMarketType;
		public byte bySlotNum;
		public int iProduct_PID;
		public byte byNormalChest_Cnt;
		public long lChestNormal_NextTime;
		public int iOverlapped_Dia;
		public byte byOpenContents;
		public byte bySummonTrainingResetCount;
		public long lMonth_Cash_EndTime;
		public int iMileage;
		public SMarket_Value sMarket_Value;
		public List<SItem> lstItem;
		public List<SCard> lstCard;
		public Rpy_Market_Buy()
		{
		}
	}

	public class Req_MailList
	{
		public int iPage;
		public Req_MailList()
		{
		}
	}

	public class Rpy_MailList
	{
		public byte byRet;
		public int iPage;
		public int iMaxPage;
		public List<SMail> lstMail;
		public Rpy_MailList()
		{
		}
	}

	public class Req_Mail_Read
	{
		public long lMail_UID;
		public Req_Mail_Read()
		{
		}
	}

	public class Rpy_Mail_Read
	{
		public byte byRet;
		public long lMail_UID;
		public Rpy_Mail_Read()
		{
		}
	}

	public class Req_Mail_Take
	{
		public long lMail_UID;
		public Req_Mail_Take()
		{
		}
	}

	public class Rpy_Mail_Take
	{
		public byte byRet;
		public long lMail_UID;
		public List<SReward_Value> lstRewardValue;
		public List<SItem> lstItem;
		public List<SCard> lstCard;
		public Rpy_Mail_Take()
		{
		}
	}

	public class Req_Mail_Take_All
	{
		public Req_Mail_Take_All()
		{
		}
	}

	public class Rpy_Mail_Take_All
	{
		public byte byRet;
		public List<long> lstDeleteMail;
		public List<SReward_Value> lstRewardValue;
		public List<SItem> lstItem;
		public Rpy_Mail_Take_All()
		{
		}
	}

	public class Req_Item_Use
	{
		public long lUse_Item_UID;
		public List<SValue_UID> lstTarget_Card;
		public Req_Item_Use()
		{
		}
	}

	public class Rpy_Item_Use
	{
		public byte byRet;
		public SItem sItem;
		public List<SValue_UID> lstTarget_Card;
		public List<SItem> lst_RewardItem;
		public List<SCard> lst_RewardCard;
		public Rpy_Item_Use()
		{
		}
	}

	public class Req_Item_Sell
	{
		public List<SValue_UID> lst_SellItem;
		public Req_Item_Sell()
		{
		}
	}

	public class Rpy_Item_Sell
	{
		public byte byRet;
		public int iGold;
		public List<SValue_UID> lst_SellItem;
		public Rpy_Item_Sell()
		{
		}
	}

	public struct DeckSlot
	{
		public long lUID;
		public byte byDeckSlotType;
		/// <summary>
		/// Stores the enum's numeric value as a byte.
		/// </summary>
		public DeckSlot(long uid, Def.EDECKSLOT_TYPE type) { lUID = uid; byDeckSlotType = (byte)type; }
		/// <summary>
		/// Resolves the UID from a card PID through the Card lookup of the Info_Manager instance,
		/// so that manager must be available when this constructor runs. The type byte is stored as
		/// given.
		/// </summary>
		public DeckSlot(int pid, byte type) { lUID = MonoSingleton<Info_Manager>.instance.Card.GetMyCardPIDtoUID(pid); byDeckSlotType = type; }
		/// <summary>
		/// Parses both strings with Convert. Non-numeric text throws FormatException, and a value
		/// outside the long or byte range throws OverflowException. A null string converts to 0.
		/// </summary>
		public DeckSlot(string strUID, string strType) { lUID = Convert.ToInt64(strUID); byDeckSlotType = Convert.ToByte(strType); }
	}
}
