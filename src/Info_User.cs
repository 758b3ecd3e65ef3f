/*
 * Holds the logged-in player's account state on the client: currencies, experience and
 * level-derived limits, stamina, skill points, clear tickets, roulette bonus counters, icons and
 * VIP grade. Server replies enter through the Recv_Rpy_* methods, which write into the SUser
 * struct and the nested SClearTicket, either directly or through setters. Setters that call
 * RefreshTop make the lobby top bar animate a changed value. Regenerating resources register
 * END_TIME entries with the TimeManager singleton, and their refill callbacks raise the value by
 * one and push the next deadline forward until a cap is reached. Level lookups go through the
 * table loaded in Data_Init, Data_Release resets everything for the next session, and per-user
 * PlayerPrefs keys are prefixed with the current strUserID.
 */
using System;
using System.Collections.Generic;
using SRNet;
using IXROREL.Auth;
using UnityEngine;

public class Info_User : InfoType
{
	public static int BuyCashPID = -1;
    public static byte SlotIndex = 0;
    /// <summary>
    /// Static initialisers run in textual order, so User_Cost is already 40 when Current_Cost
    /// copies it, and both start at 40.
    /// </summary>
    public static int User_Cost = Info_User.MAX_USER_COST;
    public static int Current_Cost = Info_User.User_Cost;

    /// <summary>
    /// Base stamina cap. StaminaRefillEvent stops regenerating at 60 for a level 1 user and at
    /// level + 60 otherwise, so a level 10 user regenerates up to 70.
    /// </summary>
    public const int MAX_STAMINA = 60;
    public const int MAX_USER_LEVEL = 80;
    public const int MAX_CHAR_LEVEL = 80;

    public const int MAX_USER_COST = 40;
    public const int Deck_Cost = 5;
    /// <summary>
    /// Added to the stamina refill deadline after each regenerated point. It uses the same units as
    /// the next-time values the server sends.
    /// </summary>
    public const int MAX_STAMIAN_REFILL = 240;
    /// <summary>
    /// Added to the skill point refill deadline after each regenerated point.
    /// </summary>
    public const int MAX_SKILLPOINT_REFILL = 300;

    /// <summary>
    /// Roulette limits: the time-bonus count regenerates to at most 2, one step every 18000 units
    /// of refill time. Battle points are capped at 500, and each battle-bonus play needs 50, so 120
    /// points allow a play and 40 do not.
    /// </summary>
    public const int ROULETTE_TIME_BONUS_COUNT_MAX = 2;
    public const int ROULETTE_TIME_BONUS_COUNT_REFILL = 18000;
    public const int ROULETTE_BATTLE_BONUS_POINT_MAX = 500;
    public const int ROULETTE_BATTLE_BONUS_POINT_ROULETTE_COST = 50;

    /// <summary>
    /// GetInGameCost returns this as both start and max cost in max-cost game modes, and as the max
    /// cost while no level data has been resolved. SetNoneItemData also compares clear-ticket
    /// quantities against it.
    /// </summary>
    public const int MAX_COST = 10;

    public bool bTutoSkip = false;

    private int iSvrVersion=0;

    private byte byIOSCouponOpen = 0;
    private int iSeletedSummonerPID = 0;

    public bool bIsLevelUp = false;
    public bool bIsRankUp = false;
    public int iRankRewardDia;
    public int iDeltaRank;

    public SUser sUser;

    public SClearTicket sClearTicket = new SClearTicket();

    private List<SIcon> lstCharIcon;
    private List<SIcon> lstFrameIcon;

    public int SvrVersion
    {
        get
        {
            return iSvrVersion;
        }
        set
        {
            iSvrVersion = value;
        }
    }

    public byte IOSCouponOpen
    {
        get
        {
            return byIOSCouponOpen;
        }
        set
        {
            byIOSCouponOpen = value;
        }
    }

    /// <summary>
    /// True only when the stored byte is exactly 1; any other value, such as 2, reads as false.
    /// </summary>
    public bool bIOSCouponOpen
    {
        get
        {
            return byIOSCouponOpen == 1;
        }
    }

    public int m_iSelectedSummonerPID
    {
        get
        {
            return iSeletedSummonerPID;
        }
        set
        {
            iSeletedSummonerPID = value;
        }
    }

    private long lMonth_Cash_EndTime;
    /// <summary>
    /// Same pattern as the other refill setters: it updates the existing TimeManager entry if the
    /// key is registered, otherwise it adds an END_TIME entry. No callback is passed here, so
    /// nothing in this class reacts when the month purchase time ends.
    /// </summary>
    public void SetMonthPurchaseTime( long lTimeValue )
    {
        lMonth_Cash_EndTime = lTimeValue;

        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.MONTH_PURCHASE))
        {
            MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.MONTH_PURCHASE, this.lMonth_Cash_EndTime);
        }
        else
        {
            MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.MONTH_PURCHASE, this.lMonth_Cash_EndTime, TimeWork.ETIME_FLOW.END_TIME);
        }
    }

    private long lStamina_RefillTime = 0; 
    /// <summary>
    /// The StaminaRefillEvent callback is passed only on the add path; later calls just move the
    /// deadline of the registered entry.
    /// </summary>
    public void SetStaminaRefillTime(long lTimeValue)
    {
        lStamina_RefillTime = lTimeValue;

        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.STAMINA))
        {
            MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.STAMINA, this.lStamina_RefillTime);
        }
        else
        {
            MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.STAMINA, this.lStamina_RefillTime, TimeWork.ETIME_FLOW.END_TIME, StaminaRefillEvent);
        }
    }

    /// <summary>
    /// Runs when the stamina deadline is reached. It grants one point through SetStamina, so the
    /// top bar animates, and it reschedules only while the user is still below the cap.
    /// </summary>
    private void StaminaRefillEvent(TimeWork timework)
    {
        int iUserLv = this.GetLevel();

        // Cap check: level 1 compares against 60, any other level against level + 60. For example,
        // at level 5 with 64 stamina the cap is 65, so one point is added and the cap is reached.
        if ((iUserLv == 1 && this.sUser.Stamina < MAX_STAMINA) || (iUserLv != 1 && this.sUser.Stamina < iUserLv + MAX_STAMINA))
        {
            this.SetStamina(this.sUser.Stamina + 1);

            // The check is repeated after the increment. Reaching the cap leaves the timework
            // without a new deadline, so regeneration stops until the server sends a fresh refill
            // time.
            if ((iUserLv == 1 && this.sUser.Stamina < MAX_STAMINA) || (iUserLv != 1 && this.sUser.Stamina < iUserLv + MAX_STAMINA))
            {
                // The deadline advances from the previous deadline, not from the current time, so
                // the ticks stay on the server's schedule.
                this.lStamina_RefillTime += MAX_STAMIAN_REFILL;
                timework.SetTimeValue(this.lStamina_RefillTime);			// 다음 타임웍으로 갱신
            }
        }
    }

    public long GetStaminaRefillTimeValue()
    {
        return this.lStamina_RefillTime;
    }




    private long lSkillPoint_RefillTime = 0;


    /// <summary>
    /// Registers the skill point refill with SkillPoint_RefillEvnet as callback on first use; after
    /// that it only updates the deadline.
    /// </summary>
    public void SetSkillPoint_RefillTime(long lTimeValue)
    {
        lSkillPoint_RefillTime = lTimeValue;

        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.SKILLPOINT))
        {
            MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.SKILLPOINT, this.lSkillPoint_RefillTime);
        }
        else
        {
            MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.SKILLPOINT, this.lSkillPoint_RefillTime, TimeWork.ETIME_FLOW.END_TIME, SkillPoint_RefillEvnet);
        }
    }

    /// <summary>
    /// The skill point cap is not a constant here; it comes from the VIP table entry
    /// MAX_SKILL_POINT, so it follows the user's VIP state.
    /// </summary>
    private void SkillPoint_RefillEvnet(TimeWork work)
    {
		// 최대치까지 충전한다.
		if( this.sUser.SkillPoint < MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.MAX_SKILL_POINT) )
		{
	        // Written straight into sUser, so unlike stamina no top-bar change animation is
	        // triggered.
	        this.sUser.SkillPoint += 1;

			if( this.sUser.SkillPoint < MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.MAX_SKILL_POINT) )
			{
		        // Advances by 300 from the previous deadline and reschedules only while the cap is
		        // still not met.
		        this.lSkillPoint_RefillTime += Info_User.MAX_SKILLPOINT_REFILL;
		        work.SetTimeValue(this.lSkillPoint_RefillTime);			// 다음 타임웍으로 갱신
			}
		}
    }




    private int iAccureTime = 0;

    /// <summary>
    /// Uses INCREASE_TIME flow and no callback, so the TimeManager entry counts upward from the
    /// given value instead of counting down to a deadline.
    /// </summary>
    public void SetAccure_Time(int timeValue)			// 초 단위
    {
        iAccureTime = timeValue;

        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.ACCURE_TIME))
        {
            MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.ACCURE_TIME, this.iAccureTime);
        }
        else
        {
            MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.ACCURE_TIME, this.iAccureTime, TimeWork.ETIME_FLOW.INCREASE_TIME);
        }
    }


    public long lRoulette_TimeBonusRefillTime = 0;
    public void SetRouletteTimeBonus_RefillTime(long lTimeValue)
    {
        lRoulette_TimeBonusRefillTime = lTimeValue;

        if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.ROULETTE_TIMEBONUS))
        {
            MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.ROULETTE_TIMEBONUS, this.lRoulette_TimeBonusRefillTime);
        }
        else
        {
            // A new timework is created only for a positive refill time. A value of 0 still
            // overwrites an entry that already exists, but it never creates one.
            if( lRoulette_TimeBonusRefillTime > 0 )
                MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.ROULETTE_TIMEBONUS, this.lRoulette_TimeBonusRefillTime, TimeWork.ETIME_FLOW.END_TIME, RouletteTimeBonus_RefillEvnet);
        }

    }

    /// <summary>
    /// Adds one time-bonus roulette count per deadline until IsRouletteTimeBounsCountMax holds
    /// (count &gt;= 2). Each reschedule adds 18000 to the stored deadline.
    /// </summary>
    private void RouletteTimeBonus_RefillEvnet(TimeWork work)
    {
        if (!this.sUser.IsRouletteTimeBounsCountMax())
        {
            this.sUser.iRoulette_TimeBonusCount += 1;

            if (!this.sUser.IsRouletteTimeBounsCountMax())
            {
                this.lRoulette_TimeBonusRefillTime += ROULETTE_TIME_BONUS_COUNT_REFILL;
                work.SetTimeValue(this.lRoulette_TimeBonusRefillTime);			// 다음 타임웍으로 갱신
            }
        }
    }

    public SRNet.DEF_USER_TYPE _userType
    {get; private set;}
    public void SetUserType(SRNet.DEF_USER_TYPE type)
    {
        _userType = type;
    }
    /// <summary>
    /// Logs the stored version-check result and is true only for the ONLY_GUEST_LOGIN result.
    /// eVersionType is set in Recv_Rpy_AS_Version_Check_Succ and is NONE before that, which reads
    /// as false.
    /// </summary>
    public bool bIsCBT
    {
        get
        {
            Debug.LogFormat("Info_User CBTCheck : {0}", eVersionType);
            return eVersionType == EAS_VERSION_CHECK_RESULT.EVERSION_CHECK_RESULT_ONLY_GUEST_LOGIN;
        }
    }


    
    //리뷰 체크

    const int onReviewStagePID = 20;
    const string strReview = "review";
    /// <summary>
    /// Set to true on the first normal-mode clear of stage 20 in Recv_Rpy_Game_Success, and
    /// persisted under the per-user "review" key.
    /// </summary>
    bool bOnReview = false;

    public bool GetReviewFlag()
    {
        return bOnReview;
    }
    /// <summary>
    /// Stored value 1 means true. A missing key reads as the default 0 and therefore false, as does
    /// any other number.
    /// </summary>
    public void LoadReviewFlag()
    {
        int value = PlayerPrefs_GetInt(strReview);

        bOnReview = value == 1 ? true : false;
    }
    /// <summary>
    /// Keeps the in-memory flag and the per-user PlayerPrefs entry in step. PlayerPrefs_Save is not
    /// called here, so the write is flushed whenever Unity next saves.
    /// </summary>
    public void SetReviewFlag(bool bFlag)
    {
        bOnReview = bFlag;

        if (bFlag == true)
            PlayerPrefs_SetInt(strReview, 1);
        else
            PlayerPrefs_SetInt(strReview, 0);

    }


    /// <summary>
    /// Value type held in the sUser field. Member writes through this.sUser change the stored copy
    /// in place. Data_Release replaces the whole struct, which resets every field except the ones
    /// it copies back.
    /// </summary>
    public struct SUser
    {
        public string strMemberID;
        public Def.DEF_USER_TYPE eUserType;
        public string strAuthToken; //소셜 로그인 등을 위한 인증토큰
        public string strRawResult; //원본 결과값

        public Def.DEF_USER_TYPE GetUserType()
        {
            return this.eUserType;
        }

        public long lUserNo;
        public string strUserID;
        public string strNickName;
        public long lLastLoginTime; //서버 기준 마지막 로그인 시간
        private int _iOverlappedDia;
        //구매 누적 다이아
        public int iPurchaseDia
        {
            get
            {
                return _iOverlappedDia;
            }
            set
            {
                // Writing the accumulated purchase dia always recomputes byVIPGrade, so grade and
                // purchase total cannot drift apart.
                setOverlappedDia(value);
            }
        }

        private void setOverlappedDia(int accumBuyDia)
        {
            _iOverlappedDia = accumBuyDia;
            // Grade lookup goes through the VIP info in Info_Manager. Callers compare byVIPGrade
            // before and after this write to detect a grade change.
            byVIPGrade = MonoSingleton<Info_Manager>.instance.VIP.GetVIPGrade(_iOverlappedDia);
        }

        private int iExp;
        private float fExpRatio;

        private UserLevelData prevLevelData;
        private UserLevelData currLevelData;

        private LevelData cardMaxLevelData;

        public int Gold;
        public int Dia;
        public int Max_Cost;
        public int Mileage;

        public int Exp
        {
            get
            {
                return this.iExp;
            }
            set
            {
                setExp(value);
            }
        }

        /// <summary>
        /// Recomputes every level-derived field from a new total experience. The previous level
        /// data is kept so that a level-up can be detected afterwards.
        /// </summary>
        private void setExp(int expNew)
        {
            // The level table is reached through Info_Manager's User instance rather than this
            // object, so Data_Init on that instance must have loaded it first.
            Info_Manager im = MonoSingleton<Info_Manager>.instance;
            Info_UserLevel UserLevelMaster = im.User.GetUserLevelMaster();
            //백업
            this.prevLevelData = this.currLevelData;

            //갱신
            this.iExp = expNew;

            // At this point prevLevelData holds the level from before the call. The derived fields
            // below are cleared first, so if the lookup fails the ratio, card level cap, deck slot
            // count and both costs all stay 0.
            this.fExpRatio = 0f;

            this.cardMaxLevelData = null;

            this.iOpenDeckSlotCount = 0;

            int iInGame_StartCost_New = 0;
            int iInGame_MaxCost_New = 0;

            // The experience is passed by ref with the level capped at 80, so the lookup can
            // rewrite the stored iExp as well as return the level row.
            this.currLevelData = UserLevelMaster.TryGetLevelDataByExp(ref this.iExp, Info_User.MAX_USER_LEVEL);

            if (this.currLevelData != null)
            {
                // On the very first experience set there is no earlier level, so prev is made
                // equal to curr. This keeps the first load from looking like a level-up.
                if(this.prevLevelData == null)
                {
                    this.prevLevelData = this.currLevelData;
                }

                this.fExpRatio = this.currLevelData.GetExpRatio(this.iExp);
                this.cardMaxLevelData = im.Card.GetLevelInfo(this.currLevelData.Max_Char_Level);

                // The deck calculation returns the slot count for this level and writes the start
                // and max in-game cost through its out parameters.
                this.iOpenDeckSlotCount = im.Deck.CalcUserLevelMaxDeckSlotCount(this.currLevelData.Level, out iInGame_StartCost_New, out iInGame_MaxCost_New);
            }

            //코스트는 결과값이 덮어쓸 수 있다.
            this.iInGame_StartCost = iInGame_StartCost_New;
            this.iInGame_MaxCost = iInGame_MaxCost_New;
        }
        /// <summary>
        /// StartExp, NeedExp, NowLevel and Max_Char_Level all read 0 while currLevelData is null,
        /// i.e. before any successful setExp.
        /// </summary>
        public int StartExp
        {
            get
            {
                return this.currLevelData == null ? 0 : this.currLevelData.StartExp;
            }
        }
        public int NeedExp
        {
            get
            {
                return this.currLevelData == null ? 0 : this.currLevelData.NeedExp;
            }
        }
        public int NowLevel
        {
            get
            {
                return this.currLevelData == null ? 0 : this.currLevelData.Level;
            }
        }
        public float ExpRatio
        {
            get
            {
                return this.fExpRatio;
            }
        }
        public int Max_Char_Level
        {
            get
            {
                return this.currLevelData == null ? 0 : this.currLevelData.Max_Char_Level;
            }
        }
        /// <summary>
        /// The EndExp of the card level row at the user's max char level, i.e. the most experience
        /// a card can hold for this user level.
        /// </summary>
        public int Max_Char_Exp
        {
            get
            {
                return this.cardMaxLevelData == null ? 0 : this.cardMaxLevelData.EndExp;
            }
        }
        public UserLevelData PrevLevelData
        {
            get
            {
                return this.prevLevelData;
            }
        }
        public UserLevelData CurrLevelData
        {
            get
            {
                return this.currLevelData;
            }
        }
        public LevelData CardMaxLevelData
        {
            get
            {
                return this.cardMaxLevelData;
            }
        }


        public int Stamina;
        public int SkillPoint;

        public long lArenaRank;
        public int Arena_Coin;

        public int SummonTrainingCoin;

        public long Raid_Coin;

        public byte byMemberCls;

		public int iTowerFinalClear;

		public byte byTowerClearCount;

        public int iClearStage;

		public byte byTutorial;

        public int iCharIcon_PID;
        public int iFrameIcon_PID;

        /// <summary>
        /// Only setOverlappedDia writes this, so it changes solely when iPurchaseDia is assigned.
        /// </summary>
        public byte byVIPGrade { get; private set; }		// VIP Level (0~10 단계)

        // 시스템 쮸료 확인하려고 유저정보에 남겨둠.
        public byte byTestTowerTryCnt;
        public byte byTestTower1_FinalClear;
        public byte byTestTower2_FinalClear;

        public int iCrystal;

        public int iOpenDeckSlotCount { get; private set; }				// 최대 덱슬롯 수  -- 바뀌는 것은 GetUserLevelMaxDeckSlotCount() 가 대신한다.
        public int iInGame_StartCost { get; private set; }					// 게임 시작 시 코스트		-- 바뀌는 것은 GetInGameCost() 가 대신한다.
        public int iInGame_MaxCost { get; private set; }					// 게임 최대 코스트

        // 복주머니
        public int iRoulette_BattleBonusPoint;
        public int iRoulette_TimeBonusCount;
        /// <summary>
        /// Uses &gt;=, so a count above 2 also counts as full and stops the regeneration in
        /// RouletteTimeBonus_RefillEvnet.
        /// </summary>
        public bool IsRouletteTimeBounsCountMax()
        {
            return iRoulette_TimeBonusCount >= Info_User.ROULETTE_TIME_BONUS_COUNT_MAX;
        }
        public bool IsRouletteBattleBonusPointMax()
        {
            return iRoulette_BattleBonusPoint >= Info_User.ROULETTE_BATTLE_BONUS_POINT_MAX;
        }
        /// <summary>
        /// Any count of at least 1 allows a time-bonus play.
        /// </summary>
        public bool IsEnableTimeBonusRoulettePlay()
        {
            return iRoulette_TimeBonusCount > 0 ? true : false;
        }

        public bool IsEnableBattleBonusRoulettePlay()
        {
            // Needs at least 50 points. For example, 49 returns false and 50 returns true.
            return this.iRoulette_BattleBonusPoint >= Info_User.ROULETTE_BATTLE_BONUS_POINT_ROULETTE_COST ? true : false;
        }

        /// <summary>
        /// Reads the UI alarm state instead of the counters above, so it can differ from the two
        /// checks before it.
        /// </summary>
        public bool IsEnableRoulettePlay()
        {
            return UI_Alarm.GetAlarm(13);
        }



        public string strChatBlockEndTime;

        public string strMyCountryCode;
    }

    /// <summary>
    /// Clear-ticket count and refill deadline. The class has its own TimeManager entry, so it
    /// regenerates independently of the SUser fields. It is replaced with a fresh instance on
    /// Data_Release.
    /// </summary>
    public class SClearTicket
    {
        /// <summary>
        /// Step added to the refill deadline after each regenerated ticket.
        /// </summary>
        private const long lClearTicketRefreshDelay = 600;		// 10 min
        private const int iMaxClearTicket = 10;

        private int iClearTicket = 0;
        public int m_iClearTicket => iClearTicket;
        public int m_iMaxClearTicket => iMaxClearTicket;

        private long lRefillTime = 0;
        public long m_lRefillTime => lRefillTime;
        public long m_lClearTicketRefreshDelay => lClearTicketRefreshDelay;


        /// <summary>
        /// Identical to SetClearTicket. Login and roulette replies use this name for a full reset
        /// of count and deadline.
        /// </summary>
        public void InitData(int _ticket, long _time)
        {
            this.SetClearTicket(_ticket, _time);
        }

        public void SetClearTicket(int _ticket, long _time)
        {
            this.iClearTicket = _ticket;
            this.SetClearTicketRefillTime(_time);
        }

        /// <summary>
        /// With bRefillTicket true the delta is added only while the count is below 10, so 10 stays
        /// 10, but 9 + 3 gives 12 because only the starting value is checked. With false, such as
        /// mail or item rewards, the delta is always added, so 10 + 1 becomes 11.
        /// </summary>
        public void AddClearTicket(int _delta, bool bRefillTicket = true)
        {
            if (this.iClearTicket < iMaxClearTicket && bRefillTicket == true)
            {
                this.iClearTicket += _delta;
            }
            else if (!bRefillTicket)
            {
                this.iClearTicket += _delta;
            }
        }

        /// <summary>
        /// Registers ClearTicketRefillEvent on the first call; later calls only move the deadline
        /// of the existing CLEARTICKET entry.
        /// </summary>
        private void SetClearTicketRefillTime(long lTimeValue)
        {
            this.lRefillTime = lTimeValue;

            if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.CLEARTICKET))
            {
                MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.CLEARTICKET, this.lRefillTime);
            }
            else
            {
                MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.CLEARTICKET, this.lRefillTime, TimeWork.ETIME_FLOW.END_TIME, ClearTicketRefillEvent);
            }
        }

        /// <summary>
        /// Adds one ticket per deadline. Because the count was below 10 and only 1 is added, the
        /// result is at most 10, and the deadline advances by 600 only while it stays below 10.
        /// </summary>
        private void ClearTicketRefillEvent(TimeWork time)
        {
            if (this.iClearTicket < iMaxClearTicket)
            {
                this.AddClearTicket(1, true);

                if (this.iClearTicket != iMaxClearTicket)
                {
                    this.lRefillTime += lClearTicketRefreshDelay;
                    time.SetTimeValue(this.lRefillTime);			// 다음 타임웍으로 갱신
                }
            }
        }
    }

    /// <summary>
    /// Plays the top-bar change animation for one value only when it really changed, the lobby
    /// scene is active, and the PanelManager and its Top exist. Outside the lobby the new value is
    /// stored without any animation.
    /// </summary>
    public void RefreshTop(UI_TopInfo.ETOPINFO_TYPE _type, bool bChange, int iPrevValue, int iNowValue)
    {
        if (bChange == true && SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY))
        {
            if (MonoSingleton<PanelManager>.instance != null)
            {
                UI_TopInfo_Manager topInfo = MonoSingleton<PanelManager>.instance.Top;
                if (topInfo != null)
                {
                    UI_TopIconBase script = topInfo.script_TopInfo.GetTopScript(_type);
                    script.PlayChangeAni(iPrevValue, iNowValue);
                }
            }
        }
    }

    /// <summary>
    /// Must run before experience is set: setExp and the level getters all read this table.
    /// </summary>
    public override void Data_Init()
    {
        // 테이블 로드
        this._UserLevelMaster = Info_UserLevel.Create();
        this._UserLevelMaster.LoadTable(c_UserLevelTableName);
    }

    /// <summary>
    /// Releases the icon lists and the level table, and swaps in a fresh clear-ticket object.
    /// Experience cannot be set again until Data_Init reloads the level table.
    /// </summary>
    public override void Data_Release()
    {
        Util.ListDeleteAll(lstCharIcon);
        Util.ListDeleteAll(lstFrameIcon);

        this.sClearTicket = new SClearTicket();

        if (this._UserLevelMaster != null)
        {
            this._UserLevelMaster.Data_Release();
            this._UserLevelMaster = null;
        }

        // Only the country code survives the reset; the chat block end time is set to the current
        // time as a string.
        string strTemp = sUser.strMyCountryCode;
        this.sUser = new SUser();
        this.sUser.strMyCountryCode = strTemp;
		this.sUser.strChatBlockEndTime = System.DateTime.Now.ToString();
	}

	/// <summary>
	/// Stores the login identity in sUser and writes the member ID under the raw "LoginID" key,
	/// which is not user-prefixed, so PlayerPrefs_GetLoginID can read it back before a user ID is
	/// known.
	/// </summary>
	public void SetUser(Def.DEF_USER_TYPE userType, string strMemberID, string strToken, string strUserID, string strRawResult)
	{
		this.sUser.eUserType = userType;

		this.sUser.strUserID = strUserID;
		this.sUser.strMemberID = strMemberID;
		this.sUser.strAuthToken = strToken;
		this.sUser.strRawResult = strRawResult;

		PlayerPrefs_SetStringWithKey(c_PrefsLoginID, this.sUser.strMemberID);
	}


    /// <summary>
    /// Wraps the pending ChangeAuthInfo. The getter returns null when none is set, and the setter
    /// replaces any earlier value.
    /// </summary>
    public ChangeAuthInfo _ChangeAuthInfo
    {
        get
        {
            if (_ChangeAuth == null)
                return null;
            return _ChangeAuth;
        }

        set
        {
            if (_ChangeAuth != null)
                _ChangeAuth = null;
            _ChangeAuth = value;
        }

    }
    public class ChangeAuthInfo
    {
        public AuthBase _AuthInfo;
        public Def.DEF_USER_TYPE _UserType;
        public ChangeAuthInfo(Def.DEF_USER_TYPE usertype, AuthBase authbase)
        {
            _AuthInfo = authbase;
            _UserType = usertype;
        }
    }
    private ChangeAuthInfo _ChangeAuth = null;




    #region 유저 정보 셋팅
    /// <summary>
    /// Sets the value first, so the top bar animates the new amount, then registers or moves the
    /// refill deadline.
    /// </summary>
    public void SetStaminaAndRefillTime(int stamina, long lTimeValue)
    {
        this.SetStamina(stamina);
        this.SetStaminaRefillTime(lTimeValue);
    }

    private const string c_PrefsLoginID = "LoginID";
    private const string c_UserLevelTableName = "Exp_User_Table";
    private Info_UserLevel _UserLevelMaster;

    private EAS_VERSION_CHECK_RESULT eVersionType = EAS_VERSION_CHECK_RESULT.EVERSION_CHECK_RESULT_NONE;

    /// <summary>
    /// The change flag compares the old and new values. For example, setting 30 when stamina is
    /// already 30 stores it but plays no animation.
    /// </summary>
    public void SetStamina(int stamina)
    {
        int iOld = this.sUser.Stamina;
        this.sUser.Stamina = stamina;
        this.RefreshTop(UI_TopInfo.ETOPINFO_TYPE.ESTAMINA, iOld != stamina, iOld, stamina);
    }
    /// <summary>
    /// A negative delta spends gold. The sum goes through SetGold, so the top bar animates from the
    /// old to the new total.
    /// </summary>
    public void AddGold(int gold)
    {
        this.SetGold(this.sUser.Gold + gold);
    }
    public void SetGold(int gold)
    {
        int iOld = this.sUser.Gold;
        this.sUser.Gold = gold;
        this.RefreshTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD, iOld != gold, iOld, gold);
    }

    public void AddDia(int dia)
    {
        this.SetDia(this.sUser.Dia + dia);
    }
    public void SetDia(int dia)
    {
        int iOld = this.sUser.Dia;
        this.sUser.Dia = dia;
        this.RefreshTop(UI_TopInfo.ETOPINFO_TYPE.EDIA, iOld != dia, iOld, dia);
    }
    /// <summary>
    /// Mileage, skill points and roulette counters are written without RefreshTop, so the top bar
    /// is not animated for them here.
    /// </summary>
    public void SetMileage(int mileage)
    {
        this.sUser.Mileage = mileage;
    }

    public void SetSkillPoint(int Point)
    {
        this.sUser.SkillPoint = Point;
    }

    public void SetRouletteTimeBonusCount(int cnt)
    {
        this.sUser.iRoulette_TimeBonusCount = cnt;
    }

    public void SetRouletteBattleBonusPoint(int pt)
    {
        this.sUser.iRoulette_BattleBonusPoint = pt;
    }

    private void SetArenaCoin(int iQty)
    {
        this.sUser.Arena_Coin = iQty;
    }

    private void SetSummonersWarCoin(int iQty)
    {
        this.sUser.SummonTrainingCoin = iQty;
    }

    /// <summary>
    /// Guild coins are kept by the guild info, not in SUser; the get and set go through
    /// Info_Manager.Guild.
    /// </summary>
    private void SetGuildCoin(long iQty)
    {
        MonoSingleton<Info_Manager>.instance.Guild.SetMyGuildCoin(iQty);
    }


    /// <summary>
    /// The int quantity is widened into the long Raid_Coin field.
    /// </summary>
    private void SetRaidCoin(int iQty)
    {
        this.sUser.Raid_Coin = iQty;
    }




	/// <summary>
	/// The int overloads cast the PID to ENONE_ITEM_PID and forward it. A value with no matching
	/// case is ignored.
	/// </summary>
	public void AddNoneItemData(int itemPID, int iDeltaQty)
	{
		this.AddNoneItemData((Def.ENONE_ITEM_PID)itemPID, iDeltaQty);
	}

	/// <summary>
	/// Applies a signed delta to one resource. There is no RAID_COIN case here, so raid coin deltas
	/// are ignored, and the EXPLORE_STAMINA case does nothing.
	/// </summary>
	public void AddNoneItemData(Def.ENONE_ITEM_PID itemPID, int iDeltaQty)
	{
		switch (itemPID)
		{
		case Def.ENONE_ITEM_PID.DIA:
			this.AddDia(iDeltaQty);
			break;
		case Def.ENONE_ITEM_PID.GOLD:
			this.AddGold(iDeltaQty);
			break;
		case Def.ENONE_ITEM_PID.ARENA_COIN:
			this.SetArenaCoin(this.sUser.Arena_Coin + iDeltaQty);
			break;
		case Def.ENONE_ITEM_PID.SUMMONTRAINING_COIN:
			this.SetSummonersWarCoin(this.sUser.SummonTrainingCoin + iDeltaQty);
			break;
		case Def.ENONE_ITEM_PID.GUILD_COIN:
			this.SetGuildCoin(MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildCoin() + iDeltaQty);
			break;
		case Def.ENONE_ITEM_PID.USER_EXP:
			// Goes through setExp without a level-up check, so no level-up popup is shown for
			// experience gained this way.
			this.SetUserExp(this.sUser.Exp + iDeltaQty);
			break;
		case Def.ENONE_ITEM_PID.STAMINA:
			this.SetStamina(this.sUser.Stamina + iDeltaQty);
			break;
		case Def.ENONE_ITEM_PID.EXPLORE_STAMINA:	// 사용하지 않음
			break;
		case Def.ENONE_ITEM_PID.CLEAR_TICKET:
	        // Passed with bRefillTicket false, so granted tickets are added even at or above the
	        // 10-ticket cap.
	        sClearTicket.AddClearTicket(iDeltaQty, false);
			break;
		case Def.ENONE_ITEM_PID.VIP_POINT:
	        {
		        byte byOldVipLevel = this.sUser.byVIPGrade;

		        // The grade is recomputed when iPurchaseDia is written, so comparing grades before
		        // and after this call tells whether the VIP grade changed.
		        this.SetVIPPoint(this.sUser.iPurchaseDia + iDeltaQty);

		        byte byNewVipLevel = this.sUser.byVIPGrade;

		        if( byNewVipLevel != byOldVipLevel )
		        {
		            // VIP Level 바뀐것 확인용
		            MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.Recv_VIP_Changed(byOldVipLevel, byNewVipLevel);

		            // VIP 레벨에 따른 출석부보상 조건 체크
		            MonoSingleton<Info_Manager>.instance.Attendance.ClearRewardList();
		        }
	        }
			break;
		}
	}

	public void SetNoneItemData(int itemPID, int iQty)
	{
		this.SetNoneItemData((Def.ENONE_ITEM_PID)itemPID, iQty);
	}

    /// <summary>
    /// Overwrites one resource with an absolute amount from the server. Unlike AddNoneItemData it
    /// handles RAID_COIN.
    /// </summary>
    public void SetNoneItemData(Def.ENONE_ITEM_PID itemPID, int iQty)
    {
        switch (itemPID)
        {
            case Def.ENONE_ITEM_PID.DIA:
                this.SetDia(iQty);
                break;
            case Def.ENONE_ITEM_PID.GOLD:
                this.SetGold(iQty);
                break;
            case Def.ENONE_ITEM_PID.ARENA_COIN:
                this.SetArenaCoin(iQty);
                break;
            case Def.ENONE_ITEM_PID.SUMMONTRAINING_COIN:
                this.SetSummonersWarCoin(iQty);
                break;
            case Def.ENONE_ITEM_PID.GUILD_COIN:
                this.SetGuildCoin(iQty);
                break;
            case Def.ENONE_ITEM_PID.USER_EXP:
                this.SetUserExp(iQty);
                break;
            case Def.ENONE_ITEM_PID.STAMINA:
                this.SetStamina(iQty);
                break;
            case Def.ENONE_ITEM_PID.EXPLORE_STAMINA:	// 사용하지 않음
                break;
            case Def.ENONE_ITEM_PID.RAID_COIN:
                this.SetRaidCoin(iQty);
                break;
            case Def.ENONE_ITEM_PID.CLEAR_TICKET:
                {
                    long lTicketRefillTime = this.sClearTicket.m_lRefillTime;

                    // At 10 or more tickets the refill deadline is reset to 0. Below that the
                    // existing deadline is kept, so for example setting 4 tickets keeps the
                    // current refill schedule.
                    if (iQty >= Info_User.MAX_COST)
                    {
                        lTicketRefillTime = 0;
                    }

                    sClearTicket.SetClearTicket(iQty, lTicketRefillTime);
                }
                break;
        }
    }

	public long GetNoneItemData(int itemPID)
	{
		return this.GetNoneItemData((Def.ENONE_ITEM_PID)itemPID);
	}

    /// <summary>
    /// Returns 0 for any PID without a case, including RAID_COIN and EXPLORE_STAMINA. The result is
    /// long so the guild coin value fits.
    /// </summary>
    public long GetNoneItemData(Def.ENONE_ITEM_PID itemPID)
    {
        long lQty = 0;

        switch ((Def.ENONE_ITEM_PID)itemPID)
        {
            case Def.ENONE_ITEM_PID.DIA:
                lQty = this.sUser.Dia;
                break;
            case Def.ENONE_ITEM_PID.GOLD:
                lQty = this.sUser.Gold;
                break;
            case Def.ENONE_ITEM_PID.ARENA_COIN:
                lQty = this.sUser.Arena_Coin;
                break;
            case Def.ENONE_ITEM_PID.SUMMONTRAINING_COIN:
                lQty = this.sUser.SummonTrainingCoin;
                break;
            case Def.ENONE_ITEM_PID.GUILD_COIN:
                lQty = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildCoin();
                break;
            case Def.ENONE_ITEM_PID.USER_EXP:
                lQty = this.sUser.Exp;
                break;
            case Def.ENONE_ITEM_PID.STAMINA:
                lQty = this.sUser.Stamina;
                break;
            case Def.ENONE_ITEM_PID.EXPLORE_STAMINA:	// 사용하지 않음
                break;
            case Def.ENONE_ITEM_PID.CLEAR_TICKET:
                {
                    lQty = this.sClearTicket.m_iClearTicket;
                }
                break;
        }

        return lQty;
    }

    /// <summary>
    /// Produces text such as "[b]1[/b]/2", with the current value wrapped in bracket tags for the
    /// UI label.
    /// </summary>
    public string GetRouletteTimeBonusCountAsString()
    {
        return string.Format("[b]{0}[/b]/{1}", this.sUser.iRoulette_TimeBonusCount, Info_User.ROULETTE_TIME_BONUS_COUNT_MAX);
    }

    public string GetRouletteBattleBonusPointAsString()
    {
        return string.Format("[b]{0}[/b]/{1}", this.sUser.iRoulette_BattleBonusPoint, Info_User.ROULETTE_BATTLE_BONUS_POINT_MAX);
    }

    public bool IsRouletteTimeBounsCountMax()
    {
        return this.sUser.IsRouletteTimeBounsCountMax();
    }

    public bool IsEnableTimeBonusRoulettePlay()
    {
        return this.sUser.IsEnableTimeBonusRoulettePlay();
    }

    public bool IsEnableBattleBonusRoulettePlay()
    {
        return this.sUser.IsEnableBattleBonusRoulettePlay();
    }

    public bool IsEnableRoulettePlay()
    {
        return this.sUser.IsEnableRoulettePlay();
    }
	
    public string GetNickName()
    {
        return this.sUser.strNickName;
    }
#endregion 유저 정보 셋팅

	/// <summary>
	/// Compares against the user number set from the login reply. Before login it is 0.
	/// </summary>
	public bool IsMyUserSN(long lUserNo)
	{
		return ( sUser.lUserNo == lUserNo );
	}

    #region 유저 경험치 및 레벨
    private void SetUserExp(int exp)
    {
        this.sUser.Exp = exp;
    }
    /// <summary>
    /// Sets experience and then shows the level-up popup only when setExp switched to a different
    /// level row. The popup receives both the old and the new row.
    /// </summary>
    public void SetUserExpAndCheckLevelUp(int exp)
    {
        this.SetUserExp(exp);

        UserLevelData prevLevelData = this.sUser.PrevLevelData;
        UserLevelData currLevelData = this.sUser.CurrLevelData;

        //prev는 null일 수 없으나 만약을 대비한다. 그리고 prev, curr가 같아도 레벨업 처리 할 필요없다.
        if (prevLevelData != null && currLevelData != null && prevLevelData != currLevelData)
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.Recv_UserLevelUp(prevLevelData, currLevelData);
        }
    }

    /// <summary>
    /// Experience is applied before stamina, so the level-up check runs before the stamina change
    /// is animated.
    /// </summary>
    public void SetUserExpStaminaAndCheckLevelUp(int exp, int rpyUserStamina)
    {
        this.SetUserExpAndCheckLevelUp(exp);
        this.SetStamina(rpyUserStamina);
    }

    /// <summary>
    /// Writing iPurchaseDia recalculates byVIPGrade, but no popup or attendance reset happens on
    /// this path.
    /// </summary>
    public void SetVIPPoint(int iOverlapedDia)
    {
        this.sUser.iPurchaseDia = iOverlapedDia;
    }
	#endregion 유저 경험치 및 레벨

    #region 읽기 전용
    //UserLevelControll
    public int GetExp()
    {
        return this.sUser.Exp;
    }
    public float GetExpRatio()
    {
        return this.sUser.ExpRatio;
    }

    public Info_UserLevel GetUserLevelMaster()
    {
        return this._UserLevelMaster;
    }

    /// <summary>
    /// Looks up the table directly for any level and does not depend on the current user's level.
    /// </summary>
    public int GetStartExp(int level)
    {
        return this._UserLevelMaster.GetStartExp(level);
    }

    /// <summary>
    /// Converts any experience amount to a level, capped at 80.
    /// </summary>
    public int GetLevel(int iExp)
    {
        return this._UserLevelMaster.GetLevel(iExp, Info_User.MAX_USER_LEVEL);
    }

    /// <summary>
    /// Never returns null: a level missing from the table yields a new, empty UserLevelData.
    /// </summary>
    public UserLevelData GetLevelInfo(int iLevel)
    {
        UserLevelData data = null;
        if (this._UserLevelMaster.TryGetLevelDataByLevel(iLevel, out data) == false)
        {
            data = new UserLevelData();
        }

        return data;
    }

    public int GetMaxCharLevel()
    {
        return this.sUser.Max_Char_Level;
    }
    public int GetMaxCharExp()
    {
        return this.sUser.Max_Char_Exp;
    }
    public void GetMaxCharLevelAndExp(out int maxLevel, out int maxExp)
    {
        maxLevel = this.sUser.Max_Char_Level;
        maxExp = this.sUser.Max_Char_Exp;
    }

    public LevelData GetCardMaxLevelData()
    {
        return this.sUser.CardMaxLevelData;
    }

    public int GetLevel()
    {
        return this.sUser.NowLevel;
    }
    public int GetNeedExp()
    {
        return this.sUser.NeedExp;
    }
    public int GetStartExp()
    {
        return this.sUser.StartExp;
    }

    // 유저 레벨에 따른 최대 덱 슬롯수 가져오기
    public int GetUserLevelMaxDeckSlotCount()
    {
        return this.sUser.iOpenDeckSlotCount;
    }

    // 인게임 코스트
    public void GetInGameCost(out int iStartCost, out int iMaxCost)
    {
        // Max-cost game modes fix both values at 10. Below level 1, meaning no level data has been
        // resolved, it starts at 1 with a max of 10. Otherwise it returns the per-level costs
        // computed in setExp.
        if (MonoSingleton<Info_Manager>.instance.Map.Check_MaxCostGameMode())
        {
            iStartCost = Info_User.MAX_COST;
            iMaxCost = Info_User.MAX_COST;
        }
        else
        {
            if (this.sUser.NowLevel < 1)
            {
                iStartCost = 1;
                iMaxCost = Info_User.MAX_COST;
            }
            else
            {
                iStartCost = this.sUser.iInGame_StartCost;
                iMaxCost = this.sUser.iInGame_MaxCost;
            }
        }
    }

    /// <summary>
    /// Example: at level 12 a requirement of 15 gives 0, 12 gives 1, and 10 gives 2.
    /// </summary>
    public int GetLevelLimitType(int iNeedLevel)
    {
        int iVal = GetLevel();

        int iType = 0;
        // 0 : 해금 안됨
        // 1 : 해금 가능
        // 2 : 해금 됨

        if (iVal == iNeedLevel)
        {
            iType = 1;
        }
        else if (iVal > iNeedLevel)
        {
            iType = 2;
        }

        return iType;
    }

    /// <summary>
    /// BASIC and MY_CARD come from the character info. SPECIAL is built from the unique icons set
    /// at login, so Recv_Rpy_Login must have run; duplicate PIDs collapse into one key. Any other
    /// type returns an empty dictionary.
    /// </summary>
    public Dictionary<int, bool> GetCharIconList(SRNet.ECHAR_ICON_TYPE iconType)
    {
        Dictionary<int, bool> dicIcon = null;

        switch (iconType)
        {
            case SRNet.ECHAR_ICON_TYPE.BASIC:
                dicIcon = MonoSingleton<Info_Manager>.instance.Char.GetCharBasicIconList();
                break;
            case SRNet.ECHAR_ICON_TYPE.MY_CARD:
                dicIcon = MonoSingleton<Info_Manager>.instance.Char.GetMyCharIconList();
                break;
            case SRNet.ECHAR_ICON_TYPE.SPECIAL:
                dicIcon = new Dictionary<int, bool>();
                foreach (SIcon pidIcon in lstCharIcon)
                {
                    dicIcon[pidIcon.iPID] = true;
                }
                break;
            default:
                dicIcon = new Dictionary<int, bool>();
                break;
        }

        return dicIcon;
    }

    /// <summary>
    /// With bHave true it lists the owned unique frames. With false it lists the user frames from
    /// the item master that the user does not yet own.
    /// </summary>
    public List<int> GetCharFrameList(bool bHave)
    {
        List<int> listIcon = new List<int>();

        if (bHave)
        {
            // 유니크 프레임
            foreach (SIcon pidIcon in lstFrameIcon)
            {
                listIcon.Add(pidIcon.iPID);
            }
        }
        else
        {
            // 3*6 프레임
            List<Info_Item.Master_Item> frameList = MonoSingleton<Info_Manager>.instance.Item.GetUserFrameList();

            foreach (Info_Item.Master_Item frame in frameList)
            {
                int iFramePid = frame.PID;
                if (!this.HaveCharFrameIcon(iFramePid))
                {
                    listIcon.Add(iFramePid);
                }
            }
        }		

        return listIcon;
    }

    /// <summary>
    /// Linear search over the owned frame list; it also relies on the list set at login.
    /// </summary>
    public bool HaveCharFrameIcon(int iPID)
    {
        int val = this.lstFrameIcon.FindIndex((SIcon frame) => { return frame.iPID == iPID; });
        return val >= 0;
    }
    #endregion

    #region 유저마다 저장하는 PlayerPrefs
    /// <summary>
    /// Prefixes the key with the current strUserID. For a user ID "abc" and code "review" the key
    /// is "abc.review", so values written before the user ID is set land under a different key.
    /// </summary>
    public static string PlayerPrefs_MakeKey(string code)
    {
        return string.Format("{0}.{1}", MonoSingleton<Info_Manager>.instance.User.sUser.strUserID, code);
    }

    /// <summary>
    /// Reads the unprefixed "LoginID" key written by SetUser, with an empty string when it is
    /// absent.
    /// </summary>
    public static string PlayerPrefs_GetLoginID()
    {
        return PlayerPrefs_GetStringWithKey(c_PrefsLoginID, string.Empty);
    }

    public static void PlayerPrefs_Save()
    {
        PlayerPrefs.Save();
    }
    public static bool PlayerPrefs_HasKeyWithKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static float PlayerPrefs_GetFloatWithKey(string key, float defVal = 0f)
    {
        return PlayerPrefs.GetFloat(key, defVal);
    }
    public static int PlayerPrefs_GetIntWithKey(string key, int defVal = 0)
    {
        return PlayerPrefs.GetInt(key, defVal);
    }
    public static string PlayerPrefs_GetStringWithKey(string key, string defVal = "")
    {
        return PlayerPrefs.GetString(key, defVal);
    }

    public static void PlayerPrefs_SetFloatWithKey(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }
    public static void PlayerPrefs_SetIntWithKey(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
    public static void PlayerPrefs_SetStringWithKey(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static void PlayerPrefs_DeleteKeyWithKey(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }

    /// <summary>
    /// These wrappers add the per-user prefix and then call the raw-key versions above.
    /// </summary>
    public static bool PlayerPrefs_HasKey(string code)
    {
        return PlayerPrefs_HasKeyWithKey(PlayerPrefs_MakeKey(code));
    }

    public static float PlayerPrefs_GetFloat(string code, float defVal = 0f)
    {
        return PlayerPrefs_GetFloatWithKey(PlayerPrefs_MakeKey(code), defVal);
    }
    public static int PlayerPrefs_GetInt(string code, int defVal = 0)
    {
        return PlayerPrefs_GetIntWithKey(PlayerPrefs_MakeKey(code), defVal);
    }
    public static string PlayerPrefs_GetString(string code, string defVal = "")
    {
        return PlayerPrefs_GetStringWithKey(PlayerPrefs_MakeKey(code), defVal);
    }

    public static void PlayerPrefs_SetFloat(string code, float value)
    {
        PlayerPrefs_SetFloatWithKey(PlayerPrefs_MakeKey(code), value);
    }
    public static void PlayerPrefs_SetInt(string code, int value)
    {
        PlayerPrefs_SetIntWithKey(PlayerPrefs_MakeKey(code), value);
    }
    public static void PlayerPrefs_SetString(string code, string value)
    {
        PlayerPrefs_SetStringWithKey(PlayerPrefs_MakeKey(code), value);
    }

    public static void PlayerPrefs_DeleteKey(string code)
    {
        PlayerPrefs_DeleteKeyWithKey(PlayerPrefs_MakeKey(code));
    }
    #endregion 유저마다 저장하는 PlayerPrefs

    #region Response 받은 후 수행할 Recv관련 정보 갱신 함수. [Packet과 1:1 대응되도록]
    /// <summary>
    /// Only the starting card PID is used, and it is handed on to the deck info.
    /// </summary>
    public void Recv_Rpy_User_Create(Rpy_User_Create rpy)
    {
        MonoSingleton<Info_Manager>.instance.Deck.Recv_Rpy_User_Create(rpy.iCardPID);
    }

	public void Recv_Rpy_Member_CheckSucc( Rpy_Member_Check rpy )
	{
		this.sUser.strUserID = rpy.strUserID;
		this.sUser.strNickName = rpy.strNickName;
	}

	/// <summary>
	/// Unlike Recv_Rpy_Member_CheckSucc, only the user ID is taken from the reply; the nickname is
	/// left as it is.
	/// </summary>
	public void Recv_Rpy_FirstMember_CheckSucc( Rpy_Member_Check rpy )
	{
		this.sUser.strUserID	= rpy.strUserID;
	}

    /// <summary>
    /// Full state load after login. Most resources are written directly or through setters, refill
    /// timers are registered, VIP and market state are passed on, icon lists are taken over, and
    /// the review flag is loaded last.
    /// </summary>
    public void Recv_Rpy_Login(Rpy_Login rpy)
    {
        this.sUser.byMemberCls = rpy.byMemberCls;
        this.sUser.strNickName = rpy.strNickname;
        this.sUser.lUserNo = rpy.lUserNo;

        // Experience goes first, so level data and level-derived caps exist before stamina and the
        // other values that depend on them.
        this.SetUserExp(rpy.iExp);
        this.SetStaminaAndRefillTime(rpy.iStamina, rpy.IStaminaNextTime);
        // Gold and dia are assigned directly, so login plays no top-bar change animation.
        this.sUser.Gold = rpy.iGold;
        this.sUser.Dia = rpy.iDia;
        this.SetMileage(rpy.iMiliege);
        this.SetSkillPoint_RefillTime(rpy.ISkillPoint_NextTime);
        this.SetSkillPoint(rpy.iSkillPoint);

        this.SetMonthPurchaseTime(rpy.lMonth_Cash_EndTime);

        this.SetRouletteTimeBonusCount(rpy.iRoulette_Count);
        this.SetRouletteTimeBonus_RefillTime(rpy.IRoulette_NextTime);
        this.SetRouletteBattleBonusPoint(rpy.iBattlePoint);

        // Sets the accumulated purchase dia, which also computes byVIPGrade. No grade-change popup
        // is shown at login.
        this.sUser.iPurchaseDia = rpy.tVip.iOverlapped_Dia;
        MonoSingleton<Info_Manager>.instance.VIP.Recv_Rpy_Login(rpy);
        

        this.sUser.iClearStage = rpy.iClearStage;
        this.sUser.lLastLoginTime = rpy.lLastLoginTime;

        this.sUser.Arena_Coin = rpy.iArenaCoin;
        this.sUser.SummonTrainingCoin = rpy.iSummonTrainingCoin;
        this.sUser.Raid_Coin = rpy.lRaidCoin;

        this.SetAccure_Time(rpy.iAccureTime);

        Info_Market market = MonoSingleton<Info_Manager>.instance.Market;
        market.SetBlackMarketEndTime(rpy.tVip.lBlackEndTime);
        market.SetHiddenMarketEndTime(rpy.tVip.lHiddenEndTime);

        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN, rpy.tVip.byHiddenShowType);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK, rpy.tVip.byBlackShowType);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET, rpy.tVip.iBuyClearTicketCnt);

        // Replaces the ticket count and registers or moves the clear-ticket refill deadline.
        this.sClearTicket.InitData(rpy.iClearTicket, rpy.lClearTicketNextTime);

        {
            //unique icon
            lstCharIcon = rpy.list_Unique_Icon;
            lstFrameIcon = rpy.list_Frame_Icon;

            sUser.iCharIcon_PID = rpy.iCharIcon_PID;
            sUser.iFrameIcon_PID = rpy.iFrameIcon_PID;
        }
        this.sUser.strChatBlockEndTime = rpy.strChatBlockEndTime;
        // A missing chat block end time is replaced by the current time, so later readers always
        // find a string.
        if (this.sUser.strChatBlockEndTime == null)
        {
            this.sUser.strChatBlockEndTime = System.DateTime.Now.ToString();
        }

        int byOpenContents = rpy.tVip.byOpenContents;
        // Applies each VIP open-content flag from the packed byOpenContents value, checked with
        // SBitOperatorCalc at index i. ARENA_WAIT_TIME and ARENA_TRY_COUNT are skipped, so their
        // open state is not changed here.
        for( int i = (int) Info_VIP.EVIP_OPENCONTENTS.ARENA_WAIT_TIME; i < (int) Info_VIP.EVIP_OPENCONTENTS.MAX; ++i )
        {
            if( i == (int) Info_VIP.EVIP_OPENCONTENTS.ARENA_WAIT_TIME || i == (int) Info_VIP.EVIP_OPENCONTENTS.ARENA_TRY_COUNT)
                continue;
            SBitOperatorCalc cTemp = new SBitOperatorCalc();
            MonoSingleton<Info_Manager>.instance.VIP.SetVIPOpen((Info_VIP.EVIP_OPENCONTENTS)(byte) i, cTemp.IsInValue_Int(byOpenContents, i) );
        }


        // Overrides any type set earlier through SetUserType with the type from the login reply.
        _userType = (DEF_USER_TYPE)rpy.byUserType;

        // Runs after the user ID is known, so the review flag is read from this user's prefixed
        // key.
        LoadReviewFlag();
    }

    public void Recv_Rpy_Friend_Stamina_Recv( Rpy_Friend_Stamina_Recv rpy )
    {
        this.SetStaminaAndRefillTime( rpy.iStamina, rpy.IStaminaNextTime );
    }

    // 다이아로 스테미너 회복
    public void Recv_Rpy_VIP_BuyStamina(Rpy_VIP rpy)
    {
        // In this reply iValue1 carries the new dia total and iValue2 the new stamina; both are
        // absolute values, not deltas.
        this.SetDia(rpy.iValue1);
        this.SetStamina(rpy.iValue2);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA, rpy.iUse_Count);
    }

	public void Recv_Rpy_VIP_ResetHeroTry(Rpy_VIP rpy)
	{
		this.SetDia(rpy.iValue1);
		MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount( Info_VIP.EVIP_TYPE.RESET_HERO_TRY, rpy.iUse_Count );
	}

    // 다이아로 스킬포인트 회복
    public void Recv_Rpy_VIP_BuySkillPoint(Rpy_VIP rpy)
    {
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT, rpy.iUse_Count);
        this.SetDia(rpy.iValue1);
        this.SetSkillPoint(rpy.iValue2);
    }

	public void Recv_Rpy_VIP_ResetArenaTry(Rpy_VIP rpy)
	{
		this.SetDia(rpy.iValue1);
		MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount( Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, rpy.iUse_Count );
	}

	public void Recv_Rpy_VIP_ResetArenaWait(Rpy_VIP rpy)
	{
		this.SetDia(rpy.iValue1);
		MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount( Info_VIP.EVIP_TYPE.RESET_ARENA_WAIT, rpy.iUse_Count );
	}

    // 히든 상점 오픈
    public void Recv_Rpy_VIP_OpenMarketHidden(Rpy_VIP rpy)
    {
        // Here iValue1 is the VIP use count and iValue2 the dia total, the reverse of the other
        // VIP replies. The market end time is reset to 0 and then the home button is refreshed.
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN, (byte)rpy.iValue1);
        MonoSingleton<Info_Manager>.instance.Market.SetHiddenMarketEndTime(0);
        this.SetDia(rpy.iValue2);

        MonoSingleton<PanelManager>.instance.Home.SetHiddenMarketButton();
    }

    // 블랙 상점 오픈
    public void Recv_Rpy_VIP_OpenMarketBlack(Rpy_VIP rpy)
    {
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK, (byte)rpy.iValue1);
        MonoSingleton<Info_Manager>.instance.Market.SetBlackMarketEndTime(0);
        this.SetDia(rpy.iValue2);

        MonoSingleton<PanelManager>.instance.Home.SetBlackMarketButton();
    }

    // 혜븐스아일랜드 횟수 구매
	public void Recv_Rpy_VIP_BuyExploreStamina( Rpy_VIP rpy )
    {
        this.SetDia( rpy.iValue1 );
		MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount( Info_VIP.EVIP_TYPE.BUY_EXPLORE_STAMINA_NotUsed, (byte)rpy.iUse_Count );
    }

    public void Recv_Rpy_VIP_BuyClearTicket(Rpy_VIP rpy)
    {
        this.SetDia(rpy.iValue1);
        // The ticket refill deadline is set to 0 alongside the purchased count.
        this.sClearTicket.SetClearTicket(rpy.iValue2, 0);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET, (byte)rpy.iUse_Count);
    }

    public void Recv_Rpy_Market_Buy(Rpy_Market_Buy rpy)
    {
        this.SetMileage(rpy.iMileage);
        // Writes the server's post-purchase balance of the currency named by the cost type,
        // overwriting the local amount.
        this.SetNoneItemData(rpy.sMarket_Value.byCostType, rpy.sMarket_Value.iValue);
    }

    public void Recv_Rpy_Market_Buy_ByCash(Rpy_Market_Buy rpy)
    {
        this.Recv_Rpy_Overlapped_Dia(rpy.iOverlapped_Dia, rpy.lMonth_Cash_EndTime, rpy.byOpenContents);
    }

	public void Recv_Rpy_Taiwan_Billing_Finish( Rpy_Taiwan_Billing_Finish rpy )
	{
		this.SetDia(rpy.iDia);
		this.SetMileage(rpy.iMileage);
        this.Recv_Rpy_Overlapped_Dia(rpy.iOverlapped_Dia, rpy.lMonth_Cash_EndTime, rpy.byOpenContents);
    }

    /// <summary>
    /// Shared handling after a paid purchase. The VIP grade is captured, the accumulated dia is
    /// updated, which recalculates the grade, and the month purchase time is moved. If the grade
    /// changed, the popup is shown and the attendance reward list is cleared. Then the open-content
    /// flags are reapplied and the panels are notified.
    /// </summary>
    private void Recv_Rpy_Overlapped_Dia(int iOverlapped_Dia, long lMonth_Cash_EndTime, byte byOpenContents)
    {
        byte byOldVipLevel = this.sUser.byVIPGrade;

        this.sUser.iPurchaseDia = iOverlapped_Dia;

        byte byNewVipLevel = this.sUser.byVIPGrade;

        this.SetMonthPurchaseTime(lMonth_Cash_EndTime);

        if (byNewVipLevel != byOldVipLevel)
        {
            // VIP Level 바뀐것 확인용
            MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.Recv_VIP_Changed(byOldVipLevel, byNewVipLevel);

            // VIP 레벨에 따른 출석부보상 조건 체크
            MonoSingleton<Info_Manager>.instance.Attendance.ClearRewardList();
        }

        int val = byOpenContents;
        // Same open-content decoding as at login, with the same two arena entries skipped.
        for (int i = (int)Info_VIP.EVIP_OPENCONTENTS.ARENA_WAIT_TIME; i < (int)Info_VIP.EVIP_OPENCONTENTS.MAX; ++i)
        {
            if (i == (int)Info_VIP.EVIP_OPENCONTENTS.ARENA_WAIT_TIME || i == (int)Info_VIP.EVIP_OPENCONTENTS.ARENA_TRY_COUNT)
                continue;
            SBitOperatorCalc cTemp = new SBitOperatorCalc();
            MonoSingleton<Info_Manager>.instance.VIP.SetVIPOpen((Info_VIP.EVIP_OPENCONTENTS)(byte)i, cTemp.IsInValue_Int(val, i));
        }

        MonoSingleton<PanelManager>.instance.Recv_Rpy_Overlapped_Dia();

		// 스페셜 패키지 목록을 보고 있을때 목록을 다시 받는다.
		if( MonoSingleton<UI_PopupManager>.instance.ContainCallStack(MonoSingleton<UI_PopupManager>.instance.SpecialPackage_Popup) )
		{
			Singleton<NetManager_GS>.instance.Send_Req_BM_Product_List();
		}
    }

    public void Recv_Rpy_MainShop_Buy(Rpy_MainShop_Buy rpy)
    {
        this.SetMileage(rpy.iMileage);
        this.SetNoneItemData(rpy.sMarket_Value.byCostType, rpy.sMarket_Value.iValue);
    }

    /// <summary>
    /// Applies ticket count, experience with level-up check and gold, then refreshes every top-bar
    /// entry in one pass.
    /// </summary>
    public void Recv_Rpy_ClearTicket(ref Rpy_ClearTicket rpy)
    {
        this.sClearTicket.SetClearTicket(rpy.iClearTicket, rpy.lClearTicketNextTime);
        this.SetUserExpAndCheckLevelUp(rpy.iUserExp);
        this.SetGold(rpy.iGold);

        MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
    }
    public void Recv_Rpy_Icon_Change(Rpy_Icon_Change rpy)
    {
        // Type 0 changes the character icon and type 1 the frame icon; any other type is ignored.
        switch (rpy.byIconType)
        {
            case 0: //캐릭터
                this.sUser.iCharIcon_PID = rpy.iPID;
                break;
            case 1: //프레임
                this.sUser.iFrameIcon_PID = rpy.iPID;
                break;
        }
    }

    public void Recv_Rpy_ResetEvent(Rpy_ResetEvent rpy)
    {
        this.SetAccure_Time(rpy.iAccureTime);
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount( Info_VIP.EVIP_TYPE.BUY_SKILL_POINT, rpy.iBuySkillPointCnt );
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount( Info_VIP.EVIP_TYPE.BUY_STAMINA, rpy.iBuyStaminaCnt );
        MonoSingleton<Info_Manager>.instance.VIP.SetVIPUseCount( Info_VIP.EVIP_TYPE.RESET_ARENA_TRY, rpy.iReset_ArenaTryCnt );
    }

    public byte Recv_Rpy_Verify_Receipt(Rpy_Verify_Receipt rpy)
    {
        // Dia is assigned directly before the shared purchase handling. The returned grade is the
        // one after the update.
        this.sUser.Dia = rpy.iDia;
        this.SetMileage(rpy.iMileage);
        this.Recv_Rpy_Overlapped_Dia(rpy.iOverlapped_Dia, rpy.lMonth_Cash_EndTime, rpy.byOpenContents);

        return this.sUser.byVIPGrade;
    }

    public void Recv_Rpy_Game_Start(int iUser_Exp)
    {
        // Sets experience without a level-up check. The level at this point becomes the "previous"
        // level that a later success reply compares against.
        this.SetUserExp(iUser_Exp);
    }

    public void Recv_Rpy_Game_Success(Rpy_Game_Success rpy, bool bFirstClearIfGameModeIsCampainNormal)
    {
        this.sUser.Gold = rpy.iGold;
        this.SetUserExpAndCheckLevelUp(rpy.iUserExp);

        // The review flag is raised only for stage PID 20 in NORMAL mode and only when the caller
        // reports a first clear.
        if (rpy.iStage_PID == onReviewStagePID && rpy.byGameMode == (byte)EGAME_MODE.NORMAL && bFirstClearIfGameModeIsCampainNormal == true)
        {
            this.SetReviewFlag(true);
        }
    }

    public void Recv_Rpy_Game_Failure(Rpy_Game_Failure rpy)
    {
        this.SetUserExp(rpy.iUserExp);
    }

    public void Recv_Rpy_HeavenlyIsland_Finish(Rpy_Heavenly_Island_Finish rpy)
    {
        this.sUser.Dia = rpy.iUserDia;
        this.SetUserExpAndCheckLevelUp(rpy.iUserExp);
    }

    public void Recv_Rpy_Card_Evolution(Rpy_Card_Evolution rpy)
    {
        this.sUser.Gold = rpy.iGold;
        // Gold is assigned directly, and only the gold entry of the top bar is refreshed, without
        // the change animation.
        MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD);
    }

    public void Recv_Rpy_Item_Combine(ref Rpy_Item_Combine rpy)
    {
        this.SetGold(rpy.iGold);
    }

    public void Recv_Rpy_Char_SkillUp(Rpy_Char_SkillUp rpy)
    {
        this.sUser.Gold = rpy.iGold;
        // The refill deadline is updated before the new skill point total is written.
        this.SetSkillPoint_RefillTime(rpy.lRefillSkillPoint_NextTime);
        this.SetSkillPoint(rpy.iUser_SkillPoint);
    }

    public void Recv_Rpy_Artifact_Enhance(Rpy_Artifact_Enhance rpy)
    {
        this.sUser.Dia = rpy.iDia;
        this.sUser.Gold = rpy.iGold;
    }

    public void Recv_Rpy_Guild_Create(Rpy_Guild_Create rpy)
    {
        this.SetDia(rpy.iDia);
        this.SetGold(rpy.iGold);
    }

    public void Recv_Rpy_Mail_Take(Rpy_Mail_Take rpy)
    {
        // Each reward goes through SetNoneItemData, so its iQty is stored as the new total, not
        // added. ITEM rewards change nothing here.
        foreach( SReward_Value rewardInfo in rpy.lstRewardValue )
        {
            switch( (EMAIL_REWARD_TYPE) rewardInfo.iItemPID )
            {
                case EMAIL_REWARD_TYPE.DIA:
                case EMAIL_REWARD_TYPE.GOLD:
                case EMAIL_REWARD_TYPE.ARENA:
                case EMAIL_REWARD_TYPE.S_WAR:
                case EMAIL_REWARD_TYPE.GUILD:
                case EMAIL_REWARD_TYPE.STAMINA:
                case EMAIL_REWARD_TYPE.CLEARTICKET:
                case EMAIL_REWARD_TYPE.RAID:
                    {
                        this.SetNoneItemData(rewardInfo.iItemPID, rewardInfo.iQty);
                    }
                    break;
                case EMAIL_REWARD_TYPE.ITEM:
                    break;
            }

            // PIDs of 9000 and above with quantity -1 are added as character icons, and with -2 as
            // frame icons. This mutates the lists received at login.
            if (rewardInfo.iItemPID >= 9000)
            {
                if (rewardInfo.iQty == -1)
                {
                    SIcon pidIcon;
                    pidIcon = new SIcon();
                    pidIcon.iPID = rewardInfo.iItemPID;

                    lstCharIcon.Add(pidIcon);
                }
                else if (rewardInfo.iQty == -2)
                {
                    SIcon pidIcon;
                    pidIcon = new SIcon();
                    pidIcon.iPID = rewardInfo.iItemPID;

                    lstFrameIcon.Add(pidIcon);
                }
            }
        }
    }

    public void Recv_Rpy_Raid_MyInfo(Rpy_Raid_MyInfo rpy)
    {
        this.sUser.Raid_Coin = rpy.iRaidCoin;
    }

    public void Recv_Rpy_AS_Version_Check_Succ(Rpy_AS_Version_Check Msg)
    {
        // The raw result byte is cast to the enum. bIsCBT reads it later.
        eVersionType = (EAS_VERSION_CHECK_RESULT)Msg.byRet;

        Debug.LogFormat("Info_User : Recv_Rpy_AS_Version_Check. eVersionType {0}", eVersionType);
    }

    // 복주머니 복불복
    public void Recv_Rpy_Roulette_Gift_Info(Rpy_Roulette_Gift_Info rpy)
    {
        // Reapplies all roulette counters. A refill time of 0 moves an existing entry but never
        // creates a new one.
        this.SetRouletteTimeBonusCount(rpy.iRoulette_Count);
        this.SetRouletteTimeBonus_RefillTime(rpy.IRoulette_NextTime);
        this.SetRouletteBattleBonusPoint(rpy.iBattlePoint);

        Debug.LogFormat("Recv_Rpy_Roulette_Gift_Info: iRoulette_Count({0}), IRoulette_NextTime({1}), iBattlePoint({2})", rpy.iRoulette_Count, rpy.IRoulette_NextTime, rpy.iBattlePoint);
    }

    public void Recv_Rpy_Roulette_Gift_Play(Rpy_Roulette_Gift_Play rpy)
    {
        this.SetRouletteTimeBonusCount(rpy.iRoulette_Count);
        this.SetRouletteTimeBonus_RefillTime(rpy.IRoulette_NextTime);
        this.SetRouletteBattleBonusPoint(rpy.iBattlePoint);
        this.sClearTicket.InitData(rpy.iClearTicket, rpy.lClearTicketNextTime);

        // The level-up check runs only when the reward changed experience, so an unchanged total
        // shows no popup.
        if (this.sUser.Exp != rpy.iUserExp)
        {
            SetUserExpAndCheckLevelUp(rpy.iUserExp);
        }

        Debug.LogFormat("Recv_Rpy_Roulette_Gift_Play: iRoulette_Count({0}), IRoulette_NextTime({1}), iBattlePoint({2}), iUserExp({3}), GiftPID({4})", rpy.iRoulette_Count, rpy.IRoulette_NextTime, rpy.iBattlePoint, rpy.iUserExp, rpy.iGiftPID);
    }

    /// <summary>
    /// Returns the points gained when the server value went up, for example 100 to 150 gives 50. A
    /// drop is still applied but returns -1. An unchanged value returns 0 only after a win with the
    /// points already at 500, and -1 otherwise.
    /// </summary>
    public int Recv_RouletteBattleBonusPoint(int iBattleBonusPointNew, bool bWin)
    {
        int iDeltaPoint = -1;

        //서버에서 내려온 포인트가 다른경우만 갱신한다.
        if (iBattleBonusPointNew != this.sUser.iRoulette_BattleBonusPoint)
        {
            //이전보다 포인트가 증가했으면 증감폭을 적용한다.
            if (iBattleBonusPointNew > this.sUser.iRoulette_BattleBonusPoint)
            {
                iDeltaPoint = iBattleBonusPointNew - this.sUser.iRoulette_BattleBonusPoint;
            }

            //다른 포킷된 포인트 적용
            this.SetRouletteBattleBonusPoint(iBattleBonusPointNew);
        }
        //승리 한 경우이고 포인트가 감소되지 않았으며 이미 포인트가 가득차 있는 경우. 여기에 해당하면 진입시 팝업을 띄우지 않는다.
        else if (bWin == true && this.sUser.IsRouletteBattleBonusPointMax() == true)
        {
            iDeltaPoint = 0;
        }

        return iDeltaPoint;
    }
    #endregion Response 받은 후 수행할 Recv관련 정보 갱신 함수. [Packet과 1:1 대응되도록]

}
