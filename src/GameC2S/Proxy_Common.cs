/*
 * Turns client-side calls into ProudNet remote method invocation messages and hands them to the
 * inherited RmiSend for delivery. Every method builds a new Message, copies the packet mode from
 * the inherited core, writes a fixed numeric RmiID, then writes its arguments in declaration
 * order, so the byte layout of each call is exactly ID followed by arguments. Each call comes as a
 * pair of overloads: one takes a single HostID and wraps it in a one-element array, and the other
 * passes a caller-supplied HostID array straight through, so both reach RmiSend the same way. The
 * IDs shown run from 5001 to 5012 in the same order as the name constants. The class holds no
 * state of its own beyond those constants and relies on core being set before any call.
 */
using Nettention.Proud;

namespace GameC2S
{
	/// <summary>
	/// C2S_Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Each constant is the text name passed to RmiSend together with the numeric ID of the
		/// matching call; for the methods shown the list order follows ID order, so Ntf_Chat pairs
		/// with 5001, P_Req_Login with 5002 and P_Req_Card_Enhance with 5012. Changing a string
		/// here changes only the name given to RmiSend, not the ID written into the message.
		/// </summary>
		private const string RmiName_Ntf_Chat = "Ntf_Chat";
		private const string RmiName_P_Req_Login = "P_Req_Login";
		private const string RmiName_P_Req_Card_List = "P_Req_Card_List";
		private const string RmiName_P_Req_Game_Start = "P_Req_Game_Start";
		private const string RmiName_P_Req_Game_Success = "P_Req_Game_Success";
		private const string RmiName_P_Req_Game_Failure = "P_Req_Game_Failure";
		private const string RmiName_P_Ntf_TimeStamp = "P_Ntf_TimeStamp";
		private const string RmiName_P_Ntf_Notice_Req_Temp = "P_Ntf_Notice_Req_Temp";
		private const string RmiName_P_Req_Cheat = "P_Req_Cheat";
		private const string RmiName_P_Req_Inventory = "P_Req_Inventory";
		private const string RmiName_P_Req_Item_PutOn = "P_Req_Item_PutOn";
		private const string RmiName_P_Req_Card_Enhance = "P_Req_Card_Enhance";
		private const string RmiName_P_Req_Card_Evolution = "P_Req_Card_Evolution";
		private const string RmiName_P_Req_Item_Combine = "P_Req_Item_Combine";
		private const string RmiName_P_Req_Char_SkillUp = "P_Req_Char_SkillUp";
		private const string RmiName_P_Req_Artifact_Enhance = "P_Req_Artifact_Enhance";
		private const string RmiName_P_Req_MarketList = "P_Req_MarketList";
		private const string RmiName_P_Req_Market_Buy = "P_Req_Market_Buy";
		private const string RmiName_P_Req_MailList = "P_Req_MailList";
		private const string RmiName_P_Req_Mail_Read = "P_Req_Mail_Read";
		private const string RmiName_P_Req_Mail_Take = "P_Req_Mail_Take";
		private const string RmiName_P_Req_Mail_Take_All = "P_Req_Mail_Take_All";
		private const string RmiName_P_Req_Item_Use = "P_Req_Item_Use";
		private const string RmiName_P_Req_Item_Sell = "P_Req_Item_Sell";
		private const string RmiName_P_Req_Market_Refresh = "P_Req_Market_Refresh";
		private const string RmiName_P_Req_Arena_MatchUserList = "P_Req_Arena_MatchUserList";
		private const string RmiName_P_Req_Arena_Start = "P_Req_Arena_Start";
		private const string RmiName_P_Req_Arena_Finish = "P_Req_Arena_Finish";
		private const string RmiName_P_Req_Arena_My_Info = "P_Req_Arena_My_Info";
		private const string RmiName_P_Req_Rank_List = "P_Req_Rank_List";
		private const string RmiName_P_Req_Deck_Set = "P_Req_Deck_Set";
		private const string RmiName_P_Req_Attendance_RewardList = "P_Req_Attendance_RewardList";
		private const string RmiName_P_Req_Attendance_Reward_Item = "P_Req_Attendance_Reward_Item";
		private const string RmiName_P_Req_Explore_Farm_Start = "P_Req_Explore_Farm_Start";
		private const string RmiName_P_Req_Explore_My_Farm_State = "P_Req_Explore_My_Farm_State";
		private const string RmiName_P_Req_Explore_Farm_Reward = "P_Req_Explore_Farm_Reward";
		private const string RmiName_P_Req_Explore_Atk_Find = "P_Req_Explore_Atk_Find";
		private const string RmiName_P_Req_Explore_Atk_Start = "P_Req_Explore_Atk_Start";
		private const string RmiName_P_Req_Explore_Atk_Finish = "P_Req_Explore_Atk_Finish";
		private const string RmiName_P_Req_MissionList = "P_Req_MissionList";
		private const string RmiName_P_Req_MissionComplete = "P_Req_MissionComplete";
		private const string RmiName_P_Req_WeekDay_Dungeon_Info = "P_Req_WeekDay_Dungeon_Info";
		private const string RmiName_P_Req_Stage = "P_Req_Stage";
		private const string RmiName_P_Req_VIP = "P_Req_VIP";
		private const string RmiName_P_Req_ClearTicket = "P_Req_ClearTicket";
		private const string RmiName_P_Req_Navigation_Comp = "P_Req_Navigation_Comp";
		private const string RmiName_P_Req_App_Quit = "P_Req_App_Quit";
		private const string RmiName_P_Req_Arena_Record = "P_Req_Arena_Record";
		private const string RmiName_P_Req_Icon_List = "P_Req_Icon_List";
		private const string RmiName_P_Req_Icon_Change = "P_Req_Icon_Change";
		private const string RmiName_P_Req_ResetEvent = "P_Req_ResetEvent";
		private const string RmiName_P_Req_Friend_My_List = "P_Req_Friend_My_List";
		private const string RmiName_P_Req_Friend_Popup_List = "P_Req_Friend_Popup_List";
		private const string RmiName_P_Req_Friend_Find = "P_Req_Friend_Find";
		private const string RmiName_P_Req_Friend_Soldier_Reg = "P_Req_Friend_Soldier_Reg";
		private const string RmiName_P_Req_Friend_Management = "P_Req_Friend_Management";
		private const string RmiName_P_Req_Friend_Stamina_Send = "P_Req_Friend_Stamina_Send";
		private const string RmiName_P_Req_Friend_Stamina_Recv = "P_Req_Friend_Stamina_Recv";
		private const string RmiName_P_Req_Friend_Arena_Start = "P_Req_Friend_Arena_Start";
		private const string RmiName_P_Req_Spell_List = "P_Req_Spell_List";
		private const string RmiName_P_Req_Spell_Inprint = "P_Req_Spell_Inprint";
		private const string RmiName_P_Req_Spell_Train = "P_Req_Spell_Train";
		private const string RmiName_P_Req_Spell_Evolution = "P_Req_Spell_Evolution";
		private const string RmiName_P_Req_Spell_Enhance = "P_Req_Spell_Enhance";
		private const string RmiName_P_Req_Explore_Farm_Invite = "P_Req_Explore_Farm_Invite";
		private const string RmiName_P_Req_Explore_Invite_List = "P_Req_Explore_Invite_List";
		private const string RmiName_P_Req_Explore_Farm_Lookup = "P_Req_Explore_Farm_Lookup";
		private const string RmiName_P_Req_Ruin_My_Info = "P_Req_Ruin_My_Info";
		private const string RmiName_P_Req_Ruin_Attack_Start = "P_Req_Ruin_Attack_Start";
		private const string RmiName_P_Req_Ruin_Attack_Finish = "P_Req_Ruin_Attack_Finish";
		private const string RmiName_P_Req_Ruin_Reward = "P_Req_Ruin_Reward";
		private const string RmiName_P_Req_Guild_Create = "P_Req_Guild_Create";
		private const string RmiName_P_Req_Guild_List = "P_Req_Guild_List";
		private const string RmiName_P_Req_Guild_Search = "P_Req_Guild_Search";
		private const string RmiName_P_Req_Guild_Quit = "P_Req_Guild_Quit";
		private const string RmiName_P_Req_Guild_My_Guild_Info = "P_Req_Guild_My_Guild_Info";
		private const string RmiName_P_Req_Guild_Manage = "P_Req_Guild_Manage";
		private const string RmiName_P_Req_Guild_Join = "P_Req_Guild_Join";
		private const string RmiName_P_Req_Guild_Donate = "P_Req_Guild_Donate";
		private const string RmiName_P_Req_Guild_Levelup = "P_Req_Guild_Levelup";
		private const string RmiName_P_Req_Guild_Log = "P_Req_Guild_Log";
		private const string RmiName_P_Req_Guild_Activity_List = "P_Req_Guild_Activity_List";
		private const string RmiName_P_Req_Member_Check = "P_Req_Member_Check";
		private const string RmiName_P_Req_User_Create = "P_Req_User_Create";
		private const string RmiName_P_Req_Billing_Check = "P_Req_Billing_Check";
		private const string RmiName_P_Req_Verify_Receipt = "P_Req_Verify_Receipt";
		private const string RmiName_P_Req_Ping = "P_Req_Ping";
		private const string RmiName_P_Req_Event_List = "P_Req_Event_List";
		private const string RmiName_P_Req_Event_Reward = "P_Req_Event_Reward";
		private const string RmiName_P_Req_C2S_Sync = "P_Req_C2S_Sync";
		private const string RmiName_P_Req_Arena_My_Info_Redis = "P_Req_Arena_My_Info_Redis";
		private const string RmiName_P_Req_Arena_MatchUserList_Redis = "P_Req_Arena_MatchUserList_Redis";
		private const string RmiName_P_Req_Quest_Info = "P_Req_Quest_Info";
		private const string RmiName_P_Req_Check_XignCode = "P_Req_Check_XignCode";
		private const string RmiName_P_Req_MainShop_List = "P_Req_MainShop_List";
		private const string RmiName_P_Req_MainShop_Buy = "P_Req_MainShop_Buy";
		private const string RmiName_P_Req_Item_Use_Only_Exp = "P_Req_Item_Use_Only_Exp";
		private const string RmiName_P_Req_Item_PutOn_Auto = "P_Req_Item_PutOn_Auto";
		private const string RmiName_P_Req_Coupon = "P_Req_Coupon";
		private const string RmiName_P_Req_Raid_MyInfo = "P_Req_Raid_MyInfo";
		private const string RmiName_P_Req_Raid_Start = "P_Req_Raid_Start";
		private const string RmiName_P_Req_Raid_Finish = "P_Req_Raid_Finish";
		private const string RmiName_P_Req_UserCash_Package_Info = "P_Req_UserCash_Package_Info";
		private const string RmiName_P_Req_UserCash_LevelUp_Package_Recv = "P_Req_UserCash_LevelUp_Package_Recv";
		private const string RmiName_P_Req_Change_Language = "P_Req_Change_Language";
		private const string RmiName_P_Req_SummonTraining_Info = "P_Req_SummonTraining_Info";
		private const string RmiName_P_Req_SummonTraining_MatchUser = "P_Req_SummonTraining_MatchUser";
		private const string RmiName_P_Req_SummonTraining_Start = "P_Req_SummonTraining_Start";
		private const string RmiName_P_Req_SummonTraining_Card_Summon = "P_Req_SummonTraining_Card_Summon";
		private const string RmiName_P_Req_SummonTraining_Finish = "P_Req_SummonTraining_Finish";
		private const string RmiName_P_Req_SummonTraining_Reward = "P_Req_SummonTraining_Reward";
		private const string RmiName_P_Req_SummonTraining_Reset = "P_Req_SummonTraining_Reset";
		private const string RmiName_P_Req_ChaosTower_Info = "P_Req_ChaosTower_Info";
		private const string RmiName_P_Req_ChaosTower_Start = "P_Req_ChaosTower_Start";
		private const string RmiName_P_Req_ChaosTower_Finish = "P_Req_ChaosTower_Finish";
		private const string RmiName_P_Req_Heavenly_Island_Info = "P_Req_Heavenly_Island_Info";
		private const string RmiName_P_Req_Heavenly_Island_Start = "P_Req_Heavenly_Island_Start";
		private const string RmiName_P_Req_Heavenly_Island_Finish = "P_Req_Heavenly_Island_Finish";
		private const string RmiName_P_Ntf_Billing_Step = "P_Ntf_Billing_Step";
		private const string RmiName_P_Req_New_User_Attendance = "P_Req_New_User_Attendance";
		private const string RmiName_P_Req_Friend_Arena_Finish = "P_Req_Friend_Arena_Finish";
		private const string RmiName_P_Req_Roulette_Gift_Info = "P_Req_Roulette_Gift_Info";
		private const string RmiName_P_Req_Roulette_Gift_Play = "P_Req_Roulette_Gift_Play";
		private const string RmiName_P_Req_GuildDungeon_Info = "P_Req_GuildDungeon_Info";
		private const string RmiName_P_Req_GuildDungeon_Detail_Info = "P_Req_GuildDungeon_Detail_Info";
		private const string RmiName_P_Req_GuildDungeon_Open = "P_Req_GuildDungeon_Open";
		private const string RmiName_P_Req_GuildDungeon_DeckSet = "P_Req_GuildDungeon_DeckSet";
		private const string RmiName_P_Req_GuildDungeon_DeckSet_Back = "P_Req_GuildDungeon_DeckSet_Back";
		private const string RmiName_P_Req_GuildDungeon_Start = "P_Req_GuildDungeon_Start";
		private const string RmiName_P_Req_GuildDungeon_Finish = "P_Req_GuildDungeon_Finish";
		private const string RmiName_P_Req_GuildDungeon_GiveupList = "P_Req_GuildDungeon_GiveupList";
		private const string RmiName_P_Req_GuildDungeon_Giveup = "P_Req_GuildDungeon_Giveup";
		private const string RmiName_P_Req_GuildDungeon_Rank_List = "P_Req_GuildDungeon_Rank_List";
		private const string RmiName_P_Req_Taiwan_Billing_Finish = "P_Req_Taiwan_Billing_Finish";
		private const string RmiName_P_Req_BM_Product_List = "P_Req_BM_Product_List";
		/// <summary>
		/// Aliases the name of the call whose ID is 5001, the lowest ID among the methods shown.
		/// </summary>
		const string RmiName_First = RmiName_Ntf_Chat;
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Sends one chat string to a single host, and unlike the P_Req_ and P_Ntf_ calls it
		/// carries no common header, so its payload is just the ID and the string.
		/// </summary>
		public bool Ntf_Chat(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string msg)
		{
			// A new Message is created on every call, so a message is never shared between sends
			// and concurrent calls do not write into the same buffer.
			Message __msg = new Message();
			// The mode is read from core each time rather than cached, so changing the core's mode
			// affects the very next message; if core is null this line throws a
			// NullReferenceException before anything is sent.
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// The ID is a constant fixed per call and is the same in both overloads, so a receiver
			// can tell Ntf_Chat apart from the other calls regardless of which overload sent it.
			RmiID __rmiID = (RmiID)5001;
			// The ID goes in before any argument, so a reader must take the ID first and only then
			// the string; reordering these writes changes the wire layout.
			__msg.Write(__rmiID);
			// The string is written with the library's own Marshaler, since it is a built-in type,
			// while the structured SRNet arguments in the other calls go through
			// SRNet.MyMarshaler.
			Nettention.Proud.Marshaler.Write(__msg, msg);
			// Wrapping the single host in a one-element array lets this overload reuse the same
			// array-based RmiSend as the multi-host overload.
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			// Whatever bool RmiSend returns is returned unchanged; this method adds no retry or
			// check of its own.
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_Ntf_Chat, __rmiID);
		}
		/// <summary>
		/// Multi-host form: the caller's array is handed to RmiSend as is, without copying, so its
		/// length decides how many targets are addressed.
		/// </summary>
		public bool Ntf_Chat(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, string msg)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5001;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, msg);
			return RmiSend(remotes, rmiContext, __msg, RmiName_Ntf_Chat, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Login request to one host, written as ID 5002, then the common header, then the request
		/// body, then a checksum block, the same three-part layout used by the game start, success
		/// and failure calls.
		/// </summary>
		public bool P_Req_Login(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Login req, SRNet._CheckSum Checksum)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5002;
			__msg.Write(__rmiID);
			// Header first, body second and checksum last; a reader that takes the parts in
			// another order would misinterpret the payload.
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			SRNet.MyMarshaler.Write(__msg, Checksum);
			// Same single-host wrapping as Ntf_Chat, so the login travels through the array-based
			// RmiSend.
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Req_Login, __rmiID);
		}
		/// <summary>
		/// Array form of the login call; the message bytes are identical to the single-host form,
		/// and only the target list differs.
		/// </summary>
		public bool P_Req_Login(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Login req, SRNet._CheckSum Checksum)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5002;
			// Same ID 5002 as the single-host overload, so receivers see no difference between the
			// two overloads.
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			SRNet.MyMarshaler.Write(__msg, Checksum);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Login, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Card list request carries only the header and the request body, with no checksum, so its
		/// payload is ID 5003, header and body.
		/// </summary>
		public bool P_Req_Card_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_List req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5003;
			__msg.Write(__rmiID);
			// The header leads the body here as in every P_ call in this file, which keeps the
			// header in the same place right after the ID across all of them.
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Req_Card_List, __rmiID);
		}
		/// <summary>
		/// Array form of the card list request; the caller's array is passed on directly.
		/// </summary>
		public bool P_Req_Card_List(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_List req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5003;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Card_List, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Game start request, ID 5004, uses the checksum layout: header, body and checksum in that
		/// order.
		/// </summary>
		public bool P_Req_Game_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Start req, SRNet._CheckSum Checksum)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5004;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			// The checksum is the final field, so it is read only after the header and body have
			// been read.
			SRNet.MyMarshaler.Write(__msg, Checksum);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Req_Game_Start, __rmiID);
		}
		/// <summary>
		/// Array form of the game start request, building the same bytes as the single-host
		/// overload.
		/// </summary>
		public bool P_Req_Game_Start(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Start req, SRNet._CheckSum Checksum)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5004;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			SRNet.MyMarshaler.Write(__msg, Checksum);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Game_Start, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Game success report, ID 5005, with header, body and trailing checksum.
		/// </summary>
		public bool P_Req_Game_Success(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Success req, SRNet._CheckSum Checksum)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5005;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			SRNet.MyMarshaler.Write(__msg, Checksum);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Req_Game_Success, __rmiID);
		}
		/// <summary>
		/// Array form of the success report; only the target list differs from the single-host
		/// overload.
		/// </summary>
		public bool P_Req_Game_Success(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Success req, SRNet._CheckSum Checksum)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5005;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			SRNet.MyMarshaler.Write(__msg, Checksum);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Game_Success, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Game failure report, ID 5006, with the same three-part header, body and checksum layout
		/// as success, distinguished on the wire only by its ID and body type.
		/// </summary>
		public bool P_Req_Game_Failure(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Failure req, SRNet._CheckSum Checksum)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5006;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			SRNet.MyMarshaler.Write(__msg, Checksum);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Req_Game_Failure, __rmiID);
		}
		/// <summary>
		/// Array form of the failure report, passing the caller's array straight to RmiSend.
		/// </summary>
		public bool P_Req_Game_Failure(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Failure req, SRNet._CheckSum Checksum)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5006;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			SRNet.MyMarshaler.Write(__msg, Checksum);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Game_Failure, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Time stamp notification, ID 5007, carries the header and a Ntf_TimeStamp body with no
		/// checksum.
		/// </summary>
		public bool P_Ntf_TimeStamp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_TimeStamp req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5007;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Ntf_TimeStamp, __rmiID);
		}
		/// <summary>
		/// Array form of the time stamp notification.
		/// </summary>
		public bool P_Ntf_TimeStamp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_TimeStamp req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5007;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_TimeStamp, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Notice notification, ID 5008, with header and body only, following the same two-part
		/// layout as the time stamp call.
		/// </summary>
		public bool P_Ntf_Notice_Req_Temp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Notice_Req_Temp req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5008;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Ntf_Notice_Req_Temp, __rmiID);
		}
		/// <summary>
		/// Array form of the notice notification, with the same message bytes and a caller-chosen
		/// target list.
		/// </summary>
		public bool P_Ntf_Notice_Req_Temp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Notice_Req_Temp req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5008;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_Notice_Req_Temp, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Cheat request, ID 5009, sends header and Req_Cheat body with no checksum; what the body
		/// holds is defined by the SRNet type.
		/// </summary>
		public bool P_Req_Cheat(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Cheat req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5009;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Req_Cheat, __rmiID);
		}
		/// <summary>
		/// Array form of the cheat request.
		/// </summary>
		public bool P_Req_Cheat(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Cheat req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5009;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Cheat, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Inventory request, ID 5010, with header and body only.
		/// </summary>
		public bool P_Req_Inventory(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Inventory req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5010;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Req_Inventory, __rmiID);
		}
		/// <summary>
		/// Array form of the inventory request; since the array is not copied, changes the caller
		/// makes to it after the call returns are not seen by this method.
		/// </summary>
		public bool P_Req_Inventory(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Inventory req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5010;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Inventory, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Equip request, ID 5011, with header and Req_Item_PutOn body and no checksum.
		/// </summary>
		public bool P_Req_Item_PutOn(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_PutOn req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5011;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Req_Item_PutOn, __rmiID);
		}
		/// <summary>
		/// Array form of the equip request, producing the same bytes as the single-host overload.
		/// </summary>
		public bool P_Req_Item_PutOn(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_PutOn req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5011;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Item_PutOn, __rmiID);
		}
	}

	/// <summary>
	/// Proxy
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Card enhance request, ID 5012, the highest ID shown, with header and body only.
		/// </summary>
		public bool P_Req_Card_Enhance(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_Enhance req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5012;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_P_Req_Card_Enhance, __rmiID);
		}
		/// <summary>
		/// Array form of the card enhance request, returning RmiSend's result directly as every
		/// method here does.
		/// </summary>
		public bool P_Req_Card_Enhance(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_Enhance req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			RmiID __rmiID = (RmiID)5012;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd);
			SRNet.MyMarshaler.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_Card_Enhance, __rmiID);
		}
	}
}
