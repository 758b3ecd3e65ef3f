#pragma warning disable 1591

namespace GameS2C
{
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Each constant is the name passed to RmiSend next to the numeric ID, and its text equals
		/// the method it belongs to. The numeric IDs are not stored here; each method hard-codes
		/// its own, so renaming or reordering these constants changes no wire ID.
		/// </summary>
		private const string RmiName_Rpy_Ntf_Chat = "Rpy_Ntf_Chat";
		/// <summary>
		/// The declaration order of these names matches the ID order in the shown methods:
		/// Rpy_Ntf_Chat is 6001, P_Rpy_Login 6002, P_Rpy_Card_List 6003, and so on up to
		/// P_Rpy_Card_Enhance at 6012.
		/// </summary>
		private const string RmiName_P_Rpy_Login = "P_Rpy_Login";
		private const string RmiName_P_Rpy_Card_List = "P_Rpy_Card_List";
		private const string RmiName_P_Rpy_Game_Start = "P_Rpy_Game_Start";
		private const string RmiName_P_Rpy_Game_Success = "P_Rpy_Game_Success";
		private const string RmiName_P_Rpy_Game_Failure = "P_Rpy_Game_Failure";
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
		private const string RmiName_P_Rpy_Arena_MatchUserList = "P_Rpy_Arena_MatchUserList";
		private const string RmiName_P_Rpy_Arena_Start = "P_Rpy_Arena_Start";
		private const string RmiName_P_Rpy_Arena_Finish = "P_Rpy_Arena_Finish";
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
		private const string RmiName_P_Rpy_Arena_My_Info_Redis = "P_Rpy_Arena_My_Info_Redis";
		private const string RmiName_P_Rpy_Arena_MatchUserList_Redis = "P_Rpy_Arena_MatchUserList_Redis";
		private const string RmiName_P_Rpy_Quest_Info = "P_Rpy_Quest_Info";
		private const string RmiName_P_Rpy_Check_XignCode = "P_Rpy_Check_XignCode";
		private const string RmiName_P_Rpy_MainShop_List = "P_Rpy_MainShop_List";
		private const string RmiName_P_Rpy_MainShop_Buy = "P_Rpy_MainShop_Buy";
		private const string RmiName_P_Rpy_Item_Use_Only_Exp = "P_Rpy_Item_Use_Only_Exp";
		private const string RmiName_P_Rpy_Item_PutOn_Auto = "P_Rpy_Item_PutOn_Auto";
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
		private const string RmiName_P_Rpy_BM_Product_List = "P_Rpy_BM_Product_List";
		/// <summary>
		/// Bound to the constant rather than to a literal, so it always holds the same text as
		/// RmiName_Rpy_Ntf_Chat, the first declared call, whose ID of 6001 is the lowest used in
		/// this class.
		/// </summary>
		private const string RmiName_First = RmiName_Rpy_Ntf_Chat;




		/// <summary>
		/// Sends one chat text to a single host. Unlike every other call here, the payload is a
		/// bare string with no common header in front of it.
		/// </summary>
		public bool Rpy_Ntf_Chat(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string msg)
		{
			// A new Message is built on every call, so two sends never share a buffer, and the
			// arguments written below belong only to this send.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The packet mode is read from the inherited core on each send instead of being
			// cached, so the message always matches the core's current setting.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6001 is the wire identifier for this call, and the receiving side must map the same
			// number to the same call. Both overloads of a call hard-code the same ID, so a change
			// in one overload has to be made in the other as well.
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6001);
			// The ID is written before any argument, so it is the first value in the payload and
			// the reader can choose how to decode the rest.
			__msg.Write(__rmiID);
			// The string goes through the library's own Marshaler, while the calls below use
			// SRNet.MyMarshaler for their header and reply types.
			Nettention.Proud.Marshaler.Write(__msg, msg);
			
			// The single host is wrapped in a one-element array so this overload shares RmiSend
			// with the array overload. The name is a literal here, but it holds the same text as
			// RmiName_Rpy_Ntf_Chat. The bool result comes straight from RmiSend.
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, "Rpy_Ntf_Chat" , __rmiID);
		}

		/// <summary>
		/// Array overload of the chat call: the same message, built the same way, goes to every
		/// host in remotes with one RmiSend call instead of one call per host.
		/// </summary>
		public bool Rpy_Ntf_Chat(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , string msg)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6001);
			__msg.Write(__rmiID);
			// Identical serialization to the single-host overload, so either overload produces the
			// same payload bytes for a given msg.
			Nettention.Proud.Marshaler.Write(__msg, msg);
			
			// remotes is passed through unchanged. This method does no null or empty check of its
			// own and leaves that case to RmiSend.
			return RmiSend(remotes, rmiContext, __msg, "Rpy_Ntf_Chat" , __rmiID);
		}
		/// <summary>
		/// Sends the login reply to one host. From here on every call writes two values, a common
		/// header Hd followed by a call-specific reply struct.
		/// </summary>
		public bool P_Rpy_Login(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Login rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6002, one above the chat call, following the order in which the calls are declared.
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6002);
			__msg.Write(__rmiID);
			// The header is written first and the reply body second. A reader must decode them in
			// that same order, or the reply fields will be read from header bytes.
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			// From this call on, the name comes from the matching RmiName constant rather than a
			// literal.
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_Login , __rmiID);
		}

		/// <summary>
		/// Array overload of the login reply. Apart from handing remotes to RmiSend directly, it
		/// matches the single-host version step for step.
		/// </summary>
		public bool P_Rpy_Login(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Login rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6002);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			// Returns RmiSend's result for the whole batch of recipients, as a single bool.
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Login , __rmiID);
		}
		/// <summary>
		/// Card list reply for one host, using the same header-then-body layout as the login reply,
		/// with ID 6003.
		/// </summary>
		public bool P_Rpy_Card_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Card_List rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6003);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_Card_List , __rmiID);
		}

		/// <summary>
		/// Array form of the card list reply. It keeps the same ID, 6003, and the same field order
		/// as the single-host form.
		/// </summary>
		public bool P_Rpy_Card_List(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Card_List rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6003);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Card_List , __rmiID);
		}
		/// <summary>
		/// Game start reply with ID 6004. Only the reply type, the ID and the name change from the
		/// calls above.
		/// </summary>
		public bool P_Rpy_Game_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Game_Start rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6004);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_Game_Start , __rmiID);
		}

		/// <summary>
		/// Multi-host game start reply. Header and body are serialized once into one message, which
		/// RmiSend then sends to all the listed hosts.
		/// </summary>
		public bool P_Rpy_Game_Start(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Game_Start rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6004);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Game_Start , __rmiID);
		}
		/// <summary>
		/// Game success reply with ID 6005, sent to a single host.
		/// </summary>
		public bool P_Rpy_Game_Success(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Game_Success rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6005);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_Game_Success , __rmiID);
		}

		/// <summary>
		/// Array overload of the game success reply, with the same ID 6005 and the same field
		/// order.
		/// </summary>
		public bool P_Rpy_Game_Success(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Game_Success rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6005);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Game_Success , __rmiID);
		}
		/// <summary>
		/// Game failure reply with ID 6006. It keeps the common header in front, as the success
		/// reply does, so the reader can decode the header the same way for both.
		/// </summary>
		public bool P_Rpy_Game_Failure(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Game_Failure rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6006);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_Game_Failure , __rmiID);
		}

		/// <summary>
		/// Array overload of the game failure reply, sending one message to all of remotes.
		/// </summary>
		public bool P_Rpy_Game_Failure(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Game_Failure rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6006);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Game_Failure , __rmiID);
		}
		/// <summary>
		/// Although its name marks it as a notification, this call uses the same header-plus-struct
		/// layout, and its struct parameter is still named rpy. Its ID is 6007.
		/// </summary>
		public bool P_Ntf_TimeStamp_Rpy_Temp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Ntf_TimeStamp_Rpy_Temp rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6007 follows 6006. Inserting a new call between existing ones would shift these
			// numbers only if each hard-coded ID were changed by hand.
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6007);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Ntf_TimeStamp_Rpy_Temp , __rmiID);
		}

		/// <summary>
		/// Multi-host form of the timestamp notification, with the same ID and layout as the
		/// single-host form.
		/// </summary>
		public bool P_Ntf_TimeStamp_Rpy_Temp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Ntf_TimeStamp_Rpy_Temp rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6007);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_TimeStamp_Rpy_Temp , __rmiID);
		}
		/// <summary>
		/// Notice sent to one host with ID 6008. It carries an Ntf_Notice struct after the common
		/// header.
		/// </summary>
		public bool P_Ntf_Notice(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Ntf_Notice rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6008);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Ntf_Notice , __rmiID);
		}

		/// <summary>
		/// Array overload of the notice, the natural form for sending one notice to many hosts in a
		/// single RmiSend call.
		/// </summary>
		public bool P_Ntf_Notice(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Ntf_Notice rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6008);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_Notice , __rmiID);
		}
		/// <summary>
		/// Cheat reply with ID 6009. It is built exactly like the other replies, and nothing here
		/// checks or limits who receives it.
		/// </summary>
		public bool P_Rpy_Cheat(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Cheat rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6009);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_Cheat , __rmiID);
		}

		/// <summary>
		/// Array overload of the cheat reply.
		/// </summary>
		public bool P_Rpy_Cheat(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Cheat rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6009);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Cheat , __rmiID);
		}
		/// <summary>
		/// Inventory reply with ID 6010. The size of the payload depends entirely on how
		/// SRNet.MyMarshaler writes Rpy_Inventory.
		/// </summary>
		public bool P_Rpy_Inventory(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Inventory rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6010);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_Inventory , __rmiID);
		}

		/// <summary>
		/// Array overload of the inventory reply, with the same ID 6010.
		/// </summary>
		public bool P_Rpy_Inventory(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Inventory rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6010);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Inventory , __rmiID);
		}
		/// <summary>
		/// Item put-on reply with ID 6011, one above the inventory reply.
		/// </summary>
		public bool P_Rpy_Item_PutOn(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Item_PutOn rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6011);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_Item_PutOn , __rmiID);
		}

		/// <summary>
		/// Array overload of the item put-on reply. Its header and body order matches the
		/// single-host form.
		/// </summary>
		public bool P_Rpy_Item_PutOn(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Item_PutOn rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6011);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Item_PutOn , __rmiID);
		}
		/// <summary>
		/// Card enhance reply to a single host with ID 6012, the highest ID in this class. It
		/// follows the same five steps as every other method here.
		/// </summary>
		public bool P_Rpy_Card_Enhance(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , SRNet._CommonHeader Hd , SRNet.Rpy_Card_Enhance rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6012 completes the run that starts at 6001 with the chat call. The twelve IDs used
			// here are unique and consecutive.
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6012);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, rpy);
			
			// Sent under RmiName_P_Rpy_Card_Enhance, and the call's result is whatever RmiSend
			// reports for the one wrapped host.
			return RmiSend(new Nettention.Proud.HostID[]{remote}, rmiContext, __msg, RmiName_P_Rpy_Card_Enhance , __rmiID);
		}
	}
}
