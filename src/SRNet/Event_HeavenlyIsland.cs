using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace SRNet
{
    public class Ntf_Event_Heavenly_Island_Open
    {
        public Int32 iHeavenly_Island_UID;  // 이벤트 UID
        public long lOpen_RemainTime;       // 이벤트 남은 시간
    };

    #region 낙원섬 정보 이벤트기간 동안 한번만 받음.
    /// <summary>
    /// Sent once per event period; byRefresh 1 asks for refreshed reward data.
    /// </summary>
    public class Req_Heavenly_Island_Info
    {
        public Byte byRefresh;  // 0 일반 1 Refresh Reward
    }

    public class Rpy_Heavenly_Island_Info
    {
        public byte byRet;// 00.성공 01.실패
        public Byte byRefresh;      // 0 일반 1 Refresh Reward
        public Byte byHeavenlyIsland_Open;  // 낙원섬 오픈여부(클라이언트 UI Event 실행)
        public Int32 iHeavenlyIsland_UID;   // UID
        public long lHeavenlyIsland_RemainTime; // 이벤트 종료까지 남은 시간
        public List<Int32> lst_Clear_RewardPID; // 수령 완료한 보상 값
        public List<SHeavenlyRecommendDeck> lst_RecommendDeck;
    }
    #endregion
    #region 기도섬 시작
    public class Req_Heavenly_Island_Start
    {
        /// <summary>
        /// Mode code: 3 battle of prayer, 9 to 19 hell mode, 20 actual match.
        /// </summary>
        public Byte byGameMode;  //3:Battle Of Prayer, 9~19:HellMode, 20 : Actual MAtch , 21 ?? (Exception)
        public Int32 iStage_PID;        //Battle Of Pray , HellMode, ActualMatch 에서 사용( HellMode: HellMode 스테이지 PID, ActualMatch: APVPStage PID )
        public byte byDeckType;         // 0 : 일반 펙,  1 : 친구 덱, 4: ChallengeRank, 5:WeekMatch, 20:Actualmatch, 7:Lobby_Trial_Challenge vs CL_VS_SU<-안씀
        public List<DeckSlot> lstDeckSlot;
    }

    /// <summary>
    /// Echoes the requested mode and stage so the reply can be matched to its request.
    /// </summary>
    public class Rpy_Heavenly_Island_Start
    {
        public byte byRet;// 00.성공 01.실패
        public byte byGameMode; //  요청 byGameMode
        public int iStage_PID;  // 요청 iStage_PID
        public int iStamina;    //  스테미너
        /// <summary>
        /// Seconds left until the next stamina charge.
        /// </summary>
        public long IStaminaNextTime;  // 스테미너 충전까지 남은 초
        public Int32 iUser_Exp; //  유저 레벨 경험치
        public List<SGuild_Buff> lst_MyGuildBattleBuff;
    }
    #endregion
    #region 기도섬 보상수령
    /// <summary>
    /// Result is sent together with lstCheckValue from the battle.
    /// </summary>
    public class Req_Heavenly_Island_Finish
    {
        public Byte byGamemodeResult;  //3:Battle Of Prayer, 9~19:HellMode, 20 : Actual MAtch , 21 ?? (Exception)
        public Byte byGameMode;  //3:Battle Of Prayer, 9~19:HellMode, 20 : Actual MAtch , 21 ?? (Exception)
        public int iStage_PID;
        public int iHeavenlyIsland_RewardPID;
        public List<TInGame_CheckValue> lstCheckValue;
    }
    public class Rpy_Heavenly_Island_Finish
    {
        public byte byRet;// 00.성공 01.실패
        public Byte byGamemodeResult;  //3:Battle Of Prayer, 9~19:HellMode, 20 : Actual MAtch , 21 ?? (Exception)
        public Byte byGameMode;  //3:Battle Of Prayer, 9~19:HellMode, 20 : Actual MAtch , 21 ?? (Exception)
        public int iStage_PID;
        public int iHeavenlyIsland_RewardPID;
        public int iAddCardExp;
        public Int32 iUserExp;           //  유저 레벨 경험치(합산)
        public Int32 iStamina;           // 스테미너
        public long IStaminaNextTime;             // 스테미너 충전까지 남은 초        
        /// <summary>
        /// iUserDia and iFirstRewardDia are not sent when the reward goes by mail; iFirstRewardDia
        /// is 0 if the stage was cleared before.
        /// </summary>
        public Int32 iUserDia;           //   유저 보유 다이아(우편으로 지급할때는 보내지 않는다)
        public Int32 iFirstRewardDia;    // 최초 클리어 다이아, 이미 클리어했을 경우 0 (우편으로 지급할때는 보내지 않는다)
        public List<SItem> listItem;               // 카드 외 획득한 아이템 보상정보 (ex 스테미너, 다이아, 경험치, 물품아이템 등)  -> 얘는 우편으로 보내자..

    }

    #endregion
}
