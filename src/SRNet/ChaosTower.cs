using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace SRNet
{
    #region 카오스 타워 정보
    public class Req_ChaosTower_Info
    {

    }
    /// <summary>
    /// Tower state; the same counters come back in Rpy_ChaosTower_Finish, so both replies should
    /// update the same client fields.
    /// </summary>
    public class Rpy_ChaosTower_Info
    {
        public byte byRet;//응답코드 00:정상  01: 비정상
        public byte byTryCnt;                               // 하루 도전횟수 
        public int iLastClear_StagePID;                 // 마지막으로 클리어한 StagePID
        public byte byEventAppearFloor;             // 이벤트 진행중 몇 일차?
        public long lEventRemainTime;               // 이벤트 종료까지 남은 시간.

        public List<SChaosTower_Month_RewardInfo> lst_MonthRewardInfo;
    }
    #endregion
    #region 카오스 타워 시작
    public class Req_ChaosTower_Start
    {
        public int iStage_PID;                      // 스테이지 테이블의 PID (스테이지 코드)
        /// <summary>
        /// Deck source for the run: 0 normal pvp deck, 1 friend deck, 2 gold deck, 3 recommended
        /// deck.
        /// </summary>
        public Byte byDeckType;                          // BoP 덱구성에 사용한 타입 
                                                    // (0 - 일반 pvp 덱 | 1 - 친구 덱 | 2 - 골드 덱 | 3 - 추천 덱)
        public List<DeckSlot> lstDeckSlot;
    }
    public class Rpy_ChaosTower_Start
    {
        public byte byRet;//응답코드 00:정상  01: 비정상
        public int iStage_PID;                          // 보스스테이지PID
        public List<int> lst_RandMonsterPID;        // 무작위로 구성된 몬스터
        /// <summary>
        /// Guild buffs applied to this battle.
        /// </summary>
        public List<SGuild_Buff> lst_MyGuildBattleBuff;     // battle gvg gve버프 0:attack, 1:def, 3:hp (1 is up 2 is down 3 is hp)
        public List<SDrop_Item> listDrop_Item;
    }
    #endregion
    #region 카오스 타워 보상 수령
    /// <summary>
    /// byGamemodeResult here uses 1 instant clear, 2 normal clear, 3 fail, while the reply's own
    /// field comment uses 0, 1, 2, so map values per message.
    /// </summary>
    public class Req_ChaosTower_Finish
    {
        public Byte byGamemodeResult;                              // BoP 등록 여부 (1 - 즉시 클리어 | 2 - 일반 클리어 | 3 - 실패)
        public int iStage_PID;                          // PvP 스테이지 테이블의 PID
        /// <summary>
        /// Checksum of the reward the client showed, sent with listReward_Item for the server to
        /// compare.
        /// </summary>
        public int iReward_CheckSum;               // 클라측에서 플라이어가 넘어갔을때 표기한 보상의 체크섬

        public List<SReward_Item> listReward_Item;
    }
    public class Rpy_ChaosTower_Finish
    {
        public byte byRet;//응답코드 00:정상  01: 비정상
        public byte byGamemodeResult;                           // 0:PvP 승리, 1:일반 승리, 2:Lose
        public byte byTryCnt;                                   // 하루 도전횟수 
        public int iLastClear_StagePID;                     // 마지막으로 클리어한 StagePID
        public byte byEventAppearFloor;                 // 이벤트 진행중 몇 일차?
        public long lEventRemainTime;               // 이벤트 종료까지 남은 시간.
        /// <summary>
        /// Stage rewards and event rewards arrive in separate lists; either may be empty.
        /// </summary>
        public List<SItem> listReward;                      // 스테이지에서 받는 보상
        public List<SItem> lstEventReward;               // 이벤트 진행으로 인해 받는 보상
    }
    #endregion
}
