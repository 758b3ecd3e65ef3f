using Nettention.Proud;
using SRNet;

namespace GameS2C
{
	public partial class Stub : RmiStub
	{
		// A delegate of a function which will be called after an RMI.
		public RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate(AfterRmiSummary summary)
		{
		};

		// A delegate of a function which will be called before an RMI.
		public RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(BeforeRmiSummary summary)
		{
		};

		// RMI name:'Rpy_Ntf_Chat', RMI ID:'171636830', Function Prototype:'void Rpy_Ntf_Chat(string msg)'.
		// If you need a holder for this RMI, use S2C::Proxy::Rpy_Ntf_ChatHandler and bind to a PRoudNet object.Returns true to break the RMI handler chaining loop. 
		public Stub.Rpy_Ntf_ChatDelegate Rpy_Ntf_Chat = delegate(HostID remote, RmiContext rmiContext, string msg)
		{
			// This default ignores the chat text and returns false, so the call counts as
			// unhandled. Assign a delegate to this field to receive the message. Returning true
			// stops any further handlers in the chain from seeing it.
			return false;
		};

		/// <summary>
		/// Login
		/// RMI name:'P_Rpy_Login', RMI ID:'175611078', Function Prototype:'void P_Rpy_Login(_CommonHeader Hd, Rpy_Login rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_LoginHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_LoginDelegate P_Rpy_Login = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Login rpy)
		{
			// The default returns false and leaves both the common header and the login reply
			// untouched. Login handling only takes effect once game code replaces this field. When
			// a replacement returns true, later handlers in the chain never receive the login
			// reply.
			return false;
		};
		/// <summary>
		/// 캐릭터 정보
		/// RMI name:'P_Rpy_Card_List', RMI ID:'166630700', Function Prototype:'void P_Rpy_Card_List(_CommonHeader Hd, Rpy_Card_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Card_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Card_ListDelegate P_Rpy_Card_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_List rpy)
		{
			// Returning false here marks the card list as unhandled. A replacement that returns
			// true hides the list from the rest of the chain, so return true only when nothing
			// else needs it.
			return false;
		};
		/// <summary>
		/// 스테이지 시작
		/// RMI name:'P_Rpy_Game_Start', RMI ID:'163549756', Function Prototype:'void P_Rpy_Game_Start(_CommonHeader Hd, Rpy_Game_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Game_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Game_StartDelegate P_Rpy_Game_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Game_Start rpy)
		{
			// This default and the one for P_Rpy_Stage both carry the same stage-start summary,
			// but they are separate messages with separate reply types. Replacing one does not
			// cover the other.
			return false;
		};
		/// <summary>
		/// 스테이지 성공
		/// RMI name:'P_Rpy_Game_Success', RMI ID:'175309423', Function Prototype:'void P_Rpy_Game_Success(_CommonHeader Hd, Rpy_Game_Success rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Game_SuccessHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Game_SuccessDelegate P_Rpy_Game_Success = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Game_Success rpy)
		{
			// The default does nothing with the success reply. Any reward or progress data in it
			// is dropped unless a replacement reads it before returning.
			return false;
		};
		/// <summary>
		/// 스테이지 실패
		/// RMI name:'P_Rpy_Game_Failure', RMI ID:'169041921', Function Prototype:'void P_Rpy_Game_Failure(_CommonHeader Hd, Rpy_Game_Failure rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Game_FailureHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Game_FailureDelegate P_Rpy_Game_Failure = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Game_Failure rpy)
		{
			// This mirrors the success handler: it returns false and reads neither the header nor
			// the reply. A replacement should decide on its own return value, because true ends
			// the chain for this failure only.
			return false;
		};
		/// <summary>
		/// 시간 동기화
		/// RMI name:'P_Ntf_TimeStamp_Rpy_Temp', RMI ID:'177105999', Function Prototype:'void P_Ntf_TimeStamp_Rpy_Temp(_CommonHeader Hd, Ntf_TimeStamp_Rpy_Temp rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Ntf_TimeStamp_Rpy_TempHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Ntf_TimeStamp_Rpy_TempDelegate P_Ntf_TimeStamp_Rpy_Temp = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Ntf_TimeStamp_Rpy_Temp rpy)
		{
			// The time-sync notice is ignored by default. Code that depends on server time only
			// sees updates after it assigns its own delegate here.
			return false;
		};
		/// <summary>
		/// 공지사항
		/// RMI name:'P_Ntf_Notice', RMI ID:'171318358', Function Prototype:'void P_Ntf_Notice(_CommonHeader Hd, Ntf_Notice rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Ntf_NoticeHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Ntf_NoticeDelegate P_Ntf_Notice = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Ntf_Notice rpy)
		{
			// The parameter is named rpy even though the message is a notice (Ntf_Notice). Keep
			// that name in any replacement lambda so it matches the generated delegate signature.
			return false;
		};
		/// <summary>
		/// 클라이언트 데이터 검증
		/// RMI name:'P_Rpy_Cheat', RMI ID:'166676100', Function Prototype:'void P_Rpy_Cheat(_CommonHeader Hd, Rpy_Cheat rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_CheatHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_CheatDelegate P_Rpy_Cheat = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Cheat rpy)
		{
			// The default returns false without reading the validation reply. Whatever the server
			// reports about client data has no effect until a handler is bound here.
			return false;
		};
		/// <summary>
		/// 인벤토리
		/// RMI name:'P_Rpy_Inventory', RMI ID:'169925034', Function Prototype:'void P_Rpy_Inventory(_CommonHeader Hd, Rpy_Inventory rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_InventoryHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_InventoryDelegate P_Rpy_Inventory = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Inventory rpy)
		{
			// The inventory reply is passed through untouched. Returning false leaves it available
			// to any later handler in the chain.
			return false;
		};
		/// <summary>
		/// 아이템 착용/탈착
		/// RMI name:'P_Rpy_Item_PutOn', RMI ID:'173996485', Function Prototype:'void P_Rpy_Item_PutOn(_CommonHeader Hd, Rpy_Item_PutOn rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Item_PutOnHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Item_PutOnDelegate P_Rpy_Item_PutOn = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_PutOn rpy)
		{
			// The default does nothing for the equip and unequip reply. P_Rpy_Item_PutOn_Auto is a
			// separate field and needs its own handler.
			return false;
		};
		/// <summary>
		/// 카드 강화
		/// RMI name:'P_Rpy_Card_Enhance', RMI ID:'174957799', Function Prototype:'void P_Rpy_Card_Enhance(_CommonHeader Hd, Rpy_Card_Enhance rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Card_EnhanceHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Card_EnhanceDelegate P_Rpy_Card_Enhance = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_Enhance rpy)
		{
			// This returns false, so the card enhance result is not consumed.
			return false;
		};
		/// <summary>
		/// 카드 진화
		/// RMI name:'P_Rpy_Card_Evolution', RMI ID:'165747477', Function Prototype:'void P_Rpy_Card_Evolution(_CommonHeader Hd, Rpy_Card_Evolution rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Card_EvolutionHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Card_EvolutionDelegate P_Rpy_Card_Evolution = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_Evolution rpy)
		{
			// This returns false, so the card evolution result is not consumed.
			return false;
		};
		/// <summary>
		/// 아이템 합성
		/// RMI name:'P_Rpy_Item_Combine', RMI ID:'173432489', Function Prototype:'void P_Rpy_Item_Combine(_CommonHeader Hd, Rpy_Item_Combine rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Item_CombineHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Item_CombineDelegate P_Rpy_Item_Combine = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Combine rpy)
		{
			// This returns false, so the item combine result is not consumed.
			return false;
		};
		/// <summary>
		/// 캐릭터 스킬 강화
		/// RMI name:'P_Rpy_Char_SkillUp', RMI ID:'174570865', Function Prototype:'void P_Rpy_Char_SkillUp(_CommonHeader Hd, Rpy_Char_SkillUp rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Char_SkillUpHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Char_SkillUpDelegate P_Rpy_Char_SkillUp = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Char_SkillUp rpy)
		{
			// This returns false, so the skill-up result is not consumed.
			return false;
		};
		/// <summary>
		/// 아티팩트 강화
		/// RMI name:'P_Rpy_Artifact_Enhance', RMI ID:'172202994', Function Prototype:'void P_Rpy_Artifact_Enhance(_CommonHeader Hd, Rpy_Artifact_Enhance rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Artifact_EnhanceHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Artifact_EnhanceDelegate P_Rpy_Artifact_Enhance = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Artifact_Enhance rpy)
		{
			// This returns false, so the artifact enhance result is not consumed.
			return false;
		};
		/// <summary>
		/// 상점 리스트
		/// RMI name:'P_Rpy_MarketList', RMI ID:'164446160', Function Prototype:'void P_Rpy_MarketList(_CommonHeader Hd, Rpy_MarketList rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_MarketListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_MarketListDelegate P_Rpy_MarketList = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MarketList rpy)
		{
			// The shop list reply is ignored by default. P_Rpy_MainShop_List is a distinct message
			// and has its own field.
			return false;
		};
		/// <summary>
		/// 상점 구매
		/// RMI name:'P_Rpy_Market_Buy', RMI ID:'171573821', Function Prototype:'void P_Rpy_Market_Buy(_CommonHeader Hd, Rpy_Market_Buy rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Market_BuyHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Market_BuyDelegate P_Rpy_Market_Buy = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Buy rpy)
		{
			// The purchase reply is ignored by default. Returning true from a replacement keeps
			// other chained handlers from processing the same purchase.
			return false;
		};
		/// <summary>
		/// 우편함
		/// RMI name:'P_Rpy_MailList', RMI ID:'169905946', Function Prototype:'void P_Rpy_MailList(_CommonHeader Hd, Rpy_MailList rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_MailListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_MailListDelegate P_Rpy_MailList = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MailList rpy)
		{
			// The mail list is left unhandled by default.
			return false;
		};
		/// <summary>
		/// 우편함 읽기
		/// RMI name:'P_Rpy_Mail_Read', RMI ID:'161618140', Function Prototype:'void P_Rpy_Mail_Read(_CommonHeader Hd, Rpy_Mail_Read rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Mail_ReadHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Mail_ReadDelegate P_Rpy_Mail_Read = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Read rpy)
		{
			// The mail read reply is left unhandled by default.
			return false;
		};
		/// <summary>
		/// 우편함 보상받기
		/// RMI name:'P_Rpy_Mail_Take', RMI ID:'177043553', Function Prototype:'void P_Rpy_Mail_Take(_CommonHeader Hd, Rpy_Mail_Take rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Mail_TakeHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Mail_TakeDelegate P_Rpy_Mail_Take = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take rpy)
		{
			// This covers a single mail take. The take-all case arrives through
			// P_Rpy_Mail_Take_All, so handling one does not handle the other.
			return false;
		};
		/// <summary>
		/// 우편함 보상받기(전체)
		/// RMI name:'P_Rpy_Mail_Take_All', RMI ID:'168039153', Function Prototype:'void P_Rpy_Mail_Take_All(_CommonHeader Hd, Rpy_Mail_Take_All rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Mail_Take_AllHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Mail_Take_AllDelegate P_Rpy_Mail_Take_All = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take_All rpy)
		{
			// The take-all reply is left unhandled by default.
			return false;
		};
		/// <summary>
		/// 아이템 사용
		/// RMI name:'P_Rpy_Item_Use', RMI ID:'173597122', Function Prototype:'void P_Rpy_Item_Use(_CommonHeader Hd, Rpy_Item_Use rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Item_UseHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Item_UseDelegate P_Rpy_Item_Use = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Use rpy)
		{
			// This covers general item use. Experience-only items reply through
			// P_Rpy_Item_Use_Only_Exp instead.
			return false;
		};
		/// <summary>
		/// 아이템 판매
		/// RMI name:'P_Rpy_Item_Sell', RMI ID:'166355101', Function Prototype:'void P_Rpy_Item_Sell(_CommonHeader Hd, Rpy_Item_Sell rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Item_SellHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Item_SellDelegate P_Rpy_Item_Sell = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Sell rpy)
		{
			// The item sell reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 상점 리셋
		/// RMI name:'P_Rpy_Market_Refresh', RMI ID:'171301642', Function Prototype:'void P_Rpy_Market_Refresh(_CommonHeader Hd, Rpy_Market_Refresh rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Market_RefreshHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Market_RefreshDelegate P_Rpy_Market_Refresh = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Refresh rpy)
		{
			// The shop refresh reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 아레나 등급별 유저
		/// RMI name:'P_Rpy_Arena_MatchUserList', RMI ID:'175168909', Function Prototype:'void P_Rpy_Arena_MatchUserList(_CommonHeader Hd, Rpy_Arena_MatchUserList rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Arena_MatchUserListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Arena_MatchUserListDelegate P_Rpy_Arena_MatchUserList = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_MatchUserList rpy)
		{
			// This is the non-Redis match list. P_Rpy_Arena_MatchUserList_Redis shares the same
			// summary but is a separate message with its own reply type.
			return false;
		};
		/// <summary>
		/// 아레나 매칭 시작
		/// RMI name:'P_Rpy_Arena_Start', RMI ID:'174212425', Function Prototype:'void P_Rpy_Arena_Start(_CommonHeader Hd, Rpy_Arena_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Arena_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Arena_StartDelegate P_Rpy_Arena_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Start rpy)
		{
			// The arena match start reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 아레나 매칭 종료
		/// RMI name:'P_Rpy_Arena_Finish', RMI ID:'168609311', Function Prototype:'void P_Rpy_Arena_Finish(_CommonHeader Hd, Rpy_Arena_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Arena_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Arena_FinishDelegate P_Rpy_Arena_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Finish rpy)
		{
			// The arena match finish reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 아레나 자기정보
		/// RMI name:'P_Rpy_Arena_My_Info', RMI ID:'170277308', Function Prototype:'void P_Rpy_Arena_My_Info(_CommonHeader Hd, Rpy_Arena_My_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Arena_My_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Arena_My_InfoDelegate P_Rpy_Arena_My_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_My_Info rpy)
		{
			// This is the non-Redis arena self info. The _Redis variant must be bound separately.
			return false;
		};
		/// <summary>
		/// 아레나 전체 랭킹 정보
		/// RMI name:'P_Rpy_Rank_List', RMI ID:'162015495', Function Prototype:'void P_Rpy_Rank_List(_CommonHeader Hd, Rpy_Rank_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Rank_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Rank_ListDelegate P_Rpy_Rank_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Rank_List rpy)
		{
			// The rank list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 덱 설정
		/// RMI name:'P_Rpy_Deck_Set', RMI ID:'179497233', Function Prototype:'void P_Rpy_Deck_Set(_CommonHeader Hd, Rpy_Deck_Set rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Deck_SetHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Deck_SetDelegate P_Rpy_Deck_Set = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Deck_Set rpy)
		{
			// The deck set reply is ignored by default. The guild raid deck uses
			// P_Rpy_GuildDungeon_DeckSet.
			return false;
		};
		/// <summary>
		/// 출석 리스트
		/// RMI name:'P_Rpy_Attendance_RewardList', RMI ID:'168965282', Function Prototype:'void P_Rpy_Attendance_RewardList(_CommonHeader Hd, Rpy_Attendance_RewardList rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Attendance_RewardListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Attendance_RewardListDelegate P_Rpy_Attendance_RewardList = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Attendance_RewardList rpy)
		{
			// The attendance list is ignored by default. New-user attendance arrives through
			// P_Rpy_New_User_Attendance.
			return false;
		};
		/// <summary>
		/// 출석 보상 받기
		/// RMI name:'P_Rpy_Attendance_Reward_Item', RMI ID:'165205727', Function Prototype:'void P_Rpy_Attendance_Reward_Item(_CommonHeader Hd, Rpy_Attendance_Reward_Item rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Attendance_Reward_ItemHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Attendance_Reward_ItemDelegate P_Rpy_Attendance_Reward_Item = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Attendance_Reward_Item rpy)
		{
			// The attendance reward reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 탐험 - 농장에서 모험 시작 
		/// RMI name:'P_Rpy_Explore_Farm_Start', RMI ID:'167290275', Function Prototype:'void P_Rpy_Explore_Farm_Start(_CommonHeader Hd, Rpy_Explore_Farm_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Explore_Farm_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Explore_Farm_StartDelegate P_Rpy_Explore_Farm_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Start rpy)
		{
			// The farm exploration start reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 탐험 - 농장 상태 조회
		/// RMI name:'P_Rpy_Explore_My_Farm_State', RMI ID:'169399016', Function Prototype:'void P_Rpy_Explore_My_Farm_State(_CommonHeader Hd, Rpy_Explore_My_Farm_State rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Explore_My_Farm_StateHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Explore_My_Farm_StateDelegate P_Rpy_Explore_My_Farm_State = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_My_Farm_State rpy)
		{
			// The farm state reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 탐험 - 농장 보상
		/// RMI name:'P_Rpy_Explore_Farm_Reward', RMI ID:'160825018', Function Prototype:'void P_Rpy_Explore_Farm_Reward(_CommonHeader Hd, Rpy_Explore_Farm_Reward rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Explore_Farm_RewardHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Explore_Farm_RewardDelegate P_Rpy_Explore_Farm_Reward = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Reward rpy)
		{
			// The farm reward reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 탐험 - 공격 대상찾기
		/// RMI name:'P_Rpy_Explore_Atk_Find', RMI ID:'169714026', Function Prototype:'void P_Rpy_Explore_Atk_Find(_CommonHeader Hd, Rpy_Explore_Atk_Find rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Explore_Atk_FindHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Explore_Atk_FindDelegate P_Rpy_Explore_Atk_Find = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Atk_Find rpy)
		{
			// The attack target search reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 탐험 - 공격 시작
		/// RMI name:'P_Rpy_Explore_Atk_Start', RMI ID:'172268066', Function Prototype:'void P_Rpy_Explore_Atk_Start(_CommonHeader Hd, Rpy_Explore_Atk_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Explore_Atk_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Explore_Atk_StartDelegate P_Rpy_Explore_Atk_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Atk_Start rpy)
		{
			// The exploration attack start reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 탐험 - 공격 종료
		/// RMI name:'P_Rpy_Explore_Atk_Finish', RMI ID:'164902693', Function Prototype:'void P_Rpy_Explore_Atk_Finish(_CommonHeader Hd, Rpy_Explore_Atk_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Explore_Atk_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Explore_Atk_FinishDelegate P_Rpy_Explore_Atk_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Atk_Finish rpy)
		{
			// The exploration attack finish reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 미션 목록
		/// RMI name:'P_Rpy_MissionList', RMI ID:'179426612', Function Prototype:'void P_Rpy_MissionList(_CommonHeader Hd, Rpy_MissionList rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_MissionListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_MissionListDelegate P_Rpy_MissionList = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MissionList rpy)
		{
			// The mission list is ignored by default.
			return false;
		};
		/// <summary>
		/// 미션 갱신/완료
		/// RMI name:'P_Rpy_MissionComplete', RMI ID:'179015270', Function Prototype:'void P_Rpy_MissionComplete(_CommonHeader Hd, Rpy_MissionComplete rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_MissionCompleteHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_MissionCompleteDelegate P_Rpy_MissionComplete = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MissionComplete rpy)
		{
			// The mission update or completion reply is ignored by default. The completion popup
			// is a separate notice, P_Ntf_Mission_Complete_Popup.
			return false;
		};
		/// <summary>
		/// 요일 던전 정보
		/// RMI name:'P_Rpy_WeekDay_Dungeon_Info', RMI ID:'179516249', Function Prototype:'void P_Rpy_WeekDay_Dungeon_Info(_CommonHeader Hd, Rpy_WeekDay_Dungeon_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_WeekDay_Dungeon_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_WeekDay_Dungeon_InfoDelegate P_Rpy_WeekDay_Dungeon_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_WeekDay_Dungeon_Info rpy)
		{
			// The weekday dungeon info is ignored by default.
			return false;
		};
		/// <summary>
		/// 스테이지 시작
		/// RMI name:'P_Rpy_Stage', RMI ID:'178495426', Function Prototype:'void P_Rpy_Stage(_CommonHeader Hd, Rpy_Stage rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_StageHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_StageDelegate P_Rpy_Stage = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Stage rpy)
		{
			// This shares its summary text with P_Rpy_Game_Start but carries a Rpy_Stage reply.
			return false;
		};
		/// <summary>
		/// VIP 결제 리스트
		/// RMI name:'P_Rpy_VIP', RMI ID:'174406878', Function Prototype:'void P_Rpy_VIP(_CommonHeader Hd, Rpy_VIP rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_VIPHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_VIPDelegate P_Rpy_VIP = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_VIP rpy)
		{
			// The VIP list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 소탕권 사용 (2019-01-17 = no longer used)
		/// RMI name:'P_Rpy_ClearTicket', RMI ID:'178086609', Function Prototype:'void P_Rpy_ClearTicket(_CommonHeader Hd, Rpy_ClearTicket rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_ClearTicketHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_ClearTicketDelegate P_Rpy_ClearTicket = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_ClearTicket rpy)
		{
			// The summary marks this message as no longer used. The field stays so the delegate
			// set still matches every declared message.
			return false;
		};
		/// <summary>
		/// 네비게이션 진행도 전송
		/// RMI name:'P_Rpy_Navigation_Comp', RMI ID:'171869482', Function Prototype:'void P_Rpy_Navigation_Comp(_CommonHeader Hd, Rpy_Navigation_Comp rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Navigation_CompHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Navigation_CompDelegate P_Rpy_Navigation_Comp = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Navigation_Comp rpy)
		{
			// The navigation progress reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 어플 종료 
		/// RMI name:'P_Rpy_App_Quit', RMI ID:'175898537', Function Prototype:'void P_Rpy_App_Quit(_CommonHeader Hd, Rpy_App_Quit rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_App_QuitHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_App_QuitDelegate P_Rpy_App_Quit = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_App_Quit rpy)
		{
			// The app quit reply is ignored by default, so nothing happens on the client side
			// unless a handler is bound.
			return false;
		};
		/// <summary>
		/// 아레나 유저의 전투 덱 정보 요청
		/// RMI name:'P_Rpy_Arena_Record', RMI ID:'160100423', Function Prototype:'void P_Rpy_Arena_Record(_CommonHeader Hd, Rpy_Arena_Record rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Arena_RecordHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Arena_RecordDelegate P_Rpy_Arena_Record = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Record rpy)
		{
			// The arena record reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 프로필 아이콘 리스트
		/// RMI name:'P_Rpy_Icon_List', RMI ID:'179237403', Function Prototype:'void P_Rpy_Icon_List(_CommonHeader Hd, Rpy_Icon_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Icon_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Icon_ListDelegate P_Rpy_Icon_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Icon_List rpy)
		{
			// The icon list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 프로필 아이콘 변경
		/// RMI name:'P_Rpy_Icon_Change', RMI ID:'167906217', Function Prototype:'void P_Rpy_Icon_Change(_CommonHeader Hd, Rpy_Icon_Change rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Icon_ChangeHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Icon_ChangeDelegate P_Rpy_Icon_Change = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Icon_Change rpy)
		{
			// The icon change reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 주간이벤트 초기화
		/// RMI name:'P_Rpy_ResetEvent', RMI ID:'177955224', Function Prototype:'void P_Rpy_ResetEvent(_CommonHeader Hd, Rpy_ResetEvent rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_ResetEventHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_ResetEventDelegate P_Rpy_ResetEvent = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_ResetEvent rpy)
		{
			// The event reset reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 친구 리스트
		/// RMI name:'P_Rpy_Friend_My_List', RMI ID:'179183710', Function Prototype:'void P_Rpy_Friend_My_List(_CommonHeader Hd, Rpy_Friend_My_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Friend_My_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Friend_My_ListDelegate P_Rpy_Friend_My_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_My_List rpy)
		{
			// The friend list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 추천 친구 리스트
		/// RMI name:'P_Rpy_Friend_Popup_List', RMI ID:'178077189', Function Prototype:'void P_Rpy_Friend_Popup_List(_CommonHeader Hd, Rpy_Friend_Popup_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Friend_Popup_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Friend_Popup_ListDelegate P_Rpy_Friend_Popup_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Popup_List rpy)
		{
			// The recommended friend list is ignored by default.
			return false;
		};
		/// <summary>
		/// 친구 찾기
		/// RMI name:'P_Rpy_Friend_Find', RMI ID:'177367562', Function Prototype:'void P_Rpy_Friend_Find(_CommonHeader Hd, Rpy_Friend_Find rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Friend_FindHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Friend_FindDelegate P_Rpy_Friend_Find = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Find rpy)
		{
			// The friend search reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 대표 용병 등록
		/// RMI name:'P_Rpy_Friend_Soldier_Reg', RMI ID:'165931078', Function Prototype:'void P_Rpy_Friend_Soldier_Reg(_CommonHeader Hd, Rpy_Friend_Soldier_Reg rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Friend_Soldier_RegHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Friend_Soldier_RegDelegate P_Rpy_Friend_Soldier_Reg = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Soldier_Reg rpy)
		{
			// The representative mercenary registration reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 친구 관리
		/// RMI name:'P_Rpy_Friend_Management', RMI ID:'163859555', Function Prototype:'void P_Rpy_Friend_Management(_CommonHeader Hd, Rpy_Friend_Management rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Friend_ManagementHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Friend_ManagementDelegate P_Rpy_Friend_Management = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Management rpy)
		{
			// The friend management reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 스태미나 요청
		/// RMI name:'P_Rpy_Friend_Stamina_Send', RMI ID:'165077055', Function Prototype:'void P_Rpy_Friend_Stamina_Send(_CommonHeader Hd, Rpy_Friend_Stamina_Send rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Friend_Stamina_SendHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Friend_Stamina_SendDelegate P_Rpy_Friend_Stamina_Send = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Stamina_Send rpy)
		{
			// The stamina send reply is ignored by default. Receiving stamina is handled by the
			// separate Recv field.
			return false;
		};
		/// <summary>
		/// 스태미나 수신
		/// RMI name:'P_Rpy_Friend_Stamina_Recv', RMI ID:'165739654', Function Prototype:'void P_Rpy_Friend_Stamina_Recv(_CommonHeader Hd, Rpy_Friend_Stamina_Recv rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Friend_Stamina_RecvHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Friend_Stamina_RecvDelegate P_Rpy_Friend_Stamina_Recv = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Stamina_Recv rpy)
		{
			// The stamina receive reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 우정대전 시작
		/// RMI name:'P_Rpy_Friend_Arena_Start', RMI ID:'178566332', Function Prototype:'void P_Rpy_Friend_Arena_Start(_CommonHeader Hd, Rpy_Friend_Arena_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Friend_Arena_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Friend_Arena_StartDelegate P_Rpy_Friend_Arena_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Arena_Start rpy)
		{
			// The friendly match start reply is ignored by default. Its finish arrives through
			// P_Rpy_Friend_Arena_Finish.
			return false;
		};
		/// <summary>
		/// 룬 전체 리스트
		/// RMI name:'P_Rpy_Spell_List', RMI ID:'161321458', Function Prototype:'void P_Rpy_Spell_List(_CommonHeader Hd, Rpy_Spell_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Spell_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Spell_ListDelegate P_Rpy_Spell_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_List rpy)
		{
			// The rune list is ignored by default.
			return false;
		};
		/// <summary>
		/// 룬 각인
		/// RMI name:'P_Rpy_Spell_Inprint', RMI ID:'176680715', Function Prototype:'void P_Rpy_Spell_Inprint(_CommonHeader Hd, Rpy_Spell_Inprint rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Spell_InprintHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Spell_InprintDelegate P_Rpy_Spell_Inprint = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Inprint rpy)
		{
			// The member is spelled Inprint. Any binding has to use that exact field name.
			return false;
		};
		/// <summary>
		/// 각인 훈련 (경험치 상승)
		/// RMI name:'P_Rpy_Spell_Train', RMI ID:'175670795', Function Prototype:'void P_Rpy_Spell_Train(_CommonHeader Hd, Rpy_Spell_Train rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Spell_TrainHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Spell_TrainDelegate P_Rpy_Spell_Train = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Train rpy)
		{
			// The train reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 각인 진화
		/// RMI name:'P_Rpy_Spell_Evolution', RMI ID:'165942534', Function Prototype:'void P_Rpy_Spell_Evolution(_CommonHeader Hd, Rpy_Spell_Evolution rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Spell_EvolutionHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Spell_EvolutionDelegate P_Rpy_Spell_Evolution = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Evolution rpy)
		{
			// The spell evolution reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 각인 강화
		/// RMI name:'P_Rpy_Spell_Enhance', RMI ID:'168627097', Function Prototype:'void P_Rpy_Spell_Enhance(_CommonHeader Hd, Rpy_Spell_Enhance rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Spell_EnhanceHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Spell_EnhanceDelegate P_Rpy_Spell_Enhance = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Spell_Enhance rpy)
		{
			// The spell enhance reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 농장 초대 보내기
		/// RMI name:'P_Rpy_Explore_Farm_Invite', RMI ID:'161396087', Function Prototype:'void P_Rpy_Explore_Farm_Invite(_CommonHeader Hd, Rpy_Explore_Farm_Invite rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Explore_Farm_InviteHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Explore_Farm_InviteDelegate P_Rpy_Explore_Farm_Invite = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Invite rpy)
		{
			// The farm invite send reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 농장 초대 알림 리스트
		/// RMI name:'P_Rpy_Explore_Invite_List', RMI ID:'174357053', Function Prototype:'void P_Rpy_Explore_Invite_List(_CommonHeader Hd, Rpy_Explore_Invite_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Explore_Invite_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Explore_Invite_ListDelegate P_Rpy_Explore_Invite_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Invite_List rpy)
		{
			// The invite list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 농장 찾기
		/// RMI name:'P_Rpy_Explore_Farm_Lookup', RMI ID:'163520949', Function Prototype:'void P_Rpy_Explore_Farm_Lookup(_CommonHeader Hd, Rpy_Explore_Farm_Lookup rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Explore_Farm_LookupHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Explore_Farm_LookupDelegate P_Rpy_Explore_Farm_Lookup = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Explore_Farm_Lookup rpy)
		{
			// The farm lookup reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 폐허 정보
		/// RMI name:'P_Rpy_Ruin_My_Info', RMI ID:'174752864', Function Prototype:'void P_Rpy_Ruin_My_Info(_CommonHeader Hd, Rpy_Ruin_My_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Ruin_My_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Ruin_My_InfoDelegate P_Rpy_Ruin_My_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_My_Info rpy)
		{
			// The ruin info reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 폐허 공격 시작
		/// RMI name:'P_Rpy_Ruin_Attack_Start', RMI ID:'172584779', Function Prototype:'void P_Rpy_Ruin_Attack_Start(_CommonHeader Hd, Rpy_Ruin_Attack_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Ruin_Attack_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Ruin_Attack_StartDelegate P_Rpy_Ruin_Attack_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_Attack_Start rpy)
		{
			// The ruin attack start reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 폐허 공격 종료
		/// RMI name:'P_Rpy_Ruin_Attack_Finish', RMI ID:'166571878', Function Prototype:'void P_Rpy_Ruin_Attack_Finish(_CommonHeader Hd, Rpy_Ruin_Attack_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Ruin_Attack_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Ruin_Attack_FinishDelegate P_Rpy_Ruin_Attack_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_Attack_Finish rpy)
		{
			// The ruin attack finish reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 폐허 보상 받기
		/// RMI name:'P_Rpy_Ruin_Reward', RMI ID:'174964177', Function Prototype:'void P_Rpy_Ruin_Reward(_CommonHeader Hd, Rpy_Ruin_Reward rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Ruin_RewardHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Ruin_RewardDelegate P_Rpy_Ruin_Reward = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Ruin_Reward rpy)
		{
			// The ruin reward reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 생성
		/// RMI name:'P_Rpy_Guild_Create', RMI ID:'161439342', Function Prototype:'void P_Rpy_Guild_Create(_CommonHeader Hd, Rpy_Guild_Create rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_CreateHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_CreateDelegate P_Rpy_Guild_Create = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Create rpy)
		{
			// The guild create reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 추천 리스트
		/// RMI name:'P_Rpy_Guild_List', RMI ID:'162585351', Function Prototype:'void P_Rpy_Guild_List(_CommonHeader Hd, Rpy_Guild_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_ListDelegate P_Rpy_Guild_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_List rpy)
		{
			// The guild recommendation list is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 검색
		/// RMI name:'P_Rpy_Guild_Search', RMI ID:'160700098', Function Prototype:'void P_Rpy_Guild_Search(_CommonHeader Hd, Rpy_Guild_Search rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_SearchHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_SearchDelegate P_Rpy_Guild_Search = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Search rpy)
		{
			// The guild search reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 탈퇴
		/// RMI name:'P_Rpy_Guild_Quit', RMI ID:'163994623', Function Prototype:'void P_Rpy_Guild_Quit(_CommonHeader Hd, Rpy_Guild_Quit rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_QuitHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_QuitDelegate P_Rpy_Guild_Quit = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Quit rpy)
		{
			// The guild quit reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 내정보
		/// RMI name:'P_Rpy_Guild_My_Guild_Info', RMI ID:'169024794', Function Prototype:'void P_Rpy_Guild_My_Guild_Info(_CommonHeader Hd, Rpy_Guild_My_Guild_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_My_Guild_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_My_Guild_InfoDelegate P_Rpy_Guild_My_Guild_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_My_Guild_Info rpy)
		{
			// The guild self info reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 관리
		/// RMI name:'P_Rpy_Guild_Manage', RMI ID:'163151628', Function Prototype:'void P_Rpy_Guild_Manage(_CommonHeader Hd, Rpy_Guild_Manage rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_ManageHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_ManageDelegate P_Rpy_Guild_Manage = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Manage rpy)
		{
			// The guild manage reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 가입신청
		/// RMI name:'P_Rpy_Guild_Join', RMI ID:'160749694', Function Prototype:'void P_Rpy_Guild_Join(_CommonHeader Hd, Rpy_Guild_Join rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_JoinHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_JoinDelegate P_Rpy_Guild_Join = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Join rpy)
		{
			// The guild join reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 경험치 기부
		/// RMI name:'P_Rpy_Guild_Donate', RMI ID:'174522785', Function Prototype:'void P_Rpy_Guild_Donate(_CommonHeader Hd, Rpy_Guild_Donate rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_DonateHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_DonateDelegate P_Rpy_Guild_Donate = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Donate rpy)
		{
			// The guild donate reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레벨업
		/// RMI name:'P_Rpy_Guild_Levelup', RMI ID:'169181431', Function Prototype:'void P_Rpy_Guild_Levelup(_CommonHeader Hd, Rpy_Guild_Levelup rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_LevelupHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_LevelupDelegate P_Rpy_Guild_Levelup = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Levelup rpy)
		{
			// The guild level-up reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 로그
		/// RMI name:'P_Rpy_Guild_Log', RMI ID:'166843333', Function Prototype:'void P_Rpy_Guild_Log(_CommonHeader Hd, Rpy_Guild_Log rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_LogHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_LogDelegate P_Rpy_Guild_Log = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Log rpy)
		{
			// The guild log reply is ignored by default. The activity log arrives through
			// P_Rpy_Guild_Activity_List.
			return false;
		};
		/// <summary>
		/// 길드 활동 로그
		/// RMI name:'P_Rpy_Guild_Activity_List', RMI ID:'171230875', Function Prototype:'void P_Rpy_Guild_Activity_List(_CommonHeader Hd, Rpy_Guild_Activity_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Guild_Activity_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Guild_Activity_ListDelegate P_Rpy_Guild_Activity_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Guild_Activity_List rpy)
		{
			// The activity list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 확인
		/// RMI name:'P_Rpy_Member_Check', RMI ID:'175783900', Function Prototype:'void P_Rpy_Member_Check(_CommonHeader Hd, Rpy_Member_Check rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Member_CheckHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Member_CheckDelegate P_Rpy_Member_Check = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Member_Check rpy)
		{
			// The name says Member_Check while the summary refers to the guild. The reply type is
			// Rpy_Member_Check.
			return false;
		};
		/// <summary>
		/// 유저 생성
		/// RMI name:'P_Rpy_User_Create', RMI ID:'163725679', Function Prototype:'void P_Rpy_User_Create(_CommonHeader Hd, Rpy_User_Create rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_User_CreateHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_User_CreateDelegate P_Rpy_User_Create = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_User_Create rpy)
		{
			// The user create reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 인앱 정상확인
		/// RMI name:'P_Rpy_Billing_Check', RMI ID:'174107083', Function Prototype:'void P_Rpy_Billing_Check(_CommonHeader Hd, Rpy_Billing_Check rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Billing_CheckHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Billing_CheckDelegate P_Rpy_Billing_Check = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Billing_Check rpy)
		{
			// This shares its summary with P_Rpy_Verify_Receipt, but the two are different
			// messages and each needs its own handler.
			return false;
		};
		/// <summary>
		/// 인앱 정상확인
		/// RMI name:'P_Rpy_Verify_Receipt', RMI ID:'167905069', Function Prototype:'void P_Rpy_Verify_Receipt(_CommonHeader Hd, Rpy_Verify_Receipt rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Verify_ReceiptHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Verify_ReceiptDelegate P_Rpy_Verify_Receipt = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Verify_Receipt rpy)
		{
			// The receipt verification reply is ignored by default.
			return false;
		};
		/// <summary>
		/// Ping 정보
		/// RMI name:'P_Rpy_Ping', RMI ID:'165741909', Function Prototype:'void P_Rpy_Ping(Rpy_Ping rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_PingHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_PingDelegate P_Rpy_Ping = delegate(HostID remote, RmiContext rmiContext, Rpy_Ping rpy)
		{
			// This is the only delegate here without a _CommonHeader parameter. A replacement
			// takes only remote, rmiContext and rpy.
			return false;
		};
		/// <summary>
		/// 이벤트 리스트
		/// RMI name:'P_Rpy_Event_List', RMI ID:'177345324', Function Prototype:'void P_Rpy_Event_List(_CommonHeader Hd, Rpy_Event_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Event_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Event_ListDelegate P_Rpy_Event_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Event_List rpy)
		{
			// The event list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 이벤트 보상
		/// RMI name:'P_Rpy_Event_Reward', RMI ID:'172966540', Function Prototype:'void P_Rpy_Event_Reward(_CommonHeader Hd, Rpy_Event_Reward rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Event_RewardHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Event_RewardDelegate P_Rpy_Event_Reward = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Event_Reward rpy)
		{
			// The event reward reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 클라이언트->서버승인 (워치독)
		/// RMI name:'P_Rpy_C2S_Sync', RMI ID:'179837647', Function Prototype:'void P_Rpy_C2S_Sync(_CommonHeader Hd, Rpy_C2S_Sync rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_C2S_SyncHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_C2S_SyncDelegate P_Rpy_C2S_Sync = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_C2S_Sync rpy)
		{
			// The sync reply is ignored by default. Nothing acknowledges it on the client unless a
			// handler is bound.
			return false;
		};
		/// <summary>
		/// 아레나 자기정보
		/// RMI name:'P_Rpy_Arena_My_Info_Redis', RMI ID:'165090082', Function Prototype:'void P_Rpy_Arena_My_Info_Redis(_CommonHeader Hd, Rpy_Arena_My_Info_Redis rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Arena_My_Info_RedisHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Arena_My_Info_RedisDelegate P_Rpy_Arena_My_Info_Redis = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_My_Info_Redis rpy)
		{
			// The Redis arena self info is bound separately from P_Rpy_Arena_My_Info.
			return false;
		};
		/// <summary>
		/// 아레나 등급별 유저
		/// RMI name:'P_Rpy_Arena_MatchUserList_Redis', RMI ID:'171496660', Function Prototype:'void P_Rpy_Arena_MatchUserList_Redis(_CommonHeader Hd, Rpy_Arena_MatchUserList_Redis rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Arena_MatchUserList_RedisHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Arena_MatchUserList_RedisDelegate P_Rpy_Arena_MatchUserList_Redis = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_MatchUserList_Redis rpy)
		{
			// The Redis match list is bound separately from P_Rpy_Arena_MatchUserList.
			return false;
		};
		/// <summary>
		/// 퀘스트 정보
		/// RMI name:'P_Rpy_Quest_Info', RMI ID:'160445833', Function Prototype:'void P_Rpy_Quest_Info(_CommonHeader Hd, Rpy_Quest_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Quest_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Quest_InfoDelegate P_Rpy_Quest_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Quest_Info rpy)
		{
			// The quest info reply is ignored by default.
			return false;
		};
		/// <summary>
		/// Xigncode Check
		/// RMI name:'P_Rpy_Check_XignCode', RMI ID:'174750493', Function Prototype:'void P_Rpy_Check_XignCode(_CommonHeader Hd, Rpy_Check_XignCode rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Check_XignCodeHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Check_XignCodeDelegate P_Rpy_Check_XignCode = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Check_XignCode rpy)
		{
			// The check reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 메인 상점 리스트
		/// RMI name:'P_Rpy_MainShop_List', RMI ID:'177141334', Function Prototype:'void P_Rpy_MainShop_List(_CommonHeader Hd, Rpy_MainShop_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_MainShop_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_MainShop_ListDelegate P_Rpy_MainShop_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MainShop_List rpy)
		{
			// The main shop list is ignored by default.
			return false;
		};
		/// <summary>
		/// 메인 상점 구매
		/// RMI name:'P_Rpy_MainShop_Buy', RMI ID:'179914993', Function Prototype:'void P_Rpy_MainShop_Buy(_CommonHeader Hd, Rpy_MainShop_Buy rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_MainShop_BuyHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_MainShop_BuyDelegate P_Rpy_MainShop_Buy = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MainShop_Buy rpy)
		{
			// The main shop purchase reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 경험치 아이템 사용
		/// RMI name:'P_Rpy_Item_Use_Only_Exp', RMI ID:'170157744', Function Prototype:'void P_Rpy_Item_Use_Only_Exp(_CommonHeader Hd, Rpy_Item_Use_Only_Exp rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Item_Use_Only_ExpHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Item_Use_Only_ExpDelegate P_Rpy_Item_Use_Only_Exp = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Use_Only_Exp rpy)
		{
			// The exp item use reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 아이템 자동 착용/탈착
		/// RMI name:'P_Rpy_Item_PutOn_Auto', RMI ID:'178399490', Function Prototype:'void P_Rpy_Item_PutOn_Auto(_CommonHeader Hd, Rpy_Item_PutOn_Auto rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Item_PutOn_AutoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Item_PutOn_AutoDelegate P_Rpy_Item_PutOn_Auto = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_PutOn_Auto rpy)
		{
			// The auto equip reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 미션 완료 팝업
		/// RMI name:'P_Ntf_Mission_Complete_Popup', RMI ID:'166907222', Function Prototype:'void P_Ntf_Mission_Complete_Popup(_CommonHeader Hd, Ntf_Mission_Complete_Popup rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Ntf_Mission_Complete_PopupHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Ntf_Mission_Complete_PopupDelegate P_Ntf_Mission_Complete_Popup = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Ntf_Mission_Complete_Popup rpy)
		{
			// This notice uses the parameter name rpy even though its type is a notice. Keep that
			// name to match the generated signature.
			return false;
		};
		/// <summary>
		/// 상점 무료 쿠폰 발급
		/// RMI name:'P_Rpy_Coupon', RMI ID:'165928702', Function Prototype:'void P_Rpy_Coupon(_CommonHeader Hd, Rpy_Coupon rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_CouponHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_CouponDelegate P_Rpy_Coupon = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Coupon rpy)
		{
			// The coupon reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 레이드 정보
		/// RMI name:'P_Rpy_Raid_MyInfo', RMI ID:'178493907', Function Prototype:'void P_Rpy_Raid_MyInfo(_CommonHeader Hd, Rpy_Raid_MyInfo rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Raid_MyInfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Raid_MyInfoDelegate P_Rpy_Raid_MyInfo = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Raid_MyInfo rpy)
		{
			// The raid info reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 레이드 시작
		/// RMI name:'P_Rpy_Raid_Start', RMI ID:'170905095', Function Prototype:'void P_Rpy_Raid_Start(_CommonHeader Hd, Rpy_Raid_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Raid_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Raid_StartDelegate P_Rpy_Raid_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Raid_Start rpy)
		{
			// The raid start reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 레이드 종료
		/// RMI name:'P_Rpy_Raid_Finish', RMI ID:'167274257', Function Prototype:'void P_Rpy_Raid_Finish(_CommonHeader Hd, Rpy_Raid_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Raid_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Raid_FinishDelegate P_Rpy_Raid_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Raid_Finish rpy)
		{
			// The raid finish reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 보너스 1회 보상 지급 (3V3 입문자 패키지)
		/// RMI name:'P_Rpy_UserCash_Package_Info', RMI ID:'164235292', Function Prototype:'void P_Rpy_UserCash_Package_Info(_CommonHeader Hd, Rpy_UserCash_Package_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_UserCash_Package_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_UserCash_Package_InfoDelegate P_Rpy_UserCash_Package_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_UserCash_Package_Info rpy)
		{
			// The one-time bonus reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 보너스 레벨업 보상 지급 (3V3 입문자 패키지)
		/// RMI name:'P_Rpy_UserCash_LevelUp_Package_Recv', RMI ID:'172677874', Function Prototype:'void P_Rpy_UserCash_LevelUp_Package_Recv(_CommonHeader Hd, Rpy_UserCash_LevelUp_Package_Recv rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_UserCash_LevelUp_Package_RecvHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_UserCash_LevelUp_Package_RecvDelegate P_Rpy_UserCash_LevelUp_Package_Recv = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_UserCash_LevelUp_Package_Recv rpy)
		{
			// The level-up package reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 언어 변경
		/// RMI name:'P_Rpy_Change_Language', RMI ID:'162422875', Function Prototype:'void P_Rpy_Change_Language(_CommonHeader Hd, Rpy_Change_Language rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Change_LanguageHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Change_LanguageDelegate P_Rpy_Change_Language = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Change_Language rpy)
		{
			// The language change reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 소환 수련장 정보 요청
		/// RMI name:'P_Rpy_SummonTraining_Info', RMI ID:'165010138', Function Prototype:'void P_Rpy_SummonTraining_Info(_CommonHeader Hd, Rpy_SummonTraining_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_SummonTraining_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_SummonTraining_InfoDelegate P_Rpy_SummonTraining_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_SummonTraining_Info rpy)
		{
			// The training info reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 소환 수련장 매칭 유저 
		/// RMI name:'P_Rpy_SummonTraining_MatchUser', RMI ID:'175892993', Function Prototype:'void P_Rpy_SummonTraining_MatchUser(_CommonHeader Hd, Rpy_SummonTraining_MatchUser rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_SummonTraining_MatchUserHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_SummonTraining_MatchUserDelegate P_Rpy_SummonTraining_MatchUser = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_SummonTraining_MatchUser rpy)
		{
			// The training match user reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 소환 수련장 입장
		/// RMI name:'P_Rpy_SummonTraining_Start', RMI ID:'163618695', Function Prototype:'void P_Rpy_SummonTraining_Start(_CommonHeader Hd, Rpy_SummonTraining_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_SummonTraining_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_SummonTraining_StartDelegate P_Rpy_SummonTraining_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_SummonTraining_Start rpy)
		{
			// The training start reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 소환 수련장 소환
		/// RMI name:'P_Rpy_SummonTraining_Card_Summon', RMI ID:'175538817', Function Prototype:'void P_Rpy_SummonTraining_Card_Summon(_CommonHeader Hd, Rpy_SummonTraining_Card_Summon rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_SummonTraining_Card_SummonHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_SummonTraining_Card_SummonDelegate P_Rpy_SummonTraining_Card_Summon = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_SummonTraining_Card_Summon rpy)
		{
			// The training summon reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 소환 수련장 종료
		/// RMI name:'P_Rpy_SummonTraining_Finish', RMI ID:'163917590', Function Prototype:'void P_Rpy_SummonTraining_Finish(_CommonHeader Hd, Rpy_SummonTraining_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_SummonTraining_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_SummonTraining_FinishDelegate P_Rpy_SummonTraining_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_SummonTraining_Finish rpy)
		{
			// The training finish reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 소환 수련장 보상받기 
		/// RMI name:'P_Rpy_SummonTraining_Reward', RMI ID:'170049205', Function Prototype:'void P_Rpy_SummonTraining_Reward(_CommonHeader Hd, Rpy_SummonTraining_Reward rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_SummonTraining_RewardHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_SummonTraining_RewardDelegate P_Rpy_SummonTraining_Reward = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_SummonTraining_Reward rpy)
		{
			// The training reward reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 소환 수련장 초기화
		/// RMI name:'P_Rpy_SummonTraining_Reset', RMI ID:'162823161', Function Prototype:'void P_Rpy_SummonTraining_Reset(_CommonHeader Hd, Rpy_SummonTraining_Reset rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_SummonTraining_ResetHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_SummonTraining_ResetDelegate P_Rpy_SummonTraining_Reset = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_SummonTraining_Reset rpy)
		{
			// The training reset reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 무한의 탑 정보
		/// RMI name:'P_Rpy_ChaosTower_Info', RMI ID:'178868763', Function Prototype:'void P_Rpy_ChaosTower_Info(_CommonHeader Hd, Rpy_ChaosTower_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_ChaosTower_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_ChaosTower_InfoDelegate P_Rpy_ChaosTower_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_ChaosTower_Info rpy)
		{
			// The tower info reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 무한의 탑 시작
		/// RMI name:'P_Rpy_ChaosTower_Start', RMI ID:'174975653', Function Prototype:'void P_Rpy_ChaosTower_Start(_CommonHeader Hd, Rpy_ChaosTower_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_ChaosTower_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_ChaosTower_StartDelegate P_Rpy_ChaosTower_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_ChaosTower_Start rpy)
		{
			// The tower start reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 무한의 탑 종료
		/// RMI name:'P_Rpy_ChaosTower_Finish', RMI ID:'176580344', Function Prototype:'void P_Rpy_ChaosTower_Finish(_CommonHeader Hd, Rpy_ChaosTower_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_ChaosTower_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_ChaosTower_FinishDelegate P_Rpy_ChaosTower_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_ChaosTower_Finish rpy)
		{
			// The tower finish reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 천공의 섬 이벤트 오픈 알림 (2019-03-21 = no longer used)
		/// RMI name:'P_Ntf_Event_Heavenly_Island_Open', RMI ID:'167985302', Function Prototype:'void P_Ntf_Event_Heavenly_Island_Open(_CommonHeader Hd, Ntf_Event_Heavenly_Island_Open ntf)'.
		/// If you need a holder for this RMI, use Proxy::P_Ntf_Event_Heavenly_Island_OpenHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Ntf_Event_Heavenly_Island_OpenDelegate P_Ntf_Event_Heavenly_Island_Open = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Ntf_Event_Heavenly_Island_Open ntf)
		{
			// The summary marks this notice as no longer used. Its parameter is named ntf rather
			// than rpy, unlike the other notices.
			return false;
		};
		/// <summary>
		/// 천공의 섬 정보입니다. (2019-01-31 = no longer used)
		/// RMI name:'P_Rpy_Heavenly_Island_Info', RMI ID:'166028002', Function Prototype:'void P_Rpy_Heavenly_Island_Info(_CommonHeader Hd, Rpy_Heavenly_Island_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Heavenly_Island_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Heavenly_Island_InfoDelegate P_Rpy_Heavenly_Island_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Heavenly_Island_Info rpy)
		{
			// The summary marks this message as no longer used. The field stays so the delegate
			// set still matches every declared message.
			return false;
		};
		/// <summary>
		/// 천공의 섬 시작 (2019-01-31 = no longer used)
		/// RMI name:'P_Rpy_Heavenly_Island_Start', RMI ID:'162581562', Function Prototype:'void P_Rpy_Heavenly_Island_Start(_CommonHeader Hd, Rpy_Heavenly_Island_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Heavenly_Island_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Heavenly_Island_StartDelegate P_Rpy_Heavenly_Island_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Heavenly_Island_Start rpy)
		{
			// The summary marks this message as no longer used. The field stays so the delegate
			// set still matches every declared message.
			return false;
		};
		/// <summary>
		/// 천공의 섬 종료 (2019-01-31 = no longer used)
		/// RMI name:'P_Rpy_Heavenly_Island_Finish', RMI ID:'161151668', Function Prototype:'void P_Rpy_Heavenly_Island_Finish(_CommonHeader Hd, Rpy_Heavenly_Island_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Heavenly_Island_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Heavenly_Island_FinishDelegate P_Rpy_Heavenly_Island_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Heavenly_Island_Finish rpy)
		{
			// The summary marks this message as no longer used. The field stays so the delegate
			// set still matches every declared message.
			return false;
		};
		/// <summary>
		/// 신규 출석
		/// RMI name:'P_Rpy_New_User_Attendance', RMI ID:'176483148', Function Prototype:'void P_Rpy_New_User_Attendance(_CommonHeader Hd, Rpy_New_User_Attendance rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_New_User_AttendanceHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_New_User_AttendanceDelegate P_Rpy_New_User_Attendance = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_New_User_Attendance rpy)
		{
			// The new-user attendance reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 우정대전 종료 
		/// RMI name:'P_Rpy_Friend_Arena_Finish', RMI ID:'178115963', Function Prototype:'void P_Rpy_Friend_Arena_Finish(_CommonHeader Hd, Rpy_Friend_Arena_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Friend_Arena_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Friend_Arena_FinishDelegate P_Rpy_Friend_Arena_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Friend_Arena_Finish rpy)
		{
			// The friendly match finish reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 정보
		/// RMI name:'P_Rpy_Roulette_Gift_Info', RMI ID:'178771438', Function Prototype:'void P_Rpy_Roulette_Gift_Info(_CommonHeader Hd, Rpy_Roulette_Gift_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Roulette_Gift_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Roulette_Gift_InfoDelegate P_Rpy_Roulette_Gift_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Roulette_Gift_Info rpy)
		{
			// The roulette info reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 시작
		/// RMI name:'P_Rpy_Roulette_Gift_Play', RMI ID:'174981552', Function Prototype:'void P_Rpy_Roulette_Gift_Play(_CommonHeader Hd, Rpy_Roulette_Gift_Play rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Roulette_Gift_PlayHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Roulette_Gift_PlayDelegate P_Rpy_Roulette_Gift_Play = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Roulette_Gift_Play rpy)
		{
			// The roulette play reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 정보
		/// RMI name:'P_Rpy_GuildDungeon_Info', RMI ID:'162005865', Function Prototype:'void P_Rpy_GuildDungeon_Info(_CommonHeader Hd, Rpy_GuildDungeon_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_InfoDelegate P_Rpy_GuildDungeon_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_Info rpy)
		{
			// The guild raid info reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 보스 체력 리스트
		/// RMI name:'P_Rpy_GuildDungeon_Detail_Info', RMI ID:'169830897', Function Prototype:'void P_Rpy_GuildDungeon_Detail_Info(_CommonHeader Hd, Rpy_GuildDungeon_Detail_Info rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_Detail_InfoHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_Detail_InfoDelegate P_Rpy_GuildDungeon_Detail_Info = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_Detail_Info rpy)
		{
			// The boss HP list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 던전 열기
		/// RMI name:'P_Rpy_GuildDungeon_Open', RMI ID:'177665085', Function Prototype:'void P_Rpy_GuildDungeon_Open(_CommonHeader Hd, Rpy_GuildDungeon_Open rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_OpenHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_OpenDelegate P_Rpy_GuildDungeon_Open = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_Open rpy)
		{
			// The guild raid open reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 팀 배치
		/// RMI name:'P_Rpy_GuildDungeon_DeckSet', RMI ID:'163015827', Function Prototype:'void P_Rpy_GuildDungeon_DeckSet(_CommonHeader Hd, Rpy_GuildDungeon_DeckSet rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_DeckSetHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_DeckSetDelegate P_Rpy_GuildDungeon_DeckSet = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_DeckSet rpy)
		{
			// The guild raid deck set reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 팀 배치 되돌리기
		/// RMI name:'P_Rpy_GuildDungeon_DeckSet_Back', RMI ID:'166968337', Function Prototype:'void P_Rpy_GuildDungeon_DeckSet_Back(_CommonHeader Hd, Rpy_GuildDungeon_DeckSet_Back rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_DeckSet_BackHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_DeckSet_BackDelegate P_Rpy_GuildDungeon_DeckSet_Back = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_DeckSet_Back rpy)
		{
			// The deck set undo reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 시작
		/// RMI name:'P_Rpy_GuildDungeon_Start', RMI ID:'163726002', Function Prototype:'void P_Rpy_GuildDungeon_Start(_CommonHeader Hd, Rpy_GuildDungeon_Start rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_StartHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_StartDelegate P_Rpy_GuildDungeon_Start = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_Start rpy)
		{
			// The guild raid start reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 종료
		/// RMI name:'P_Rpy_GuildDungeon_Finish', RMI ID:'179273804', Function Prototype:'void P_Rpy_GuildDungeon_Finish(_CommonHeader Hd, Rpy_GuildDungeon_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_FinishDelegate P_Rpy_GuildDungeon_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_Finish rpy)
		{
			// The guild raid finish reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 포기 리스트
		/// RMI name:'P_Rpy_GuildDungeon_GiveupList', RMI ID:'163741290', Function Prototype:'void P_Rpy_GuildDungeon_GiveupList(_CommonHeader Hd, Rpy_GuildDungeon_GiveupList rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_GiveupListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_GiveupListDelegate P_Rpy_GuildDungeon_GiveupList = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_GiveupList rpy)
		{
			// The give-up list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 포기
		/// RMI name:'P_Rpy_GuildDungeon_Giveup', RMI ID:'163648091', Function Prototype:'void P_Rpy_GuildDungeon_Giveup(_CommonHeader Hd, Rpy_GuildDungeon_Giveup rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_GiveupHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_GiveupDelegate P_Rpy_GuildDungeon_Giveup = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_Giveup rpy)
		{
			// The give-up reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 길드 레이드 랭킹
		/// RMI name:'P_Rpy_GuildDungeon_Rank_List', RMI ID:'172734465', Function Prototype:'void P_Rpy_GuildDungeon_Rank_List(_CommonHeader Hd, Rpy_GuildDungeon_Rank_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_GuildDungeon_Rank_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_GuildDungeon_Rank_ListDelegate P_Rpy_GuildDungeon_Rank_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_GuildDungeon_Rank_List rpy)
		{
			// The guild raid rank list reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 대만 빌링 종료확인
		/// RMI name:'P_Rpy_Taiwan_Billing_Finish', RMI ID:'169813789', Function Prototype:'void P_Rpy_Taiwan_Billing_Finish(_CommonHeader Hd, Rpy_Taiwan_Billing_Finish rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_Taiwan_Billing_FinishHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_Taiwan_Billing_FinishDelegate P_Rpy_Taiwan_Billing_Finish = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Taiwan_Billing_Finish rpy)
		{
			// The billing finish reply is ignored by default.
			return false;
		};
		/// <summary>
		/// 선물 상품 리스트 정보
		/// RMI name:'P_Rpy_BM_Product_List', RMI ID:'173163164', Function Prototype:'void P_Rpy_BM_Product_List(_CommonHeader Hd, Rpy_BM_Product_List rpy)'.
		/// If you need a holder for this RMI, use Proxy::P_Rpy_BM_Product_ListHandler and bind to a PRoudNet object.
		/// </summary>
		/// <returns>Returns true to break the RMI handler chaining loop.</returns>
		public Stub.P_Rpy_BM_Product_ListDelegate P_Rpy_BM_Product_List = delegate(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_BM_Product_List rpy)
		{
			// The product list reply is ignored by default.
			return false;
		};
	}
}
