using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace SRNet
{
    #region 길드 던전 정보
    public class Req_GuildDungeon_Info
    {

    }

    /// <summary>
    /// Summary of all guild dungeons.
    /// </summary>
    public class Rpy_GuildDungeon_Info
    {
        public byte byRet;// 00.성공 01.실패
        public List<TGuildDungeon> lst_GuildDungeon;
    };
    #endregion
    #region 길드 던전 디테일 정보
    public class Req_GuildDungeon_Detail_Info
    {
        public Int32 iDungeonPID;
    }

    public class Rpy_GuildDungeon_Detail_Info
    {
        public byte byRet;// 00.성공 01.실패
        public Int32 iDungeonPID; // 던전 PID
        /// <summary>
        /// Member count is for display only.
        /// </summary>
        public Byte byGuildMemberCnt; // 길드인원 숫자(연출용)
        public List<TGuildDungeonStage> lst_GuildDungeonStage; // 스테이지개방, 던전 데이터
    };
    #endregion
    #region 길드 던전 개방 신청
    public class Req_GuildDungeon_Open
    {
        public Int32 iStagePID;
    }

    /// <summary>
    /// Opening a stage returns the guild donation total and the opened stage's state.
    /// </summary>
    public class Rpy_GuildDungeon_Open
    {
        public byte byRet;// 00.성공 01.실패
        public Int32 iStagePID; // pid
        public Int32 iGuildDonate; // 길드 기부량
        public TGuildDungeonStage tGuildDungeonStage;
    };
    #endregion
    #region 덱구성 정보
    public class Req_GuildDungeon_DeckSet
    {
        public Int32 iStagePID;
    }

    /// <summary>
    /// Deck setup data for a stage, including recommended decks.
    /// </summary>
    public class Rpy_GuildDungeon_DeckSet
    {
        public byte byRet;// 00.성공 01.실패
        public Int32 iStagePID; // pid
        public TGuildDungeonStage tGuildDungeonStage;
        public List<DeckSlot> lst_RecommendDeck;
    };
    #endregion
    #region 덱구성 진입
    /// <summary>
    /// Sent when leaving deck setup for a stage.
    /// </summary>
    public class Req_GuildDungeon_DeckSet_Back
    {
        public Int32 iStagePID;
    }

    public class Rpy_GuildDungeon_DeckSet_Back
    {
        public byte byRet;// 00.성공 01.실패
        public Int32 iStagePID; // pid
    };

    #endregion
    #region 길드 던전 시작
    public class Req_GuildDungeon_Start
    {
        /// <summary>
        /// Guild dungeon modes use codes 50 to 59.
        /// </summary>
        public Byte byGameMode;  //50~59:GuildDungeon
        public Int32 iStage_PID;        //Battle Of Pray , HellMode, ActualMatch 에서 사용( HellMode: HellMode 스테이지 PID, ActualMatch: APVPStage PID )
        public Byte byDeckType;
        public List<DeckSlot> lstDeckSlot;
    }

    public class Rpy_GuildDungeon_Start
    {
        public byte byRet;// 00.성공 01.실패
        public byte byGameMode; //  요청 byGameMode
        public Int32 iStage_PID;  // 요청 iStage_PID
        /// <summary>
        /// Daily entry count; iInRushTime is the time of entry.
        /// </summary>
        public byte byDungeonTryCnt; // 일일 진입 횟수
        public Int32 iInRushTime; // 들어온 시간
        public List<Int32> lst_MonsterHp;
        public List<SGuild_Buff> lst_MyGuildBattleBuff;
    }
    #endregion
    #region 덱구성 정보
    /// <summary>
    /// byInRushKill flags death during the rush; iDamage is only the damage newly dealt in this
    /// battle, not a total.
    /// </summary>
    public class Req_GuildDungeon_Finish
    {
        public Byte byGamemodeResult;
        public Byte byGameMode;  //50~59:GuildDungeon
        public Int32 iStage_PID;
        public Byte byInRushKill;        //러시에서 사망했나
        public Int32 iDamage;            //새로 가한 데미지
        /// <summary>
        /// Remaining monster HP after the battle, in the same order as the list sent by
        /// Rpy_GuildDungeon_Start.
        /// </summary>
        public List<Int32> lst_MonsterHp;
        public List<TInGame_CheckValue> lstCheckValue;
    };

    /// <summary>
    /// Returns accumulated damage and rank both before and after this battle, so the client can
    /// show the change.
    /// </summary>
    public class Rpy_GuildDungeon_Finish
    {
        public byte byRet;// 00.성공 01.실패
        public Byte byGamemodeResult;
        public Byte byGameMode;  //GuildDungeon
        public Int32 iStage_PID; // pid
        /// <summary>
        /// Rush rewards; may be empty.
        /// </summary>
        public List<SItem> lst_InRush_Reward; // 러시 보상
        public Int32 iCurDamage; // 누적 데미지
        public Byte byCurRank; // 현재 랭킹
        public Int32 iBeforeDamage; // 이전 누적 데미지
        public Byte byBeforeRank; // 이전 랭킹
    };
    #endregion
    #region 나가기 리스트
    public class Req_GuildDungeon_GiveupList
    {
        public Int32 iStagePID;
    }

    /// <summary>
    /// Users listed for the give-up screen of a stage.
    /// </summary>
    public class Rpy_GuildDungeon_GiveupList
    {
        public byte byRet;// 00.성공 01.실패
        public Int32 iStagePID; // pid
        public List<TGuildDungeon_GiveUp> lst_GiveupUser;
    };
    #endregion
    #region 나가기
    public class Req_GuildDungeon_Giveup
    {
        public Int32 iStagePID;
    }

    public class Rpy_GuildDungeon_Giveup
    {
        public byte byRet;// 00.성공 01.실패
        public Int32 iStagePID; // pid
    };
    #endregion
    #region 랭킹 브로드
    public class Req_GuildDungeon_Rank_List
    {
        /// <summary>
        /// 0 asks for the ranking during battle, 1 during the rush; the reply echoes it.
        /// </summary>
        public byte byRankType; // 0 : 전투중, 1 : 러쉬중
        public Int32 iStagePID;
    }

    public class Rpy_GuildDungeon_Rank_List
    {
        public byte byRet;//  00.성공 01.실패
        public byte byRankType; // 0 : 전투중, 1 : 러쉬중
        public List<SRank> lst_Rank;
    };
    #endregion
}
