/*
 * Declares, on a class derived from Nettention.Proud.RmiStub, 136 remote-method names as private
 * string constants and 136 matching static delegate fields, plus two static fields typed with the
 * base class's before- and after-invocation delegates. Each constant's string equals its
 * identifier with the RmiName_ prefix removed. The delegate fields follow the constants in the
 * same order, so the n-th name pairs with the n-th field. All the fields are static and have no
 * initializer, so they are shared by every Stub instance and are null until something assigns
 * them. RmiName_First is an alias of the first name.
 */
using Nettention.Proud;
namespace GameS2C
{
    public partial class Stub : Nettention.Proud.RmiStub
    {
        /// <summary>
        /// This is the only string in the list without the leading "P_" that the other 135 carry,
        /// so any test for that prefix would miss it. RmiName_First is defined as this constant, so
        /// changing this value also changes RmiName_First when the code is next compiled.
        /// </summary>
        private const string RmiName_Rpy_Ntf_Chat = "Rpy_Ntf_Chat";
        /// <summary>
        /// Each constant holds its own identifier minus RmiName_, so RmiName_P_Rpy_Login holds
        /// "P_Rpy_Login". Being const, the value is fixed at compile time and copied into every
        /// place in Stub that reads it. Editing the string therefore changes the name used at run
        /// time, while renaming only the identifier does not. C# makes const members implicitly
        /// static, so no instance is needed to read them.
        /// </summary>
        private const string RmiName_P_Rpy_Login = "P_Rpy_Login";
        private const string RmiName_P_Rpy_Card_List = "P_Rpy_Card_List";
        private const string RmiName_P_Rpy_Game_Start = "P_Rpy_Game_Start";
        private const string RmiName_P_Rpy_Game_Success = "P_Rpy_Game_Success";
        private const string RmiName_P_Rpy_Game_Failure = "P_Rpy_Game_Failure";
        /// <summary>
        /// This string puts Ntf as its second segment instead of Rpy and holds Rpy later on. Three
        /// more strings put Ntf second: P_Ntf_Notice, P_Ntf_Mission_Complete_Popup and
        /// P_Ntf_Event_Heavenly_Island_Open. They are not grouped and sit among the Rpy names.
        /// </summary>
        private const string RmiName_P_Ntf_TimeStamp_Rpy_Temp = "P_Ntf_TimeStamp_Rpy_Temp";
        private const string RmiName_P_Ntf_Notice = "P_Ntf_Notice";
        private const string RmiName_P_Rpy_Cheat = "P_Rpy_Cheat";
        private const string RmiName_P_Rpy_Inventory = "P_Rpy_Inventory";
        private const string RmiName_P_Rpy_Item_PutOn = "P_Rpy_Item_PutOn";
        private const string RmiName_P_Rpy_Card_Enhance = "P_Rpy_Card_Enhance";
        private const string RmiName_P_Rpy_Card_Evolution = "P_Rpy_Card_Evolution";
        private const string RmiName_P_Rpy_Item_Combine = "P_Rpy_Item_Combine";
        private const string RmiName_P_Rpy_Char_SkillUp = "P_Rpy_Char_SkillUp";
        private const string RmiName_P_Rpy_Artifact_Enhance = "P_Rpy_Artifact_Enhance";
        private const string RmiName_P_Rpy_MarketList = "P_Rpy_MarketList";
        private const string RmiName_P_Rpy_Market_Buy = "P_Rpy_Market_Buy";
        private const string RmiName_P_Rpy_MailList = "P_Rpy_MailList";
        private const string RmiName_P_Rpy_Mail_Read = "P_Rpy_Mail_Read";
        private const string RmiName_P_Rpy_Mail_Take = "P_Rpy_Mail_Take";
        private const string RmiName_P_Rpy_Mail_Take_All = "P_Rpy_Mail_Take_All";
        private const string RmiName_P_Rpy_Item_Use = "P_Rpy_Item_Use";
        private const string RmiName_P_Rpy_Item_Sell = "P_Rpy_Item_Sell";
        private const string RmiName_P_Rpy_Market_Refresh = "P_Rpy_Market_Refresh";
        /// <summary>
        /// A separate constant further down, RmiName_P_Rpy_Arena_MatchUserList_Redis, holds a
        /// longer, distinct string. The two names are independent entries, and neither refers to
        /// the other.
        /// </summary>
        private const string RmiName_P_Rpy_Arena_MatchUserList = "P_Rpy_Arena_MatchUserList";
        private const string RmiName_P_Rpy_Arena_Start = "P_Rpy_Arena_Start";
        private const string RmiName_P_Rpy_Arena_Finish = "P_Rpy_Arena_Finish";
        /// <summary>
        /// RmiName_P_Rpy_Arena_My_Info_Redis further down is likewise a distinct string with its
        /// own delegate field, not an alias of this one.
        /// </summary>
        private const string RmiName_P_Rpy_Arena_My_Info = "P_Rpy_Arena_My_Info";
        private const string RmiName_P_Rpy_Rank_List = "P_Rpy_Rank_List";
        private const string RmiName_P_Rpy_Deck_Set = "P_Rpy_Deck_Set";
        private const string RmiName_P_Rpy_Attendance_RewardList = "P_Rpy_Attendance_RewardList";
        private const string RmiName_P_Rpy_Attendance_Reward_Item = "P_Rpy_Attendance_Reward_Item";
        private const string RmiName_P_Rpy_Explore_Farm_Start = "P_Rpy_Explore_Farm_Start";
        private const string RmiName_P_Rpy_Explore_My_Farm_State = "P_Rpy_Explore_My_Farm_State";
        private const string RmiName_P_Rpy_Explore_Farm_Reward = "P_Rpy_Explore_Farm_Reward";
        private const string RmiName_P_Rpy_Explore_Atk_Find = "P_Rpy_Explore_Atk_Find";
        private const string RmiName_P_Rpy_Explore_Atk_Start = "P_Rpy_Explore_Atk_Start";
        private const string RmiName_P_Rpy_Explore_Atk_Finish = "P_Rpy_Explore_Atk_Finish";
        private const string RmiName_P_Rpy_MissionList = "P_Rpy_MissionList";
        private const string RmiName_P_Rpy_MissionComplete = "P_Rpy_MissionComplete";
        private const string RmiName_P_Rpy_WeekDay_Dungeon_Info = "P_Rpy_WeekDay_Dungeon_Info";
        private const string RmiName_P_Rpy_Stage = "P_Rpy_Stage";
        private const string RmiName_P_Rpy_VIP = "P_Rpy_VIP";
        private const string RmiName_P_Rpy_ClearTicket = "P_Rpy_ClearTicket";
        private const string RmiName_P_Rpy_Navigation_Comp = "P_Rpy_Navigation_Comp";
        private const string RmiName_P_Rpy_App_Quit = "P_Rpy_App_Quit";
        private const string RmiName_P_Rpy_Arena_Record = "P_Rpy_Arena_Record";
        private const string RmiName_P_Rpy_Icon_List = "P_Rpy_Icon_List";
        private const string RmiName_P_Rpy_Icon_Change = "P_Rpy_Icon_Change";
        private const string RmiName_P_Rpy_ResetEvent = "P_Rpy_ResetEvent";
        private const string RmiName_P_Rpy_Friend_My_List = "P_Rpy_Friend_My_List";
        private const string RmiName_P_Rpy_Friend_Popup_List = "P_Rpy_Friend_Popup_List";
        private const string RmiName_P_Rpy_Friend_Find = "P_Rpy_Friend_Find";
        private const string RmiName_P_Rpy_Friend_Soldier_Reg = "P_Rpy_Friend_Soldier_Reg";
        private const string RmiName_P_Rpy_Friend_Management = "P_Rpy_Friend_Management";
        private const string RmiName_P_Rpy_Friend_Stamina_Send = "P_Rpy_Friend_Stamina_Send";
        private const string RmiName_P_Rpy_Friend_Stamina_Recv = "P_Rpy_Friend_Stamina_Recv";
        private const string RmiName_P_Rpy_Friend_Arena_Start = "P_Rpy_Friend_Arena_Start";
        private const string RmiName_P_Rpy_Spell_List = "P_Rpy_Spell_List";
        private const string RmiName_P_Rpy_Spell_Inprint = "P_Rpy_Spell_Inprint";
        private const string RmiName_P_Rpy_Spell_Train = "P_Rpy_Spell_Train";
        private const string RmiName_P_Rpy_Spell_Evolution = "P_Rpy_Spell_Evolution";
        private const string RmiName_P_Rpy_Spell_Enhance = "P_Rpy_Spell_Enhance";
        private const string RmiName_P_Rpy_Explore_Farm_Invite = "P_Rpy_Explore_Farm_Invite";
        private const string RmiName_P_Rpy_Explore_Invite_List = "P_Rpy_Explore_Invite_List";
        private const string RmiName_P_Rpy_Explore_Farm_Lookup = "P_Rpy_Explore_Farm_Lookup";
        private const string RmiName_P_Rpy_Ruin_My_Info = "P_Rpy_Ruin_My_Info";
        private const string RmiName_P_Rpy_Ruin_Attack_Start = "P_Rpy_Ruin_Attack_Start";
        private const string RmiName_P_Rpy_Ruin_Attack_Finish = "P_Rpy_Ruin_Attack_Finish";
        private const string RmiName_P_Rpy_Ruin_Reward = "P_Rpy_Ruin_Reward";
        private const string RmiName_P_Rpy_Guild_Create = "P_Rpy_Guild_Create";
        private const string RmiName_P_Rpy_Guild_List = "P_Rpy_Guild_List";
        private const string RmiName_P_Rpy_Guild_Search = "P_Rpy_Guild_Search";
        private const string RmiName_P_Rpy_Guild_Quit = "P_Rpy_Guild_Quit";
        private const string RmiName_P_Rpy_Guild_My_Guild_Info = "P_Rpy_Guild_My_Guild_Info";
        private const string RmiName_P_Rpy_Guild_Manage = "P_Rpy_Guild_Manage";
        private const string RmiName_P_Rpy_Guild_Join = "P_Rpy_Guild_Join";
        private const string RmiName_P_Rpy_Guild_Donate = "P_Rpy_Guild_Donate";
        private const string RmiName_P_Rpy_Guild_Levelup = "P_Rpy_Guild_Levelup";
        private const string RmiName_P_Rpy_Guild_Log = "P_Rpy_Guild_Log";
        private const string RmiName_P_Rpy_Guild_Activity_List = "P_Rpy_Guild_Activity_List";
        private const string RmiName_P_Rpy_Member_Check = "P_Rpy_Member_Check";
        private const string RmiName_P_Rpy_User_Create = "P_Rpy_User_Create";
        private const string RmiName_P_Rpy_Billing_Check = "P_Rpy_Billing_Check";
        private const string RmiName_P_Rpy_Verify_Receipt = "P_Rpy_Verify_Receipt";
        private const string RmiName_P_Rpy_Ping = "P_Rpy_Ping";
        private const string RmiName_P_Rpy_Event_List = "P_Rpy_Event_List";
        private const string RmiName_P_Rpy_Event_Reward = "P_Rpy_Event_Reward";
        private const string RmiName_P_Rpy_C2S_Sync = "P_Rpy_C2S_Sync";
        /// <summary>
        /// This constant and the one after it repeat two earlier arena names with a _Redis suffix.
        /// The strings differ, so each keeps its own delegate field
        /// (defaultP_Rpy_Arena_My_Info_Redis and defaultP_Rpy_Arena_MatchUserList_Redis) apart from
        /// the unsuffixed pair.
        /// </summary>
        private const string RmiName_P_Rpy_Arena_My_Info_Redis = "P_Rpy_Arena_My_Info_Redis";
        private const string RmiName_P_Rpy_Arena_MatchUserList_Redis = "P_Rpy_Arena_MatchUserList_Redis";
        private const string RmiName_P_Rpy_Quest_Info = "P_Rpy_Quest_Info";
        private const string RmiName_P_Rpy_Check_XignCode = "P_Rpy_Check_XignCode";
        private const string RmiName_P_Rpy_MainShop_List = "P_Rpy_MainShop_List";
        private const string RmiName_P_Rpy_MainShop_Buy = "P_Rpy_MainShop_Buy";
        private const string RmiName_P_Rpy_Item_Use_Only_Exp = "P_Rpy_Item_Use_Only_Exp";
        private const string RmiName_P_Rpy_Item_PutOn_Auto = "P_Rpy_Item_PutOn_Auto";
        /// <summary>
        /// Third of the strings with Ntf as the second segment. Its matching field,
        /// defaultP_Ntf_Mission_Complete_Popup, sits at the same position in the delegate list.
        /// </summary>
        private const string RmiName_P_Ntf_Mission_Complete_Popup = "P_Ntf_Mission_Complete_Popup";
        private const string RmiName_P_Rpy_Coupon = "P_Rpy_Coupon";
        private const string RmiName_P_Rpy_Raid_MyInfo = "P_Rpy_Raid_MyInfo";
        private const string RmiName_P_Rpy_Raid_Start = "P_Rpy_Raid_Start";
        private const string RmiName_P_Rpy_Raid_Finish = "P_Rpy_Raid_Finish";
        private const string RmiName_P_Rpy_UserCash_Package_Info = "P_Rpy_UserCash_Package_Info";
        private const string RmiName_P_Rpy_UserCash_LevelUp_Package_Recv = "P_Rpy_UserCash_LevelUp_Package_Recv";
        private const string RmiName_P_Rpy_Change_Language = "P_Rpy_Change_Language";
        private const string RmiName_P_Rpy_SummonTraining_Info = "P_Rpy_SummonTraining_Info";
        private const string RmiName_P_Rpy_SummonTraining_MatchUser = "P_Rpy_SummonTraining_MatchUser";
        private const string RmiName_P_Rpy_SummonTraining_Start = "P_Rpy_SummonTraining_Start";
        private const string RmiName_P_Rpy_SummonTraining_Card_Summon = "P_Rpy_SummonTraining_Card_Summon";
        private const string RmiName_P_Rpy_SummonTraining_Finish = "P_Rpy_SummonTraining_Finish";
        private const string RmiName_P_Rpy_SummonTraining_Reward = "P_Rpy_SummonTraining_Reward";
        private const string RmiName_P_Rpy_SummonTraining_Reset = "P_Rpy_SummonTraining_Reset";
        private const string RmiName_P_Rpy_ChaosTower_Info = "P_Rpy_ChaosTower_Info";
        private const string RmiName_P_Rpy_ChaosTower_Start = "P_Rpy_ChaosTower_Start";
        private const string RmiName_P_Rpy_ChaosTower_Finish = "P_Rpy_ChaosTower_Finish";
        /// <summary>
        /// Last of the strings with Ntf as the second segment. The three names after it go back to
        /// Rpy and share the same Heavenly_Island stem.
        /// </summary>
        private const string RmiName_P_Ntf_Event_Heavenly_Island_Open = "P_Ntf_Event_Heavenly_Island_Open";
        private const string RmiName_P_Rpy_Heavenly_Island_Info = "P_Rpy_Heavenly_Island_Info";
        private const string RmiName_P_Rpy_Heavenly_Island_Start = "P_Rpy_Heavenly_Island_Start";
        private const string RmiName_P_Rpy_Heavenly_Island_Finish = "P_Rpy_Heavenly_Island_Finish";
        private const string RmiName_P_Rpy_New_User_Attendance = "P_Rpy_New_User_Attendance";
        private const string RmiName_P_Rpy_Friend_Arena_Finish = "P_Rpy_Friend_Arena_Finish";
        private const string RmiName_P_Rpy_Roulette_Gift_Info = "P_Rpy_Roulette_Gift_Info";
        private const string RmiName_P_Rpy_Roulette_Gift_Play = "P_Rpy_Roulette_Gift_Play";
        private const string RmiName_P_Rpy_GuildDungeon_Info = "P_Rpy_GuildDungeon_Info";
        private const string RmiName_P_Rpy_GuildDungeon_Detail_Info = "P_Rpy_GuildDungeon_Detail_Info";
        private const string RmiName_P_Rpy_GuildDungeon_Open = "P_Rpy_GuildDungeon_Open";
        private const string RmiName_P_Rpy_GuildDungeon_DeckSet = "P_Rpy_GuildDungeon_DeckSet";
        private const string RmiName_P_Rpy_GuildDungeon_DeckSet_Back = "P_Rpy_GuildDungeon_DeckSet_Back";
        private const string RmiName_P_Rpy_GuildDungeon_Start = "P_Rpy_GuildDungeon_Start";
        private const string RmiName_P_Rpy_GuildDungeon_Finish = "P_Rpy_GuildDungeon_Finish";
        private const string RmiName_P_Rpy_GuildDungeon_GiveupList = "P_Rpy_GuildDungeon_GiveupList";
        private const string RmiName_P_Rpy_GuildDungeon_Giveup = "P_Rpy_GuildDungeon_Giveup";
        private const string RmiName_P_Rpy_GuildDungeon_Rank_List = "P_Rpy_GuildDungeon_Rank_List";
        private const string RmiName_P_Rpy_Taiwan_Billing_Finish = "P_Rpy_Taiwan_Billing_Finish";
        /// <summary>
        /// Last name in the list; defaultP_Rpy_BM_Product_List is likewise the last delegate field.
        /// A new name added after it needs a field added after that field to keep the two lists in
        /// step.
        /// </summary>
        private const string RmiName_P_Rpy_BM_Product_List = "P_Rpy_BM_Product_List";

        /// <summary>
        /// Typed with the base class's AfterRmiInvocationDelegate. This field and the next are the
        /// only two delegate fields that do not pair with a name constant. Like the rest, both are
        /// static and start null.
        /// </summary>
        private static Nettention.Proud.RmiStub.AfterRmiInvocationDelegate defaultAfterRmiInvocation;
        /// <summary>
        /// Typed with the base class's BeforeRmiInvocationDelegate instead of a Stub-nested type.
        /// Nothing in the declaration gives it a value, so it is null until assigned.
        /// </summary>
        private static Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate defaultBeforeRmiInvocation;
        /// <summary>
        /// First of 136 per-name fields. Each is named default followed by the matching constant's
        /// suffix and typed with a delegate nested in Stub, Stub.&lt;suffix&gt;Delegate. The names
        /// pair up the same way, so RmiName_Rpy_Ntf_Chat pairs with defaultRpy_Ntf_Chat of type
        /// Stub.Rpy_Ntf_ChatDelegate. These fields are static and not readonly, so an assignment
        /// made through any Stub instance is seen by all of them and can be replaced later.
        /// </summary>
        private static Stub.Rpy_Ntf_ChatDelegate defaultRpy_Ntf_Chat;
        /// <summary>
        /// Worked pairing by position: this is the second field, and the second constant is
        /// RmiName_P_Rpy_Login with the string "P_Rpy_Login". Its type, Stub.P_Rpy_LoginDelegate,
        /// carries the same suffix, so the constant, the field and the delegate type can be matched
        /// by text alone.
        /// </summary>
        private static Stub.P_Rpy_LoginDelegate defaultP_Rpy_Login;
        private static Stub.P_Rpy_Card_ListDelegate defaultP_Rpy_Card_List;
        private static Stub.P_Rpy_Game_StartDelegate defaultP_Rpy_Game_Start;
        private static Stub.P_Rpy_Game_SuccessDelegate defaultP_Rpy_Game_Success;
        private static Stub.P_Rpy_Game_FailureDelegate defaultP_Rpy_Game_Failure;
        /// <summary>
        /// Field for the first Ntf-segment name, matching RmiName_P_Ntf_TimeStamp_Rpy_Temp by both
        /// position and suffix.
        /// </summary>
        private static Stub.P_Ntf_TimeStamp_Rpy_TempDelegate defaultP_Ntf_TimeStamp_Rpy_Temp;
        private static Stub.P_Ntf_NoticeDelegate defaultP_Ntf_Notice;
        private static Stub.P_Rpy_CheatDelegate defaultP_Rpy_Cheat;
        private static Stub.P_Rpy_InventoryDelegate defaultP_Rpy_Inventory;
        private static Stub.P_Rpy_Item_PutOnDelegate defaultP_Rpy_Item_PutOn;
        private static Stub.P_Rpy_Card_EnhanceDelegate defaultP_Rpy_Card_Enhance;
        private static Stub.P_Rpy_Card_EvolutionDelegate defaultP_Rpy_Card_Evolution;
        private static Stub.P_Rpy_Item_CombineDelegate defaultP_Rpy_Item_Combine;
        private static Stub.P_Rpy_Char_SkillUpDelegate defaultP_Rpy_Char_SkillUp;
        private static Stub.P_Rpy_Artifact_EnhanceDelegate defaultP_Rpy_Artifact_Enhance;
        private static Stub.P_Rpy_MarketListDelegate defaultP_Rpy_MarketList;
        private static Stub.P_Rpy_Market_BuyDelegate defaultP_Rpy_Market_Buy;
        private static Stub.P_Rpy_MailListDelegate defaultP_Rpy_MailList;
        private static Stub.P_Rpy_Mail_ReadDelegate defaultP_Rpy_Mail_Read;
        private static Stub.P_Rpy_Mail_TakeDelegate defaultP_Rpy_Mail_Take;
        private static Stub.P_Rpy_Mail_Take_AllDelegate defaultP_Rpy_Mail_Take_All;
        private static Stub.P_Rpy_Item_UseDelegate defaultP_Rpy_Item_Use;
        private static Stub.P_Rpy_Item_SellDelegate defaultP_Rpy_Item_Sell;
        private static Stub.P_Rpy_Market_RefreshDelegate defaultP_Rpy_Market_Refresh;
        private static Stub.P_Rpy_Arena_MatchUserListDelegate defaultP_Rpy_Arena_MatchUserList;
        private static Stub.P_Rpy_Arena_StartDelegate defaultP_Rpy_Arena_Start;
        private static Stub.P_Rpy_Arena_FinishDelegate defaultP_Rpy_Arena_Finish;
        private static Stub.P_Rpy_Arena_My_InfoDelegate defaultP_Rpy_Arena_My_Info;
        private static Stub.P_Rpy_Rank_ListDelegate defaultP_Rpy_Rank_List;
        private static Stub.P_Rpy_Deck_SetDelegate defaultP_Rpy_Deck_Set;
        private static Stub.P_Rpy_Attendance_RewardListDelegate defaultP_Rpy_Attendance_RewardList;
        private static Stub.P_Rpy_Attendance_Reward_ItemDelegate defaultP_Rpy_Attendance_Reward_Item;
        private static Stub.P_Rpy_Explore_Farm_StartDelegate defaultP_Rpy_Explore_Farm_Start;
        private static Stub.P_Rpy_Explore_My_Farm_StateDelegate defaultP_Rpy_Explore_My_Farm_State;
        private static Stub.P_Rpy_Explore_Farm_RewardDelegate defaultP_Rpy_Explore_Farm_Reward;
        private static Stub.P_Rpy_Explore_Atk_FindDelegate defaultP_Rpy_Explore_Atk_Find;
        private static Stub.P_Rpy_Explore_Atk_StartDelegate defaultP_Rpy_Explore_Atk_Start;
        private static Stub.P_Rpy_Explore_Atk_FinishDelegate defaultP_Rpy_Explore_Atk_Finish;
        private static Stub.P_Rpy_MissionListDelegate defaultP_Rpy_MissionList;
        private static Stub.P_Rpy_MissionCompleteDelegate defaultP_Rpy_MissionComplete;
        private static Stub.P_Rpy_WeekDay_Dungeon_InfoDelegate defaultP_Rpy_WeekDay_Dungeon_Info;
        private static Stub.P_Rpy_StageDelegate defaultP_Rpy_Stage;
        private static Stub.P_Rpy_VIPDelegate defaultP_Rpy_VIP;
        private static Stub.P_Rpy_ClearTicketDelegate defaultP_Rpy_ClearTicket;
        private static Stub.P_Rpy_Navigation_CompDelegate defaultP_Rpy_Navigation_Comp;
        private static Stub.P_Rpy_App_QuitDelegate defaultP_Rpy_App_Quit;
        private static Stub.P_Rpy_Arena_RecordDelegate defaultP_Rpy_Arena_Record;
        private static Stub.P_Rpy_Icon_ListDelegate defaultP_Rpy_Icon_List;
        private static Stub.P_Rpy_Icon_ChangeDelegate defaultP_Rpy_Icon_Change;
        private static Stub.P_Rpy_ResetEventDelegate defaultP_Rpy_ResetEvent;
        private static Stub.P_Rpy_Friend_My_ListDelegate defaultP_Rpy_Friend_My_List;
        private static Stub.P_Rpy_Friend_Popup_ListDelegate defaultP_Rpy_Friend_Popup_List;
        private static Stub.P_Rpy_Friend_FindDelegate defaultP_Rpy_Friend_Find;
        private static Stub.P_Rpy_Friend_Soldier_RegDelegate defaultP_Rpy_Friend_Soldier_Reg;
        private static Stub.P_Rpy_Friend_ManagementDelegate defaultP_Rpy_Friend_Management;
        private static Stub.P_Rpy_Friend_Stamina_SendDelegate defaultP_Rpy_Friend_Stamina_Send;
        private static Stub.P_Rpy_Friend_Stamina_RecvDelegate defaultP_Rpy_Friend_Stamina_Recv;
        private static Stub.P_Rpy_Friend_Arena_StartDelegate defaultP_Rpy_Friend_Arena_Start;
        private static Stub.P_Rpy_Spell_ListDelegate defaultP_Rpy_Spell_List;
        private static Stub.P_Rpy_Spell_InprintDelegate defaultP_Rpy_Spell_Inprint;
        private static Stub.P_Rpy_Spell_TrainDelegate defaultP_Rpy_Spell_Train;
        private static Stub.P_Rpy_Spell_EvolutionDelegate defaultP_Rpy_Spell_Evolution;
        private static Stub.P_Rpy_Spell_EnhanceDelegate defaultP_Rpy_Spell_Enhance;
        private static Stub.P_Rpy_Explore_Farm_InviteDelegate defaultP_Rpy_Explore_Farm_Invite;
        private static Stub.P_Rpy_Explore_Invite_ListDelegate defaultP_Rpy_Explore_Invite_List;
        private static Stub.P_Rpy_Explore_Farm_LookupDelegate defaultP_Rpy_Explore_Farm_Lookup;
        private static Stub.P_Rpy_Ruin_My_InfoDelegate defaultP_Rpy_Ruin_My_Info;
        private static Stub.P_Rpy_Ruin_Attack_StartDelegate defaultP_Rpy_Ruin_Attack_Start;
        private static Stub.P_Rpy_Ruin_Attack_FinishDelegate defaultP_Rpy_Ruin_Attack_Finish;
        private static Stub.P_Rpy_Ruin_RewardDelegate defaultP_Rpy_Ruin_Reward;
        private static Stub.P_Rpy_Guild_CreateDelegate defaultP_Rpy_Guild_Create;
        private static Stub.P_Rpy_Guild_ListDelegate defaultP_Rpy_Guild_List;
        private static Stub.P_Rpy_Guild_SearchDelegate defaultP_Rpy_Guild_Search;
        private static Stub.P_Rpy_Guild_QuitDelegate defaultP_Rpy_Guild_Quit;
        private static Stub.P_Rpy_Guild_My_Guild_InfoDelegate defaultP_Rpy_Guild_My_Guild_Info;
        private static Stub.P_Rpy_Guild_ManageDelegate defaultP_Rpy_Guild_Manage;
        private static Stub.P_Rpy_Guild_JoinDelegate defaultP_Rpy_Guild_Join;
        private static Stub.P_Rpy_Guild_DonateDelegate defaultP_Rpy_Guild_Donate;
        private static Stub.P_Rpy_Guild_LevelupDelegate defaultP_Rpy_Guild_Levelup;
        private static Stub.P_Rpy_Guild_LogDelegate defaultP_Rpy_Guild_Log;
        private static Stub.P_Rpy_Guild_Activity_ListDelegate defaultP_Rpy_Guild_Activity_List;
        private static Stub.P_Rpy_Member_CheckDelegate defaultP_Rpy_Member_Check;
        private static Stub.P_Rpy_User_CreateDelegate defaultP_Rpy_User_Create;
        private static Stub.P_Rpy_Billing_CheckDelegate defaultP_Rpy_Billing_Check;
        private static Stub.P_Rpy_Verify_ReceiptDelegate defaultP_Rpy_Verify_Receipt;
        private static Stub.P_Rpy_PingDelegate defaultP_Rpy_Ping;
        private static Stub.P_Rpy_Event_ListDelegate defaultP_Rpy_Event_List;
        private static Stub.P_Rpy_Event_RewardDelegate defaultP_Rpy_Event_Reward;
        private static Stub.P_Rpy_C2S_SyncDelegate defaultP_Rpy_C2S_Sync;
        /// <summary>
        /// The two _Redis fields, this one and the next, are separate static slots from
        /// defaultP_Rpy_Arena_My_Info and defaultP_Rpy_Arena_MatchUserList. Assigning one pair
        /// leaves the other pair null.
        /// </summary>
        private static Stub.P_Rpy_Arena_My_Info_RedisDelegate defaultP_Rpy_Arena_My_Info_Redis;
        private static Stub.P_Rpy_Arena_MatchUserList_RedisDelegate defaultP_Rpy_Arena_MatchUserList_Redis;
        private static Stub.P_Rpy_Quest_InfoDelegate defaultP_Rpy_Quest_Info;
        private static Stub.P_Rpy_Check_XignCodeDelegate defaultP_Rpy_Check_XignCode;
        private static Stub.P_Rpy_MainShop_ListDelegate defaultP_Rpy_MainShop_List;
        private static Stub.P_Rpy_MainShop_BuyDelegate defaultP_Rpy_MainShop_Buy;
        private static Stub.P_Rpy_Item_Use_Only_ExpDelegate defaultP_Rpy_Item_Use_Only_Exp;
        private static Stub.P_Rpy_Item_PutOn_AutoDelegate defaultP_Rpy_Item_PutOn_Auto;
        private static Stub.P_Ntf_Mission_Complete_PopupDelegate defaultP_Ntf_Mission_Complete_Popup;
        private static Stub.P_Rpy_CouponDelegate defaultP_Rpy_Coupon;
        private static Stub.P_Rpy_Raid_MyInfoDelegate defaultP_Rpy_Raid_MyInfo;
        private static Stub.P_Rpy_Raid_StartDelegate defaultP_Rpy_Raid_Start;
        private static Stub.P_Rpy_Raid_FinishDelegate defaultP_Rpy_Raid_Finish;
        private static Stub.P_Rpy_UserCash_Package_InfoDelegate defaultP_Rpy_UserCash_Package_Info;
        private static Stub.P_Rpy_UserCash_LevelUp_Package_RecvDelegate defaultP_Rpy_UserCash_LevelUp_Package_Recv;
        private static Stub.P_Rpy_Change_LanguageDelegate defaultP_Rpy_Change_Language;
        private static Stub.P_Rpy_SummonTraining_InfoDelegate defaultP_Rpy_SummonTraining_Info;
        private static Stub.P_Rpy_SummonTraining_MatchUserDelegate defaultP_Rpy_SummonTraining_MatchUser;
        private static Stub.P_Rpy_SummonTraining_StartDelegate defaultP_Rpy_SummonTraining_Start;
        private static Stub.P_Rpy_SummonTraining_Card_SummonDelegate defaultP_Rpy_SummonTraining_Card_Summon;
        private static Stub.P_Rpy_SummonTraining_FinishDelegate defaultP_Rpy_SummonTraining_Finish;
        private static Stub.P_Rpy_SummonTraining_RewardDelegate defaultP_Rpy_SummonTraining_Reward;
        private static Stub.P_Rpy_SummonTraining_ResetDelegate defaultP_Rpy_SummonTraining_Reset;
        private static Stub.P_Rpy_ChaosTower_InfoDelegate defaultP_Rpy_ChaosTower_Info;
        private static Stub.P_Rpy_ChaosTower_StartDelegate defaultP_Rpy_ChaosTower_Start;
        private static Stub.P_Rpy_ChaosTower_FinishDelegate defaultP_Rpy_ChaosTower_Finish;
        /// <summary>
        /// Field matching the last Ntf-segment constant, RmiName_P_Ntf_Event_Heavenly_Island_Open.
        /// Its delegate type keeps the exact suffix.
        /// </summary>
        private static Stub.P_Ntf_Event_Heavenly_Island_OpenDelegate defaultP_Ntf_Event_Heavenly_Island_Open;
        private static Stub.P_Rpy_Heavenly_Island_InfoDelegate defaultP_Rpy_Heavenly_Island_Info;
        private static Stub.P_Rpy_Heavenly_Island_StartDelegate defaultP_Rpy_Heavenly_Island_Start;
        private static Stub.P_Rpy_Heavenly_Island_FinishDelegate defaultP_Rpy_Heavenly_Island_Finish;
        private static Stub.P_Rpy_New_User_AttendanceDelegate defaultP_Rpy_New_User_Attendance;
        private static Stub.P_Rpy_Friend_Arena_FinishDelegate defaultP_Rpy_Friend_Arena_Finish;
        private static Stub.P_Rpy_Roulette_Gift_InfoDelegate defaultP_Rpy_Roulette_Gift_Info;
        private static Stub.P_Rpy_Roulette_Gift_PlayDelegate defaultP_Rpy_Roulette_Gift_Play;
        private static Stub.P_Rpy_GuildDungeon_InfoDelegate defaultP_Rpy_GuildDungeon_Info;
        private static Stub.P_Rpy_GuildDungeon_Detail_InfoDelegate defaultP_Rpy_GuildDungeon_Detail_Info;
        private static Stub.P_Rpy_GuildDungeon_OpenDelegate defaultP_Rpy_GuildDungeon_Open;
        private static Stub.P_Rpy_GuildDungeon_DeckSetDelegate defaultP_Rpy_GuildDungeon_DeckSet;
        private static Stub.P_Rpy_GuildDungeon_DeckSet_BackDelegate defaultP_Rpy_GuildDungeon_DeckSet_Back;
        private static Stub.P_Rpy_GuildDungeon_StartDelegate defaultP_Rpy_GuildDungeon_Start;
        private static Stub.P_Rpy_GuildDungeon_FinishDelegate defaultP_Rpy_GuildDungeon_Finish;
        private static Stub.P_Rpy_GuildDungeon_GiveupListDelegate defaultP_Rpy_GuildDungeon_GiveupList;
        private static Stub.P_Rpy_GuildDungeon_GiveupDelegate defaultP_Rpy_GuildDungeon_Giveup;
        private static Stub.P_Rpy_GuildDungeon_Rank_ListDelegate defaultP_Rpy_GuildDungeon_Rank_List;
        private static Stub.P_Rpy_Taiwan_Billing_FinishDelegate defaultP_Rpy_Taiwan_Billing_Finish;
        /// <summary>
        /// Last per-name field, matching RmiName_P_Rpy_BM_Product_List. Counting from the first
        /// per-name field gives 136 fields, the same as the number of name constants.
        /// </summary>
        private static Stub.P_Rpy_BM_Product_ListDelegate defaultP_Rpy_BM_Product_List;

        /// <summary>
        /// Const alias of RmiName_Rpy_Ntf_Chat, so it evaluates to "Rpy_Ntf_Chat" at compile time.
        /// C# allows a constant to refer to another constant in the same class whatever their
        /// order, as long as no cycle forms. Pointing it at a different constant changes the value
        /// it yields without touching any string literal.
        /// </summary>
        private const string RmiName_First = RmiName_Rpy_Ntf_Chat;
    }
}
