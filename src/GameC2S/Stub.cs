/*
 * Declares, for the Stub class that derives from ProudNet's RmiStub, one private text constant per
 * remote method name and one static handler delegate per name, plus two hooks for before and after
 * an invocation. Each constant's string is spelled exactly like the part of its identifier after
 * RmiName_. Each handler field carries the same suffix, so a message name, its constant and its
 * field can be matched by spelling alone. Every handler starts as null, and being static, each is
 * a single slot shared by all Stub instances in the process. RmiName_First repeats the text of the
 * first constant listed.
 */
using Nettention.Proud;


namespace GameC2S
{
	public partial class Stub : RmiStub
	{
		/// <summary>
		/// These are const fields, so the compiler embeds their text wherever they are used at
		/// build time. Each value equals its identifier minus the RmiName_ prefix: for example,
		/// RmiName_P_Req_Login holds "P_Req_Login". Editing only the string breaks that match, and
		/// nothing in the language checks it.
		/// </summary>
		const string RmiName_Ntf_Chat = "Ntf_Chat";
		/// <summary>
		/// No access modifier is written, so C# makes these members private by default. Only code
		/// inside Stub can read them. The constants run from here through
		/// RmiName_P_Req_BM_Product_List, 135 names in all.
		/// </summary>
		const string RmiName_P_Req_Login = "P_Req_Login";
		const string RmiName_P_Req_Card_List = "P_Req_Card_List";
		const string RmiName_P_Req_Game_Start = "P_Req_Game_Start";
		const string RmiName_P_Req_Game_Success = "P_Req_Game_Success";
		const string RmiName_P_Req_Game_Failure = "P_Req_Game_Failure";
		/// <summary>
		/// Names with the P_Ntf_ prefix are not grouped apart from the P_Req_ names. They sit in
		/// the same list in mixed order, so the order of declaration is not sorted by prefix.
		/// </summary>
		const string RmiName_P_Ntf_TimeStamp = "P_Ntf_TimeStamp";
		const string RmiName_P_Ntf_Notice_Req_Temp = "P_Ntf_Notice_Req_Temp";
		const string RmiName_P_Req_Cheat = "P_Req_Cheat";
		const string RmiName_P_Req_Inventory = "P_Req_Inventory";
		const string RmiName_P_Req_Item_PutOn = "P_Req_Item_PutOn";
		const string RmiName_P_Req_Card_Enhance = "P_Req_Card_Enhance";
		const string RmiName_P_Req_Card_Evolution = "P_Req_Card_Evolution";
		const string RmiName_P_Req_Item_Combine = "P_Req_Item_Combine";
		const string RmiName_P_Req_Char_SkillUp = "P_Req_Char_SkillUp";
		const string RmiName_P_Req_Artifact_Enhance = "P_Req_Artifact_Enhance";
		const string RmiName_P_Req_MarketList = "P_Req_MarketList";
		const string RmiName_P_Req_Market_Buy = "P_Req_Market_Buy";
		const string RmiName_P_Req_MailList = "P_Req_MailList";
		const string RmiName_P_Req_Mail_Read = "P_Req_Mail_Read";
		const string RmiName_P_Req_Mail_Take = "P_Req_Mail_Take";
		const string RmiName_P_Req_Mail_Take_All = "P_Req_Mail_Take_All";
		const string RmiName_P_Req_Item_Use = "P_Req_Item_Use";
		const string RmiName_P_Req_Item_Sell = "P_Req_Item_Sell";
		const string RmiName_P_Req_Market_Refresh = "P_Req_Market_Refresh";
		/// <summary>
		/// RmiName_P_Req_Arena_MatchUserList and its _Redis counterpart further down are different
		/// strings. Each has its own handler field, so assigning one handler leaves the other
		/// unset.
		/// </summary>
		const string RmiName_P_Req_Arena_MatchUserList = "P_Req_Arena_MatchUserList";
		const string RmiName_P_Req_Arena_Start = "P_Req_Arena_Start";
		const string RmiName_P_Req_Arena_Finish = "P_Req_Arena_Finish";
		/// <summary>
		/// RmiName_P_Req_Arena_My_Info and RmiName_P_Req_Arena_My_Info_Redis likewise hold
		/// different text. They pair with different fields, handler_P_Req_Arena_My_Info and
		/// handler_P_Req_Arena_My_Info_Redis.
		/// </summary>
		const string RmiName_P_Req_Arena_My_Info = "P_Req_Arena_My_Info";
		const string RmiName_P_Req_Rank_List = "P_Req_Rank_List";
		const string RmiName_P_Req_Deck_Set = "P_Req_Deck_Set";
		const string RmiName_P_Req_Attendance_RewardList = "P_Req_Attendance_RewardList";
		const string RmiName_P_Req_Attendance_Reward_Item = "P_Req_Attendance_Reward_Item";
		const string RmiName_P_Req_Explore_Farm_Start = "P_Req_Explore_Farm_Start";
		const string RmiName_P_Req_Explore_My_Farm_State = "P_Req_Explore_My_Farm_State";
		const string RmiName_P_Req_Explore_Farm_Reward = "P_Req_Explore_Farm_Reward";
		const string RmiName_P_Req_Explore_Atk_Find = "P_Req_Explore_Atk_Find";
		const string RmiName_P_Req_Explore_Atk_Start = "P_Req_Explore_Atk_Start";
		const string RmiName_P_Req_Explore_Atk_Finish = "P_Req_Explore_Atk_Finish";
		const string RmiName_P_Req_MissionList = "P_Req_MissionList";
		const string RmiName_P_Req_MissionComplete = "P_Req_MissionComplete";
		const string RmiName_P_Req_WeekDay_Dungeon_Info = "P_Req_WeekDay_Dungeon_Info";
		const string RmiName_P_Req_Stage = "P_Req_Stage";
		const string RmiName_P_Req_VIP = "P_Req_VIP";
		const string RmiName_P_Req_ClearTicket = "P_Req_ClearTicket";
		const string RmiName_P_Req_Navigation_Comp = "P_Req_Navigation_Comp";
		const string RmiName_P_Req_App_Quit = "P_Req_App_Quit";
		const string RmiName_P_Req_Arena_Record = "P_Req_Arena_Record";
		const string RmiName_P_Req_Icon_List = "P_Req_Icon_List";
		const string RmiName_P_Req_Icon_Change = "P_Req_Icon_Change";
		const string RmiName_P_Req_ResetEvent = "P_Req_ResetEvent";
		const string RmiName_P_Req_Friend_My_List = "P_Req_Friend_My_List";
		const string RmiName_P_Req_Friend_Popup_List = "P_Req_Friend_Popup_List";
		const string RmiName_P_Req_Friend_Find = "P_Req_Friend_Find";
		const string RmiName_P_Req_Friend_Soldier_Reg = "P_Req_Friend_Soldier_Reg";
		const string RmiName_P_Req_Friend_Management = "P_Req_Friend_Management";
		const string RmiName_P_Req_Friend_Stamina_Send = "P_Req_Friend_Stamina_Send";
		const string RmiName_P_Req_Friend_Stamina_Recv = "P_Req_Friend_Stamina_Recv";
		const string RmiName_P_Req_Friend_Arena_Start = "P_Req_Friend_Arena_Start";
		const string RmiName_P_Req_Spell_List = "P_Req_Spell_List";
		const string RmiName_P_Req_Spell_Inprint = "P_Req_Spell_Inprint";
		const string RmiName_P_Req_Spell_Train = "P_Req_Spell_Train";
		const string RmiName_P_Req_Spell_Evolution = "P_Req_Spell_Evolution";
		const string RmiName_P_Req_Spell_Enhance = "P_Req_Spell_Enhance";
		const string RmiName_P_Req_Explore_Farm_Invite = "P_Req_Explore_Farm_Invite";
		const string RmiName_P_Req_Explore_Invite_List = "P_Req_Explore_Invite_List";
		const string RmiName_P_Req_Explore_Farm_Lookup = "P_Req_Explore_Farm_Lookup";
		const string RmiName_P_Req_Ruin_My_Info = "P_Req_Ruin_My_Info";
		const string RmiName_P_Req_Ruin_Attack_Start = "P_Req_Ruin_Attack_Start";
		const string RmiName_P_Req_Ruin_Attack_Finish = "P_Req_Ruin_Attack_Finish";
		const string RmiName_P_Req_Ruin_Reward = "P_Req_Ruin_Reward";
		const string RmiName_P_Req_Guild_Create = "P_Req_Guild_Create";
		const string RmiName_P_Req_Guild_List = "P_Req_Guild_List";
		const string RmiName_P_Req_Guild_Search = "P_Req_Guild_Search";
		const string RmiName_P_Req_Guild_Quit = "P_Req_Guild_Quit";
		const string RmiName_P_Req_Guild_My_Guild_Info = "P_Req_Guild_My_Guild_Info";
		const string RmiName_P_Req_Guild_Manage = "P_Req_Guild_Manage";
		const string RmiName_P_Req_Guild_Join = "P_Req_Guild_Join";
		const string RmiName_P_Req_Guild_Donate = "P_Req_Guild_Donate";
		const string RmiName_P_Req_Guild_Levelup = "P_Req_Guild_Levelup";
		const string RmiName_P_Req_Guild_Log = "P_Req_Guild_Log";
		const string RmiName_P_Req_Guild_Activity_List = "P_Req_Guild_Activity_List";
		const string RmiName_P_Req_Member_Check = "P_Req_Member_Check";
		const string RmiName_P_Req_User_Create = "P_Req_User_Create";
		const string RmiName_P_Req_Billing_Check = "P_Req_Billing_Check";
		const string RmiName_P_Req_Verify_Receipt = "P_Req_Verify_Receipt";
		const string RmiName_P_Req_Ping = "P_Req_Ping";
		const string RmiName_P_Req_Event_List = "P_Req_Event_List";
		const string RmiName_P_Req_Event_Reward = "P_Req_Event_Reward";
		/// <summary>
		/// RmiName_P_Req_C2S_Sync repeats the namespace's C2S tag inside its name, but it is an
		/// ordinary entry. It pairs with handler_P_Req_C2S_Sync like every other constant.
		/// </summary>
		const string RmiName_P_Req_C2S_Sync = "P_Req_C2S_Sync";
		/// <summary>
		/// This constant and the next differ from their shorter-named pairs only by the _Redis
		/// suffix. Any string comparison against them must include that suffix to tell them apart.
		/// </summary>
		const string RmiName_P_Req_Arena_My_Info_Redis = "P_Req_Arena_My_Info_Redis";
		const string RmiName_P_Req_Arena_MatchUserList_Redis = "P_Req_Arena_MatchUserList_Redis";
		const string RmiName_P_Req_Quest_Info = "P_Req_Quest_Info";
		const string RmiName_P_Req_Check_XignCode = "P_Req_Check_XignCode";
		const string RmiName_P_Req_MainShop_List = "P_Req_MainShop_List";
		const string RmiName_P_Req_MainShop_Buy = "P_Req_MainShop_Buy";
		const string RmiName_P_Req_Item_Use_Only_Exp = "P_Req_Item_Use_Only_Exp";
		const string RmiName_P_Req_Item_PutOn_Auto = "P_Req_Item_PutOn_Auto";
		const string RmiName_P_Req_Coupon = "P_Req_Coupon";
		const string RmiName_P_Req_Raid_MyInfo = "P_Req_Raid_MyInfo";
		const string RmiName_P_Req_Raid_Start = "P_Req_Raid_Start";
		const string RmiName_P_Req_Raid_Finish = "P_Req_Raid_Finish";
		const string RmiName_P_Req_UserCash_Package_Info = "P_Req_UserCash_Package_Info";
		const string RmiName_P_Req_UserCash_LevelUp_Package_Recv = "P_Req_UserCash_LevelUp_Package_Recv";
		const string RmiName_P_Req_Change_Language = "P_Req_Change_Language";
		const string RmiName_P_Req_SummonTraining_Info = "P_Req_SummonTraining_Info";
		const string RmiName_P_Req_SummonTraining_MatchUser = "P_Req_SummonTraining_MatchUser";
		const string RmiName_P_Req_SummonTraining_Start = "P_Req_SummonTraining_Start";
		const string RmiName_P_Req_SummonTraining_Card_Summon = "P_Req_SummonTraining_Card_Summon";
		const string RmiName_P_Req_SummonTraining_Finish = "P_Req_SummonTraining_Finish";
		const string RmiName_P_Req_SummonTraining_Reward = "P_Req_SummonTraining_Reward";
		const string RmiName_P_Req_SummonTraining_Reset = "P_Req_SummonTraining_Reset";
		const string RmiName_P_Req_ChaosTower_Info = "P_Req_ChaosTower_Info";
		const string RmiName_P_Req_ChaosTower_Start = "P_Req_ChaosTower_Start";
		const string RmiName_P_Req_ChaosTower_Finish = "P_Req_ChaosTower_Finish";
		const string RmiName_P_Req_Heavenly_Island_Info = "P_Req_Heavenly_Island_Info";
		const string RmiName_P_Req_Heavenly_Island_Start = "P_Req_Heavenly_Island_Start";
		const string RmiName_P_Req_Heavenly_Island_Finish = "P_Req_Heavenly_Island_Finish";
		/// <summary>
		/// RmiName_P_Ntf_Billing_Step is one of the three P_Ntf_ names and appears late in the
		/// list. Its handler field, handler_P_Ntf_Billing_Step, sits at the matching place among
		/// the handler fields.
		/// </summary>
		const string RmiName_P_Ntf_Billing_Step = "P_Ntf_Billing_Step";
		const string RmiName_P_Req_New_User_Attendance = "P_Req_New_User_Attendance";
		const string RmiName_P_Req_Friend_Arena_Finish = "P_Req_Friend_Arena_Finish";
		const string RmiName_P_Req_Roulette_Gift_Info = "P_Req_Roulette_Gift_Info";
		const string RmiName_P_Req_Roulette_Gift_Play = "P_Req_Roulette_Gift_Play";
		const string RmiName_P_Req_GuildDungeon_Info = "P_Req_GuildDungeon_Info";
		const string RmiName_P_Req_GuildDungeon_Detail_Info = "P_Req_GuildDungeon_Detail_Info";
		const string RmiName_P_Req_GuildDungeon_Open = "P_Req_GuildDungeon_Open";
		const string RmiName_P_Req_GuildDungeon_DeckSet = "P_Req_GuildDungeon_DeckSet";
		const string RmiName_P_Req_GuildDungeon_DeckSet_Back = "P_Req_GuildDungeon_DeckSet_Back";
		const string RmiName_P_Req_GuildDungeon_Start = "P_Req_GuildDungeon_Start";
		const string RmiName_P_Req_GuildDungeon_Finish = "P_Req_GuildDungeon_Finish";
		const string RmiName_P_Req_GuildDungeon_GiveupList = "P_Req_GuildDungeon_GiveupList";
		const string RmiName_P_Req_GuildDungeon_Giveup = "P_Req_GuildDungeon_Giveup";
		const string RmiName_P_Req_GuildDungeon_Rank_List = "P_Req_GuildDungeon_Rank_List";
		const string RmiName_P_Req_Taiwan_Billing_Finish = "P_Req_Taiwan_Billing_Finish";
		/// <summary>
		/// This is the last name constant. The handler fields below end with
		/// handler_P_Req_BM_Product_List in the same position, keeping the two lists the same
		/// length.
		/// </summary>
		const string RmiName_P_Req_BM_Product_List = "P_Req_BM_Product_List";
		
		/// <summary>
		/// RmiName_First holds the same text as RmiName_Ntf_Chat, the first constant declared. It
		/// is a separate literal rather than a reference to that constant. If Ntf_Chat's text
		/// changes, or another name is placed first, this value stays as it is until edited.
		/// </summary>
		const string RmiName_First = "Ntf_Chat";
		/// <summary>
		/// Static fields exist once per process, not once per Stub object. Assigning one of these
		/// replaces the delegate seen by every instance. Delegates are multicast, so += adds
		/// another method to the same slot and -= removes it. The explicit = null equals the
		/// default C# gives to static reference fields.
		/// </summary>
		static AfterRmiInvocationDelegate handler_AfterRmiInvocation = null;
		/// <summary>
		/// The before hook and the after hook are the only two delegate fields with no matching
		/// RmiName_ constant. They are not tied to any single message name.
		/// </summary>
		static BeforeRmiInvocationDelegate handler_BeforeRmiInvocation = null;
		/// <summary>
		/// Each message handler is named handler_ plus its constant's suffix and typed as that
		/// suffix plus Delegate. For example, RmiName_P_Req_Ping pairs with handler_P_Req_Ping of
		/// type P_Req_PingDelegate. The fields from here to the end follow the constants one to one
		/// in the same order, 135 in all.
		/// </summary>
		static Ntf_ChatDelegate handler_Ntf_Chat = null;
		/// <summary>
		/// A field still at null holds no method. Invoking a null delegate directly throws
		/// NullReferenceException, so any call through these fields has to deal with the unset
		/// case.
		/// </summary>
		static P_Req_LoginDelegate handler_P_Req_Login = null;
		static P_Req_Card_ListDelegate handler_P_Req_Card_List = null;
		static P_Req_Game_StartDelegate handler_P_Req_Game_Start = null;
		static P_Req_Game_SuccessDelegate handler_P_Req_Game_Success = null;
		static P_Req_Game_FailureDelegate handler_P_Req_Game_Failure = null;
		static P_Ntf_TimeStampDelegate handler_P_Ntf_TimeStamp = null;
		static P_Ntf_Notice_Req_TempDelegate handler_P_Ntf_Notice_Req_Temp = null;
		static P_Req_CheatDelegate handler_P_Req_Cheat = null;
		static P_Req_InventoryDelegate handler_P_Req_Inventory = null;
		static P_Req_Item_PutOnDelegate handler_P_Req_Item_PutOn = null;
		static P_Req_Card_EnhanceDelegate handler_P_Req_Card_Enhance = null;
		static P_Req_Card_EvolutionDelegate handler_P_Req_Card_Evolution = null;
		static P_Req_Item_CombineDelegate handler_P_Req_Item_Combine = null;
		static P_Req_Char_SkillUpDelegate handler_P_Req_Char_SkillUp = null;
		static P_Req_Artifact_EnhanceDelegate handler_P_Req_Artifact_Enhance = null;
		static P_Req_MarketListDelegate handler_P_Req_MarketList = null;
		static P_Req_Market_BuyDelegate handler_P_Req_Market_Buy = null;
		static P_Req_MailListDelegate handler_P_Req_MailList = null;
		static P_Req_Mail_ReadDelegate handler_P_Req_Mail_Read = null;
		static P_Req_Mail_TakeDelegate handler_P_Req_Mail_Take = null;
		static P_Req_Mail_Take_AllDelegate handler_P_Req_Mail_Take_All = null;
		static P_Req_Item_UseDelegate handler_P_Req_Item_Use = null;
		static P_Req_Item_SellDelegate handler_P_Req_Item_Sell = null;
		static P_Req_Market_RefreshDelegate handler_P_Req_Market_Refresh = null;
		/// <summary>
		/// This field and handler_P_Req_Arena_MatchUserList_Redis are independent slots. A method
		/// stored in one is not reached through the other, even though the names share a prefix.
		/// </summary>
		static P_Req_Arena_MatchUserListDelegate handler_P_Req_Arena_MatchUserList = null;
		static P_Req_Arena_StartDelegate handler_P_Req_Arena_Start = null;
		static P_Req_Arena_FinishDelegate handler_P_Req_Arena_Finish = null;
		static P_Req_Arena_My_InfoDelegate handler_P_Req_Arena_My_Info = null;
		static P_Req_Rank_ListDelegate handler_P_Req_Rank_List = null;
		static P_Req_Deck_SetDelegate handler_P_Req_Deck_Set = null;
		static P_Req_Attendance_RewardListDelegate handler_P_Req_Attendance_RewardList = null;
		static P_Req_Attendance_Reward_ItemDelegate handler_P_Req_Attendance_Reward_Item = null;
		static P_Req_Explore_Farm_StartDelegate handler_P_Req_Explore_Farm_Start = null;
		static P_Req_Explore_My_Farm_StateDelegate handler_P_Req_Explore_My_Farm_State = null;
		static P_Req_Explore_Farm_RewardDelegate handler_P_Req_Explore_Farm_Reward = null;
		static P_Req_Explore_Atk_FindDelegate handler_P_Req_Explore_Atk_Find = null;
		static P_Req_Explore_Atk_StartDelegate handler_P_Req_Explore_Atk_Start = null;
		static P_Req_Explore_Atk_FinishDelegate handler_P_Req_Explore_Atk_Finish = null;
		static P_Req_MissionListDelegate handler_P_Req_MissionList = null;
		static P_Req_MissionCompleteDelegate handler_P_Req_MissionComplete = null;
		static P_Req_WeekDay_Dungeon_InfoDelegate handler_P_Req_WeekDay_Dungeon_Info = null;
		static P_Req_StageDelegate handler_P_Req_Stage = null;
		static P_Req_VIPDelegate handler_P_Req_VIP = null;
		static P_Req_ClearTicketDelegate handler_P_Req_ClearTicket = null;
		static P_Req_Navigation_CompDelegate handler_P_Req_Navigation_Comp = null;
		static P_Req_App_QuitDelegate handler_P_Req_App_Quit = null;
		static P_Req_Arena_RecordDelegate handler_P_Req_Arena_Record = null;
		static P_Req_Icon_ListDelegate handler_P_Req_Icon_List = null;
		static P_Req_Icon_ChangeDelegate handler_P_Req_Icon_Change = null;
		static P_Req_ResetEventDelegate handler_P_Req_ResetEvent = null;
		static P_Req_Friend_My_ListDelegate handler_P_Req_Friend_My_List = null;
		static P_Req_Friend_Popup_ListDelegate handler_P_Req_Friend_Popup_List = null;
		static P_Req_Friend_FindDelegate handler_P_Req_Friend_Find = null;
		static P_Req_Friend_Soldier_RegDelegate handler_P_Req_Friend_Soldier_Reg = null;
		static P_Req_Friend_ManagementDelegate handler_P_Req_Friend_Management = null;
		static P_Req_Friend_Stamina_SendDelegate handler_P_Req_Friend_Stamina_Send = null;
		static P_Req_Friend_Stamina_RecvDelegate handler_P_Req_Friend_Stamina_Recv = null;
		static P_Req_Friend_Arena_StartDelegate handler_P_Req_Friend_Arena_Start = null;
		static P_Req_Spell_ListDelegate handler_P_Req_Spell_List = null;
		static P_Req_Spell_InprintDelegate handler_P_Req_Spell_Inprint = null;
		static P_Req_Spell_TrainDelegate handler_P_Req_Spell_Train = null;
		static P_Req_Spell_EvolutionDelegate handler_P_Req_Spell_Evolution = null;
		static P_Req_Spell_EnhanceDelegate handler_P_Req_Spell_Enhance = null;
		static P_Req_Explore_Farm_InviteDelegate handler_P_Req_Explore_Farm_Invite = null;
		static P_Req_Explore_Invite_ListDelegate handler_P_Req_Explore_Invite_List = null;
		static P_Req_Explore_Farm_LookupDelegate handler_P_Req_Explore_Farm_Lookup = null;
		static P_Req_Ruin_My_InfoDelegate handler_P_Req_Ruin_My_Info = null;
		static P_Req_Ruin_Attack_StartDelegate handler_P_Req_Ruin_Attack_Start = null;
		static P_Req_Ruin_Attack_FinishDelegate handler_P_Req_Ruin_Attack_Finish = null;
		static P_Req_Ruin_RewardDelegate handler_P_Req_Ruin_Reward = null;
		static P_Req_Guild_CreateDelegate handler_P_Req_Guild_Create = null;
		static P_Req_Guild_ListDelegate handler_P_Req_Guild_List = null;
		static P_Req_Guild_SearchDelegate handler_P_Req_Guild_Search = null;
		static P_Req_Guild_QuitDelegate handler_P_Req_Guild_Quit = null;
		static P_Req_Guild_My_Guild_InfoDelegate handler_P_Req_Guild_My_Guild_Info = null;
		static P_Req_Guild_ManageDelegate handler_P_Req_Guild_Manage = null;
		static P_Req_Guild_JoinDelegate handler_P_Req_Guild_Join = null;
		static P_Req_Guild_DonateDelegate handler_P_Req_Guild_Donate = null;
		static P_Req_Guild_LevelupDelegate handler_P_Req_Guild_Levelup = null;
		static P_Req_Guild_LogDelegate handler_P_Req_Guild_Log = null;
		static P_Req_Guild_Activity_ListDelegate handler_P_Req_Guild_Activity_List = null;
		static P_Req_Member_CheckDelegate handler_P_Req_Member_Check = null;
		static P_Req_User_CreateDelegate handler_P_Req_User_Create = null;
		static P_Req_Billing_CheckDelegate handler_P_Req_Billing_Check = null;
		static P_Req_Verify_ReceiptDelegate handler_P_Req_Verify_Receipt = null;
		static P_Req_PingDelegate handler_P_Req_Ping = null;
		static P_Req_Event_ListDelegate handler_P_Req_Event_List = null;
		static P_Req_Event_RewardDelegate handler_P_Req_Event_Reward = null;
		/// <summary>
		/// The field name keeps the C2S text of its constant unchanged, in line with the suffix
		/// rule. The delegate type is P_Req_C2S_SyncDelegate.
		/// </summary>
		static P_Req_C2S_SyncDelegate handler_P_Req_C2S_Sync = null;
		static P_Req_Arena_My_Info_RedisDelegate handler_P_Req_Arena_My_Info_Redis = null;
		static P_Req_Arena_MatchUserList_RedisDelegate handler_P_Req_Arena_MatchUserList_Redis = null;
		static P_Req_Quest_InfoDelegate handler_P_Req_Quest_Info = null;
		static P_Req_Check_XignCodeDelegate handler_P_Req_Check_XignCode = null;
		static P_Req_MainShop_ListDelegate handler_P_Req_MainShop_List = null;
		static P_Req_MainShop_BuyDelegate handler_P_Req_MainShop_Buy = null;
		static P_Req_Item_Use_Only_ExpDelegate handler_P_Req_Item_Use_Only_Exp = null;
		static P_Req_Item_PutOn_AutoDelegate handler_P_Req_Item_PutOn_Auto = null;
		static P_Req_CouponDelegate handler_P_Req_Coupon = null;
		static P_Req_Raid_MyInfoDelegate handler_P_Req_Raid_MyInfo = null;
		static P_Req_Raid_StartDelegate handler_P_Req_Raid_Start = null;
		static P_Req_Raid_FinishDelegate handler_P_Req_Raid_Finish = null;
		static P_Req_UserCash_Package_InfoDelegate handler_P_Req_UserCash_Package_Info = null;
		static P_Req_UserCash_LevelUp_Package_RecvDelegate handler_P_Req_UserCash_LevelUp_Package_Recv = null;
		static P_Req_Change_LanguageDelegate handler_P_Req_Change_Language = null;
		static P_Req_SummonTraining_InfoDelegate handler_P_Req_SummonTraining_Info = null;
		static P_Req_SummonTraining_MatchUserDelegate handler_P_Req_SummonTraining_MatchUser = null;
		static P_Req_SummonTraining_StartDelegate handler_P_Req_SummonTraining_Start = null;
		static P_Req_SummonTraining_Card_SummonDelegate handler_P_Req_SummonTraining_Card_Summon = null;
		static P_Req_SummonTraining_FinishDelegate handler_P_Req_SummonTraining_Finish = null;
		static P_Req_SummonTraining_RewardDelegate handler_P_Req_SummonTraining_Reward = null;
		static P_Req_SummonTraining_ResetDelegate handler_P_Req_SummonTraining_Reset = null;
		static P_Req_ChaosTower_InfoDelegate handler_P_Req_ChaosTower_Info = null;
		static P_Req_ChaosTower_StartDelegate handler_P_Req_ChaosTower_Start = null;
		static P_Req_ChaosTower_FinishDelegate handler_P_Req_ChaosTower_Finish = null;
		static P_Req_Heavenly_Island_InfoDelegate handler_P_Req_Heavenly_Island_Info = null;
		static P_Req_Heavenly_Island_StartDelegate handler_P_Req_Heavenly_Island_Start = null;
		static P_Req_Heavenly_Island_FinishDelegate handler_P_Req_Heavenly_Island_Finish = null;
		/// <summary>
		/// handler_P_Ntf_Billing_Step follows the same null-start, process-wide rule as the P_Req_
		/// handlers. The P_Ntf_ prefix changes nothing about how the field is declared.
		/// </summary>
		static P_Ntf_Billing_StepDelegate handler_P_Ntf_Billing_Step = null;
		static P_Req_New_User_AttendanceDelegate handler_P_Req_New_User_Attendance = null;
		static P_Req_Friend_Arena_FinishDelegate handler_P_Req_Friend_Arena_Finish = null;
		static P_Req_Roulette_Gift_InfoDelegate handler_P_Req_Roulette_Gift_Info = null;
		static P_Req_Roulette_Gift_PlayDelegate handler_P_Req_Roulette_Gift_Play = null;
		static P_Req_GuildDungeon_InfoDelegate handler_P_Req_GuildDungeon_Info = null;
		static P_Req_GuildDungeon_Detail_InfoDelegate handler_P_Req_GuildDungeon_Detail_Info = null;
		static P_Req_GuildDungeon_OpenDelegate handler_P_Req_GuildDungeon_Open = null;
		static P_Req_GuildDungeon_DeckSetDelegate handler_P_Req_GuildDungeon_DeckSet = null;
		static P_Req_GuildDungeon_DeckSet_BackDelegate handler_P_Req_GuildDungeon_DeckSet_Back = null;
		static P_Req_GuildDungeon_StartDelegate handler_P_Req_GuildDungeon_Start = null;
		static P_Req_GuildDungeon_FinishDelegate handler_P_Req_GuildDungeon_Finish = null;
		static P_Req_GuildDungeon_GiveupListDelegate handler_P_Req_GuildDungeon_GiveupList = null;
		static P_Req_GuildDungeon_GiveupDelegate handler_P_Req_GuildDungeon_Giveup = null;
		static P_Req_GuildDungeon_Rank_ListDelegate handler_P_Req_GuildDungeon_Rank_List = null;
		static P_Req_Taiwan_Billing_FinishDelegate handler_P_Req_Taiwan_Billing_Finish = null;
		/// <summary>
		/// This is the last handler field, matching the last constant. A name added after
		/// RmiName_P_Req_BM_Product_List keeps the two lists aligned only if its handler field is
		/// also added after this one, with the same suffix and a delegate type ending in Delegate.
		/// </summary>
		static P_Req_BM_Product_ListDelegate handler_P_Req_BM_Product_List = null;
		
	}
}
