using UnityEngine;

using Nettention.Proud;

namespace SRNet
{
	public partial class NetGS : MonoSingleton<NetGS>
	{
		/// <summary>
		/// Unity calls Start once for this singleton before its first Update. The order is fixed:
		/// build proxy and stub, create NetBase, fill the stub's fields, then attach both to the
		/// client.
		/// </summary>
		void Start()
		{
			// The live game domain comes from DefAddr, as do the address and port below. Edit
			// DefAddr, not this method, to point the client elsewhere.
			string serverDomain = Singleton<DefAddr>.instance.DEF_LIVE_SERVER_GAME_DOMAIN;
			
			// Passed to NetBase next to serverDomain as a separate argument. It is not the game
			// server address.
			string domainChecker = "www.nettention.com";
			
			// ---------- NetBase Start!! --------------------
			m_c2sProxy		= new GameC2S.Proxy();
			// Created here but not attached until the end of Start. Its fields can be assigned
			// freely in between.
			m_s2cStub		= new GameS2C.Stub();
			// The cast to ushort keeps only the low 16 bits (C# is unchecked by default), so
			// NET_GAME_SERVER_PORT must lie in 0–65535; a value of 65536 would silently become
			// port 0. Only the proxy is handed to NetBase here; the stub reaches the client only
			// at the end of Start.
			NetBase = new NetBase(m_c2sProxy,"GS",ESERVER_TYPE.GS,Singleton<DefAddr>.instance.NET_GAME_SERVER_ADDR,(ushort)Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT
			                      																												, serverDomain, domainChecker, AppCommon.m_Version );
			
			/// 각 메세지별로 사용되는 함수를 pointer 에 담시다.
			m_s2cStub.Rpy_Ntf_Chat = Rpy_Ntf_Chat;
			/// login
			m_s2cStub.P_Rpy_Login = P_Rpy_Login;
			/// 보유 카드
			m_s2cStub.P_Rpy_Card_List = P_Rpy_Card_List;
			/// 스테이지 시작
			m_s2cStub.P_Rpy_Game_Start = P_Rpy_Game_Start;
			/// 스테이지 성공
			m_s2cStub.P_Rpy_Game_Success = P_Rpy_Game_Success;
			/// 스테이지 실패
			m_s2cStub.P_Rpy_Game_Failure = P_Rpy_Game_Failure;
			/// 상단 공지
			m_s2cStub.P_Ntf_Notice = P_Ntf_Notice;
			/// 치트
			m_s2cStub.P_Rpy_Cheat = P_Rpy_Cheat;
			/// 유저 체크
			m_s2cStub.P_Rpy_Member_Check = P_Rpy_Member_Check;
			/// 유저 생성
			m_s2cStub.P_Rpy_User_Create = P_Rpy_User_Create;
			/// 창고정보
			m_s2cStub.P_Rpy_Inventory = P_Rpy_Inventory;
			/// 장비 착용 & 해제
			m_s2cStub.P_Rpy_Item_PutOn = P_Rpy_Item_PutOn;
			/// 강화
			m_s2cStub.P_Rpy_Card_Enhance = P_Rpy_Card_Enhance;
			/// 진화
			m_s2cStub.P_Rpy_Card_Evolution = P_Rpy_Card_Evolution;
			/// 조각 장비 합성
			m_s2cStub.P_Rpy_Item_Combine = P_Rpy_Item_Combine;
			/// 캐릭터 스킬 레벨업
			m_s2cStub.P_Rpy_Char_SkillUp = P_Rpy_Char_SkillUp;
			/// 유물 강화
			m_s2cStub.P_Rpy_Artifact_Enhance = P_Rpy_Artifact_Enhance;
			/// 상점 검색 결과
			m_s2cStub.P_Rpy_MarketList = P_Rpy_MarketList;
			/// 상점 구매 결과
			m_s2cStub.P_Rpy_Market_Buy = P_Rpy_Market_Buy;
			/// 메일 검색 결과
			m_s2cStub.P_Rpy_MailList = P_Rpy_MailList;
			/// 메일 읽음 처리
			m_s2cStub.P_Rpy_Mail_Read = P_Rpy_Mail_Read;
			/// 메일 수령
			m_s2cStub.P_Rpy_Mail_Take = P_Rpy_Mail_Take;
			/// 메일 전체 수령
			m_s2cStub.P_Rpy_Mail_Take_All = P_Rpy_Mail_Take_All;
			/// 창고 아이템 사용
			m_s2cStub.P_Rpy_Item_Use = P_Rpy_Item_Use;
			/// 창고 아이템 판매
			m_s2cStub.P_Rpy_Item_Sell = P_Rpy_Item_Sell;
			/// 상점 새로고침
			m_s2cStub.P_Rpy_Market_Refresh = P_Rpy_Market_Refresh;
			/// 경기장 히트로스터 응답
			m_s2cStub.P_Rpy_Arena_MatchUserList = P_Rpy_Arena_MatchUserList;
			/// 경기장 전투시작
			m_s2cStub.P_Rpy_Arena_Start = P_Rpy_Arena_Start;
			/// 경기장 전투종료
			m_s2cStub.P_Rpy_Arena_Finish = P_Rpy_Arena_Finish;
			/// 경기장 정보
			m_s2cStub.P_Rpy_Arena_My_Info = P_Rpy_Arena_My_Info;
			/// 랭킹
			m_s2cStub.P_Rpy_Rank_List = P_Rpy_Rank_List;
			/// 덱 설정
			m_s2cStub.P_Rpy_Deck_Set = P_Rpy_Deck_Set;
			/// 출석 보상 리스트
			m_s2cStub.P_Rpy_Attendance_RewardList = P_Rpy_Attendance_RewardList;
			/// 출석 보상
			m_s2cStub.P_Rpy_Attendance_Reward_Item = P_Rpy_Attendance_Reward_Item;
			/// 탐험 팜정보
			m_s2cStub.P_Rpy_Explore_Farm_Start = P_Rpy_Explore_Farm_Start;
			/// 내 팜상태
			m_s2cStub.P_Rpy_Explore_My_Farm_State = P_Rpy_Explore_My_Farm_State;
			/// 탐험 팜 보상
			m_s2cStub.P_Rpy_Explore_Farm_Reward = P_Rpy_Explore_Farm_Reward;
			/// 탐험 공격찾기
			m_s2cStub.P_Rpy_Explore_Atk_Find = P_Rpy_Explore_Atk_Find;
			/// 탐험 공격시작
			m_s2cStub.P_Rpy_Explore_Atk_Start = P_Rpy_Explore_Atk_Start;
			/// 탐험 공격종료
			m_s2cStub.P_Rpy_Explore_Atk_Finish = P_Rpy_Explore_Atk_Finish;
			/// 과제 리스트
			m_s2cStub.P_Rpy_MissionList = P_Rpy_MissionList;
			/// 과제 완료처리
			m_s2cStub.P_Rpy_MissionComplete = P_Rpy_MissionComplete;
			/// 주간던전 정보
			m_s2cStub.P_Rpy_WeekDay_Dungeon_Info = P_Rpy_WeekDay_Dungeon_Info;
			/// 스테이지
			m_s2cStub.P_Rpy_Stage = P_Rpy_Stage;
			/// VIP 정보
			m_s2cStub.P_Rpy_VIP = P_Rpy_VIP;
			/// 소탕티켓
			m_s2cStub.P_Rpy_ClearTicket = P_Rpy_ClearTicket;
			/// 튜토리얼 종료
			m_s2cStub.P_Rpy_Navigation_Comp = P_Rpy_Navigation_Comp;
			/// 앱 강제종료 처리
			m_s2cStub.P_Rpy_App_Quit = P_Rpy_App_Quit;
			/// 경기장 전투 기록
			m_s2cStub.P_Rpy_Arena_Record = P_Rpy_Arena_Record;
			/// 홈 아이콘 정보 리스트
			m_s2cStub.P_Rpy_Icon_List = P_Rpy_Icon_List;
			/// 홈 아이콘 정보 변경
			m_s2cStub.P_Rpy_Icon_Change = P_Rpy_Icon_Change;
			/// 리셋 이벤트
			m_s2cStub.P_Rpy_ResetEvent = P_Rpy_ResetEvent;
			/// 내 친구목록
			m_s2cStub.P_Rpy_Friend_My_List = P_Rpy_Friend_My_List;
			/// 팝업 친구목록
			m_s2cStub.P_Rpy_Friend_Popup_List = P_Rpy_Friend_Popup_List;
			/// 유저 검색
			m_s2cStub.P_Rpy_Friend_Find = P_Rpy_Friend_Find;
			/// 용병 등록 및 요청
			m_s2cStub.P_Rpy_Friend_Soldier_Reg = P_Rpy_Friend_Soldier_Reg;
			/// 친구 관리
			m_s2cStub.P_Rpy_Friend_Management = P_Rpy_Friend_Management;
			/// 스테미너 전송
			m_s2cStub.P_Rpy_Friend_Stamina_Send = P_Rpy_Friend_Stamina_Send;
			/// 스테미너 수령
			m_s2cStub.P_Rpy_Friend_Stamina_Recv = P_Rpy_Friend_Stamina_Recv;
			/// 친구 레이드 시작
			m_s2cStub.P_Rpy_Friend_Arena_Start = P_Rpy_Friend_Arena_Start;
			/// 영지 목록
			m_s2cStub.P_Rpy_Spell_List = P_Rpy_Spell_List;
			/// 주문
			m_s2cStub.P_Rpy_Spell_Inprint = P_Rpy_Spell_Inprint;
			/// 공부
			m_s2cStub.P_Rpy_Spell_Train = P_Rpy_Spell_Train;
			/// 진화
			m_s2cStub.P_Rpy_Spell_Evolution = P_Rpy_Spell_Evolution;
			/// 강화
			m_s2cStub.P_Rpy_Spell_Enhance = P_Rpy_Spell_Enhance;
			/// 개간 침략 초대 목록
			m_s2cStub.P_Rpy_Explore_Invite_List = P_Rpy_Explore_Invite_List;
			/// 침공
			m_s2cStub.P_Rpy_Explore_Farm_Invite = P_Rpy_Explore_Farm_Invite;
			/// 연회
			m_s2cStub.P_Rpy_Explore_Farm_Lookup = P_Rpy_Explore_Farm_Lookup;
			/// 섬 정보
			m_s2cStub.P_Rpy_Ruin_My_Info = P_Rpy_Ruin_My_Info;
			/// 발견 (시작)
			m_s2cStub.P_Rpy_Ruin_Attack_Start = P_Rpy_Ruin_Attack_Start;
			/// 발견 (종료)
			m_s2cStub.P_Rpy_Ruin_Attack_Finish = P_Rpy_Ruin_Attack_Finish;
			/// 보상
			m_s2cStub.P_Rpy_Ruin_Reward = P_Rpy_Ruin_Reward;
			/// 길드 생성
			m_s2cStub.P_Rpy_Guild_Create = P_Rpy_Guild_Create;
			/// 길드 리스트
			m_s2cStub.P_Rpy_Guild_List = P_Rpy_Guild_List;
			/// 길드 검색
			m_s2cStub.P_Rpy_Guild_Search = P_Rpy_Guild_Search;
			/// 길드 탈퇴
			m_s2cStub.P_Rpy_Guild_Quit = P_Rpy_Guild_Quit;
			/// 내 길드 정보
			m_s2cStub.P_Rpy_Guild_My_Guild_Info = P_Rpy_Guild_My_Guild_Info;
			/// 길드 관리
			m_s2cStub.P_Rpy_Guild_Manage = P_Rpy_Guild_Manage;
			/// 길드 가입
			m_s2cStub.P_Rpy_Guild_Join = P_Rpy_Guild_Join;
			/// 길드 기부
			m_s2cStub.P_Rpy_Guild_Donate = P_Rpy_Guild_Donate;
			/// 길드 레벨업
			m_s2cStub.P_Rpy_Guild_Levelup = P_Rpy_Guild_Levelup;
			/// 길드 로그
			m_s2cStub.P_Rpy_Guild_Log = P_Rpy_Guild_Log;
			/// 길드 활동 리스트
			m_s2cStub.P_Rpy_Guild_Activity_List = P_Rpy_Guild_Activity_List;

			/// 빌링 체크
			m_s2cStub.P_Rpy_Billing_Check = P_Rpy_Billing_Check;
			/// 무료빌링 체크
			m_s2cStub.P_Rpy_Verify_Receipt = P_Rpy_Verify_Receipt;

			/// 이벤트 정보
			m_s2cStub.P_Rpy_Event_List = P_Rpy_Event_List;
			/// 이벤트 보상 지급
			m_s2cStub.P_Rpy_Event_Reward = P_Rpy_Event_Reward;

			/// c2s
			m_s2cStub.P_Rpy_C2S_Sync = P_Rpy_C2S_Sync;
			
			/// 경기장 리스트 결과 처리	- redis 버전
			m_s2cStub.P_Rpy_Arena_My_Info_Redis = P_Rpy_Arena_My_Info_Redis;
			// The redis arena replies have their own fields, separate from P_Rpy_Arena_My_Info and
			// P_Rpy_Arena_MatchUserList above. Each pair is bound independently, so removing one
			// leaves the other in place.
			m_s2cStub.P_Rpy_Arena_MatchUserList_Redis = P_Rpy_Arena_MatchUserList_Redis;

			m_s2cStub.P_Rpy_Quest_Info = P_Rpy_Quest_Info;
			
			m_s2cStub.P_Rpy_Check_XignCode = P_Rpy_Check_XignCode;
			
			// The field and the method have different names here (P_Rpy_MainShop_List vs
			// P_Rpy_MainShop_List_Info). Search for the method name when tracing this reply.
			m_s2cStub.P_Rpy_MainShop_List = P_Rpy_MainShop_List_Info;

			m_s2cStub.P_Rpy_MainShop_Buy = P_Rpy_MainShop_Buy;
			
			m_s2cStub.P_Rpy_Item_Use_Only_Exp = P_Rpy_Item_Use_Only_Exp;
			
			m_s2cStub.P_Rpy_Item_PutOn_Auto = P_Rpy_Item_PutOn_Auto;

			m_s2cStub.P_Ntf_Mission_Complete_Popup = P_Ntf_Mission_Complete_Popup;
			
			m_s2cStub.P_Rpy_Coupon = P_Rpy_Coupon;

			m_s2cStub.P_Rpy_Raid_MyInfo = P_Rpy_Raid_MyInfo;
			m_s2cStub.P_Rpy_Raid_Start = P_Rpy_Raid_Start;
			m_s2cStub.P_Rpy_Raid_Finish = P_Rpy_Raid_Finish;

			m_s2cStub.P_Rpy_UserCash_Package_Info = P_Rpy_UserCash_Package_Info;
			m_s2cStub.P_Rpy_UserCash_LevelUp_Package_Recv = P_Rpy_UserCash_LevelUp_Package_Recv;

			m_s2cStub.P_Rpy_Change_Language = P_Rpy_Change_Language;
			
			m_s2cStub.P_Rpy_SummonTraining_Info		= P_Rpy_SummonTraining_Info;
			m_s2cStub.P_Rpy_SummonTraining_MatchUser	= P_Rpy_SummonTraining_MatchUser;
			m_s2cStub.P_Rpy_SummonTraining_Start		= P_Rpy_SummonTraining_Start;
			m_s2cStub.P_Rpy_SummonTraining_Finish		= P_Rpy_SummonTraining_Finish;
			m_s2cStub.P_Rpy_SummonTraining_Card_Summon	= P_Rpy_SummonTraining_Card_Summon;
			m_s2cStub.P_Rpy_SummonTraining_Reward		= P_Rpy_SummonTraining_Reward;
			m_s2cStub.P_Rpy_SummonTraining_Reset		= P_Rpy_SummonTraining_Reset;

			m_s2cStub.P_Rpy_ChaosTower_Info		= P_Rpy_ChaosTower_Info;
			m_s2cStub.P_Rpy_ChaosTower_Start		= P_Rpy_ChaosTower_Start;
			m_s2cStub.P_Rpy_ChaosTower_Finish		= P_Rpy_ChaosTower_Finish;

			// 천섬
			m_s2cStub.P_Ntf_Event_Heavenly_Island_Open = P_Ntf_Event_Heavenly_Island_Open;
			m_s2cStub.P_Rpy_Heavenly_Island_Info		= P_Rpy_Heavenly_Island_Info;
			m_s2cStub.P_Rpy_Heavenly_Island_Start		= P_Rpy_Heavenly_Island_Start;
			m_s2cStub.P_Rpy_Heavenly_Island_Finish		= P_Rpy_Heavenly_Island_Finish;


			// Finish counterpart of P_Rpy_Friend_Arena_Start, which is bound further up rather
			// than next to it.
			m_s2cStub.P_Rpy_Friend_Arena_Finish = P_Rpy_Friend_Arena_Finish;

			m_s2cStub.P_Rpy_Roulette_Gift_Info = P_Rpy_Roulette_Gift_Info;
			m_s2cStub.P_Rpy_Roulette_Gift_Play = P_Rpy_Roulette_Gift_Play;

			/// 신규유저 출석관련 내용
			m_s2cStub.P_Rpy_New_User_Attendance = P_Rpy_NewUser_Attendance;

			m_s2cStub.P_Rpy_GuildDungeon_Info = P_Rpy_GuildDungeon_Info;
			m_s2cStub.P_Rpy_GuildDungeon_Detail_Info = P_Rpy_GuildDungeon_Detail_Info;
			m_s2cStub.P_Rpy_GuildDungeon_Open = P_Rpy_GuildDungeon_Open;
			m_s2cStub.P_Rpy_GuildDungeon_DeckSet = P_Rpy_GuildDungeon_DeckSet;
			m_s2cStub.P_Rpy_GuildDungeon_DeckSet_Back = P_Rpy_GuildDungeon_DeckSet_Back;
			m_s2cStub.P_Rpy_GuildDungeon_Start = P_Rpy_GuildDungeon_Start;
			m_s2cStub.P_Rpy_GuildDungeon_Finish = P_Rpy_GuildDungeon_Finish;
			m_s2cStub.P_Rpy_GuildDungeon_Giveup = P_Rpy_GuildDungeon_Giveup;
			m_s2cStub.P_Rpy_GuildDungeon_GiveupList = P_Rpy_GuildDungeon_GiveupList;
			m_s2cStub.P_Rpy_GuildDungeon_Rank_List = P_Rpy_GuildDungeon_Rank_List;

			m_s2cStub.P_Rpy_Taiwan_Billing_Finish = P_Rpy_Taiwan_Billing_Finish;

			m_s2cStub.P_Rpy_BM_Product_List = P_Rpy_BM_Product_List;
			
			// Attaching comes after every handler assignment above, so by the time the client
			// holds the stub, all bindings made in this method are already in place. Keep new
			// bindings above these two lines.
			this.NetBase.m_client.AttachProxy(m_c2sProxy);
			this.NetBase.m_client.AttachStub(m_s2cStub);
		}
	}
}
