/*
 * Holds the VIP grade table and the purchase-cost table loaded from files, plus the user's use
 * counters for each content type and an eight-slot array of open-content flags. Data_Init must run
 * before any query: it loads both tables, sets the top grade from the grade-table size, and resets
 * the counters and flags. Data_Release clears the tables and nulls the flag array. Most queries
 * read the current user's grade from Info_Manager and look up that grade's row. Priced actions
 * combine the row's maximum count with the stored use counter to pick the cost row for the next
 * purchase, and GetVIPBenefit builds display text by comparing a grade's row with the row below
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;

//=====================================================
//Description	 : VIP 정보 클래스
//=====================================================

public class Info_VIP : InfoType
{
    //=========================================
    // Define
    //=========================================

    //VIP 설정치
    public enum EVIP_VALUE : byte
    {
        /// <summary>
        /// The underlying type is byte, so every value here must stay within 0 to 255.
        /// </summary>
        DEF_VIP_ADD_STAMINA = 120,
        DEF_VIP_RESET_HERO_CNT = 3,
        DEF_VIP_ADD_SKILLPOINT = 10,
        DEF_VIP_RESET_ARENA_CNT = 5,
        DEF_VIP_ADD_EXPLORE_STAMINA = 30,    
    }

    //VIP 컨텐츠
    public enum EVIP_TYPE : byte
    {
        /// <summary>
        /// Members are numbered from 0 in order, so MAX ends up as 21. The counters, costs and
        /// grade lookups below switch on these values, and each switch falls to its default for any
        /// member it does not list.
        /// </summary>
        BUY_STAMINA,                             //스태미나 구매
        RESET_HERO_TRY,                          //영웅 시련 재공격 횟수
        BUY_SKILL_POINT,                         //스킬포인트 구매
        RESET_ARENA_TRY,                         //아레나 재공격
        BUY_EXPLORE_STAMINA_NotUsed,             // -> NotUsed      	//곤경 스태미나 구매
        TRY_EXPLORE_ATK_FIND_NotUsed,            // -> NotUsed            //미션 공격 탐색 가능 카운트    
        BUY_CLEAR_TICKET,						 //클리어 티켓 구매 횟수                 
        OPEN_MARKET_HIDDEN,                      //히든 상점 정보 보기
        OPEN_MARKET_BLACK,                       //블랙 상점 보기
        MAX_SKILL_POINT,                         //스킬 포인트 최대치
        SUMMONTRAINING_REWAED_GOLD,              //강화 훈련 포인트 보상량 증가
        SUMMONTRAINING_RESET_COUNT,              //강화 훈련 실패후 재도전 할수 있는 횟수
        BUY_SPECIAL_BOX,                         //특별박스 구매 -> 안쓰이지만 넣어놓음 클라
        USE_CLEAR_TICKET,                        //클리어 티켓 사용
        USE_CLEAR_TICKET_10,                     //클리어 티켓 x10 사용
        USE_ARTIFACT_ENHANCE,                    //유물 강화 사용가능
        USE_CAVE_COUNT,                          //동굴에 입장할 수 있는 캐릭터 수
        RESET_RAID_TRY,						     //레이드(보스토벌) 리셋
        RESET_ARENA_WAIT,					     //아레나 리셋 쿨타임
        BUY_GOLD_NotUsed,                        //NotUsed      	// 골드 구입
        USE_CLEAR_TICKET_UNLIMITED,               //클리어 티켓 무제한 사용

        MAX,
    }

    //VIP 컨텐츠
    public enum EVIP_OPENCONTENTS : byte
    {
        /// <summary>
        /// These values index bVIPContents directly. START is 0 and the seven named entries take 1
        /// to 7, so with the eight-slot array only 0 to 7 can be used, and END or MAX (8) is one
        /// past the last slot.
        /// </summary>
        START = 0,
        DEF_VIP_OPEN_MARKET_HIDDEN,		        //히든 상점 정보 보기
        DEF_VIP_OPEN_MARKET_BLACK,				//블랙 상점 보기
        DEF_VIP_OPEN_SPECIAL_BOX,			    //특별박스 구매
        DEF_VIP_OPEN_CLEARTICKET_10,            //클리어 티켓 x10 사용
        DEF_VIP_OPEN_USE_ARTIFACT_ENHANCE,      //유물 강화 사용가능
        DEF_VIP_OPEN_CLEARTICKET_1,             //클리어 티켓 x1 사용 가능
        DEF_VIP_OEPN_CLEARTICKET_UNLIMIT,       //클리어 티켓 무제한 사용 가능.
        END,

        // The arena flags are not VIP bits here; the open-contents loop starts at them and skips them.
        ARENA_WAIT_TIME = START,
        /// <summary>
        /// Both arena aliases share slot 0 with START, so setting or reading either of them touches
        /// the same flag.
        /// </summary>
        ARENA_TRY_COUNT = START,
        MAX = END,
    }

	//=====================================================
	// Datas
	//=====================================================

    [System.Serializable]
    public class Master_VIP
    {
        /// <summary>
        /// One reward entry of a grade row, given as an item id and a quantity.
        /// </summary>
        [System.Serializable]
        public struct SVIP_Reward
        {
            public int iPID;
            public int iQty;
        }

        /// <summary>
        /// One row of the grade table, keyed by grade in dicVIPGrade. The fields are readonly, so
        /// nothing in this class can change a row after it is loaded. Integer limits of 0 and false
        /// flags mean the grade does not offer that benefit, which is what GetNeedVIPGrade,
        /// GetNextVIPGrade and GetVIPBenefit test for.
        /// </summary>
        public readonly int		iNeed_Dia;                              //등급 달성 필요 개수
        

        /// <summary>
        /// Read by GetVIPCostMaxCount as the purchase limit for BUY_STAMINA, and always listed by
        /// GetVIPBenefit even when it is 0.
        /// </summary>
        public readonly int      iMaxCnt_Buy_Stamina;                    //스테미나 구매 가능 횟수
        public readonly int      iMaxCnt_Reset_Hero_Try;                 //영웅 시련 초기화 가능 횟수
        public readonly int		 iMaxCnt_Buy_SkillPoint;                 //스킬 포인트 구매 횟수
        public readonly int      iMaxCnt_Reset_Arena_Try;                //아레나 재도전 횟수
        /// <summary>
        /// Only GetVIPBenefit reads this field, and it lists the value only when it is above 0.
        /// </summary>
        public readonly int      iMaxCnt_Tower_Try;                      //탐사/미션에서 사용 안함 -> 무한의 탑 시도 횟수로 변경

        public readonly int      iMax_SkillPoint;                       //스킬 포인트 최대치
        public readonly int      iMaxCnt_Reset_SummonTraining;           //소환조련 리셋 횟수
        /// <summary>
        /// Stored as a fraction. GetVIPBenefit multiplies it by 100 for display, so 0.1 is shown as
        /// 10.
        /// </summary>
        public readonly float    fSummonTraining_Reward_Gold;           //소환조련 포인트 보상 증가량
        public readonly bool     bTF_Open_Market_Hidden;                //히든 상점은 볼수 있는지 확인 -> VIP3 에서만 열림
        public readonly bool     bTF_Open_Market_Black;                 //블랙 상점은 볼수 있는지 확인
        public readonly bool     bTF_Use_Clearticket;                   //탐험에서 클리어 티켓을 사용
        public readonly bool     bTF_Use_Clearticket_10;                //탐험에서 클리어 티켓을 10개 사용
        /// <summary>
        /// GetNeedVIPGrade and GetNextVIPGrade return the first grade in table order whose flag is
        /// true.
        /// </summary>
        public readonly bool	 bTF_Use_Clearticket_Unlimited;			//탐험에서 클리어 티켓 무제한 사용 (VIP 21 추가)
        public readonly bool     bTF_Use_Artifact_Enhance;              //유물 강화
        /// <summary>
        /// Compared with &gt;= against a requested count in GetNeedVIPGrade, and with &gt; against
        /// the user's current grade in GetNextVIPGrade.
        /// </summary>
        public readonly int      iMax_Cave_Cnt;                         //동굴 안에 입장할 수 있는 횟수

        //0519 길드 코인 획득량 증가 추가 , 클리어 티켓 10개 추가
        public readonly int     iGuild_Reward_Coin;                     //길드 코인 획득량 증가
        /// <summary>
        /// Listed by GetVIPBenefit when it is above 0. No other method here reads it.
        /// </summary>
        public readonly int     iClearTicket_DailyCnt;                  //탐험 클리어

        public readonly List<SVIP_Reward> lstReward;                    //레벨별 매일20시 지급보상 -> 현재 팔리지 않음.
    }
	
	/// <summary>
	/// One row of the cost table, keyed by purchase number. GetVIPCost reads the row for the next
	/// purchase, which is the use count plus 1, clamped to the maximum count.
	/// </summary>
	[System.Serializable]
	public class Master_VIPCost
	{
        public readonly int     iBuy_Stamina;           //스테미나 구입
        public readonly int     iReset_Hero_Try;        //시련 초기화 횟수
        public readonly int		iBuy_SkillPoint;        //스킬포인트 구입
        public readonly int		iReset_Arena_Try;       //아레나 초기화
        public readonly int     iBuy_ClearPoint;        //클리어 티켓 구매
        public readonly int     iReset_Raid_Try;//레이드 초기화

    }
    //=====================================================
    // Members
    //=====================================================

    const string c_VIPTable = "VIP_Table";
    /// <summary>
    /// Used as the folder part of the grade-table path in Load_VIP_Table.
    /// </summary>
    const string c_Taiwan = "Taiwan";

    const string c_VIPTable_tw = "VIP_Table_Taiwan";
    /// <summary>
    /// Loaded as a path with no folder prefix, unlike the grade table.
    /// </summary>
    const string c_VIPCostTable = "VIP_Cost_Table";

    /// <summary>
    /// Filled by Load_VIP_Table. Several methods take the first or last match in enumeration order,
    /// so their answers depend on the entries being enumerated in ascending grade order.
    /// </summary>
    Dictionary<int, Master_VIP>		    dicVIPGrade					= new Dictionary<int, Master_VIP>();
    Dictionary<int, Master_VIPCost>	    dicVIPCost					= new Dictionary<int, Master_VIPCost>();

    /// <summary>
    /// Stays at 15 until Load_VIP_Table replaces it with the table's entry count minus one.
    /// </summary>
    int                                iVIPMax                     = 15;
    /// <summary>
    /// A struct held in a field, so the SetVIPUseCount assignments change this stored copy in
    /// place. The empty initializer leaves every counter at zero.
    /// </summary>
    Master_VIP_USE_COUNT               sVIP_Use_Count              = new Master_VIP_USE_COUNT { };
    /// <summary>
    /// Eight slots cover EVIP_OPENCONTENTS values 0 to 7. Data_Release nulls the array, and only
    /// Data_Init allocates it again.
    /// </summary>
    bool[]								bVIPContents				= new bool[8];

    public int VIP_Max
    {
        // 최대 VIP 단계
        get { return iVIPMax; }
    }
    //=====================================================
    // Methods
    //=====================================================


    public override void Data_Init()
    {
        // Both tables are loaded before the counters and flags are reset. Load_VIP_Table must
        // finish first because it sets iVIPMax from the loaded grade count.
        Load_VIP_Table();
        Load_VIP_Cost_Table();

        // Replacing the struct and the array drops any counts and open flags left from an earlier
        // session.
        sVIP_Use_Count = new Master_VIP_USE_COUNT { };
        bVIPContents = new bool[8];
    }

    void Load_VIP_Table()
    {
        // Builds the path "Taiwan/VIP_Table" from the two constants.
        string strIn = string.Format("{0}/{1}", c_Taiwan, c_VIPTable);
        // The whole dictionary is replaced, so rows from an earlier load do not survive.
        dicVIPGrade = LoadFile<Dictionary<int, Master_VIP>>(strIn);

        //VIP등급 읽기
        iVIPMax = dicVIPGrade.Count - 1;
    }

	void Load_VIP_Cost_Table()
	{
		// The cost table is loaded from its bare name, without the folder prefix the grade table
		// uses.
		string strIn = c_VIPCostTable;
		dicVIPCost	= LoadFile<Dictionary<int, Master_VIPCost>> (strIn);
	}

	public override void Data_Release()
	{
        // Both dictionaries are passed by ref, so the helper can act on the fields themselves.
        Util.DicDeleteAll<int, Master_VIP>(ref dicVIPGrade);
        Util.DicDeleteAll<int, Master_VIPCost>(ref dicVIPCost);

        // After this, CheckVIPOpen and SetVIPOpen cannot index the array until Data_Init allocates
        // it again.
        bVIPContents = null;
	}

    /// <summary>
    /// 유저 등급으로 VIP 정보얻기
    /// </summary>
    /// <returns></returns>
    public Master_VIP GetVIPInfo()
    {
        // Reads the logged-in user's grade from Info_Manager and passes it to the int overload, so
        // it fails the same way when that grade has no row.
        return GetVIPInfo((int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade);
    }

    /// <summary>
    /// VIP 등급으로 VIP 정보얻기
    /// </summary>
    /// <param name="iVIPGrade"></param>
    /// <returns></returns>
    public Master_VIP GetVIPInfo(int iVIPGrade)
    {
        // The dictionary indexer throws KeyNotFoundException for a grade with no row. Use
        // ContainVIPInfo or TryGetVIPInfo when the grade may be missing.
        return dicVIPGrade[iVIPGrade];
    }

    /// <summary>
    /// 해당 VIP 등급 정보가 저장되어있는지 확인
    /// </summary>
    /// <param name="iVIPGrade"></param>
    /// <returns></returns>
    public bool ContainVIPInfo(int iVIPGrade)
    {
        return dicVIPGrade.ContainsKey(iVIPGrade);
    }

    /// <summary>
    /// 유저 등급으로 VIP 정보 얻음
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public bool TryGetVIPInfo(out Master_VIP info)
    {
        // The user's byte grade widens to int implicitly, so no cast is needed here.
        return TryGetVIPInfo(MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade, out info);
    }

    /// <summary>
    /// VIP 등급으로 VIP 정보 얻음
    /// </summary>
    /// <param name="iVIPGrade"></param>
    /// <param name="info"></param>
    /// <returns></returns>
    public bool TryGetVIPInfo(int iVIPGrade, out Master_VIP info)
    {
        // On a miss this returns false and sets info to null.
        return dicVIPGrade.TryGetValue(iVIPGrade, out info);
    }

    /// <summary>
    /// VIP 등급 정보 얻음( 유저 등급 + 1)
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public bool TryGetNextVIPInfo(out Master_VIP info)
    {
        // At the top grade there is no row for grade + 1, so the lookup returns false and info is
        // null.
        int iNextVIPGrade = MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade + 1;
        return TryGetVIPInfo(iNextVIPGrade, out info);
    }

    /// <summary>
    /// 최대 VIP 등급
    /// </summary>
    /// <returns></returns>
    public int GetMaxVIP()
    {
        // Same value as VIP_Max. It is only valid after Load_VIP_Table has run.
        return iVIPMax;
    }

	/// <summary>
	/// VIP 등급을 String으로 반환
	/// </summary>
	/// <param name="iVIPGrade"></param>
    /// <returns></returns>
    public static string ConvVipGradeToString(int iVIPGrade)
    {
		// Gives the grade as plain text with no localization, for example 3 becomes "VIP 3".
		return string.Format ("VIP {0}", iVIPGrade);
    }

    public string ConvSummonLevelToString(int iSummonGrade)
    {
        // The localized prefix is fetched before the range checks, so each call looks up the
        // string even when it then returns empty.
        string localize = MonoSingleton<Info_Manager>.instance.String.GetString("Cash39+ ");
        // The top-grade check comes before the negative check. With VIP_Max 15, a value of 16
        // gives the prefix plus "MAX", 3 gives the prefix plus "3", and -1 gives an empty string.
        if (iSummonGrade > VIP_Max)
            return localize + "MAX";

        if (iSummonGrade < 0)
            return string.Empty;

        return localize + iSummonGrade.ToString();
    }

    public string ConvShortSummonLevelToString(int iSummonGrade)
    {
        // Same logic as ConvSummonLevelToString, but with a different string-table key for the
        // prefix.
        string localize = MonoSingleton<Info_Manager>.instance.String.GetString("Cash40+ ");
        if (iSummonGrade > VIP_Max)
            return localize + "MAX";

        if (iSummonGrade < 0)
            return string.Empty;

        return localize + iSummonGrade.ToString();
    }


    //=========================================
    // VIP 유저 정보 리스트
    //=========================================

    /// <summary>
    /// VIP 최대 구매 가능 횟수
    /// </summary>
    /// <param name="vipType"></param>
    /// <returns></returns>
    public int GetVIPCostMaxCount(EVIP_TYPE vipType)
    {
        // Returns the maximum number of uses the current grade allows for a priced type.
        // GetVIPCost uses this both as a cost-table key and as a clamp.
        switch (vipType)
        {
            //구매 스킬 포인트
            case EVIP_TYPE.BUY_SKILL_POINT:
                // Each listed counter type reads the column for the user's own grade, which throws
                // if that grade has no row.
                return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMaxCnt_Buy_SkillPoint;

            //구매 스태미너              
            case EVIP_TYPE.BUY_STAMINA:
                return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMaxCnt_Buy_Stamina;

            //0505 - 바뀌었음
            //=========================================
            //재시도 아레나 구매
            case EVIP_TYPE.RESET_ARENA_TRY:
                return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMaxCnt_Reset_Arena_Try;

            //재시도 영웅 구매
            case EVIP_TYPE.RESET_HERO_TRY:
                return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMaxCnt_Reset_Hero_Try;
                //=========================================

            //스킬포인트 최대치
            case EVIP_TYPE.MAX_SKILL_POINT:
                return dicVIPGrade[(int)MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade].iMax_SkillPoint;

            //탐사 가능횟수
            case Info_VIP.EVIP_TYPE.TRY_EXPLORE_ATK_FIND_NotUsed:
                // Copies the cost table into a list and takes the key of its last entry, the final
                // purchase number in enumeration order, no matter what grade the user has.
                List<KeyValuePair<int, Master_VIPCost>> listvipCost = dicVIPCost.ToList();
                return listvipCost[listvipCost.Count - 1].Key;

            //0519 - 클리어 티켓 구매
            case Info_VIP.EVIP_TYPE.BUY_CLEAR_TICKET:
            // Clear-ticket purchase and raid reset share this branch. Their limit is the last
            // cost-table key rather than a column of the grade row.
            case Info_VIP.EVIP_TYPE.RESET_RAID_TRY:
                List<KeyValuePair<int, Master_VIPCost>> listvipCost2 = dicVIPCost.ToList();
                return listvipCost2[listvipCost2.Count - 1].Key;
            default:
                // Types with no limit here return 0. GetVIPCost then finds the cost row keyed 0 or
                // returns 0.
                return 0;
        }
        
    }

    /// <summary>
    /// 필요한 VIP 단계 얻기 처음 등급
    /// </summary>
    /// <param name="vipType"></param>
    /// <param name="iValue"></param>
    /// <returns> 0보다 크면 리턴, 없을 경우 0 리턴 </returns>
    public int GetNeedVIPGrade(EVIP_TYPE vipType, int iValue = 0)
    {
        // Each case scans grades in table order and returns the first one that grants the benefit.
        // List.Find returns a default pair when nothing matches, so a missing benefit gives 0, and
        // so does a benefit that grade 0 already grants.
        switch (vipType)
        {
            //구매 스킬 포인트
            case EVIP_TYPE.BUY_SKILL_POINT:
                return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Buy_SkillPoint > 0).Key;

            //구매 스태미너
            case EVIP_TYPE.BUY_STAMINA:
                return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Buy_Stamina > 0).Key;

            //재시도 아레나 구매
            case EVIP_TYPE.RESET_ARENA_TRY:
                return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Reset_Arena_Try > 0).Key;

            //재시도 영웅 구매
            case EVIP_TYPE.RESET_HERO_TRY:
                return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Reset_Hero_Try > 0).Key;

            //소환조련 리셋
            case EVIP_TYPE.SUMMONTRAINING_RESET_COUNT:
                return dicVIPGrade.ToList().Find(item => item.Value.iMaxCnt_Reset_SummonTraining > 0).Key;

            //유물 강화시도 걷어내기
            case EVIP_TYPE.USE_ARTIFACT_ENHANCE:
                return dicVIPGrade.ToList().Find(item => item.Value.bTF_Use_Artifact_Enhance == true).Key;

            //클리어 10개, 1개, 무제한 사용
            case EVIP_TYPE.USE_CLEAR_TICKET_10:
                return dicVIPGrade.ToList().Find(item => item.Value.bTF_Use_Clearticket_10 == true).Key;

            case EVIP_TYPE.USE_CLEAR_TICKET:
                return dicVIPGrade.ToList().Find(item => item.Value.bTF_Use_Clearticket == true).Key;

            case EVIP_TYPE.USE_CLEAR_TICKET_UNLIMITED:
                return dicVIPGrade.ToList().Find(item => item.Value.bTF_Use_Clearticket_Unlimited == true).Key;

            //블랙 상점 보기
            case EVIP_TYPE.OPEN_MARKET_BLACK:
                return dicVIPGrade.ToList().Find(item => item.Value.bTF_Open_Market_Black == true).Key;

            //히든 상점 보기
            case EVIP_TYPE.OPEN_MARKET_HIDDEN:
                return dicVIPGrade.ToList().Find(item => item.Value.bTF_Open_Market_Hidden == true).Key;

            //동굴 입장 수
            case EVIP_TYPE.USE_CAVE_COUNT:
                // The caller passes the required count in iValue and >= is used. With cave counts
                // 2, 2, 3 for grades 0 to 2 and iValue 3, the result is grade 2.
                return dicVIPGrade.ToList().Find(item => item.Value.iMax_Cave_Cnt >= iValue).Key;

            //스킬포인트 최대치
            case EVIP_TYPE.MAX_SKILL_POINT:
                // Here > is used instead, so iValue is the current maximum and the result is the
                // first grade that raises it. A value no grade exceeds gives 0.
                return dicVIPGrade.ToList().Find(item => item.Value.iMax_SkillPoint > iValue).Key;
            default:
                return 0;
        }
    }
    /// <summary>
    /// 해당 컨텐츠의 VIP에 따른 기능변화를 받고싶은 경우.
    /// </summary>
    /// <param name="vipType"></param>
    /// <returns></returns>
    public int GetNextVIPGrade(EVIP_TYPE vipType)
    {
        // Copying to a list gives index-based FindIndex, which, unlike Find, reports a miss as -1
        // instead of a default pair.
        List<KeyValuePair<int, Master_VIP>> listDictionary = dicVIPGrade.ToList();
        int iIndex = 0;

        switch (vipType)
        {
            //구매 스킬 포인트
            case EVIP_TYPE.BUY_SKILL_POINT:
                // GetVIPInfo() runs inside the predicate, so each candidate grade is compared with
                // the current user's own grade row. The result is the first grade in table order
                // whose limit is strictly higher, or -1 if none is.
                iIndex = listDictionary.FindIndex(item => item.Value.iMaxCnt_Buy_SkillPoint > GetVIPInfo().iMaxCnt_Buy_SkillPoint);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;

            //구매 스태미너
            case EVIP_TYPE.BUY_STAMINA:
                iIndex = listDictionary.FindIndex(item => item.Value.iMaxCnt_Buy_Stamina > GetVIPInfo().iMaxCnt_Buy_Stamina);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;

            //재시도 아레나 구매
            case EVIP_TYPE.RESET_ARENA_TRY:
                iIndex = listDictionary.FindIndex(item => item.Value.iMaxCnt_Reset_Arena_Try > GetVIPInfo().iMaxCnt_Reset_Arena_Try);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;

            //재시도 영웅 구매
            case EVIP_TYPE.RESET_HERO_TRY:
                iIndex = listDictionary.FindIndex(item => item.Value.iMaxCnt_Reset_Hero_Try > GetVIPInfo().iMaxCnt_Reset_Hero_Try);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;
            //소환조련 리셋 구매 
            case EVIP_TYPE.SUMMONTRAINING_RESET_COUNT:
                iIndex = listDictionary.FindIndex(item => item.Value.iMaxCnt_Reset_SummonTraining > GetVIPInfo().iMaxCnt_Reset_SummonTraining);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;
            //유물강화시도 걷어내기 - on 일때 -1이라면 VIP 등급 확인 실패
            case EVIP_TYPE.USE_ARTIFACT_ENHANCE:
                // Boolean features do not look at the user's current grade. The first grade with
                // the flag on is returned even if the user already has it, and -1 means no grade
                // turns it on.
                iIndex = listDictionary.FindIndex(item => item.Value.bTF_Use_Artifact_Enhance == true);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;
            //클리어 티켓 10개, 1개, 무제한 사용 
            case EVIP_TYPE.USE_CLEAR_TICKET_10:
                iIndex = listDictionary.FindIndex(item => item.Value.bTF_Use_Clearticket_10 == true);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;
            case EVIP_TYPE.USE_CLEAR_TICKET:
                iIndex = listDictionary.FindIndex(item => item.Value.bTF_Use_Clearticket == true);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;

            case EVIP_TYPE.USE_CLEAR_TICKET_UNLIMITED:
                iIndex = listDictionary.FindIndex(item => item.Value.bTF_Use_Clearticket_Unlimited == true);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;
            //블랙 상점 보기 - on 일때 -1이라면 VIP 등급 확인 실패
            case EVIP_TYPE.OPEN_MARKET_BLACK:
                iIndex = listDictionary.FindIndex(item => item.Value.bTF_Open_Market_Black == true);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;
            //히든 상점 보기 - on 일때 -1이라면 VIP 등급 확인 실패
            case EVIP_TYPE.OPEN_MARKET_HIDDEN:
                iIndex = listDictionary.FindIndex(item => item.Value.bTF_Open_Market_Hidden == true);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;
            //동굴 입장 수
            case EVIP_TYPE.USE_CAVE_COUNT:
                // Like the counter cases above, this looks for a strictly higher cave count than
                // the user's grade has.
                iIndex = listDictionary.FindIndex(item => item.Value.iMax_Cave_Cnt > GetVIPInfo().iMax_Cave_Cnt);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;
            //스킬포인트 최대치
            case EVIP_TYPE.MAX_SKILL_POINT:
                // GetNeedVIPGrade searches by a passed-in value, but this case compares against
                // the user's current grade row.
                iIndex = listDictionary.FindIndex(item => item.Value.iMax_SkillPoint > GetVIPInfo().iMax_SkillPoint);
                if (iIndex == -1)
                    return -1;

                return listDictionary[iIndex].Key;
            default:
                {
                    // Types this method does not handle return 0, which differs from the -1 that
                    // handled types give when nothing is found.
                    return 0;
                }
        }
    }
    /// <summary>
    /// 현재 구매 횟수 - 구매관련 Type만
    /// </summary>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public long GetVIPUseCount(EVIP_TYPE _Type)
    {
        // Returns how many times the user has used a type from the in-memory counters. The return
        // is long, so the int and byte fields widen without loss.
        switch (_Type)
        { 
            case EVIP_TYPE.BUY_SKILL_POINT:
                return sVIP_Use_Count.iBuy_SkillPoint;
            case EVIP_TYPE.BUY_STAMINA:
                return sVIP_Use_Count.iBuy_Stamina;
            case EVIP_TYPE.RESET_ARENA_TRY:
                return sVIP_Use_Count.iReset_Arena_Try;
            case EVIP_TYPE.RESET_ARENA_WAIT:
                return sVIP_Use_Count.iReset_Arena_Wait;
            case EVIP_TYPE.OPEN_MARKET_BLACK:
                // For the two market types, the stored value is a byte type code rather than a
                // count.
                return sVIP_Use_Count.byBlackShowType;
            case EVIP_TYPE.OPEN_MARKET_HIDDEN:
                return sVIP_Use_Count.byHiddenShowType;
            //tf0519 추가
            case EVIP_TYPE.BUY_CLEAR_TICKET:
                return sVIP_Use_Count.iBuy_ClearPoint;
            case EVIP_TYPE.RESET_RAID_TRY:
                return sVIP_Use_Count.iReset_Raid_Cnt;

            // RESET_HERO_TRY returns 0 here because its count lives in the map data. GetVIPCost
            // reads it through GetHeroChargeCount instead.
            default: return 0;
        }
    }

    /// <summary>
    /// 구매횟수 초기화 - 구매관련 Type만
    /// </summary>
    /// <param name="_Type"></param>
    /// <param name="byValue"></param>
    public void SetVIPUseCount(EVIP_TYPE _Type, int byValue)
    {
        // Writes straight into the sVIP_Use_Count field, so the change persists. Types with no
        // case are silently ignored.
        switch (_Type)
        {
            case EVIP_TYPE.BUY_SKILL_POINT:
                sVIP_Use_Count.iBuy_SkillPoint = byValue;
                break;
            case EVIP_TYPE.BUY_STAMINA:
                sVIP_Use_Count.iBuy_Stamina = byValue;
                break;
            case EVIP_TYPE.RESET_ARENA_TRY:
                sVIP_Use_Count.iReset_Arena_Try = byValue;
                break;
            case EVIP_TYPE.RESET_ARENA_WAIT:
                sVIP_Use_Count.iReset_Arena_Wait = byValue;
                break;
            case EVIP_TYPE.OPEN_MARKET_BLACK:
                // The cast keeps only the low 8 bits, so a value such as 300 would be stored as
                // 44.
                sVIP_Use_Count.byBlackShowType = (byte)byValue;
                break;
            case EVIP_TYPE.OPEN_MARKET_HIDDEN:
                sVIP_Use_Count.byHiddenShowType = (byte)byValue;
                break;



            //tf0519 추가
            case EVIP_TYPE.BUY_CLEAR_TICKET:
                sVIP_Use_Count.iBuy_ClearPoint = byValue;
                break;
            case EVIP_TYPE.RESET_RAID_TRY:
                sVIP_Use_Count.iReset_Raid_Cnt = byValue;
                break;
        }
    }
    /// <summary>
    /// 해당 구매 횟수로 VIP 코스트 가져오기
    /// </summary>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public int GetVIPCost(EVIP_TYPE _Type, int _iValue = 0)
    {
        // The maximum count is both the clamp and the key that must exist. If the cost table has
        // no row with that key, the cost is 0, for example when the grade's limit is 0 and there
        // is no row 0.
        int iMaxCount = GetVIPCostMaxCount(_Type);

        // Cost rows are keyed by purchase number, so the next purchase after n uses reads row n +
        // 1.
        int iCountIdx = 0;

        if (!dicVIPCost.ContainsKey(iMaxCount))
            return 0;

        switch (_Type)
        { 
            case EVIP_TYPE.BUY_SKILL_POINT:
                // Once the limit is reached, the last row's price is reused. With a limit of 5, 2
                // uses read row 3 and 5 uses read row 5.
                if (sVIP_Use_Count.iBuy_SkillPoint == iMaxCount)
                    iCountIdx = iMaxCount;
                else
                    iCountIdx = sVIP_Use_Count.iBuy_SkillPoint + 1;

                // The column is already an int, so the cast changes nothing.
                return (int)dicVIPCost[iCountIdx].iBuy_SkillPoint;

            case EVIP_TYPE.BUY_STAMINA:
                if (sVIP_Use_Count.iBuy_Stamina == iMaxCount)
                    iCountIdx = iMaxCount;
                else
                    iCountIdx = sVIP_Use_Count.iBuy_Stamina + 1;

                return (int)dicVIPCost[iCountIdx].iBuy_Stamina;

            case EVIP_TYPE.RESET_ARENA_TRY:
                if (sVIP_Use_Count.iReset_Arena_Try == iMaxCount)
                    iCountIdx = iMaxCount;
                else
                    iCountIdx = sVIP_Use_Count.iReset_Arena_Try + 1;

                return (int)dicVIPCost[iCountIdx].iReset_Arena_Try;

            case EVIP_TYPE.RESET_HERO_TRY:
                

                //iValue는 체크할 챕터
                if (MonoSingleton<Info_Manager>.instance.Map.GetHeroChargeCount(_iValue) == iMaxCount)
                    iCountIdx = iMaxCount;
                else
                    iCountIdx = MonoSingleton<Info_Manager>.instance.Map.GetHeroChargeCount(_iValue) + 1;

                // The hero count is read per chapter from the map data, and _iValue is passed
                // through as that chapter. The count is fetched twice, once for the comparison and
                // once for the increment.
                return (int)dicVIPCost[iCountIdx].iReset_Hero_Try;


            //tf0519 추가  
            case EVIP_TYPE.BUY_CLEAR_TICKET:
                // These two types clamp with >=, so a stored count above the limit still reads the
                // last row.
                if (sVIP_Use_Count.iBuy_ClearPoint >= iMaxCount)
                    iCountIdx = iMaxCount;
                else
                    iCountIdx = sVIP_Use_Count.iBuy_ClearPoint + 1;

                return (int)dicVIPCost[iCountIdx].iBuy_ClearPoint;

	         case EVIP_TYPE.RESET_RAID_TRY:
                if (sVIP_Use_Count.iReset_Raid_Cnt >= iMaxCount)
                    iCountIdx = iMaxCount;
                else
                    iCountIdx = sVIP_Use_Count.iReset_Raid_Cnt + 1;

                // With a last cost key of 10 and 12 recorded raid resets, the clamp reads row 10.
                return (int)dicVIPCost[iCountIdx].iReset_Raid_Try;

            default:
                // Types with no priced action cost 0.
                return 0;
        }
    }

    /// <summary>
    /// VIP 컨텐츠 오픈상태 확인
    /// </summary>
    /// <param name="_Type"></param>
    /// <returns></returns>
    public bool CheckVIPOpen(EVIP_OPENCONTENTS _Type)
    {
        // The enum's byte value is the array index. This throws if Data_Release has nulled the
        // array or if the value is 8 or more.
        return bVIPContents[(byte)_Type];
    }

    /// <summary>
    /// VIP 컨텐츠 상태 설정
    /// </summary>
    /// <param name="_Type"></param>
    /// <param name="_bOn"></param>
    public void SetVIPOpen(EVIP_OPENCONTENTS _Type, bool _bOn)
    {
        // Same indexing rules as CheckVIPOpen. Since the arena aliases equal START, they all write
        // slot 0.
        bVIPContents[(byte)_Type] = _bOn;
    }

    /// <summary>
    /// 구입 골드 얻기.
    /// </summary>
    /// <param name="iCurBuyGoldCnt"></param>
    /// <param name="iUserLevel"></param>
    /// <returns></returns>
    public int GetVIPRewardGold(int iCurBuyGoldCnt, int iUserLevel)
    {
        // The bonus grows by tiers based on the purchase number. Count 1 gives 0%, 4 gives 12%, 5
        // jumps to 30%, 9 gives 38%, 10 jumps to 70%, and each later purchase adds 1%.
        int iRewardGold = 0;        
        float fPercent = 0f;

        // 4차까지 4% 씩 증가
        if (iCurBuyGoldCnt < 5)
            fPercent = 0.04f * (iCurBuyGoldCnt - 1);            

        // 5차부터 30%에서 2% 씩 증가
        else if(iCurBuyGoldCnt < 10)
            fPercent = (float)(0.30 + 0.02 * (iCurBuyGoldCnt - 5));   
        
        else
            fPercent = (float)(0.70 + 0.01 * (iCurBuyGoldCnt - 10));
                            
        // The base grows by 100 per user level on top of 20000. At level 30 it is 23000, and at
        // purchase 5 the reward is 1.30 × 23000 = 29900.
        int iBoughtGold = iUserLevel * 100 + (int)20000;             // 기본 보상 계산 
        // The sum is computed in double, and the int cast drops any fraction.
        iRewardGold = (int)((1.0 + fPercent) * (float)iBoughtGold);

        return iRewardGold;
    }


    /// <summary>
    /// 구입누적금액 별 VIP 등급 얻기
    /// </summary>
    /// <param name="dia"></param>
    /// <returns></returns>
    public byte GetVIPGrade(int dia)
    {
        // Stays 0 when the diamond total is below the first row's requirement.
        byte byResultGrade = 0;

        // Walks rows in enumeration order and stops at the first requirement the total has not
        // reached. With requirements 0, 100 and 500 and a total of 300, the loop ends at grade 1.
        // This assumes requirements rise in enumeration order.
        foreach (var iter in dicVIPGrade)
        {
            if (dia < iter.Value.iNeed_Dia)
                break;

            // The key is cast to byte, so grade keys must stay within 0 to 255.
            byResultGrade = (byte)iter.Key;
        }

        return byResultGrade;
    }

    /// <summary>
    /// strId holds the localized format string, not a key. When the whole flag is true the full
    /// formatted line is wrapped; otherwise only the value is wrapped before being put into the
    /// format.
    /// </summary>
    private string GetVIPBenefit_BBCode(bool isAllApplyBBCode, string strId, string value = null)
    {
        string strBenefitDesc = string.Empty;

        // Passed unchanged to Util.ApplyBBCodeToString as the opening tag.
        string strStart = "[F9EE0B]";        //뒤에 내려 쓰면 계속 적용원할때 넣으면됨.

        //구매한 혜택 숫자 - 다음에 적용
        if (isAllApplyBBCode == true)
        {
            // Flag benefits pass no value, so the string is wrapped as it is without calling
            // string.Format.
            if (value == null)
                strBenefitDesc = Util.ApplyBBCodeToString(strStart, strId);
            else
                strBenefitDesc = Util.ApplyBBCodeToString(strStart, string.Format(strId, value));
        }
        else
            strBenefitDesc = string.Format(strId, Util.ApplyBBCodeToString(strStart, value));

        // GetVIPBenefit passes isNew as the flag. A newly gained benefit is highlighted in full,
        // while an increased one has only its number highlighted.
        return strBenefitDesc;
    }

    /// <summary>
    /// VIP 등급에 따른 각종 혜택을 String으로 반환
    /// </summary>
    /// <param name="byGrade"></param>
    /// <returns></returns>
    public string GetVIPBenefit(byte byGrade)
    {
        // Stays null for grade 0, and then every benefit goes to the plain list because there is
        // nothing to compare against.
        Master_VIP beforeInfo = null;
        Master_VIP VIPInfo;

        int iPreGrade = byGrade - 1;
        // GetVIPInfo throws when the grade below has no row. That happens before the TryGetVIPInfo
        // check, so a missing lower row fails even if this grade exists.
        if (iPreGrade >= 0)
            beforeInfo = GetVIPInfo(iPreGrade);

        //1. 해당 VIP 정보 받기.
        if (TryGetVIPInfo(byGrade, out VIPInfo) == false)
            return string.Empty;

        //2. 스트링 빌더로 바꾸기.
        StringBuilder sbResult = new StringBuilder();       //기존 혜택
        // Benefits the lower grade lacked, meaning a zero or false value, go here and are listed
        // first.
        StringBuilder sbNewContents = new StringBuilder();     //새롭게 생긴 컨텐츠
        // Benefits the lower grade had at a different value go here and are listed second.
        // Unchanged ones go to sbResult and come last.
        StringBuilder sbUpdateContents = new StringBuilder();  //갱신된 컨텐츠

        string strBuf = string.Empty;       //기본 스트링 버퍼
        // Reset in each branch that compares, so the value from one benefit never carries into the
        // next.
        bool isNew = false;

        //3-1. 스태미나 구매 가능 횟수  - 필수적으로 이거나옴.
        if (beforeInfo != null && beforeInfo.iMaxCnt_Buy_Stamina != VIPInfo.iMaxCnt_Buy_Stamina)
        {
            // A stamina limit that goes from 0 to any value counts as new, and a change from 3 to
            // 5 counts as updated.
            isNew = beforeInfo.iMaxCnt_Buy_Stamina == 0;
            strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash13"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Buy_Stamina));

            if (isNew)
                sbNewContents.AppendLine(strBuf);
            else
                sbUpdateContents.AppendLine(strBuf);
        }
        
        
        else
            sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash13"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Buy_Stamina)));

        //3-2. 영웅시련 재시도 횟수
        if (VIPInfo.iMaxCnt_Reset_Hero_Try > 0)
        {
            // Unlike stamina, this line and the later ones are left out entirely when the current
            // grade's value is 0.
            if (beforeInfo != null && beforeInfo.iMaxCnt_Reset_Hero_Try != VIPInfo.iMaxCnt_Reset_Hero_Try)
            {
                isNew = beforeInfo.iMaxCnt_Reset_Hero_Try == 0;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash15"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Reset_Hero_Try));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash15"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Reset_Hero_Try)));
        }

        //====================================================================================
        // 새로운 혜택 갱신 추가 === 2.3 업데이트
        //====================================================================================
        //3-3. 스킬포인트 구매 횟수
        if (VIPInfo.iMaxCnt_Buy_SkillPoint > 0 && VIPInfo.iMaxCnt_Buy_SkillPoint > 0)
        {
            // The condition is written twice but is just a check that the value is positive.
            if (beforeInfo != null && beforeInfo.iMaxCnt_Buy_SkillPoint != VIPInfo.iMaxCnt_Buy_SkillPoint)
            {
                isNew = beforeInfo.iMaxCnt_Buy_SkillPoint == 0;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash16"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Buy_SkillPoint));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash16"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Buy_SkillPoint)));
        }
        //3-4. 아레나 도전 가능 횟수
        if (VIPInfo.iMaxCnt_Reset_Arena_Try > 0 && VIPInfo.iMaxCnt_Reset_Arena_Try > 0)
        {
            if (beforeInfo != null && beforeInfo.iMaxCnt_Reset_Arena_Try != VIPInfo.iMaxCnt_Reset_Arena_Try)
            {
                isNew = beforeInfo.iMaxCnt_Reset_Arena_Try == 0;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash17"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Reset_Arena_Try));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash17"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Reset_Arena_Try)));
        }

        //3-5. 스킬포인트 최대 개수
        if (VIPInfo.iMax_SkillPoint > 0 && VIPInfo.iMax_SkillPoint > 0)
        {
            if (beforeInfo != null && beforeInfo.iMax_SkillPoint != VIPInfo.iMax_SkillPoint)
            {
                isNew = beforeInfo.iMax_SkillPoint == 0;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash19"), Util.ConvNumberToStringWithComma(VIPInfo.iMax_SkillPoint));
                                    
                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash19"), Util.ConvNumberToStringWithComma(VIPInfo.iMax_SkillPoint)));
        }

        //3-6. 강화 훈련 보상 골드증가 
        if (VIPInfo.fSummonTraining_Reward_Gold > 0f)
        {
            if (beforeInfo != null && beforeInfo.fSummonTraining_Reward_Gold != VIPInfo.fSummonTraining_Reward_Gold)
            {
                isNew = beforeInfo.fSummonTraining_Reward_Gold == 0f;
                // The fraction is shown multiplied by 100. A change from 0 to 0.1 appears as a new
                // benefit showing 10.
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash20"), Util.ConvNumberToStringWithComma(VIPInfo.fSummonTraining_Reward_Gold * 100));
                               
                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }           
            else
                sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash20"), Util.ConvNumberToStringWithComma(VIPInfo.fSummonTraining_Reward_Gold * 100)));
        }
       
        //3-7. 강화 조련 재시도 가능 횟수                                        
        if (VIPInfo.iMaxCnt_Reset_SummonTraining > 0)
        {
            if (beforeInfo != null && beforeInfo.iMaxCnt_Reset_SummonTraining != VIPInfo.iMaxCnt_Reset_SummonTraining)
            {
                isNew = beforeInfo.iMaxCnt_Reset_SummonTraining == 0;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash35"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Reset_SummonTraining));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash35"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Reset_SummonTraining)));
        }

        //3-8. 히든 상점 보기
        if (VIPInfo.bTF_Open_Market_Hidden)
        {
            // This block only runs when the current flag is true, so a different previous flag
            // must be false. isNew is then true and the line always goes to the new list.
            if (beforeInfo != null && beforeInfo.bTF_Open_Market_Hidden != VIPInfo.bTF_Open_Market_Hidden)
            {
                isNew = !beforeInfo.bTF_Open_Market_Hidden;
                // No value is passed, so the whole localized string is wrapped.
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash21"));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString("Cash21"));
        }

        //3-9.블랙 상점 보기
        if (VIPInfo.bTF_Open_Market_Black)
        {
            if (beforeInfo != null && beforeInfo.bTF_Open_Market_Black != VIPInfo.bTF_Open_Market_Black)
            {
                isNew = !beforeInfo.bTF_Open_Market_Black;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash22"));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString("Cash22"));
        }

        //3-10.탐험 클리어 티켓 1개 사용
        if (VIPInfo.bTF_Use_Clearticket)
        {
            if (beforeInfo != null && beforeInfo.bTF_Use_Clearticket != VIPInfo.bTF_Use_Clearticket)
            {
                isNew = !beforeInfo.bTF_Use_Clearticket;
                // This is the only benefit that uses this string key. The same new-or-unchanged
                // rule applies as for the other flags.
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("DailyDungeon1+Cash26"));
                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString("DailyDungeon1+Cash26"));
        }

        //3-11. 탐사 클리어 티켓 10개 사용 가능
        if (VIPInfo.bTF_Use_Clearticket_10)
        {
            if (beforeInfo != null && beforeInfo.bTF_Use_Clearticket_10 != VIPInfo.bTF_Use_Clearticket_10)
            {
                isNew = !beforeInfo.bTF_Use_Clearticket_10;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash24"));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString("Cash24"));
        }

        // The unlimited clear-ticket flag follows the same flag pattern as the one- and ten-ticket
        // flags above it.
        if (VIPInfo.bTF_Use_Clearticket_Unlimited)
        {
            if (beforeInfo != null && beforeInfo.bTF_Use_Clearticket_Unlimited != VIPInfo.bTF_Use_Clearticket_Unlimited)
            {
                isNew = !beforeInfo.bTF_Use_Clearticket_Unlimited;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash30"));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }


            else
                sbResult.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString("Cash30"));
        }

        //3-12. 유물 강화 시도 걷어내기
        if (VIPInfo.bTF_Use_Artifact_Enhance)
        {
            if (beforeInfo != null && beforeInfo.bTF_Use_Artifact_Enhance != VIPInfo.bTF_Use_Artifact_Enhance)
            {
                isNew = !beforeInfo.bTF_Use_Artifact_Enhance;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash25"));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(MonoSingleton<Info_Manager>.instance.String.GetString("Cash25"));
        }

        //3-13. 탐사 시도 횟수
        if (VIPInfo.iMaxCnt_Tower_Try > 0)
        {
            // Tower tries are listed like the other counters, and 0 hides the line.
            if (beforeInfo != null && beforeInfo.iMaxCnt_Tower_Try != VIPInfo.iMaxCnt_Tower_Try)
            {
                isNew = beforeInfo.iMaxCnt_Tower_Try == 0;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash27"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Tower_Try));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
            
            
            else
                sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash27"), Util.ConvNumberToStringWithComma(VIPInfo.iMaxCnt_Tower_Try)));
        }
        //3-14. 동굴 입장 인원 수
        if (VIPInfo.iMax_Cave_Cnt > 0)
        {
            if (beforeInfo != null && beforeInfo.iMax_Cave_Cnt != VIPInfo.iMax_Cave_Cnt)
            {
                isNew = beforeInfo.iMax_Cave_Cnt == 0;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash29"), Util.ConvNumberToStringWithComma(VIPInfo.iMax_Cave_Cnt));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }
           
            
            else
                sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash29"), Util.ConvNumberToStringWithComma(VIPInfo.iMax_Cave_Cnt)));
        }

        // The daily clear-ticket count is the last benefit added before the three lists are
        // joined.
        if (VIPInfo.iClearTicket_DailyCnt > 0)
        {
            if (beforeInfo != null && beforeInfo.iClearTicket_DailyCnt != VIPInfo.iClearTicket_DailyCnt)
            {
                isNew = beforeInfo.iClearTicket_DailyCnt == 0;
                strBuf = GetVIPBenefit_BBCode(isNew, MonoSingleton<Info_Manager>.instance.String.GetString("Cash41"), Util.ConvNumberToStringWithComma(VIPInfo.iClearTicket_DailyCnt));

                if (isNew)
                    sbNewContents.AppendLine(strBuf);
                else
                    sbUpdateContents.AppendLine(strBuf);
            }        
            else
                sbResult.AppendLine(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash41"), Util.ConvNumberToStringWithComma(VIPInfo.iClearTicket_DailyCnt)));
        }

        //새로 생긴 혜택, 갱신된 혜택, 기존 혜택 순서
        sbNewContents.Append(sbUpdateContents.ToString());      
        // The new, updated and unchanged lists are joined in that order into sbNewContents.
        sbNewContents.Append(sbResult.ToString());
        // Removes the last character left by the final AppendLine so the text does not end with a
        // line break.
        sbNewContents.Remove(sbNewContents.Length - 1, 1);


        return sbNewContents.ToString();
    }   

    public void Recv_Rpy_Login(SRNet.Rpy_Login rpy)
    {
        // Copies the server's counters from the login reply into sVIP_Use_Count through
        // SetVIPUseCount. Hero tries, the arena wait and the market values are not set here.
        SetVIPUseCount(EVIP_TYPE.BUY_SKILL_POINT, rpy.tVip.iBuySkillPointCnt);
        SetVIPUseCount(EVIP_TYPE.BUY_STAMINA, rpy.tVip.iBuyStaminaCnt);
        SetVIPUseCount(EVIP_TYPE.RESET_ARENA_TRY, rpy.tVip.iReset_ArenaTryCnt);
        SetVIPUseCount(EVIP_TYPE.BUY_EXPLORE_STAMINA_NotUsed, rpy.tVip.iBuyExploreStaminaCnt);
        SetVIPUseCount(EVIP_TYPE.RESET_RAID_TRY, rpy.tVip.iReset_Raid_Cnt);
    }
    /// <summary>
    /// The per-user counters behind GetVIPUseCount, SetVIPUseCount and GetVIPCost. A new instance
    /// has every field at zero.
    /// </summary>
    public struct Master_VIP_USE_COUNT
    {
        public int iBuy_Stamina;
        /// <summary>
        /// No method in this class writes or reads this field. The hero count comes from the map
        /// data instead.
        /// </summary>
        public int iReset_Hero_Try;
        public int iBuy_SkillPoint;
        public int iReset_Arena_Try;
        public int iReset_Arena_Wait;

        //zf_0.9
        public long lHiddenEndTime;             //최근 히든 상점 열어둔 시간 (타임 스탬프로 됨)
        /// <summary>
        /// Read and written as the value for OPEN_MARKET_HIDDEN, so it holds the type code rather
        /// than a count.
        /// </summary>
        public byte byHiddenShowType;           //히든 상점 종류
        public long lBlackEndTime;              //최근 블랙 상점 열어둔 시간 (타임 스탬프 됨)
        /// <summary>
        /// SetVIPUseCount stores OPEN_MARKET_BLACK values here after casting them to byte.
        /// </summary>
        public byte byBlackShowType;            //블랙 상점 종류

        //0519
        public int iBuy_ClearPoint;                 //클리어 티켓 구매
        /// <summary>
        /// Set from the login reply and compared with the last cost-table key when pricing a raid
        /// reset.
        /// </summary>
        public int iReset_Raid_Cnt;                 //레이드 티켓 초기화
    }
}
