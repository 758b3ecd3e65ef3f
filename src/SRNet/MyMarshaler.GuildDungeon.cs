/*
 * Serializes guild dungeon request, reply and record types to and from Proud Message buffers.
 * Every Read consumes fields in the same order its paired Write produces them, and always starts
 * from a new instance handed back through the out parameter. Fields are matched by position only,
 * so an order mismatch shifts every later value. Lists are framed as a scalar count followed by
 * each element, and composite fields delegate to other MyMarshaler overloads chosen by type. Every
 * reply type here begins with byRet, and most echo the stage or dungeon number sent in the
 * request.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;
namespace SRNet
{
    public partial class MyMarshaler : Nettention.Proud.Marshaler
    {
        public static void Read(Nettention.Proud.Message msg, out TGuildDungeon value)
        {
            value = new TGuildDungeon();
            msg.Read(out value.iOpenDungeonPID);	//  개방된 길드 던전 PID
        }

        public static void Write(Nettention.Proud.Message msg, TGuildDungeon value)
        {
            msg.Write(value.iOpenDungeonPID);
        }

        /// <summary>
        /// Reads a scalar count and then that many dungeon records. A zero or negative count gives
        /// an empty list, never null.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<TGuildDungeon> value)
        {
            value = new List<TGuildDungeon>();

            int size = 0;
            msg.ReadScalar(ref size);
            for (int i = 0; i < size; ++i)
            {
                TGuildDungeon value2;
                MyMarshaler.Read(msg, out value2);
                value.Add(value2);
            }
        }

        /// <summary>
        /// A null list throws, because Count is read first. Elements are written in list order
        /// after the count.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, List<TGuildDungeon> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (var value2 in value)
            {
                MyMarshaler.Write(msg, value2);
            }
        }
        /// <summary>
        /// Twelve scalar values followed by the monster HP list. The Write below must keep this
        /// exact order, since nothing in the stream names the fields.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out TGuildDungeonStage value)
        {
            value = new TGuildDungeonStage();
            msg.Read(out value.iStagePID);				//  길드 던전 스테이지 PID
            msg.Read(out value.iSumDamage);				//  입력 데미지 합
            msg.Read(out value.byRank);				//  나의 랭킹
            msg.Read(out value.byTryCnt);				//  나의 도전횟수
            msg.Read(out value.iPlaying_RemainTime);			//  클라에게 보여질 남은 도전 시간
            msg.Read(out value.iPlying_UserLevel);			//  도전중인 유저의 친구 레벨
            msg.Read(out value.iPlying_FramePID);			//  도전중인 유저의 친구 프레임 PID
            msg.Read(out value.iPlying_IconPID);				//  도전중인 유저의 친구 아이콘 PID
            msg.Read(out value.strPlaying_UserName);		//  도전중인 유저의 닉네임
            msg.Read(out value.byState);				//  현재 스테이지 개방 상태 ( 0 : 개방 대기 상태, 1 : 도전 가능, 2 : 도전 중, 3 : 클리어 )
            msg.Read(out value.byGiveupCount);			//  포기 유저의 수
            msg.Read(out value.iHourSinceOpen);			//  개방되고 몇시간 흘렀는지..;
            MyMarshaler.Read(msg, out value.lst_MonsterHp);	    //  현재 몬스터의 체력
        }

        /// <summary>
        /// Writes the thirteen values in the Read's order, with the HP list last.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, TGuildDungeonStage value)
        {
            msg.Write(value.iStagePID);
            msg.Write(value.iSumDamage);
            msg.Write(value.byRank);
            msg.Write(value.byTryCnt);
            msg.Write(value.iPlaying_RemainTime);
            msg.Write(value.iPlying_UserLevel);
            msg.Write(value.iPlying_FramePID);
            msg.Write(value.iPlying_IconPID);
            msg.Write(value.strPlaying_UserName);
            msg.Write(value.byState);
            msg.Write(value.byGiveupCount);
            msg.Write(value.iHourSinceOpen);
            MyMarshaler.Write(msg, value.lst_MonsterHp);
        }

        /// <summary>
        /// Each stage is decoded in full, including its own HP list, before the next stage's bytes
        /// are read.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<TGuildDungeonStage> value)
        {
            value = new List<TGuildDungeonStage>();

            int size = 0;
            msg.ReadScalar(ref size);
            for (int i = 0; i < size; ++i)
            {
                TGuildDungeonStage value2;
                MyMarshaler.Read(msg, out value2);
                value.Add(value2);
            }
        }

        /// <summary>
        /// The count goes first, so the reader knows how many full stage records follow.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, List<TGuildDungeonStage> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (var value2 in value)
            {
                MyMarshaler.Write(msg, value2);
            }
        }
        /// <summary>
        /// Empty request: Read only allocates an instance, and the paired Write adds no bytes.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_Info value)
        {
            value = new Req_GuildDungeon_Info();
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_Info value)
        {
        }

        /// <summary>
        /// The result byte comes first, then the list of opened dungeons.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_Info value)
        {
            value = new Rpy_GuildDungeon_Info();
            msg.Read(out value.byRet);
            MyMarshaler.Read(msg, out value.lst_GuildDungeon);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_Info value)
        {
            msg.Write(value.byRet);
            MyMarshaler.Write(msg, value.lst_GuildDungeon);
        }
        /// <summary>
        /// Asks for one dungeon's detail by its number. The reply echoes that number ahead of the
        /// member count and the stage list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_Detail_Info value)
        {
            value = new Req_GuildDungeon_Detail_Info();
            msg.Read(out value.iDungeonPID);				//  길드 던전 PID
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_Detail_Info value)
        {
            msg.Write(value.iDungeonPID);
        }

        /// <summary>
        /// Reads byRet, the echoed dungeon number and the member count, then the stage list. The
        /// Write below keeps the same order.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_Detail_Info value)
        {
            value = new Rpy_GuildDungeon_Detail_Info();
            msg.Read(out value.byRet);
            msg.Read(out value.iDungeonPID);			//  길드 던전 PID
            msg.Read(out value.byGuildMemberCnt);	//  길드 가입 유저 수
            MyMarshaler.Read(msg, out value.lst_GuildDungeonStage);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_Detail_Info value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iDungeonPID);
            msg.Write(value.byGuildMemberCnt);
            MyMarshaler.Write(msg, value.lst_GuildDungeonStage);
        }
        /// <summary>
        /// The open request carries only the stage number.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_Open value)
        {
            value = new Req_GuildDungeon_Open();
            msg.Read(out value.iStagePID);	//  스테이지 PID
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_Open value)
        {
            msg.Write(value.iStagePID);
        }

        /// <summary>
        /// After the echoed stage number, the reply adds the user's guild donation value and then a
        /// single stage record, decoded by the stage overload above.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_Open value)
        {
            value = new Rpy_GuildDungeon_Open();
            msg.Read(out value.byRet);
            msg.Read(out value.iStagePID);		//  개방을 시도한 특정 스테이지 PID
            msg.Read(out value.iGuildDonate);	//  현재 유저의 길드 기여포인트
            MyMarshaler.Read(msg, out value.tGuildDungeonStage);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_Open value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iStagePID);
            msg.Write(value.iGuildDonate);
            MyMarshaler.Write(msg, value.tGuildDungeonStage);
        }
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_DeckSet value)
        {
            value = new Req_GuildDungeon_DeckSet();
            msg.Read(out value.iStagePID);	    //  스테이지 PID
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_DeckSet value)
        {
            msg.Write(value.iStagePID);
        }

        /// <summary>
        /// After the echoed stage number, the reply carries the stage record and then the
        /// recommended deck list. Both are decoded by other MyMarshaler overloads, in that order.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_DeckSet value)
        {
            value = new Rpy_GuildDungeon_DeckSet();
            msg.Read(out value.byRet);
            msg.Read(out value.iStagePID);		// 확보를 시도한 특정 스테이지 PID
            MyMarshaler.Read(msg, out value.tGuildDungeonStage);
            MyMarshaler.Read(msg, out value.lst_RecommendDeck);	// 이 길드 던전용 추천덱( 덱Slot 리스트 )
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_DeckSet value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iStagePID);
            MyMarshaler.Write(msg, value.tGuildDungeonStage);
            MyMarshaler.Write(msg, value.lst_RecommendDeck);
        }

        /// <summary>
        /// The request to release a secured stage carries just the stage number. The reply below
        /// puts byRet in front of that same number.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_DeckSet_Back value)
        {
            value = new Req_GuildDungeon_DeckSet_Back();

            msg.Read(out value.iStagePID);		//  확보했던 스테이지 PID
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_DeckSet_Back value)
        {
            msg.Write(value.iStagePID);
        }

        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_DeckSet_Back value)
        {
            value = new Rpy_GuildDungeon_DeckSet_Back();
            msg.Read(out value.byRet);
            msg.Read(out value.iStagePID);
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_DeckSet_Back value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iStagePID);
        }

        /// <summary>
        /// Mode, stage and deck type bytes, then the deployed card list. The Write below emits them
        /// in the same sequence.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_Start value)
        {
            value = new Req_GuildDungeon_Start();

            msg.Read(out value.byGameMode);			//  게임 모드, ( 0 : 공략, 1 : 무한 공략 )
            msg.Read(out value.iStage_PID);			//  선택한 스테이지
            msg.Read(out value.byDeckType);			//  1:일반,2:보스,3:어둠
            MyMarshaler.Read(msg, out value.lstDeckSlot);	//  출격한 카드 리스트
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_Start value)
        {
            msg.Write(value.byGameMode);
            msg.Write(value.iStage_PID);
            msg.Write(value.byDeckType);
            MyMarshaler.Write(msg, value.lstDeckSlot);
        }

        /// <summary>
        /// Five scalars precede two lists, monster HP first and guild battle buffs second. Swapping
        /// them in only the Read or only the Write would decode one list's bytes as the other.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_Start value)
        {
            value = new Rpy_GuildDungeon_Start();
            msg.Read(out value.byRet);
            msg.Read(out value.byGameMode);			// 게임모드
            msg.Read(out value.iStage_PID);			// 스테이지 PID
            msg.Read(out value.byDungeonTryCnt);		// 던전 도전 횟수
            msg.Read(out value.iInRushTime);			// 인러쉬 시간( 음수 : 인러쉬 날아감,, 0 : 인러쉬 시간 끝날때까지 몬스터 못잡음, 양수 : 유효 인러쉬 시간 )
            MyMarshaler.Read(msg, out value.lst_MonsterHp);	// 몬스터 체력 정보
            MyMarshaler.Read(msg, out value.lst_MyGuildBattleBuff);	// 나의 길드 전투 버프들( 이곳에 있으면 PVE 100%, 이곳에 있으면 PVE 200%, ... )
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_Start value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byGameMode);
            msg.Write(value.iStage_PID);
            msg.Write(value.byDungeonTryCnt);
            msg.Write(value.iInRushTime);
            MyMarshaler.Write(msg, value.lst_MonsterHp);
            MyMarshaler.Write(msg, value.lst_MyGuildBattleBuff);
        }
        /// <summary>
        /// The finish report puts the monster HP list before the check value list, and the Write
        /// below keeps that order.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_Finish value)
        {
            value = new Req_GuildDungeon_Finish();

            msg.Read(out value.byGamemodeResult);	// 게임모드 종료 상태( 1 : 승리, 2 : 패배, 3 : 포기 )
            msg.Read(out value.byGameMode);			// 게임모드( 0 : 공략, 1 : 무한 공략 )
            msg.Read(out value.iStage_PID);			// 게임중이던 스테이지 PID
            msg.Read(out value.byInRushKill);		// 인러쉬로 몬스터를 잡았음?( TRUE, FALSE )
            msg.Read(out value.iDamage);				// 유저가 입력한 데미지..
            MyMarshaler.Read(msg, out value.lst_MonsterHp);	// 몬스터의 남아있는 체력
            MyMarshaler.Read(msg, out value.lstCheckValue);	// 체크 값 리스트
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_Finish value)
        {
            msg.Write(value.byGamemodeResult);
            msg.Write(value.byGameMode);
            msg.Write(value.iStage_PID);
            msg.Write(value.byInRushKill);
            msg.Write(value.iDamage);
            MyMarshaler.Write(msg, value.lst_MonsterHp);
            MyMarshaler.Write(msg, value.lstCheckValue);
        }

        /// <summary>
        /// Eight scalars, then the in-rush reward list. The current rank and damage come before the
        /// pre-game values, matching the Write below.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_Finish value)
        {
            value = new Rpy_GuildDungeon_Finish();

            msg.Read(out value.byRet);
            msg.Read(out value.byGamemodeResult);	// 게임모드 종료 상태( 1 : 승리, 2 : 패배, 3 : 포기 )
            msg.Read(out value.byGameMode);			// 게임모드( 0 : 공략, 1 : 무한 공략 )
            msg.Read(out value.iStage_PID);			// 게임중이던 스테이지 PID
            msg.Read(out value.byCurRank);			// 현재 나의 랭킹
            msg.Read(out value.iCurDamage);			// 현재 나의 데미지
            msg.Read(out value.byBeforeRank);		// 게임전 로컬 나의 랭킹
            msg.Read(out value.iBeforeDamage);		// 게임전 로컬 나의 데미지
            MyMarshaler.Read(msg, out value.lst_InRush_Reward);		// 인러쉬 에 맞아 죽었다면, 여기에 인러쉬 보상 카드를 넣는다
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_Finish value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byGamemodeResult);
            msg.Write(value.byGameMode);
            msg.Write(value.iStage_PID);
            msg.Write(value.byCurRank);
            msg.Write(value.iCurDamage);
            msg.Write(value.byBeforeRank);
            msg.Write(value.iBeforeDamage);
            MyMarshaler.Write(msg, value.lst_InRush_Reward);
        }
        /// <summary>
        /// A give-up record holds the user number, name, level and two icon numbers, with no nested
        /// list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out TGuildDungeon_GiveUp value)
        {
            value = new TGuildDungeon_GiveUp();
            msg.Read(out value.lUserNo);		//  유저 일련 번호
            msg.Read(out value.strUserName);			//  유저 닉네임
            msg.Read(out value.iUserLevel);			//  유저 레벨
            msg.Read(out value.iCharIcon);			//  유저 아이콘
            msg.Read(out value.iFrameIcon);			//  유저 프레임
        }

        public static void Write(Nettention.Proud.Message msg, TGuildDungeon_GiveUp value)
        {
            msg.Write(value.lUserNo);
            msg.Write(value.strUserName);
            msg.Write(value.iUserLevel);
            msg.Write(value.iCharIcon);
            msg.Write(value.iFrameIcon);
        }

        /// <summary>
        /// Reads a scalar count and then that many give-up records. A count of zero or less yields
        /// an empty list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out List<TGuildDungeon_GiveUp> value)
        {
            value = new List<TGuildDungeon_GiveUp>();

            int size = 0;
            msg.ReadScalar(ref size);
            for (int i = 0; i < size; ++i)
            {
                TGuildDungeon_GiveUp value2;
                MyMarshaler.Read(msg, out value2);
                value.Add(value2);
            }
        }

        public static void Write(Nettention.Proud.Message msg, List<TGuildDungeon_GiveUp> value)
        {
            int size = value.Count;
            msg.WriteScalar(size);
            foreach (var value2 in value)
            {
                MyMarshaler.Write(msg, value2);
            }
        }

        /// <summary>
        /// The request carries the stage number. The reply echoes it after byRet, ahead of the
        /// give-up user list.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_GiveupList value)
        {
            value = new Req_GuildDungeon_GiveupList();
            msg.Read(out value.iStagePID);			//  포기 유저 리스트를 확인하고자 하는 스테이지 PID
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_GiveupList value)
        {
            msg.Write(value.iStagePID);
        }

        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_GiveupList value)
        {
            value = new Rpy_GuildDungeon_GiveupList();
            msg.Read(out value.byRet);
            msg.Read(out value.iStagePID);			//  포기 유저 리스트를 확인하고자 하는 스테이지 PID
            MyMarshaler.Read(msg, out value.lst_GiveupUser);	//  포기 유저 리스트( 00년 00월00일 스테이지를 외면했습니다 <- 최신으로, 포기한 스테이지를 선택할 수 있도록 리스트로 가변 )
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_GiveupList value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iStagePID);
            MyMarshaler.Write(msg, value.lst_GiveupUser);
        }
        /// <summary>
        /// Giving up sends only the stage number, and the reply returns byRet and that same number.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_Giveup value)
        {
            value = new Req_GuildDungeon_Giveup();

            msg.Read(out value.iStagePID);	    //  포기하고자 하는 던전 PID
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_Giveup value)
        {
            msg.Write(value.iStagePID);
        }

        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_Giveup value)
        {
            value = new Rpy_GuildDungeon_Giveup();
            msg.Read(out value.byRet);
            msg.Read(out value.iStagePID);		// 포기한 던전PID
        }

        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_Giveup value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iStagePID);
        }
        /// <summary>
        /// iStagePID is always read and written, even when byRankType is 1, so the layout is the
        /// same for both rank types.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Req_GuildDungeon_Rank_List value)
        {
            value = new Req_GuildDungeon_Rank_List();
            msg.Read(out value.byRankType);		// 요청할 랭킹의 타입, ( 1 : 총점, 2 : 스테이지별 )
            msg.Read(out value.iStagePID);			// (byRankType==2 일때만 쓰임 )
        }

        public static void Write(Nettention.Proud.Message msg, Req_GuildDungeon_Rank_List value)
        {
            msg.Write(value.byRankType);
            msg.Write(value.iStagePID);
        }

        /// <summary>
        /// byRet, the rank type byte, then the rank list through its own overload.
        /// </summary>
        public static void Read(Nettention.Proud.Message msg, out Rpy_GuildDungeon_Rank_List value)
        {
            value = new Rpy_GuildDungeon_Rank_List();
            msg.Read(out value.byRet);
            msg.Read(out value.byRankType);		// 예비용
            MyMarshaler.Read(msg, out value.lst_Rank);			// 리스트( 최대 100위 까지만! )
        }
        /// <summary>
        /// Writes in the same order as the Read above.
        /// </summary>
        public static void Write(Nettention.Proud.Message msg, Rpy_GuildDungeon_Rank_List value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byRankType);
            MyMarshaler.Write(msg, value.lst_Rank);
        }
    }
}
