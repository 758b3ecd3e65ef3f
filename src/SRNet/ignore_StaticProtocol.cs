/*
 * Declares message payloads as plain structs with public fields: Req_ types are client requests,
 * Rpy_ types are replies, and Ntf_ types are notifications. Replies often repeat a request's
 * identifying fields, such as stage PID, game mode, card UID and PID or deck number, next to a
 * byte byRet. Because they are structs they copy by value, but their List and string fields are
 * references, so a copy shares the same list, and a default instance has every list and string set
 * to null. Result and type codes are raw bytes, not enum types, so any value from 0 to 255 can
 * appear.
 */
using System;
using System.Collections.Generic;

namespace SRNet
{
    public struct Req_CS_Change_Channel
    {
        public int iChannelNo;
    }
    /// <summary>
    /// The reply repeats iChannelNo next to byRet, so it names the channel it answers for.
    /// </summary>
    public struct Rpy_CS_Change_Channel
    {
        public byte byRet;
        public int iChannelNo;
    }
    /// <summary>
    /// This struct has the same layout as Ntf_LS_TimeStamp and Ntf_TimeStamp: three 32-bit
    /// integers, since int and Int32 are the same type. Nothing shown gives the three fields a
    /// meaning beyond their names.
    /// </summary>
    public struct Ntf_CS_TimeStamp
    {
        //서버 timestamp
        public int iReserve1;
        public int iReserve2;
        public int iReserve3;
    }
    public struct Ntf_LS_TimeStamp
    {
        public Int32 iReserve1;
        public Int32 iReserve2;
        public Int32 iReserve3;
    }
    public struct Req_MissionComplete
    {
        public Int32 iPid;
    }
    public struct Ntf_Mission_Complete_Popup
    {
        /// <summary>
        /// This list is null in a default instance, so check it before iterating.
        /// </summary>
        public List<Int32> lst_CompletePID;
    }
    public struct Ntf_CS_Chat
    {
        public long lUserNo;
        /// <summary>
        /// byChatType is a raw byte that no enum here restricts.
        /// </summary>
        public byte byChatType;
        public string strMsg;
    }
    public struct Req_VIP
    {
        public byte byVIPType;
        public Int32 iValue;
    }
    public struct Ntf_TimeStamp
    {
        //서버 timestamp
        public Int32 iReserve1;
        public Int32 iReserve2;
        public Int32 iReserve3;
    }
    public struct Ntf_Notice
    {
        /// <summary>
        /// Ntf_Notice and Ntf_CS_Notice declare identical fields. byIsClose is a byte rather than a
        /// bool, so the struct does not limit it to 0 or 1.
        /// </summary>
        public byte byNoticeType;
        public byte byIsClose;
        public string strNotice;
    }
    public struct Ntf_CS_Client_Dump
    {
        public long lUserNo;
        public string strID;
        public string strName;
        public string strError;
        public string strDevice;
    }
    public struct Ntf_CS_Notice
    {
        public byte byNoticeType;
        public byte byIsClose;
        public string strNotice;
    }
    /// <summary>
    /// byNoticeType is a byte, and ENoticeType is byte-backed with values 0–7, so a cast between
    /// them is lossless.
    /// </summary>
    public struct Ntf_CS_PlayerGet
    {
        public byte byNoticeType;
        public byte byValue;
        public int iPID;
        public string strName;
    }

    public struct Req_ClearTicket
    {
        public byte byGameMode;             //일반, 천계, 차원
        public int iStage_PID;               //진행 스테이지PID
        /// <summary>
        /// As a byte, this count cannot exceed 255.
        /// </summary>
        public byte byClearTicketCnt;       //사용한 소탕권 카운트
    }
    /// <summary>
    /// The reply repeats the request's game mode, stage PID and ticket count, then adds the updated
    /// balances and times.
    /// </summary>
    public struct Rpy_ClearTicket
    {
        public byte byRet;

        public byte byGameMode;             //일반, 천계, 차원
        public int iStage_PID;              //진행스테이지PID
        public byte byRemain_ClearCnt;      //남은 클리어 카운트

        public byte byClearTicketCnt;      //사용한 소탕권 카운트
        public int iGold;
        public int iUserExp;
        public int iStamina;                  //사용가능한 스태미너
        public long IStaminaNextTime;         //스태미너 차는 시간
        public long lHiddenEndTime;
        public long lBlackEndTime;
        public int iClearTicket;            // 보유 소탕권 개수
        public long lClearTicketNextTime;   //소탕권 차는 시간

        /// <summary>
        /// This list is null unless filled, and copies of the reply share it.
        /// </summary>
        public List<SReward_ClearTicket> listDrop_Item;

        public long lMyGuildCoin;
    }



    public struct Req_Rank_List
    {
        public byte byRankType;
    }
    public struct Req_Card_Evolution
    {
        public long lCard_UID;              //진화할 대상 카드 UID
        public int iCard_PID;               //진화할 대상 카드 PID
        public int iNeed_SummonStone_PID;
    }
    /// <summary>
    /// The reply repeats the card UID and PID sent in Req_Card_Evolution.
    /// </summary>
    public struct Rpy_Card_Evolution
    {
        public byte byRet;

        public long lCard_UID;              // 진화할 대상 카드 UID
        public int iCard_PID;               // 진화할 대상 카드 PID
        public byte byEvolution;            // 진화단계

        public long lSummonStone_UID;	    // 소환석 UID
        public int iSummonStone_Qty;

        public int iGold;                // 현재 골드
    }    
    public struct Req_Game_Start
    {
        public byte byGame_Mode;
        public int iStage_PID;
        public byte byDeckType;
        /// <summary>
        /// The deck list is a reference, so copying the request does not copy the slots.
        /// </summary>
        public List<DeckSlot> lstDeckSlot;
        public long lFriendUserNo;
        public long lSoldierUID;
    }
    
    public struct Rpy_Game_Start
    {
        public byte byRet;
        public int iStamina;				//소모 후의 현재 스테미나
        public long IStamina_NextTime;      //스태미너 차는 시간
        public byte byGame_Mode;
        public int iStage_PID;
        public int iUser_Exp;
        public byte byDeckType;
        public List<DeckSlot> lstDeckSlot;

        /// <summary>
        /// Each of these three lists may be null in a default instance.
        /// </summary>
        public List<SDrop_Item> listDrop_Item;
        public List<SCard> CardList_Soldier;
        public List<SGuild_Buff> lst_MyGuildBattleBuff;
    }    
    public struct Req_Game_Success
    {
        public byte byDeckNo;
        public int iStage_PID;
        public byte byGameMode;
        public byte byStar_Count;

        public int iReward_Gold;
        /// <summary>
        /// The checksum is a plain int carried next to the reward values, and the struct itself
        /// performs no check.
        /// </summary>
        public int iReward_CheckSum;
        public List<SReward_Item> listReward_Item;

        /// <summary>
        /// The quest and check-value lists are also declared on Req_Game_Failure, so both outcomes
        /// carry the same trailing data.
        /// </summary>
        public List<TQuestClientAct> lstQuestClientAct;
        public List<TInGame_CheckValue> lstCheckValue;
    }    
    public struct Rpy_Game_Success
    {
        public byte byRet;
        public byte byDeckNo;
        public int iStage_PID;
        public byte byGameMode;
        public byte byStar_Count;

        public byte byClear_Count;
        public byte byWday_Dungeon_Count;

        // Reward
        public int iGold;
        public int iUserExp;

        public int iStamina;                //소모 후의 현재 스테미나
        public long IStamina_NextTime;       //스태미너 차는 시간
        public int iAddCardExp;

        public long lHiddenEndTime;
        public long lBlackEndTime;

        public List<SItem> listItem;
        public long lMyGuildDonate;
    }

    public struct Req_Game_Failure
    {
        public byte byDeckNo;
        public byte byGameMode;
        public byte byGamemodeResult;
        public int iStage_PID;


        public List<TQuestClientAct> lstQuestClientAct;
        public List<TInGame_CheckValue> lstCheckValue;
        
    }    
    public struct Rpy_Game_Failure
    {
        public byte byRet;
        public byte byGameMode;
        public int iStage_PID;
        
        public int iUserExp;

        public int iStamina;                //소모 후의 현재 스테미나
        public long IStaminaNextTime;       //스태미너 차는 시간
    }

    

    /// <summary>
    /// The request carries lValue2, but Rpy_Cheat repeats only lValue.
    /// </summary>
    public struct Req_Cheat
    {
        public byte byType;
        public long lValue;
        public long lValue2;
        public byte byDeckNo;
    }    
    public struct Rpy_Cheat
    {
        public byte byRet;
        public byte byType;
        public long lValue;
        public byte byDeckNo;

        public long lUID;
        public int iExp;
        public int iKey;
        public int iCash;
        public int iGold;
        public int iDia;
        public int iStar;

        public int iMax_DECKCHAR_EXP;
        public int iMax_DECKCHAR_ENHANCE;

        public SItem sItem;

        public List<SStageState> listNomalStage;
        public List<SStageState_Hero> listHeroStage;
    }    
    /// <summary>
    /// byEnhance is a byte, so levels above 255 cannot be sent.
    /// </summary>
    public struct Req_Card_Enhance
    {
        public long lCard_UID;
        public int iCard_PID;
        public byte byEnhance;
    }    
    public struct Rpy_Card_Enhance
    {
        public byte byRet;
        public long lCard_UID;      
        public int iCard_PID;
        public byte byEnhance;
        /// <summary>
        /// This list is null when unset, so check it before reading.
        /// </summary>
        public List<SItem> lstRefundItem;
    }    
    public struct Req_Item_PutOn
    {
        public long lEquip_UID;				//카드 UID
        public int iEquip_PID;               //카드 PID
        public byte byIsEquipSlot;
        public int iSlotNum;				//장착할 슬랏 번호
        public SItem sItem;
    }    
    /// <summary>
    /// Apart from byRet, the reply repeats the request field for field.
    /// </summary>
    public struct Rpy_Item_PutOn
    {
        public byte byRet;

        public long lEquip_UID;             //카드 UID
        public int iEquip_PID;              //카드 PID
        public byte byIsEquipSlot;
        public int iSlotNum;                //장착할 슬랏 번호
        public SItem sItem;
    }
    public struct Req_Item_Combine
    {
        /// <summary>
        /// The list is sent as is, and the struct does not remove duplicates or empty entries.
        /// </summary>
        public List<int> lstCombineReceipt;
    }
    public struct Rpy_Item_Combine
    {
        public byte byRet;
        public int iNeedGold;
        public int iGold;

        public List<SItem> lst_Item;
    }
    public struct Req_Market_Refresh
    {
        public byte byMarketType;
    }
    /// <summary>
    /// byMarketType is repeated so the reply names which market was refreshed.
    /// </summary>
    public struct Rpy_Market_Refresh
    {
        public byte byRet;
        public int iRefresh_Cnt;
        public int iNext_Refresh_Cost;
        public int iValue;

        public byte byMarketType;
        public int iNextFreshTime;
        public List<SMarket_Product> lstMarket_Product;
    }
    public struct Rpy_Inventory
    {
        public byte byRet;

        /// <summary>
        /// The paging counters travel with each page, so a caller can compare iPageCurCnt with
        /// iPageMaxCnt to decide whether to ask again.
        /// </summary>
        public int iPageCurCnt;     // 페이지 갯수
        public int iPageMaxCnt;
        public List<SItem> ItemList;
    }
    public struct Rpy_Card_List
    {
        public byte byRet;
        public int iPageCurCnt;     // 페이지 갯수
        public int iPageMaxCnt;
        public List<SCard> CardList;
    }
    public struct Rpy_Icon_Change
    {
        public byte byRet;
        public byte byIconType;
        public int iPID;
    }    
    /// <summary>
    /// The character and frame icons arrive in two separate lists, and either may be null.
    /// </summary>
    public struct Rpy_Icon_List
    {
        public byte byRet;
        public List<SIcon> lstCharIcon;
        public List<SIcon> lstFrameIcon;
    }    
    public struct Rpy_App_Quit
    {
        public byte byRet;
    }    
    public struct Rpy_Arena_Record
    {
        public byte byRet;
        public List<TARENA_RECORD> lst_ArenaRecord;
    }

    public struct Req_MissionList
    {
        public byte byMissionType;
    }

    public struct Req_Navigation_Comp
    {
        public int iNevi_PID;
    }



    public struct Rpy_Attendance_RewardList
    {
        public byte byRet;
        /// <summary>
        /// As a byte, this count stays within 0–255.
        /// </summary>
        public byte byRecv_AttendReward_Count;

        public List<SAttendance_RewardList> lstRewardList;
    }
    /// <summary>
    /// The struct holds both a card and an item field, and nothing in it marks which one is filled.
    /// </summary>
    public struct Rpy_Attendance_Reward_Item
    {
        public byte byRet;
        public byte byObjectType;
        
        public byte byReceive_VIP_Attend;

        public SCard sCard;
        public SItem sItem;
    }

  }    
