using System;
using Nettention.Proud;

namespace GameC2S
{
	public partial class Stub : RmiStub
	{
		/// <summary>
		/// Every stub built from this class answers to the same shared identifier array in Common,
		/// so adding or removing a message here without regenerating Common leaves this list and
		/// the declared handlers out of step.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
		/// <summary>
		/// Chat is the only message that carries a bare string and no common header, so a handler
		/// for it has no header fields to read and must take everything it needs from the string
		/// and the sender.
		/// </summary>
		public delegate bool Ntf_ChatDelegate( HostID remote, RmiContext rmiContext, System.String msg );
		/// <summary>
		/// Names starting with Ntf mark notifications, while those starting with Req mark requests,
		/// yet every handler here has the same shape and the same bool return.
		/// </summary>
		public delegate bool P_Ntf_Billing_StepDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Billing_Step ntf );
		public delegate bool P_Ntf_Notice_Req_TempDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Notice_Req_Temp req );
		public delegate bool P_Ntf_TimeStampDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_TimeStamp req );
		public delegate bool P_Req_App_QuitDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_App_Quit req );
		/// <summary>
		/// Battle finish messages such as this one carry a trailing checksum beside the request
		/// body. A handler that drops or reorders this parameter no longer matches the declared
		/// signature.
		/// </summary>
		public delegate bool P_Req_Arena_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Finish req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_Arena_MatchUserListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_MatchUserList req );
		public delegate bool P_Req_Arena_MatchUserList_RedisDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_MatchUserList_Redis req );
		public delegate bool P_Req_Arena_My_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_My_Info req );
		public delegate bool P_Req_Arena_My_Info_RedisDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_My_Info_Redis req );
		public delegate bool P_Req_Arena_RecordDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Record req );
		/// <summary>
		/// Start and finish of the same mode both take a checksum, so a start handler and its
		/// matching finish handler keep the same parameter list shape.
		/// </summary>
		public delegate bool P_Req_Arena_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Start req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_Artifact_EnhanceDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Artifact_Enhance req );
		public delegate bool P_Req_Attendance_RewardListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Attendance_RewardList req );
		public delegate bool P_Req_Attendance_Reward_ItemDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Attendance_Reward_Item req );
		public delegate bool P_Req_BM_Product_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_BM_Product_List req );
		public delegate bool P_Req_Billing_CheckDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Billing_Check req );
		public delegate bool P_Req_C2S_SyncDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_C2S_Sync req );
		public delegate bool P_Req_Card_EnhanceDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_Enhance req );
		public delegate bool P_Req_Card_EvolutionDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_Evolution req );
		public delegate bool P_Req_Card_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_List req );
		public delegate bool P_Req_Change_LanguageDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Change_Language req );
		/// <summary>
		/// The chaos tower pair takes a checksum the same way the arena pair does. Its other query
		/// messages, such as the info request below, do not.
		/// </summary>
		public delegate bool P_Req_ChaosTower_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ChaosTower_Finish req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_ChaosTower_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ChaosTower_Info req );
		public delegate bool P_Req_ChaosTower_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ChaosTower_Start req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_Char_SkillUpDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Char_SkillUp req );
		public delegate bool P_Req_CheatDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Cheat req );
		public delegate bool P_Req_Check_XignCodeDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Check_XignCode req );
		/// <summary>
		/// This is one of the few non-battle messages that also carries a checksum.
		/// </summary>
		public delegate bool P_Req_ClearTicketDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ClearTicket req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_CouponDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Coupon req );
		public delegate bool P_Req_Deck_SetDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Deck_Set req );
		public delegate bool P_Req_Event_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Event_List req );
		public delegate bool P_Req_Event_RewardDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Event_Reward req );
		public delegate bool P_Req_Explore_Atk_FindDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Atk_Find req );
		/// <summary>
		/// In the explore group only the attack start and finish messages take a checksum. Find,
		/// farm and invite messages take the header and request alone.
		/// </summary>
		public delegate bool P_Req_Explore_Atk_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Atk_Finish req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_Explore_Atk_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Atk_Start req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_Explore_Farm_InviteDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Invite req );
		public delegate bool P_Req_Explore_Farm_LookupDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Lookup req );
		public delegate bool P_Req_Explore_Farm_RewardDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Reward req );
		public delegate bool P_Req_Explore_Farm_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Start req );
		public delegate bool P_Req_Explore_Invite_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Invite_List req );
		public delegate bool P_Req_Explore_My_Farm_StateDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_My_Farm_State req );
		/// <summary>
		/// Friend arena start and finish take no checksum, unlike the ranked arena pair above. Code
		/// shared between the two must not assume the parameter is present.
		/// </summary>
		public delegate bool P_Req_Friend_Arena_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Arena_Finish req );
		public delegate bool P_Req_Friend_Arena_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Arena_Start req );
		public delegate bool P_Req_Friend_FindDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Find req );
		public delegate bool P_Req_Friend_ManagementDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Management req );
		public delegate bool P_Req_Friend_My_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_My_List req );
		public delegate bool P_Req_Friend_Popup_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Popup_List req );
		public delegate bool P_Req_Friend_Soldier_RegDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Soldier_Reg req );
		public delegate bool P_Req_Friend_Stamina_RecvDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Stamina_Recv req );
		public delegate bool P_Req_Friend_Stamina_SendDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Stamina_Send req );
		/// <summary>
		/// Failure, start and success of a regular game all carry a checksum, so all three outcomes
		/// of one game keep the same signature.
		/// </summary>
		public delegate bool P_Req_Game_FailureDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Failure req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_Game_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Start req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_Game_SuccessDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Success req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_GuildDungeon_DeckSetDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_DeckSet req );
		public delegate bool P_Req_GuildDungeon_DeckSet_BackDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_DeckSet_Back req );
		public delegate bool P_Req_GuildDungeon_Detail_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Detail_Info req );
		/// <summary>
		/// Guild dungeon start and finish take no checksum, unlike the regular game and arena
		/// flows.
		/// </summary>
		public delegate bool P_Req_GuildDungeon_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Finish req );
		public delegate bool P_Req_GuildDungeon_GiveupDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Giveup req );
		public delegate bool P_Req_GuildDungeon_GiveupListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_GiveupList req );
		public delegate bool P_Req_GuildDungeon_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Info req );
		public delegate bool P_Req_GuildDungeon_OpenDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Open req );
		public delegate bool P_Req_GuildDungeon_Rank_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Rank_List req );
		public delegate bool P_Req_GuildDungeon_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Start req );
		public delegate bool P_Req_Guild_Activity_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Activity_List req );
		public delegate bool P_Req_Guild_CreateDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Create req );
		public delegate bool P_Req_Guild_DonateDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Donate req );
		public delegate bool P_Req_Guild_JoinDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Join req );
		public delegate bool P_Req_Guild_LevelupDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Levelup req );
		public delegate bool P_Req_Guild_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_List req );
		public delegate bool P_Req_Guild_LogDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Log req );
		public delegate bool P_Req_Guild_ManageDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Manage req );
		public delegate bool P_Req_Guild_My_Guild_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_My_Guild_Info req );
		public delegate bool P_Req_Guild_QuitDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Quit req );
		public delegate bool P_Req_Guild_SearchDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Search req );
		public delegate bool P_Req_Heavenly_Island_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Heavenly_Island_Finish req );
		public delegate bool P_Req_Heavenly_Island_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Heavenly_Island_Info req );
		public delegate bool P_Req_Heavenly_Island_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Heavenly_Island_Start req );
		public delegate bool P_Req_Icon_ChangeDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Icon_Change req );
		public delegate bool P_Req_Icon_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Icon_List req );
		public delegate bool P_Req_InventoryDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Inventory req );
		public delegate bool P_Req_Item_CombineDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Combine req );
		public delegate bool P_Req_Item_PutOnDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_PutOn req );
		public delegate bool P_Req_Item_PutOn_AutoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_PutOn_Auto req );
		public delegate bool P_Req_Item_SellDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Sell req );
		public delegate bool P_Req_Item_UseDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Use req );
		public delegate bool P_Req_Item_Use_Only_ExpDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Use_Only_Exp req );
		/// <summary>
		/// Login is the only account-level request that carries a checksum. User create and member
		/// check below take the header and body only.
		/// </summary>
		public delegate bool P_Req_LoginDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Login req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_MailListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MailList req );
		public delegate bool P_Req_Mail_ReadDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Read req );
		public delegate bool P_Req_Mail_TakeDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Take req );
		public delegate bool P_Req_Mail_Take_AllDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Take_All req );
		public delegate bool P_Req_MainShop_BuyDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MainShop_Buy req );
		public delegate bool P_Req_MainShop_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MainShop_List req );
		public delegate bool P_Req_MarketListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MarketList req );
		public delegate bool P_Req_Market_BuyDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Market_Buy req );
		public delegate bool P_Req_Market_RefreshDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Market_Refresh req );
		public delegate bool P_Req_Member_CheckDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Member_Check req );
		public delegate bool P_Req_MissionCompleteDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MissionComplete req );
		public delegate bool P_Req_MissionListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MissionList req );
		public delegate bool P_Req_Navigation_CompDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Navigation_Comp req );
		public delegate bool P_Req_New_User_AttendanceDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_New_User_Attendance req );
		/// <summary>
		/// Ping takes neither a header nor a body, so its handler can identify the caller only
		/// through the remote host and the context.
		/// </summary>
		public delegate bool P_Req_PingDelegate( HostID remote, RmiContext rmiContext );
		public delegate bool P_Req_Quest_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Quest_Info req );
		/// <summary>
		/// Raid start and finish are declared without a checksum.
		/// </summary>
		public delegate bool P_Req_Raid_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Raid_Finish req );
		public delegate bool P_Req_Raid_MyInfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Raid_MyInfo req );
		public delegate bool P_Req_Raid_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Raid_Start req );
		public delegate bool P_Req_Rank_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Rank_List req );
		public delegate bool P_Req_ResetEventDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ResetEvent req );
		public delegate bool P_Req_Roulette_Gift_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Roulette_Gift_Info req );
		public delegate bool P_Req_Roulette_Gift_PlayDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Roulette_Gift_Play req );
		/// <summary>
		/// Ruin attack start and finish take a checksum, while ruin info and reward do not.
		/// </summary>
		public delegate bool P_Req_Ruin_Attack_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Attack_Finish req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_Ruin_Attack_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Attack_Start req, SRNet._CheckSum Checksum );
		public delegate bool P_Req_Ruin_My_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Ruin_My_Info req );
		public delegate bool P_Req_Ruin_RewardDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Reward req );
		public delegate bool P_Req_Spell_EnhanceDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_Enhance req );
		public delegate bool P_Req_Spell_EvolutionDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_Evolution req );
		public delegate bool P_Req_Spell_InprintDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_Inprint req );
		public delegate bool P_Req_Spell_ListDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_List req );
		public delegate bool P_Req_Spell_TrainDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_Train req );
		public delegate bool P_Req_StageDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Stage req );
		public delegate bool P_Req_SummonTraining_Card_SummonDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Card_Summon req );
		/// <summary>
		/// No summon training message carries a checksum, including its finish and reward.
		/// </summary>
		public delegate bool P_Req_SummonTraining_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Finish req );
		public delegate bool P_Req_SummonTraining_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Info req );
		public delegate bool P_Req_SummonTraining_MatchUserDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_MatchUser req );
		public delegate bool P_Req_SummonTraining_ResetDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Reset req );
		public delegate bool P_Req_SummonTraining_RewardDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Reward req );
		public delegate bool P_Req_SummonTraining_StartDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Start req );
		public delegate bool P_Req_Taiwan_Billing_FinishDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Taiwan_Billing_Finish req );
		public delegate bool P_Req_UserCash_LevelUp_Package_RecvDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_UserCash_LevelUp_Package_Recv req );
		public delegate bool P_Req_UserCash_Package_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_UserCash_Package_Info req );
		public delegate bool P_Req_User_CreateDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_User_Create req );
		public delegate bool P_Req_VIPDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_VIP req );
		public delegate bool P_Req_Verify_ReceiptDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Verify_Receipt req );
		public delegate bool P_Req_WeekDay_Dungeon_InfoDelegate( HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_WeekDay_Dungeon_Info req );
	}
}
