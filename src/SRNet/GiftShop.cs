using System;
using Nettention.Proud;

namespace SRNet
{
    #region 클리어 선물 상점 정보

    public class Req_Roulette_Gift_Info
    {

    }

    /// <summary>
    /// Gift roulette state: free plays left and seconds until the cooldown ends.
    /// </summary>
    public class Rpy_Roulette_Gift_Info
    {
        public byte byRet;// 00.성공 01.실패
        public Int32 iRoulette_Count;        // 현재 선물 상자 룰렛 무료 플레이 횟수
        public long IRoulette_NextTime;      // 선물 상자 룰렛 플레이 Cool Time 초
        /// <summary>
        /// Price of choosing a box rises every 10 plays, e.g. 1000, 2000, 3000; in the full version
        /// it keeps rising up to 100 plays, in the other version it stops at 5000 after 20 plays.
        /// </summary>
        public Int32 iBattlePoint;           // 선물상자 이용권 1장파는거 대신 100개씩 파는 거는 어떨지? (선물상자 고르는데 필요한 가격 매 10판마다 100씩 증가)
        // 매 10판마다 가격 인상 :: 포인트
        // 전체버전일 경우 100번 플레이까지는 이런 느낌으로 계속 100개씩 값이 올라갑니다. (1000,2000,3000,4000,5000....9999,10000)
        // 번전일 경우 20번 플레이까지 이런 느낌으로 계속 100개씩 값이 올라갑니다. (1000,2000,3000,4000,5000....5000,5000)
    };
    #endregion
    #region 클리어 선물 상점 정보 -> 선물 뽑기
    public class Req_Roulette_Gift_Play
    {
        /// <summary>
        /// Play type: 0 free, 1 paid, 2 friendship points.
        /// </summary>
        public Byte byRoulette_Type;                 // 0:무료, 1:유료, 2:우정포인트
    }

    public class Rpy_Roulette_Gift_Play
    {
        public byte byRet;// 00.성공 01.실패
        public Byte byRoulette_Type;         // 룰렛 타입에 따른 플레이 타입
        public Int32 iRoulette_Count;        // 현재 선물 상자 룰렛 무료 플레이 횟수
        public long IRoulette_NextTime;      // 선물 상자 룰렛 플레이 Cool Time
        /// <summary>
        /// Not sent for a free play, so keep the previous value then.
        /// </summary>
        public Int32 iBattlePoint;           // 현재 보유 중인 선물상자 선택권 포인트(무료플레이일 경우 전달 X)
        public Int32 iUserExp;               // 유저 경험치 (선물 상자 룰렛에 귀속되면 경험치는 지급이다.)
        public Int32 iClearTicket;           // 무료상자로 이용 가능한 선물 상자 IR_TICKET(현재 우정 포인트와 동일.)
        public long lClearTicketNextTime;    // 무료상자로 이용 가능한 선물 상자 IR_TICKET 충전까지 남은 초 (현재 우정포인트와 동일.)
        public Int32 iGiftPID;               // 선택한 선물 상자 PID
    };
    #endregion
}
