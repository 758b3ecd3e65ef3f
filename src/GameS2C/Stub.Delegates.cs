/*
 * Declares, inside a partial Stub class built on the ProudNet RmiStub base, one delegate type for
 * each server-to-client message the stub can receive, plus the list of message IDs the stub
 * reports to its base class. Each delegate returns bool and receives the sending host's HostID,
 * the RmiContext of the call, and the decoded message object. Every delegate except the Ping one
 * also takes the SRNet._CommonHeader that precedes the message body. This part holds only the
 * delegate shapes and the ID list, with no handler instances or dispatch logic.
 */
namespace GameS2C
{
	public partial class Stub : Nettention.Proud.RmiStub 
	{
	
		/// <summary>
		/// Overrides the abstract ID list from RmiStub so the base class knows which remote method
		/// IDs this stub handles. The array must match the messages whose delegate types are
		/// declared below. An ID missing from it would leave that message unrouted to this stub,
		/// and an extra one would claim a message with no matching delegate shape here.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList
		{
			// Returns the shared Common.RmiIDList array itself rather than a copy, so every read
			// of this property yields the same array object. Any change made to that array through
			// one reader is seen by all others, including the base class.
			get{ return Common.RmiIDList; }
		}
						//==<P_Ntf_Event_Heavenly_Island_Open

		public delegate bool P_Ntf_Event_Heavenly_Island_OpenDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Ntf_Event_Heavenly_Island_Open ntf);
					//==>~P_Ntf_Event_Heavenly_Island_Open


						//==<P_Ntf_Mission_Complete_Popup

		public delegate bool P_Ntf_Mission_Complete_PopupDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Ntf_Mission_Complete_Popup rpy);
					//==>~P_Ntf_Mission_Complete_Popup


						//==<P_Ntf_Notice

		public delegate bool P_Ntf_NoticeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Ntf_Notice rpy);
					//==>~P_Ntf_Notice


						//==<P_Ntf_TimeStamp_Rpy_Temp

		public delegate bool P_Ntf_TimeStamp_Rpy_TempDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Ntf_TimeStamp_Rpy_Temp rpy);
					//==>~P_Ntf_TimeStamp_Rpy_Temp


						//==<P_Rpy_App_Quit

		public delegate bool P_Rpy_App_QuitDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_App_Quit rpy);
					//==>~P_Rpy_App_Quit


						//==<P_Rpy_Arena_Finish

		public delegate bool P_Rpy_Arena_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Arena_Finish rpy);
					//==>~P_Rpy_Arena_Finish


						//==<P_Rpy_Arena_MatchUserList

		public delegate bool P_Rpy_Arena_MatchUserListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Arena_MatchUserList rpy);
					//==>~P_Rpy_Arena_MatchUserList


						//==<P_Rpy_Arena_MatchUserList_Redis

		public delegate bool P_Rpy_Arena_MatchUserList_RedisDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Arena_MatchUserList_Redis rpy);
					//==>~P_Rpy_Arena_MatchUserList_Redis


						//==<P_Rpy_Arena_My_Info

		public delegate bool P_Rpy_Arena_My_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Arena_My_Info rpy);
					//==>~P_Rpy_Arena_My_Info


						//==<P_Rpy_Arena_My_Info_Redis

		public delegate bool P_Rpy_Arena_My_Info_RedisDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Arena_My_Info_Redis rpy);
					//==>~P_Rpy_Arena_My_Info_Redis


						//==<P_Rpy_Arena_Record

		public delegate bool P_Rpy_Arena_RecordDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Arena_Record rpy);
					//==>~P_Rpy_Arena_Record


						//==<P_Rpy_Arena_Start

		public delegate bool P_Rpy_Arena_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Arena_Start rpy);
					//==>~P_Rpy_Arena_Start


						//==<P_Rpy_Artifact_Enhance

		public delegate bool P_Rpy_Artifact_EnhanceDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Artifact_Enhance rpy);
					//==>~P_Rpy_Artifact_Enhance


						//==<P_Rpy_Attendance_RewardList

		public delegate bool P_Rpy_Attendance_RewardListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Attendance_RewardList rpy);
					//==>~P_Rpy_Attendance_RewardList


						//==<P_Rpy_Attendance_Reward_Item

		public delegate bool P_Rpy_Attendance_Reward_ItemDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Attendance_Reward_Item rpy);
					//==>~P_Rpy_Attendance_Reward_Item


						//==<P_Rpy_BM_Product_List

		public delegate bool P_Rpy_BM_Product_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_BM_Product_List rpy);
					//==>~P_Rpy_BM_Product_List


						//==<P_Rpy_Billing_Check

		public delegate bool P_Rpy_Billing_CheckDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Billing_Check rpy);
					//==>~P_Rpy_Billing_Check


						//==<P_Rpy_C2S_Sync

		public delegate bool P_Rpy_C2S_SyncDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_C2S_Sync rpy);
					//==>~P_Rpy_C2S_Sync


						//==<P_Rpy_Card_Enhance

		public delegate bool P_Rpy_Card_EnhanceDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Card_Enhance rpy);
					//==>~P_Rpy_Card_Enhance


						//==<P_Rpy_Card_Evolution

		public delegate bool P_Rpy_Card_EvolutionDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Card_Evolution rpy);
					//==>~P_Rpy_Card_Evolution


						//==<P_Rpy_Card_List

		public delegate bool P_Rpy_Card_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Card_List rpy);
					//==>~P_Rpy_Card_List


						//==<P_Rpy_Change_Language

		public delegate bool P_Rpy_Change_LanguageDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Change_Language rpy);
					//==>~P_Rpy_Change_Language


						//==<P_Rpy_ChaosTower_Finish

		public delegate bool P_Rpy_ChaosTower_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_ChaosTower_Finish rpy);
					//==>~P_Rpy_ChaosTower_Finish


						//==<P_Rpy_ChaosTower_Info

		public delegate bool P_Rpy_ChaosTower_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_ChaosTower_Info rpy);
					//==>~P_Rpy_ChaosTower_Info


						//==<P_Rpy_ChaosTower_Start

		public delegate bool P_Rpy_ChaosTower_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_ChaosTower_Start rpy);
					//==>~P_Rpy_ChaosTower_Start


						//==<P_Rpy_Char_SkillUp

		public delegate bool P_Rpy_Char_SkillUpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Char_SkillUp rpy);
					//==>~P_Rpy_Char_SkillUp


						//==<P_Rpy_Cheat

		public delegate bool P_Rpy_CheatDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Cheat rpy);
					//==>~P_Rpy_Cheat


						//==<P_Rpy_Check_XignCode

		public delegate bool P_Rpy_Check_XignCodeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Check_XignCode rpy);
					//==>~P_Rpy_Check_XignCode


						//==<P_Rpy_ClearTicket

		public delegate bool P_Rpy_ClearTicketDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_ClearTicket rpy);
					//==>~P_Rpy_ClearTicket


						//==<P_Rpy_Coupon

		public delegate bool P_Rpy_CouponDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Coupon rpy);
					//==>~P_Rpy_Coupon


						//==<P_Rpy_Deck_Set

		public delegate bool P_Rpy_Deck_SetDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Deck_Set rpy);
					//==>~P_Rpy_Deck_Set


						//==<P_Rpy_Event_List

		public delegate bool P_Rpy_Event_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Event_List rpy);
					//==>~P_Rpy_Event_List


						//==<P_Rpy_Event_Reward

		public delegate bool P_Rpy_Event_RewardDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Event_Reward rpy);
					//==>~P_Rpy_Event_Reward


						//==<P_Rpy_Explore_Atk_Find

		public delegate bool P_Rpy_Explore_Atk_FindDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Explore_Atk_Find rpy);
					//==>~P_Rpy_Explore_Atk_Find


						//==<P_Rpy_Explore_Atk_Finish

		public delegate bool P_Rpy_Explore_Atk_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Explore_Atk_Finish rpy);
					//==>~P_Rpy_Explore_Atk_Finish


						//==<P_Rpy_Explore_Atk_Start

		public delegate bool P_Rpy_Explore_Atk_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Explore_Atk_Start rpy);
					//==>~P_Rpy_Explore_Atk_Start


						//==<P_Rpy_Explore_Farm_Invite

		public delegate bool P_Rpy_Explore_Farm_InviteDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Explore_Farm_Invite rpy);
					//==>~P_Rpy_Explore_Farm_Invite


						//==<P_Rpy_Explore_Farm_Lookup

		public delegate bool P_Rpy_Explore_Farm_LookupDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Explore_Farm_Lookup rpy);
					//==>~P_Rpy_Explore_Farm_Lookup


						//==<P_Rpy_Explore_Farm_Reward

		public delegate bool P_Rpy_Explore_Farm_RewardDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Explore_Farm_Reward rpy);
					//==>~P_Rpy_Explore_Farm_Reward


						//==<P_Rpy_Explore_Farm_Start

		public delegate bool P_Rpy_Explore_Farm_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Explore_Farm_Start rpy);
					//==>~P_Rpy_Explore_Farm_Start


						//==<P_Rpy_Explore_Invite_List

		public delegate bool P_Rpy_Explore_Invite_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Explore_Invite_List rpy);
					//==>~P_Rpy_Explore_Invite_List


						//==<P_Rpy_Explore_My_Farm_State

		public delegate bool P_Rpy_Explore_My_Farm_StateDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Explore_My_Farm_State rpy);
					//==>~P_Rpy_Explore_My_Farm_State


						//==<P_Rpy_Friend_Arena_Finish

		public delegate bool P_Rpy_Friend_Arena_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Arena_Finish rpy);
					//==>~P_Rpy_Friend_Arena_Finish


						//==<P_Rpy_Friend_Arena_Start

		public delegate bool P_Rpy_Friend_Arena_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Arena_Start rpy);
					//==>~P_Rpy_Friend_Arena_Start


						//==<P_Rpy_Friend_Find

		public delegate bool P_Rpy_Friend_FindDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Find rpy);
					//==>~P_Rpy_Friend_Find


						//==<P_Rpy_Friend_Management

		public delegate bool P_Rpy_Friend_ManagementDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Management rpy);
					//==>~P_Rpy_Friend_Management


						//==<P_Rpy_Friend_My_List

		public delegate bool P_Rpy_Friend_My_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Friend_My_List rpy);
					//==>~P_Rpy_Friend_My_List


						//==<P_Rpy_Friend_Popup_List

		public delegate bool P_Rpy_Friend_Popup_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Popup_List rpy);
					//==>~P_Rpy_Friend_Popup_List


						//==<P_Rpy_Friend_Soldier_Reg

		public delegate bool P_Rpy_Friend_Soldier_RegDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Soldier_Reg rpy);
					//==>~P_Rpy_Friend_Soldier_Reg


						//==<P_Rpy_Friend_Stamina_Recv

		public delegate bool P_Rpy_Friend_Stamina_RecvDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Stamina_Recv rpy);
					//==>~P_Rpy_Friend_Stamina_Recv


						//==<P_Rpy_Friend_Stamina_Send

		public delegate bool P_Rpy_Friend_Stamina_SendDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Stamina_Send rpy);
					//==>~P_Rpy_Friend_Stamina_Send


						//==<P_Rpy_Game_Failure

		public delegate bool P_Rpy_Game_FailureDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Game_Failure rpy);
					//==>~P_Rpy_Game_Failure


						//==<P_Rpy_Game_Start

		public delegate bool P_Rpy_Game_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Game_Start rpy);
					//==>~P_Rpy_Game_Start


						//==<P_Rpy_Game_Success

		public delegate bool P_Rpy_Game_SuccessDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Game_Success rpy);
					//==>~P_Rpy_Game_Success


						//==<P_Rpy_GuildDungeon_DeckSet

		public delegate bool P_Rpy_GuildDungeon_DeckSetDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_DeckSet rpy);
					//==>~P_Rpy_GuildDungeon_DeckSet


						//==<P_Rpy_GuildDungeon_DeckSet_Back

		public delegate bool P_Rpy_GuildDungeon_DeckSet_BackDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_DeckSet_Back rpy);
					//==>~P_Rpy_GuildDungeon_DeckSet_Back


						//==<P_Rpy_GuildDungeon_Detail_Info

		public delegate bool P_Rpy_GuildDungeon_Detail_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Detail_Info rpy);
					//==>~P_Rpy_GuildDungeon_Detail_Info


						//==<P_Rpy_GuildDungeon_Finish

		public delegate bool P_Rpy_GuildDungeon_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Finish rpy);
					//==>~P_Rpy_GuildDungeon_Finish


						//==<P_Rpy_GuildDungeon_Giveup

		public delegate bool P_Rpy_GuildDungeon_GiveupDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Giveup rpy);
					//==>~P_Rpy_GuildDungeon_Giveup


						//==<P_Rpy_GuildDungeon_GiveupList

		public delegate bool P_Rpy_GuildDungeon_GiveupListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_GiveupList rpy);
					//==>~P_Rpy_GuildDungeon_GiveupList


						//==<P_Rpy_GuildDungeon_Info

		public delegate bool P_Rpy_GuildDungeon_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Info rpy);
					//==>~P_Rpy_GuildDungeon_Info


						//==<P_Rpy_GuildDungeon_Open

		public delegate bool P_Rpy_GuildDungeon_OpenDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Open rpy);
					//==>~P_Rpy_GuildDungeon_Open


						//==<P_Rpy_GuildDungeon_Rank_List

		public delegate bool P_Rpy_GuildDungeon_Rank_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Rank_List rpy);
					//==>~P_Rpy_GuildDungeon_Rank_List


						//==<P_Rpy_GuildDungeon_Start

		public delegate bool P_Rpy_GuildDungeon_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Start rpy);
					//==>~P_Rpy_GuildDungeon_Start


						//==<P_Rpy_Guild_Activity_List

		public delegate bool P_Rpy_Guild_Activity_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_Activity_List rpy);
					//==>~P_Rpy_Guild_Activity_List


						//==<P_Rpy_Guild_Create

		public delegate bool P_Rpy_Guild_CreateDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_Create rpy);
					//==>~P_Rpy_Guild_Create


						//==<P_Rpy_Guild_Donate

		public delegate bool P_Rpy_Guild_DonateDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_Donate rpy);
					//==>~P_Rpy_Guild_Donate


						//==<P_Rpy_Guild_Join

		public delegate bool P_Rpy_Guild_JoinDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_Join rpy);
					//==>~P_Rpy_Guild_Join


						//==<P_Rpy_Guild_Levelup

		public delegate bool P_Rpy_Guild_LevelupDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_Levelup rpy);
					//==>~P_Rpy_Guild_Levelup


						//==<P_Rpy_Guild_List

		public delegate bool P_Rpy_Guild_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_List rpy);
					//==>~P_Rpy_Guild_List


						//==<P_Rpy_Guild_Log

		public delegate bool P_Rpy_Guild_LogDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_Log rpy);
					//==>~P_Rpy_Guild_Log


						//==<P_Rpy_Guild_Manage

		public delegate bool P_Rpy_Guild_ManageDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_Manage rpy);
					//==>~P_Rpy_Guild_Manage


						//==<P_Rpy_Guild_My_Guild_Info

		public delegate bool P_Rpy_Guild_My_Guild_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_My_Guild_Info rpy);
					//==>~P_Rpy_Guild_My_Guild_Info


						//==<P_Rpy_Guild_Quit

		public delegate bool P_Rpy_Guild_QuitDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_Quit rpy);
					//==>~P_Rpy_Guild_Quit


						//==<P_Rpy_Guild_Search

		public delegate bool P_Rpy_Guild_SearchDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Guild_Search rpy);
					//==>~P_Rpy_Guild_Search


						//==<P_Rpy_Heavenly_Island_Finish

		public delegate bool P_Rpy_Heavenly_Island_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Heavenly_Island_Finish rpy);
					//==>~P_Rpy_Heavenly_Island_Finish


						//==<P_Rpy_Heavenly_Island_Info

		public delegate bool P_Rpy_Heavenly_Island_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Heavenly_Island_Info rpy);
					//==>~P_Rpy_Heavenly_Island_Info


						//==<P_Rpy_Heavenly_Island_Start

		public delegate bool P_Rpy_Heavenly_Island_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Heavenly_Island_Start rpy);
					//==>~P_Rpy_Heavenly_Island_Start


						//==<P_Rpy_Icon_Change

		public delegate bool P_Rpy_Icon_ChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Icon_Change rpy);
					//==>~P_Rpy_Icon_Change


						//==<P_Rpy_Icon_List

		public delegate bool P_Rpy_Icon_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Icon_List rpy);
					//==>~P_Rpy_Icon_List


						//==<P_Rpy_Inventory

		public delegate bool P_Rpy_InventoryDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Inventory rpy);
					//==>~P_Rpy_Inventory


						//==<P_Rpy_Item_Combine

		public delegate bool P_Rpy_Item_CombineDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Item_Combine rpy);
					//==>~P_Rpy_Item_Combine


						//==<P_Rpy_Item_PutOn

		public delegate bool P_Rpy_Item_PutOnDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Item_PutOn rpy);
					//==>~P_Rpy_Item_PutOn


						//==<P_Rpy_Item_PutOn_Auto

		public delegate bool P_Rpy_Item_PutOn_AutoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Item_PutOn_Auto rpy);
					//==>~P_Rpy_Item_PutOn_Auto


						//==<P_Rpy_Item_Sell

		public delegate bool P_Rpy_Item_SellDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Item_Sell rpy);
					//==>~P_Rpy_Item_Sell


						//==<P_Rpy_Item_Use

		public delegate bool P_Rpy_Item_UseDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Item_Use rpy);
					//==>~P_Rpy_Item_Use


						//==<P_Rpy_Item_Use_Only_Exp

		public delegate bool P_Rpy_Item_Use_Only_ExpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Item_Use_Only_Exp rpy);
					//==>~P_Rpy_Item_Use_Only_Exp


						//==<P_Rpy_Login

		public delegate bool P_Rpy_LoginDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Login rpy);
					//==>~P_Rpy_Login


						//==<P_Rpy_MailList

		public delegate bool P_Rpy_MailListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_MailList rpy);
					//==>~P_Rpy_MailList


						//==<P_Rpy_Mail_Read

		public delegate bool P_Rpy_Mail_ReadDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Mail_Read rpy);
					//==>~P_Rpy_Mail_Read


						//==<P_Rpy_Mail_Take

		public delegate bool P_Rpy_Mail_TakeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Mail_Take rpy);
					//==>~P_Rpy_Mail_Take


						//==<P_Rpy_Mail_Take_All

		public delegate bool P_Rpy_Mail_Take_AllDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Mail_Take_All rpy);
					//==>~P_Rpy_Mail_Take_All


						//==<P_Rpy_MainShop_Buy

		public delegate bool P_Rpy_MainShop_BuyDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_MainShop_Buy rpy);
					//==>~P_Rpy_MainShop_Buy


						//==<P_Rpy_MainShop_List

		public delegate bool P_Rpy_MainShop_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_MainShop_List rpy);
					//==>~P_Rpy_MainShop_List


						//==<P_Rpy_MarketList

		public delegate bool P_Rpy_MarketListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_MarketList rpy);
					//==>~P_Rpy_MarketList


						//==<P_Rpy_Market_Buy

		public delegate bool P_Rpy_Market_BuyDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Market_Buy rpy);
					//==>~P_Rpy_Market_Buy


						//==<P_Rpy_Market_Refresh

		public delegate bool P_Rpy_Market_RefreshDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Market_Refresh rpy);
					//==>~P_Rpy_Market_Refresh


						//==<P_Rpy_Member_Check

		public delegate bool P_Rpy_Member_CheckDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Member_Check rpy);
					//==>~P_Rpy_Member_Check


						//==<P_Rpy_MissionComplete

		public delegate bool P_Rpy_MissionCompleteDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_MissionComplete rpy);
					//==>~P_Rpy_MissionComplete


						//==<P_Rpy_MissionList

		public delegate bool P_Rpy_MissionListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_MissionList rpy);
					//==>~P_Rpy_MissionList


						//==<P_Rpy_Navigation_Comp

		public delegate bool P_Rpy_Navigation_CompDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Navigation_Comp rpy);
					//==>~P_Rpy_Navigation_Comp


						//==<P_Rpy_New_User_Attendance

		public delegate bool P_Rpy_New_User_AttendanceDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_New_User_Attendance rpy);
					//==>~P_Rpy_New_User_Attendance


						//==<P_Rpy_Ping

		public delegate bool P_Rpy_PingDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet.Rpy_Ping rpy);
					//==>~P_Rpy_Ping


						//==<P_Rpy_Quest_Info

		public delegate bool P_Rpy_Quest_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Quest_Info rpy);
					//==>~P_Rpy_Quest_Info


						//==<P_Rpy_Raid_Finish

		public delegate bool P_Rpy_Raid_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Raid_Finish rpy);
					//==>~P_Rpy_Raid_Finish


						//==<P_Rpy_Raid_MyInfo

		public delegate bool P_Rpy_Raid_MyInfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Raid_MyInfo rpy);
					//==>~P_Rpy_Raid_MyInfo


						//==<P_Rpy_Raid_Start

		public delegate bool P_Rpy_Raid_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Raid_Start rpy);
					//==>~P_Rpy_Raid_Start


						//==<P_Rpy_Rank_List

		public delegate bool P_Rpy_Rank_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Rank_List rpy);
					//==>~P_Rpy_Rank_List


						//==<P_Rpy_ResetEvent

		public delegate bool P_Rpy_ResetEventDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_ResetEvent rpy);
					//==>~P_Rpy_ResetEvent


						//==<P_Rpy_Roulette_Gift_Info

		public delegate bool P_Rpy_Roulette_Gift_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Roulette_Gift_Info rpy);
					//==>~P_Rpy_Roulette_Gift_Info


						//==<P_Rpy_Roulette_Gift_Play

		public delegate bool P_Rpy_Roulette_Gift_PlayDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Roulette_Gift_Play rpy);
					//==>~P_Rpy_Roulette_Gift_Play


						//==<P_Rpy_Ruin_Attack_Finish

		public delegate bool P_Rpy_Ruin_Attack_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Ruin_Attack_Finish rpy);
					//==>~P_Rpy_Ruin_Attack_Finish


						//==<P_Rpy_Ruin_Attack_Start

		public delegate bool P_Rpy_Ruin_Attack_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Ruin_Attack_Start rpy);
					//==>~P_Rpy_Ruin_Attack_Start


						//==<P_Rpy_Ruin_My_Info

		public delegate bool P_Rpy_Ruin_My_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Ruin_My_Info rpy);
					//==>~P_Rpy_Ruin_My_Info


						//==<P_Rpy_Ruin_Reward

		public delegate bool P_Rpy_Ruin_RewardDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Ruin_Reward rpy);
					//==>~P_Rpy_Ruin_Reward


						//==<P_Rpy_Spell_Enhance

		public delegate bool P_Rpy_Spell_EnhanceDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Spell_Enhance rpy);
					//==>~P_Rpy_Spell_Enhance


						//==<P_Rpy_Spell_Evolution

		public delegate bool P_Rpy_Spell_EvolutionDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Spell_Evolution rpy);
					//==>~P_Rpy_Spell_Evolution


						//==<P_Rpy_Spell_Inprint

		public delegate bool P_Rpy_Spell_InprintDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Spell_Inprint rpy);
					//==>~P_Rpy_Spell_Inprint


						//==<P_Rpy_Spell_List

		public delegate bool P_Rpy_Spell_ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Spell_List rpy);
					//==>~P_Rpy_Spell_List


						//==<P_Rpy_Spell_Train

		public delegate bool P_Rpy_Spell_TrainDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Spell_Train rpy);
					//==>~P_Rpy_Spell_Train


						//==<P_Rpy_Stage

		public delegate bool P_Rpy_StageDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Stage rpy);
					//==>~P_Rpy_Stage


						//==<P_Rpy_SummonTraining_Card_Summon

		public delegate bool P_Rpy_SummonTraining_Card_SummonDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Card_Summon rpy);
					//==>~P_Rpy_SummonTraining_Card_Summon


						//==<P_Rpy_SummonTraining_Finish

		public delegate bool P_Rpy_SummonTraining_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Finish rpy);
					//==>~P_Rpy_SummonTraining_Finish


						//==<P_Rpy_SummonTraining_Info

		public delegate bool P_Rpy_SummonTraining_InfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Info rpy);
					//==>~P_Rpy_SummonTraining_Info


						//==<P_Rpy_SummonTraining_MatchUser

		public delegate bool P_Rpy_SummonTraining_MatchUserDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_MatchUser rpy);
					//==>~P_Rpy_SummonTraining_MatchUser


						//==<P_Rpy_SummonTraining_Reset

		public delegate bool P_Rpy_SummonTraining_ResetDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Reset rpy);
					//==>~P_Rpy_SummonTraining_Reset


						//==<P_Rpy_SummonTraining_Reward

		public delegate bool P_Rpy_SummonTraining_RewardDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Reward rpy);
					//==>~P_Rpy_SummonTraining_Reward


						//==<P_Rpy_SummonTraining_Start

		public delegate bool P_Rpy_SummonTraining_StartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Start rpy);
					//==>~P_Rpy_SummonTraining_Start


						//==<P_Rpy_Taiwan_Billing_Finish

		public delegate bool P_Rpy_Taiwan_Billing_FinishDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Taiwan_Billing_Finish rpy);
					//==>~P_Rpy_Taiwan_Billing_Finish


						//==<P_Rpy_UserCash_LevelUp_Package_Recv

		public delegate bool P_Rpy_UserCash_LevelUp_Package_RecvDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_UserCash_LevelUp_Package_Recv rpy);
					//==>~P_Rpy_UserCash_LevelUp_Package_Recv

	
	}

}
