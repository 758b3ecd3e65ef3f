/*
 * Assigns the numeric identifiers that the Nettention.Proud remote-method layer uses for one set
 * of remote calls, and collects them into an array. Each identifier is a compile-time constant
 * cast from an integer. The integers form one unbroken run from 5001 to 5135, one step per
 * declaration, and RmiIDList repeats the same names in the same order. Nothing here sends or
 * handles messages; other code uses these values by name to tag or recognise a call. The list is
 * filled from the constants when the class is first initialised, so any change to the set of
 * identifiers has to be made in both places.
 */
namespace GameC2S
{
	/// <summary>
	/// Holds only static members and is reached through the type name; nothing relies on an
	/// instance, although the class is not declared static and can still be constructed.
	/// </summary>
	public class Common
	{
		/// <summary>
		/// The explicit cast turns a plain integer literal into the library's RmiID type, which it
		/// would not become implicitly. Numbers rise by exactly one per declaration from 5001 here,
		/// so a constant's value follows from its position: zero-based declaration n carries 5001 +
		/// n. These are const fields, so their numbers are copied into each assembly that reads
		/// them when that assembly is compiled. A changed number therefore reaches that code only
		/// after it is rebuilt.
		/// </summary>
		public const Nettention.Proud.RmiID Ntf_Chat = (Nettention.Proud.RmiID)5001;
		public const Nettention.Proud.RmiID P_Req_Login = (Nettention.Proud.RmiID)5002;
		public const Nettention.Proud.RmiID P_Req_Card_List = (Nettention.Proud.RmiID)5003;
		public const Nettention.Proud.RmiID P_Req_Game_Start = (Nettention.Proud.RmiID)5004;
		public const Nettention.Proud.RmiID P_Req_Game_Success = (Nettention.Proud.RmiID)5005;
		public const Nettention.Proud.RmiID P_Req_Game_Failure = (Nettention.Proud.RmiID)5006;
		/// <summary>
		/// The P_Ntf_ prefix here, like the bare Ntf_Chat above, shares the same numbering run as
		/// the P_Req_ names. The prefix plays no part in how the number is chosen, and the sequence
		/// continues from 5006 to 5007 without a gap.
		/// </summary>
		public const Nettention.Proud.RmiID P_Ntf_TimeStamp = (Nettention.Proud.RmiID)5007;
		public const Nettention.Proud.RmiID P_Ntf_Notice_Req_Temp = (Nettention.Proud.RmiID)5008;
		public const Nettention.Proud.RmiID P_Req_Cheat = (Nettention.Proud.RmiID)5009;
		/// <summary>
		/// Worked example of the position rule: this is the declaration at zero-based index 9, so
		/// it carries 5001 + 9 = 5010. It also sits at index 9 of RmiIDList, because the list keeps
		/// declaration order.
		/// </summary>
		public const Nettention.Proud.RmiID P_Req_Inventory = (Nettention.Proud.RmiID)5010;
		public const Nettention.Proud.RmiID P_Req_Item_PutOn = (Nettention.Proud.RmiID)5011;
		public const Nettention.Proud.RmiID P_Req_Card_Enhance = (Nettention.Proud.RmiID)5012;
		public const Nettention.Proud.RmiID P_Req_Card_Evolution = (Nettention.Proud.RmiID)5013;
		public const Nettention.Proud.RmiID P_Req_Item_Combine = (Nettention.Proud.RmiID)5014;
		public const Nettention.Proud.RmiID P_Req_Char_SkillUp = (Nettention.Proud.RmiID)5015;
		public const Nettention.Proud.RmiID P_Req_Artifact_Enhance = (Nettention.Proud.RmiID)5016;
		public const Nettention.Proud.RmiID P_Req_MarketList = (Nettention.Proud.RmiID)5017;
		public const Nettention.Proud.RmiID P_Req_Market_Buy = (Nettention.Proud.RmiID)5018;
		public const Nettention.Proud.RmiID P_Req_MailList = (Nettention.Proud.RmiID)5019;
		public const Nettention.Proud.RmiID P_Req_Mail_Read = (Nettention.Proud.RmiID)5020;
		public const Nettention.Proud.RmiID P_Req_Mail_Take = (Nettention.Proud.RmiID)5021;
		public const Nettention.Proud.RmiID P_Req_Mail_Take_All = (Nettention.Proud.RmiID)5022;
		public const Nettention.Proud.RmiID P_Req_Item_Use = (Nettention.Proud.RmiID)5023;
		public const Nettention.Proud.RmiID P_Req_Item_Sell = (Nettention.Proud.RmiID)5024;
		public const Nettention.Proud.RmiID P_Req_Market_Refresh = (Nettention.Proud.RmiID)5025;
		/// <summary>
		/// Names that share a stem are often declared together, as with the four Arena entries 5026
		/// to 5029. Others with the same stem appear much later, such as P_Req_Arena_Record at 5048
		/// and P_Req_Friend_Arena_Finish at 5121. A contiguous range of numbers therefore cannot be
		/// assumed to cover every entry of one stem.
		/// </summary>
		public const Nettention.Proud.RmiID P_Req_Arena_MatchUserList = (Nettention.Proud.RmiID)5026;
		public const Nettention.Proud.RmiID P_Req_Arena_Start = (Nettention.Proud.RmiID)5027;
		public const Nettention.Proud.RmiID P_Req_Arena_Finish = (Nettention.Proud.RmiID)5028;
		public const Nettention.Proud.RmiID P_Req_Arena_My_Info = (Nettention.Proud.RmiID)5029;
		public const Nettention.Proud.RmiID P_Req_Rank_List = (Nettention.Proud.RmiID)5030;
		public const Nettention.Proud.RmiID P_Req_Deck_Set = (Nettention.Proud.RmiID)5031;
		public const Nettention.Proud.RmiID P_Req_Attendance_RewardList = (Nettention.Proud.RmiID)5032;
		public const Nettention.Proud.RmiID P_Req_Attendance_Reward_Item = (Nettention.Proud.RmiID)5033;
		public const Nettention.Proud.RmiID P_Req_Explore_Farm_Start = (Nettention.Proud.RmiID)5034;
		public const Nettention.Proud.RmiID P_Req_Explore_My_Farm_State = (Nettention.Proud.RmiID)5035;
		public const Nettention.Proud.RmiID P_Req_Explore_Farm_Reward = (Nettention.Proud.RmiID)5036;
		public const Nettention.Proud.RmiID P_Req_Explore_Atk_Find = (Nettention.Proud.RmiID)5037;
		public const Nettention.Proud.RmiID P_Req_Explore_Atk_Start = (Nettention.Proud.RmiID)5038;
		public const Nettention.Proud.RmiID P_Req_Explore_Atk_Finish = (Nettention.Proud.RmiID)5039;
		public const Nettention.Proud.RmiID P_Req_MissionList = (Nettention.Proud.RmiID)5040;
		public const Nettention.Proud.RmiID P_Req_MissionComplete = (Nettention.Proud.RmiID)5041;
		public const Nettention.Proud.RmiID P_Req_WeekDay_Dungeon_Info = (Nettention.Proud.RmiID)5042;
		public const Nettention.Proud.RmiID P_Req_Stage = (Nettention.Proud.RmiID)5043;
		public const Nettention.Proud.RmiID P_Req_VIP = (Nettention.Proud.RmiID)5044;
		public const Nettention.Proud.RmiID P_Req_ClearTicket = (Nettention.Proud.RmiID)5045;
		public const Nettention.Proud.RmiID P_Req_Navigation_Comp = (Nettention.Proud.RmiID)5046;
		public const Nettention.Proud.RmiID P_Req_App_Quit = (Nettention.Proud.RmiID)5047;
		public const Nettention.Proud.RmiID P_Req_Arena_Record = (Nettention.Proud.RmiID)5048;
		public const Nettention.Proud.RmiID P_Req_Icon_List = (Nettention.Proud.RmiID)5049;
		public const Nettention.Proud.RmiID P_Req_Icon_Change = (Nettention.Proud.RmiID)5050;
		public const Nettention.Proud.RmiID P_Req_ResetEvent = (Nettention.Proud.RmiID)5051;
		public const Nettention.Proud.RmiID P_Req_Friend_My_List = (Nettention.Proud.RmiID)5052;
		public const Nettention.Proud.RmiID P_Req_Friend_Popup_List = (Nettention.Proud.RmiID)5053;
		public const Nettention.Proud.RmiID P_Req_Friend_Find = (Nettention.Proud.RmiID)5054;
		public const Nettention.Proud.RmiID P_Req_Friend_Soldier_Reg = (Nettention.Proud.RmiID)5055;
		public const Nettention.Proud.RmiID P_Req_Friend_Management = (Nettention.Proud.RmiID)5056;
		public const Nettention.Proud.RmiID P_Req_Friend_Stamina_Send = (Nettention.Proud.RmiID)5057;
		public const Nettention.Proud.RmiID P_Req_Friend_Stamina_Recv = (Nettention.Proud.RmiID)5058;
		public const Nettention.Proud.RmiID P_Req_Friend_Arena_Start = (Nettention.Proud.RmiID)5059;
		public const Nettention.Proud.RmiID P_Req_Spell_List = (Nettention.Proud.RmiID)5060;
		public const Nettention.Proud.RmiID P_Req_Spell_Inprint = (Nettention.Proud.RmiID)5061;
		public const Nettention.Proud.RmiID P_Req_Spell_Train = (Nettention.Proud.RmiID)5062;
		public const Nettention.Proud.RmiID P_Req_Spell_Evolution = (Nettention.Proud.RmiID)5063;
		public const Nettention.Proud.RmiID P_Req_Spell_Enhance = (Nettention.Proud.RmiID)5064;
		public const Nettention.Proud.RmiID P_Req_Explore_Farm_Invite = (Nettention.Proud.RmiID)5065;
		public const Nettention.Proud.RmiID P_Req_Explore_Invite_List = (Nettention.Proud.RmiID)5066;
		public const Nettention.Proud.RmiID P_Req_Explore_Farm_Lookup = (Nettention.Proud.RmiID)5067;
		public const Nettention.Proud.RmiID P_Req_Ruin_My_Info = (Nettention.Proud.RmiID)5068;
		public const Nettention.Proud.RmiID P_Req_Ruin_Attack_Start = (Nettention.Proud.RmiID)5069;
		public const Nettention.Proud.RmiID P_Req_Ruin_Attack_Finish = (Nettention.Proud.RmiID)5070;
		public const Nettention.Proud.RmiID P_Req_Ruin_Reward = (Nettention.Proud.RmiID)5071;
		/// <summary>
		/// The nine Guild entries from here run 5072 through 5080 in sequence. P_Req_Guild_Log and
		/// P_Req_Guild_Activity_List continue the stem at 5081 and 5082 before the run moves on to
		/// other names.
		/// </summary>
		public const Nettention.Proud.RmiID P_Req_Guild_Create = (Nettention.Proud.RmiID)5072;
		public const Nettention.Proud.RmiID P_Req_Guild_List = (Nettention.Proud.RmiID)5073;
		public const Nettention.Proud.RmiID P_Req_Guild_Search = (Nettention.Proud.RmiID)5074;
		public const Nettention.Proud.RmiID P_Req_Guild_Quit = (Nettention.Proud.RmiID)5075;
		public const Nettention.Proud.RmiID P_Req_Guild_My_Guild_Info = (Nettention.Proud.RmiID)5076;
		public const Nettention.Proud.RmiID P_Req_Guild_Manage = (Nettention.Proud.RmiID)5077;
		public const Nettention.Proud.RmiID P_Req_Guild_Join = (Nettention.Proud.RmiID)5078;
		public const Nettention.Proud.RmiID P_Req_Guild_Donate = (Nettention.Proud.RmiID)5079;
		public const Nettention.Proud.RmiID P_Req_Guild_Levelup = (Nettention.Proud.RmiID)5080;
		public const Nettention.Proud.RmiID P_Req_Guild_Log = (Nettention.Proud.RmiID)5081;
		public const Nettention.Proud.RmiID P_Req_Guild_Activity_List = (Nettention.Proud.RmiID)5082;
		public const Nettention.Proud.RmiID P_Req_Member_Check = (Nettention.Proud.RmiID)5083;
		public const Nettention.Proud.RmiID P_Req_User_Create = (Nettention.Proud.RmiID)5084;
		public const Nettention.Proud.RmiID P_Req_Billing_Check = (Nettention.Proud.RmiID)5085;
		public const Nettention.Proud.RmiID P_Req_Verify_Receipt = (Nettention.Proud.RmiID)5086;
		public const Nettention.Proud.RmiID P_Req_Ping = (Nettention.Proud.RmiID)5087;
		public const Nettention.Proud.RmiID P_Req_Event_List = (Nettention.Proud.RmiID)5088;
		public const Nettention.Proud.RmiID P_Req_Event_Reward = (Nettention.Proud.RmiID)5089;
		public const Nettention.Proud.RmiID P_Req_C2S_Sync = (Nettention.Proud.RmiID)5090;
		public const Nettention.Proud.RmiID P_Req_Arena_My_Info_Redis = (Nettention.Proud.RmiID)5091;
		public const Nettention.Proud.RmiID P_Req_Arena_MatchUserList_Redis = (Nettention.Proud.RmiID)5092;
		public const Nettention.Proud.RmiID P_Req_Quest_Info = (Nettention.Proud.RmiID)5093;
		public const Nettention.Proud.RmiID P_Req_Check_XignCode = (Nettention.Proud.RmiID)5094;
		public const Nettention.Proud.RmiID P_Req_MainShop_List = (Nettention.Proud.RmiID)5095;
		public const Nettention.Proud.RmiID P_Req_MainShop_Buy = (Nettention.Proud.RmiID)5096;
		/// <summary>
		/// This entry and P_Req_Item_Use at 5023 share a name stem but have separate numbers. Code
		/// that compares only the number tells them apart by value alone, so giving two names one
		/// value would make them indistinguishable there.
		/// </summary>
		public const Nettention.Proud.RmiID P_Req_Item_Use_Only_Exp = (Nettention.Proud.RmiID)5097;
		public const Nettention.Proud.RmiID P_Req_Item_PutOn_Auto = (Nettention.Proud.RmiID)5098;
		public const Nettention.Proud.RmiID P_Req_Coupon = (Nettention.Proud.RmiID)5099;
		public const Nettention.Proud.RmiID P_Req_Raid_MyInfo = (Nettention.Proud.RmiID)5100;
		public const Nettention.Proud.RmiID P_Req_Raid_Start = (Nettention.Proud.RmiID)5101;
		public const Nettention.Proud.RmiID P_Req_Raid_Finish = (Nettention.Proud.RmiID)5102;
		public const Nettention.Proud.RmiID P_Req_UserCash_Package_Info = (Nettention.Proud.RmiID)5103;
		public const Nettention.Proud.RmiID P_Req_UserCash_LevelUp_Package_Recv = (Nettention.Proud.RmiID)5104;
		public const Nettention.Proud.RmiID P_Req_Change_Language = (Nettention.Proud.RmiID)5105;
		public const Nettention.Proud.RmiID P_Req_SummonTraining_Info = (Nettention.Proud.RmiID)5106;
		public const Nettention.Proud.RmiID P_Req_SummonTraining_MatchUser = (Nettention.Proud.RmiID)5107;
		public const Nettention.Proud.RmiID P_Req_SummonTraining_Start = (Nettention.Proud.RmiID)5108;
		public const Nettention.Proud.RmiID P_Req_SummonTraining_Card_Summon = (Nettention.Proud.RmiID)5109;
		public const Nettention.Proud.RmiID P_Req_SummonTraining_Finish = (Nettention.Proud.RmiID)5110;
		public const Nettention.Proud.RmiID P_Req_SummonTraining_Reward = (Nettention.Proud.RmiID)5111;
		public const Nettention.Proud.RmiID P_Req_SummonTraining_Reset = (Nettention.Proud.RmiID)5112;
		public const Nettention.Proud.RmiID P_Req_ChaosTower_Info = (Nettention.Proud.RmiID)5113;
		public const Nettention.Proud.RmiID P_Req_ChaosTower_Start = (Nettention.Proud.RmiID)5114;
		public const Nettention.Proud.RmiID P_Req_ChaosTower_Finish = (Nettention.Proud.RmiID)5115;
		public const Nettention.Proud.RmiID P_Req_Heavenly_Island_Info = (Nettention.Proud.RmiID)5116;
		public const Nettention.Proud.RmiID P_Req_Heavenly_Island_Start = (Nettention.Proud.RmiID)5117;
		public const Nettention.Proud.RmiID P_Req_Heavenly_Island_Finish = (Nettention.Proud.RmiID)5118;
		/// <summary>
		/// Although this P_Ntf_ name is declared between P_Req_ entries, it still takes the next
		/// number in order, 5119. Numbers follow declaration order, not grouping by prefix, so
		/// moving a line would require renumbering every later constant to keep the run gap-free.
		/// </summary>
		public const Nettention.Proud.RmiID P_Ntf_Billing_Step = (Nettention.Proud.RmiID)5119;
		public const Nettention.Proud.RmiID P_Req_New_User_Attendance = (Nettention.Proud.RmiID)5120;
		public const Nettention.Proud.RmiID P_Req_Friend_Arena_Finish = (Nettention.Proud.RmiID)5121;
		public const Nettention.Proud.RmiID P_Req_Roulette_Gift_Info = (Nettention.Proud.RmiID)5122;
		public const Nettention.Proud.RmiID P_Req_Roulette_Gift_Play = (Nettention.Proud.RmiID)5123;
		/// <summary>
		/// The ten GuildDungeon entries run 5124 through 5133 without a gap, which is 5133 − 5124 +
		/// 1 = 10 numbers. Inserting a new GuildDungeon name inside this block would shift every
		/// value after it.
		/// </summary>
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_Info = (Nettention.Proud.RmiID)5124;
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_Detail_Info = (Nettention.Proud.RmiID)5125;
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_Open = (Nettention.Proud.RmiID)5126;
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_DeckSet = (Nettention.Proud.RmiID)5127;
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_DeckSet_Back = (Nettention.Proud.RmiID)5128;
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_Start = (Nettention.Proud.RmiID)5129;
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_Finish = (Nettention.Proud.RmiID)5130;
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_GiveupList = (Nettention.Proud.RmiID)5131;
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_Giveup = (Nettention.Proud.RmiID)5132;
		public const Nettention.Proud.RmiID P_Req_GuildDungeon_Rank_List = (Nettention.Proud.RmiID)5133;
		public const Nettention.Proud.RmiID P_Req_Taiwan_Billing_Finish = (Nettention.Proud.RmiID)5134;
		/// <summary>
		/// This is the last identifier, at 5135. A new entry continuing the run would take 5136. It
		/// must also be appended to RmiIDList below, because that list is written out by hand and
		/// does not pick up new constants on its own.
		/// </summary>
		public const Nettention.Proud.RmiID P_Req_BM_Product_List = (Nettention.Proud.RmiID)5135;

		/// <summary>
		/// Built once during type initialisation from the constants above, in the same order. It
		/// holds 135 entries, with index i holding 5001 + i: index 0 is 5001 for Ntf_Chat, and
		/// index 134 is 5135 for P_Req_BM_Product_List. The entries are the constant values as of
		/// the last build, so the list matches the constants only after both are compiled together.
		/// It is a single shared static array, so every reader works with the same instance. The
		/// trailing comma after the last element is accepted by the C# array initializer and adds
		/// no entry.
		/// </summary>
		public static Nettention.Proud.RmiID[] RmiIDList =  {
		Ntf_Chat,
		P_Req_Login,
		P_Req_Card_List,
		P_Req_Game_Start,
		P_Req_Game_Success,
		P_Req_Game_Failure,
		P_Ntf_TimeStamp,
		P_Ntf_Notice_Req_Temp,
		P_Req_Cheat,
		P_Req_Inventory,
		P_Req_Item_PutOn,
		P_Req_Card_Enhance,
		P_Req_Card_Evolution,
		P_Req_Item_Combine,
		P_Req_Char_SkillUp,
		P_Req_Artifact_Enhance,
		P_Req_MarketList,
		P_Req_Market_Buy,
		P_Req_MailList,
		P_Req_Mail_Read,
		P_Req_Mail_Take,
		P_Req_Mail_Take_All,
		P_Req_Item_Use,
		P_Req_Item_Sell,
		P_Req_Market_Refresh,
		P_Req_Arena_MatchUserList,
		P_Req_Arena_Start,
		P_Req_Arena_Finish,
		P_Req_Arena_My_Info,
		P_Req_Rank_List,
		P_Req_Deck_Set,
		P_Req_Attendance_RewardList,
		P_Req_Attendance_Reward_Item,
		P_Req_Explore_Farm_Start,
		P_Req_Explore_My_Farm_State,
		P_Req_Explore_Farm_Reward,
		P_Req_Explore_Atk_Find,
		P_Req_Explore_Atk_Start,
		P_Req_Explore_Atk_Finish,
		P_Req_MissionList,
		P_Req_MissionComplete,
		P_Req_WeekDay_Dungeon_Info,
		P_Req_Stage,
		P_Req_VIP,
		P_Req_ClearTicket,
		P_Req_Navigation_Comp,
		P_Req_App_Quit,
		P_Req_Arena_Record,
		P_Req_Icon_List,
		P_Req_Icon_Change,
		P_Req_ResetEvent,
		P_Req_Friend_My_List,
		P_Req_Friend_Popup_List,
		P_Req_Friend_Find,
		P_Req_Friend_Soldier_Reg,
		P_Req_Friend_Management,
		P_Req_Friend_Stamina_Send,
		P_Req_Friend_Stamina_Recv,
		P_Req_Friend_Arena_Start,
		P_Req_Spell_List,
		P_Req_Spell_Inprint,
		P_Req_Spell_Train,
		P_Req_Spell_Evolution,
		P_Req_Spell_Enhance,
		P_Req_Explore_Farm_Invite,
		P_Req_Explore_Invite_List,
		P_Req_Explore_Farm_Lookup,
		P_Req_Ruin_My_Info,
		P_Req_Ruin_Attack_Start,
		P_Req_Ruin_Attack_Finish,
		P_Req_Ruin_Reward,
		P_Req_Guild_Create,
		P_Req_Guild_List,
		P_Req_Guild_Search,
		P_Req_Guild_Quit,
		P_Req_Guild_My_Guild_Info,
		P_Req_Guild_Manage,
		P_Req_Guild_Join,
		P_Req_Guild_Donate,
		P_Req_Guild_Levelup,
		P_Req_Guild_Log,
		P_Req_Guild_Activity_List,
		P_Req_Member_Check,
		P_Req_User_Create,
		P_Req_Billing_Check,
		P_Req_Verify_Receipt,
		P_Req_Ping,
		P_Req_Event_List,
		P_Req_Event_Reward,
		P_Req_C2S_Sync,
		P_Req_Arena_My_Info_Redis,
		P_Req_Arena_MatchUserList_Redis,
		P_Req_Quest_Info,
		P_Req_Check_XignCode,
		P_Req_MainShop_List,
		P_Req_MainShop_Buy,
		P_Req_Item_Use_Only_Exp,
		P_Req_Item_PutOn_Auto,
		P_Req_Coupon,
		P_Req_Raid_MyInfo,
		P_Req_Raid_Start,
		P_Req_Raid_Finish,
		P_Req_UserCash_Package_Info,
		P_Req_UserCash_LevelUp_Package_Recv,
		P_Req_Change_Language,
		P_Req_SummonTraining_Info,
		P_Req_SummonTraining_MatchUser,
		P_Req_SummonTraining_Start,
		P_Req_SummonTraining_Card_Summon,
		P_Req_SummonTraining_Finish,
		P_Req_SummonTraining_Reward,
		P_Req_SummonTraining_Reset,
		P_Req_ChaosTower_Info,
		P_Req_ChaosTower_Start,
		P_Req_ChaosTower_Finish,
		P_Req_Heavenly_Island_Info,
		P_Req_Heavenly_Island_Start,
		P_Req_Heavenly_Island_Finish,
		P_Ntf_Billing_Step,
		P_Req_New_User_Attendance,
		P_Req_Friend_Arena_Finish,
		P_Req_Roulette_Gift_Info,
		P_Req_Roulette_Gift_Play,
		P_Req_GuildDungeon_Info,
		P_Req_GuildDungeon_Detail_Info,
		P_Req_GuildDungeon_Open,
		P_Req_GuildDungeon_DeckSet,
		P_Req_GuildDungeon_DeckSet_Back,
		P_Req_GuildDungeon_Start,
		P_Req_GuildDungeon_Finish,
		P_Req_GuildDungeon_GiveupList,
		P_Req_GuildDungeon_Giveup,
		P_Req_GuildDungeon_Rank_List,
		P_Req_Taiwan_Billing_Finish,
		P_Req_BM_Product_List,
		};
	}
}
