/// <summary>
/// 서버와 공통된 부분.
/// </summary>
namespace GameS2C
{
    /// <summary>
    /// Holds the message identifiers, as Nettention.Proud.RmiID values, for the entries under the
    /// Reply(Client) heading. They are numbered one after another from 6001 through 6136, with no
    /// gaps and no repeats. Each identifier is a compile-time constant cast from an integer. The
    /// static RmiIDList array gathers all 136 of them in the same ascending order, so any
    /// identifier's array index is its number minus 6001. The class has no methods and no instance
    /// state; it only supplies these constants and the array built from them.
    /// </summary>
    public class Common
    {
        // Reply(Client)
        public const Nettention.Proud.RmiID Rpy_Ntf_Chat = (Nettention.Proud.RmiID)6001;
        /// <summary>
        /// P_Rpy_Login takes 6002, one past Rpy_Ntf_Chat. From here on every name begins with P_,
        /// and the first identifier is the only one without that prefix. The prefix has no bearing
        /// on the number assigned.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Login = (Nettention.Proud.RmiID)6002;
        /// <summary>
        /// The values rise by exactly one per constant, so each entry can be checked by its
        /// distance from 6001. For example, P_Rpy_Card_List at 6003 is the third identifier and
        /// sits at index 2 of RmiIDList. Two constants sharing a value would break that one-to-one
        /// mapping, so each new value must be unused.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Card_List = (Nettention.Proud.RmiID)6003;
        public const Nettention.Proud.RmiID P_Rpy_Game_Start = (Nettention.Proud.RmiID)6004;
        /// <summary>
        /// These are const fields, so C# copies each value into every assembly compiled against
        /// this class. Renumbering an existing identifier therefore reaches other assemblies only
        /// after they are rebuilt. Keeping existing numbers fixed and adding new ones at the end
        /// avoids any mismatch.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Game_Success = (Nettention.Proud.RmiID)6005;
        public const Nettention.Proud.RmiID P_Rpy_Game_Failure = (Nettention.Proud.RmiID)6006;
        /// <summary>
        /// P_Ntf_TimeStamp_Rpy_Temp at 6007 and P_Ntf_Notice at 6008 carry Ntf in their names, yet
        /// they draw from the same running sequence as the Rpy names around them. A name therefore
        /// marks no separate numeric range, and only the number tells messages apart.
        /// </summary>
        public const Nettention.Proud.RmiID P_Ntf_TimeStamp_Rpy_Temp = (Nettention.Proud.RmiID)6007;
        public const Nettention.Proud.RmiID P_Ntf_Notice = (Nettention.Proud.RmiID)6008;
        public const Nettention.Proud.RmiID P_Rpy_Cheat = (Nettention.Proud.RmiID)6009;
        public const Nettention.Proud.RmiID P_Rpy_Inventory = (Nettention.Proud.RmiID)6010;
        public const Nettention.Proud.RmiID P_Rpy_Item_PutOn = (Nettention.Proud.RmiID)6011;
        public const Nettention.Proud.RmiID P_Rpy_Card_Enhance = (Nettention.Proud.RmiID)6012;
        public const Nettention.Proud.RmiID P_Rpy_Card_Evolution = (Nettention.Proud.RmiID)6013;
        public const Nettention.Proud.RmiID P_Rpy_Item_Combine = (Nettention.Proud.RmiID)6014;
        public const Nettention.Proud.RmiID P_Rpy_Char_SkillUp = (Nettention.Proud.RmiID)6015;
        public const Nettention.Proud.RmiID P_Rpy_Artifact_Enhance = (Nettention.Proud.RmiID)6016;
        /// <summary>
        /// P_Rpy_MarketList and P_Rpy_Market_Buy take 6017 and 6018, while P_Rpy_Market_Refresh
        /// comes later at 6025 after the mail and item entries. Names that share a stem are not
        /// always adjacent in the numbering.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_MarketList = (Nettention.Proud.RmiID)6017;
        public const Nettention.Proud.RmiID P_Rpy_Market_Buy = (Nettention.Proud.RmiID)6018;
        public const Nettention.Proud.RmiID P_Rpy_MailList = (Nettention.Proud.RmiID)6019;
        public const Nettention.Proud.RmiID P_Rpy_Mail_Read = (Nettention.Proud.RmiID)6020;
        public const Nettention.Proud.RmiID P_Rpy_Mail_Take = (Nettention.Proud.RmiID)6021;
        public const Nettention.Proud.RmiID P_Rpy_Mail_Take_All = (Nettention.Proud.RmiID)6022;
        public const Nettention.Proud.RmiID P_Rpy_Item_Use = (Nettention.Proud.RmiID)6023;
        public const Nettention.Proud.RmiID P_Rpy_Item_Sell = (Nettention.Proud.RmiID)6024;
        public const Nettention.Proud.RmiID P_Rpy_Market_Refresh = (Nettention.Proud.RmiID)6025;
        /// <summary>
        /// The arena names are spread across the range: 6026 to 6029 here, then P_Rpy_Arena_Record
        /// at 6048, P_Rpy_Friend_Arena_Start at 6059, the two _Redis names at 6091 and 6092, and
        /// P_Rpy_Friend_Arena_Finish at 6122. Searching by name stem finds all of them; a numeric
        /// range does not.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Arena_MatchUserList = (Nettention.Proud.RmiID)6026;
        public const Nettention.Proud.RmiID P_Rpy_Arena_Start = (Nettention.Proud.RmiID)6027;
        public const Nettention.Proud.RmiID P_Rpy_Arena_Finish = (Nettention.Proud.RmiID)6028;
        public const Nettention.Proud.RmiID P_Rpy_Arena_My_Info = (Nettention.Proud.RmiID)6029;
        /// <summary>
        /// P_Rpy_Rank_List at 6030 is the thirtieth identifier and sits at index 29 of RmiIDList,
        /// following the value-minus-6001 rule.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Rank_List = (Nettention.Proud.RmiID)6030;
        public const Nettention.Proud.RmiID P_Rpy_Deck_Set = (Nettention.Proud.RmiID)6031;
        public const Nettention.Proud.RmiID P_Rpy_Attendance_RewardList = (Nettention.Proud.RmiID)6032;
        public const Nettention.Proud.RmiID P_Rpy_Attendance_Reward_Item = (Nettention.Proud.RmiID)6033;
        /// <summary>
        /// The Explore names fill 6034 through 6039 as one run. Three more,
        /// P_Rpy_Explore_Farm_Invite, P_Rpy_Explore_Invite_List and P_Rpy_Explore_Farm_Lookup, come
        /// much later at 6065 to 6067. That later run picks up after the spell entries rather than
        /// after 6039.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Explore_Farm_Start = (Nettention.Proud.RmiID)6034;
        public const Nettention.Proud.RmiID P_Rpy_Explore_My_Farm_State = (Nettention.Proud.RmiID)6035;
        public const Nettention.Proud.RmiID P_Rpy_Explore_Farm_Reward = (Nettention.Proud.RmiID)6036;
        public const Nettention.Proud.RmiID P_Rpy_Explore_Atk_Find = (Nettention.Proud.RmiID)6037;
        public const Nettention.Proud.RmiID P_Rpy_Explore_Atk_Start = (Nettention.Proud.RmiID)6038;
        public const Nettention.Proud.RmiID P_Rpy_Explore_Atk_Finish = (Nettention.Proud.RmiID)6039;
        /// <summary>
        /// P_Rpy_MissionList and P_Rpy_MissionComplete hold 6040 and 6041.
        /// P_Ntf_Mission_Complete_Popup is a separate identifier at 6099, so the three are distinct
        /// values despite similar names.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_MissionList = (Nettention.Proud.RmiID)6040;
        public const Nettention.Proud.RmiID P_Rpy_MissionComplete = (Nettention.Proud.RmiID)6041;
        public const Nettention.Proud.RmiID P_Rpy_WeekDay_Dungeon_Info = (Nettention.Proud.RmiID)6042;
        public const Nettention.Proud.RmiID P_Rpy_Stage = (Nettention.Proud.RmiID)6043;
        /// <summary>
        /// P_Rpy_VIP at 6044 and P_Rpy_ClearTicket at 6045 continue the unbroken run. Every
        /// gap-free check stays valid as long as no value in between is skipped or reused.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_VIP = (Nettention.Proud.RmiID)6044;
        public const Nettention.Proud.RmiID P_Rpy_ClearTicket = (Nettention.Proud.RmiID)6045;
        public const Nettention.Proud.RmiID P_Rpy_Navigation_Comp = (Nettention.Proud.RmiID)6046;
        public const Nettention.Proud.RmiID P_Rpy_App_Quit = (Nettention.Proud.RmiID)6047;
        public const Nettention.Proud.RmiID P_Rpy_Arena_Record = (Nettention.Proud.RmiID)6048;
        public const Nettention.Proud.RmiID P_Rpy_Icon_List = (Nettention.Proud.RmiID)6049;
        public const Nettention.Proud.RmiID P_Rpy_Icon_Change = (Nettention.Proud.RmiID)6050;
        public const Nettention.Proud.RmiID P_Rpy_ResetEvent = (Nettention.Proud.RmiID)6051;
        /// <summary>
        /// The Friend names occupy 6052 through 6059, eight values in a row, from
        /// P_Rpy_Friend_My_List to P_Rpy_Friend_Arena_Start. P_Rpy_Friend_Arena_Finish is declared
        /// far below at 6122.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Friend_My_List = (Nettention.Proud.RmiID)6052;
        public const Nettention.Proud.RmiID P_Rpy_Friend_Popup_List = (Nettention.Proud.RmiID)6053;
        public const Nettention.Proud.RmiID P_Rpy_Friend_Find = (Nettention.Proud.RmiID)6054;
        public const Nettention.Proud.RmiID P_Rpy_Friend_Soldier_Reg = (Nettention.Proud.RmiID)6055;
        public const Nettention.Proud.RmiID P_Rpy_Friend_Management = (Nettention.Proud.RmiID)6056;
        public const Nettention.Proud.RmiID P_Rpy_Friend_Stamina_Send = (Nettention.Proud.RmiID)6057;
        public const Nettention.Proud.RmiID P_Rpy_Friend_Stamina_Recv = (Nettention.Proud.RmiID)6058;
        public const Nettention.Proud.RmiID P_Rpy_Friend_Arena_Start = (Nettention.Proud.RmiID)6059;
        /// <summary>
        /// The Spell names run from 6060 to 6064, five consecutive values. At 6060,
        /// P_Rpy_Spell_List is the sixtieth identifier and sits at index 59.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Spell_List = (Nettention.Proud.RmiID)6060;
        public const Nettention.Proud.RmiID P_Rpy_Spell_Inprint = (Nettention.Proud.RmiID)6061;
        public const Nettention.Proud.RmiID P_Rpy_Spell_Train = (Nettention.Proud.RmiID)6062;
        public const Nettention.Proud.RmiID P_Rpy_Spell_Evolution = (Nettention.Proud.RmiID)6063;
        public const Nettention.Proud.RmiID P_Rpy_Spell_Enhance = (Nettention.Proud.RmiID)6064;
        public const Nettention.Proud.RmiID P_Rpy_Explore_Farm_Invite = (Nettention.Proud.RmiID)6065;
        public const Nettention.Proud.RmiID P_Rpy_Explore_Invite_List = (Nettention.Proud.RmiID)6066;
        public const Nettention.Proud.RmiID P_Rpy_Explore_Farm_Lookup = (Nettention.Proud.RmiID)6067;
        /// <summary>
        /// The Ruin names take 6068 through 6071 in four consecutive values, ending with
        /// P_Rpy_Ruin_Reward.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Ruin_My_Info = (Nettention.Proud.RmiID)6068;
        public const Nettention.Proud.RmiID P_Rpy_Ruin_Attack_Start = (Nettention.Proud.RmiID)6069;
        public const Nettention.Proud.RmiID P_Rpy_Ruin_Attack_Finish = (Nettention.Proud.RmiID)6070;
        public const Nettention.Proud.RmiID P_Rpy_Ruin_Reward = (Nettention.Proud.RmiID)6071;
        /// <summary>
        /// The Guild names span 6072 through 6082, eleven values from P_Rpy_Guild_Create to
        /// P_Rpy_Guild_Activity_List. They are separate from the GuildDungeon run that starts at
        /// 6125.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Guild_Create = (Nettention.Proud.RmiID)6072;
        public const Nettention.Proud.RmiID P_Rpy_Guild_List = (Nettention.Proud.RmiID)6073;
        public const Nettention.Proud.RmiID P_Rpy_Guild_Search = (Nettention.Proud.RmiID)6074;
        public const Nettention.Proud.RmiID P_Rpy_Guild_Quit = (Nettention.Proud.RmiID)6075;
        public const Nettention.Proud.RmiID P_Rpy_Guild_My_Guild_Info = (Nettention.Proud.RmiID)6076;
        public const Nettention.Proud.RmiID P_Rpy_Guild_Manage = (Nettention.Proud.RmiID)6077;
        public const Nettention.Proud.RmiID P_Rpy_Guild_Join = (Nettention.Proud.RmiID)6078;
        public const Nettention.Proud.RmiID P_Rpy_Guild_Donate = (Nettention.Proud.RmiID)6079;
        public const Nettention.Proud.RmiID P_Rpy_Guild_Levelup = (Nettention.Proud.RmiID)6080;
        public const Nettention.Proud.RmiID P_Rpy_Guild_Log = (Nettention.Proud.RmiID)6081;
        public const Nettention.Proud.RmiID P_Rpy_Guild_Activity_List = (Nettention.Proud.RmiID)6082;
        /// <summary>
        /// P_Rpy_Member_Check at 6083 and P_Rpy_User_Create at 6084 follow the Guild run directly,
        /// with no gap between the two groups.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Member_Check = (Nettention.Proud.RmiID)6083;
        public const Nettention.Proud.RmiID P_Rpy_User_Create = (Nettention.Proud.RmiID)6084;
        public const Nettention.Proud.RmiID P_Rpy_Billing_Check = (Nettention.Proud.RmiID)6085;
        public const Nettention.Proud.RmiID P_Rpy_Verify_Receipt = (Nettention.Proud.RmiID)6086;
        /// <summary>
        /// P_Rpy_Ping is 6087. By the value-minus-6001 rule it sits at index 86 of RmiIDList, which
        /// matches its position in the array initializer.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Ping = (Nettention.Proud.RmiID)6087;
        public const Nettention.Proud.RmiID P_Rpy_Event_List = (Nettention.Proud.RmiID)6088;
        public const Nettention.Proud.RmiID P_Rpy_Event_Reward = (Nettention.Proud.RmiID)6089;
        public const Nettention.Proud.RmiID P_Rpy_C2S_Sync = (Nettention.Proud.RmiID)6090;
        /// <summary>
        /// P_Rpy_Arena_My_Info_Redis at 6091 and P_Rpy_Arena_MatchUserList_Redis at 6092 are
        /// distinct from P_Rpy_Arena_My_Info at 6029 and P_Rpy_Arena_MatchUserList at 6026. Each
        /// pair with a shared stem still has two different identifiers.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Arena_My_Info_Redis = (Nettention.Proud.RmiID)6091;
        public const Nettention.Proud.RmiID P_Rpy_Arena_MatchUserList_Redis = (Nettention.Proud.RmiID)6092;
        public const Nettention.Proud.RmiID P_Rpy_Quest_Info = (Nettention.Proud.RmiID)6093;
        public const Nettention.Proud.RmiID P_Rpy_Check_XignCode = (Nettention.Proud.RmiID)6094;
        public const Nettention.Proud.RmiID P_Rpy_MainShop_List = (Nettention.Proud.RmiID)6095;
        public const Nettention.Proud.RmiID P_Rpy_MainShop_Buy = (Nettention.Proud.RmiID)6096;
        public const Nettention.Proud.RmiID P_Rpy_Item_Use_Only_Exp = (Nettention.Proud.RmiID)6097;
        public const Nettention.Proud.RmiID P_Rpy_Item_PutOn_Auto = (Nettention.Proud.RmiID)6098;
        /// <summary>
        /// P_Ntf_Mission_Complete_Popup at 6099 is the third name here built with Ntf, and like the
        /// others it takes the next number in sequence.
        /// </summary>
        public const Nettention.Proud.RmiID P_Ntf_Mission_Complete_Popup = (Nettention.Proud.RmiID)6099;
        /// <summary>
        /// P_Rpy_Coupon at 6100 is the hundredth identifier and sits at index 99 of RmiIDList.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_Coupon = (Nettention.Proud.RmiID)6100;
        public const Nettention.Proud.RmiID P_Rpy_Raid_MyInfo = (Nettention.Proud.RmiID)6101;
        public const Nettention.Proud.RmiID P_Rpy_Raid_Start = (Nettention.Proud.RmiID)6102;
        public const Nettention.Proud.RmiID P_Rpy_Raid_Finish = (Nettention.Proud.RmiID)6103;
        public const Nettention.Proud.RmiID P_Rpy_UserCash_Package_Info = (Nettention.Proud.RmiID)6104;
        public const Nettention.Proud.RmiID P_Rpy_UserCash_LevelUp_Package_Recv = (Nettention.Proud.RmiID)6105;
        public const Nettention.Proud.RmiID P_Rpy_Change_Language = (Nettention.Proud.RmiID)6106;
        /// <summary>
        /// The SummonTraining names cover 6107 through 6113, seven values from
        /// P_Rpy_SummonTraining_Info to P_Rpy_SummonTraining_Reset.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_SummonTraining_Info = (Nettention.Proud.RmiID)6107;
        public const Nettention.Proud.RmiID P_Rpy_SummonTraining_MatchUser = (Nettention.Proud.RmiID)6108;
        public const Nettention.Proud.RmiID P_Rpy_SummonTraining_Start = (Nettention.Proud.RmiID)6109;
        public const Nettention.Proud.RmiID P_Rpy_SummonTraining_Card_Summon = (Nettention.Proud.RmiID)6110;
        public const Nettention.Proud.RmiID P_Rpy_SummonTraining_Finish = (Nettention.Proud.RmiID)6111;
        public const Nettention.Proud.RmiID P_Rpy_SummonTraining_Reward = (Nettention.Proud.RmiID)6112;
        public const Nettention.Proud.RmiID P_Rpy_SummonTraining_Reset = (Nettention.Proud.RmiID)6113;
        /// <summary>
        /// The ChaosTower names take 6114, 6115 and 6116 in Info, Start, Finish order.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_ChaosTower_Info = (Nettention.Proud.RmiID)6114;
        public const Nettention.Proud.RmiID P_Rpy_ChaosTower_Start = (Nettention.Proud.RmiID)6115;
        public const Nettention.Proud.RmiID P_Rpy_ChaosTower_Finish = (Nettention.Proud.RmiID)6116;
        /// <summary>
        /// P_Ntf_Event_Heavenly_Island_Open at 6117 precedes the three Heavenly_Island Rpy
        /// identifiers at 6118 to 6120, all in one unbroken run.
        /// </summary>
        public const Nettention.Proud.RmiID P_Ntf_Event_Heavenly_Island_Open = (Nettention.Proud.RmiID)6117;
        public const Nettention.Proud.RmiID P_Rpy_Heavenly_Island_Info = (Nettention.Proud.RmiID)6118;
        public const Nettention.Proud.RmiID P_Rpy_Heavenly_Island_Start = (Nettention.Proud.RmiID)6119;
        public const Nettention.Proud.RmiID P_Rpy_Heavenly_Island_Finish = (Nettention.Proud.RmiID)6120;
        public const Nettention.Proud.RmiID P_Rpy_New_User_Attendance = (Nettention.Proud.RmiID)6121;
        public const Nettention.Proud.RmiID P_Rpy_Friend_Arena_Finish = (Nettention.Proud.RmiID)6122;
        public const Nettention.Proud.RmiID P_Rpy_Roulette_Gift_Info = (Nettention.Proud.RmiID)6123;
        public const Nettention.Proud.RmiID P_Rpy_Roulette_Gift_Play = (Nettention.Proud.RmiID)6124;
        /// <summary>
        /// The GuildDungeon names fill 6125 through 6134, ten values from P_Rpy_GuildDungeon_Info
        /// to P_Rpy_GuildDungeon_Rank_List.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_Info = (Nettention.Proud.RmiID)6125;
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_Detail_Info = (Nettention.Proud.RmiID)6126;
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_Open = (Nettention.Proud.RmiID)6127;
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_DeckSet = (Nettention.Proud.RmiID)6128;
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_DeckSet_Back = (Nettention.Proud.RmiID)6129;
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_Start = (Nettention.Proud.RmiID)6130;
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_Finish = (Nettention.Proud.RmiID)6131;
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_GiveupList = (Nettention.Proud.RmiID)6132;
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_Giveup = (Nettention.Proud.RmiID)6133;
        public const Nettention.Proud.RmiID P_Rpy_GuildDungeon_Rank_List = (Nettention.Proud.RmiID)6134;
        public const Nettention.Proud.RmiID P_Rpy_Taiwan_Billing_Finish = (Nettention.Proud.RmiID)6135;
        /// <summary>
        /// P_Rpy_BM_Product_List closes the run at 6136. A new identifier would take 6137 and must
        /// be declared here and also appended to RmiIDList. The array is written out by hand, and
        /// nothing ties it to the constants automatically.
        /// </summary>
        public const Nettention.Proud.RmiID P_Rpy_BM_Product_List = (Nettention.Proud.RmiID)6136;
        
        /// <summary>
        /// Filled once by a static initializer when the class is initialised, this array holds all
        /// 136 constants in declaration order, so index i holds 6001 + i. For example, index 0
        /// holds 6001 and index 135 holds 6136. Each trailing comment restates the name with its
        /// number, so the comment needs the same edit whenever an entry changes. An identifier
        /// declared above but left out here would be missing from anything that walks this array,
        /// so the two lists should keep the same length and order.
        /// </summary>
        public static Nettention.Proud.RmiID[] RmiIDList = {
                                                Rpy_Ntf_Chat, // Rpy_Ntf_Chat(6001)
                                                P_Rpy_Login, // P_Rpy_Login(6002)
                                                P_Rpy_Card_List, // P_Rpy_Card_List(6003)
                                                P_Rpy_Game_Start, // P_Rpy_Game_Start(6004)
                                                P_Rpy_Game_Success, // P_Rpy_Game_Success(6005)
                                                P_Rpy_Game_Failure, // P_Rpy_Game_Failure(6006)
                                                P_Ntf_TimeStamp_Rpy_Temp, // P_Ntf_TimeStamp_Rpy_Temp(6007)
                                                P_Ntf_Notice, // P_Ntf_Notice(6008)
                                                P_Rpy_Cheat, // P_Rpy_Cheat(6009)
                                                P_Rpy_Inventory, // P_Rpy_Inventory(6010)
                                                P_Rpy_Item_PutOn, // P_Rpy_Item_PutOn(6011)
                                                P_Rpy_Card_Enhance, // P_Rpy_Card_Enhance(6012)
                                                P_Rpy_Card_Evolution, // P_Rpy_Card_Evolution(6013)
                                                P_Rpy_Item_Combine, // P_Rpy_Item_Combine(6014)
                                                P_Rpy_Char_SkillUp, // P_Rpy_Char_SkillUp(6015)
                                                P_Rpy_Artifact_Enhance, // P_Rpy_Artifact_Enhance(6016)
                                               P_Rpy_MarketList, // P_Rpy_MarketList(6017)
                                               P_Rpy_Market_Buy, // P_Rpy_Market_Buy(6018)
                                               P_Rpy_MailList, // P_Rpy_MailList(6019)
                                               P_Rpy_Mail_Read, // P_Rpy_Mail_Read(6020)
                                               P_Rpy_Mail_Take, // P_Rpy_Mail_Take(6021)
                                               P_Rpy_Mail_Take_All, // P_Rpy_Mail_Take_All(6022)
                                               P_Rpy_Item_Use, // P_Rpy_Item_Use(6023)
                                               P_Rpy_Item_Sell, // P_Rpy_Item_Sell(6024)
                                               P_Rpy_Market_Refresh, // P_Rpy_Market_Refresh(6025)
                                               P_Rpy_Arena_MatchUserList, // P_Rpy_Arena_MatchUserList(6026)
                                               P_Rpy_Arena_Start, // P_Rpy_Arena_Start(6027)
                                               P_Rpy_Arena_Finish, // P_Rpy_Arena_Finish(6028)
                                               P_Rpy_Arena_My_Info, // P_Rpy_Arena_My_Info(6029)
                                               P_Rpy_Rank_List, // P_Rpy_Rank_List(6030)
                                               P_Rpy_Deck_Set, // P_Rpy_Deck_Set(6031)
                                               P_Rpy_Attendance_RewardList, // P_Rpy_Attendance_RewardList(6032)
                                               P_Rpy_Attendance_Reward_Item, // P_Rpy_Attendance_Reward_Item(6033)
                                               P_Rpy_Explore_Farm_Start, // P_Rpy_Explore_Farm_Start(6034)
                                               P_Rpy_Explore_My_Farm_State, // P_Rpy_Explore_My_Farm_State(6035)
                                               P_Rpy_Explore_Farm_Reward, // P_Rpy_Explore_Farm_Reward(6036)
                                               P_Rpy_Explore_Atk_Find, // P_Rpy_Explore_Atk_Find(6037)
                                               P_Rpy_Explore_Atk_Start, // P_Rpy_Explore_Atk_Start(6038)
                                               P_Rpy_Explore_Atk_Finish, // P_Rpy_Explore_Atk_Finish(6039)
                                               P_Rpy_MissionList, // P_Rpy_MissionList(6040)
                                               P_Rpy_MissionComplete, // P_Rpy_MissionComplete(6041)
                                               P_Rpy_WeekDay_Dungeon_Info, // P_Rpy_WeekDay_Dungeon_Info(6042)
                                               P_Rpy_Stage, // P_Rpy_Stage(6043)
                                               P_Rpy_VIP, // P_Rpy_VIP(6044)
                                               P_Rpy_ClearTicket, // P_Rpy_ClearTicket(6045)
                                               P_Rpy_Navigation_Comp, // P_Rpy_Navigation_Comp(6046)
                                               P_Rpy_App_Quit, // P_Rpy_App_Quit(6047)
                                               P_Rpy_Arena_Record, // P_Rpy_Arena_Record(6048)
                                               P_Rpy_Icon_List, // P_Rpy_Icon_List(6049)
                                               P_Rpy_Icon_Change, // P_Rpy_Icon_Change(6050)
                                               P_Rpy_ResetEvent, // P_Rpy_ResetEvent(6051)
                                               P_Rpy_Friend_My_List, // P_Rpy_Friend_My_List(6052)
                                               P_Rpy_Friend_Popup_List, // P_Rpy_Friend_Popup_List(6053)
                                               P_Rpy_Friend_Find, // P_Rpy_Friend_Find(6054)
                                               P_Rpy_Friend_Soldier_Reg, // P_Rpy_Friend_Soldier_Reg(6055)
                                               P_Rpy_Friend_Management, // P_Rpy_Friend_Management(6056)
                                               P_Rpy_Friend_Stamina_Send, // P_Rpy_Friend_Stamina_Send(6057)
                                               P_Rpy_Friend_Stamina_Recv, // P_Rpy_Friend_Stamina_Recv(6058)
                                               P_Rpy_Friend_Arena_Start, // P_Rpy_Friend_Arena_Start(6059)
                                               P_Rpy_Spell_List, // P_Rpy_Spell_List(6060)
                                               P_Rpy_Spell_Inprint, // P_Rpy_Spell_Inprint(6061)
                                               P_Rpy_Spell_Train, // P_Rpy_Spell_Train(6062)
                                               P_Rpy_Spell_Evolution, // P_Rpy_Spell_Evolution(6063)
                                               P_Rpy_Spell_Enhance, // P_Rpy_Spell_Enhance(6064)
                                               P_Rpy_Explore_Farm_Invite, // P_Rpy_Explore_Farm_Invite(6065)
                                               P_Rpy_Explore_Invite_List, // P_Rpy_Explore_Invite_List(6066)
                                               P_Rpy_Explore_Farm_Lookup, // P_Rpy_Explore_Farm_Lookup(6067)
                                               P_Rpy_Ruin_My_Info, // P_Rpy_Ruin_My_Info(6068)
                                               P_Rpy_Ruin_Attack_Start, // P_Rpy_Ruin_Attack_Start(6069)
                                               P_Rpy_Ruin_Attack_Finish, // P_Rpy_Ruin_Attack_Finish(6070)
                                               P_Rpy_Ruin_Reward, // P_Rpy_Ruin_Reward(6071)
                                               P_Rpy_Guild_Create, // P_Rpy_Guild_Create(6072)
                                               P_Rpy_Guild_List, // P_Rpy_Guild_List(6073)
                                               P_Rpy_Guild_Search, // P_Rpy_Guild_Search(6074)
                                               P_Rpy_Guild_Quit, // P_Rpy_Guild_Quit(6075)
                                               P_Rpy_Guild_My_Guild_Info, // P_Rpy_Guild_My_Guild_Info(6076)
                                               P_Rpy_Guild_Manage, // P_Rpy_Guild_Manage(6077)
                                               P_Rpy_Guild_Join, // P_Rpy_Guild_Join(6078)
                                               P_Rpy_Guild_Donate, // P_Rpy_Guild_Donate(6079)
                                               P_Rpy_Guild_Levelup, // P_Rpy_Guild_Levelup(6080)
                                               P_Rpy_Guild_Log, // P_Rpy_Guild_Log(6081)
                                               P_Rpy_Guild_Activity_List, // P_Rpy_Guild_Activity_List(6082)
                                               P_Rpy_Member_Check, // P_Rpy_Member_Check(6083)
                                               P_Rpy_User_Create, // P_Rpy_User_Create(6084)
                                               P_Rpy_Billing_Check, // P_Rpy_Billing_Check(6085)
                                               P_Rpy_Verify_Receipt, // P_Rpy_Verify_Receipt(6086)
                                               P_Rpy_Ping, // P_Rpy_Ping(6087)
                                               P_Rpy_Event_List, // P_Rpy_Event_List(6088)
                                               P_Rpy_Event_Reward, // P_Rpy_Event_Reward(6089)
                                               P_Rpy_C2S_Sync, // P_Rpy_C2S_Sync(6090)
                                               P_Rpy_Arena_My_Info_Redis, // P_Rpy_Arena_My_Info_Redis(6091)
                                               P_Rpy_Arena_MatchUserList_Redis, // P_Rpy_Arena_MatchUserList_Redis(6092)
                                               P_Rpy_Quest_Info, // P_Rpy_Quest_Info(6093)
                                               P_Rpy_Check_XignCode, // P_Rpy_Check_XignCode(6094)
                                               P_Rpy_MainShop_List, // P_Rpy_MainShop_List(6095)
                                               P_Rpy_MainShop_Buy, // P_Rpy_MainShop_Buy(6096)
                                               P_Rpy_Item_Use_Only_Exp, // P_Rpy_Item_Use_Only_Exp(6097)
                                               P_Rpy_Item_PutOn_Auto, // P_Rpy_Item_PutOn_Auto(6098)
                                               P_Ntf_Mission_Complete_Popup, // P_Ntf_Mission_Complete_Popup(6099)
                                               P_Rpy_Coupon, // P_Rpy_Coupon(6100)
                                               P_Rpy_Raid_MyInfo, // P_Rpy_Raid_MyInfo(6101)
                                               P_Rpy_Raid_Start, // P_Rpy_Raid_Start(6102)
                                               P_Rpy_Raid_Finish, // P_Rpy_Raid_Finish(6103)
                                               P_Rpy_UserCash_Package_Info, // P_Rpy_UserCash_Package_Info(6104)
                                               P_Rpy_UserCash_LevelUp_Package_Recv, // P_Rpy_UserCash_LevelUp_Package_Recv(6105)
                                               P_Rpy_Change_Language, // P_Rpy_Change_Language(6106)
                                               P_Rpy_SummonTraining_Info, // P_Rpy_SummonTraining_Info(6107)
                                               P_Rpy_SummonTraining_MatchUser, // P_Rpy_SummonTraining_MatchUser(6108)
                                               P_Rpy_SummonTraining_Start, // P_Rpy_SummonTraining_Start(6109)
                                               P_Rpy_SummonTraining_Card_Summon, // P_Rpy_SummonTraining_Card_Summon(6110)
                                               P_Rpy_SummonTraining_Finish, // P_Rpy_SummonTraining_Finish(6111)
                                               P_Rpy_SummonTraining_Reward, // P_Rpy_SummonTraining_Reward(6112)
                                               P_Rpy_SummonTraining_Reset, // P_Rpy_SummonTraining_Reset(6113)
                                               P_Rpy_ChaosTower_Info, // P_Rpy_ChaosTower_Info(6114)
                                               P_Rpy_ChaosTower_Start, // P_Rpy_ChaosTower_Start(6115)
                                               P_Rpy_ChaosTower_Finish, // P_Rpy_ChaosTower_Finish(6116)
                                               P_Ntf_Event_Heavenly_Island_Open, // P_Ntf_Event_Heavenly_Island_Open(6117)
                                               P_Rpy_Heavenly_Island_Info, // P_Rpy_Heavenly_Island_Info(6118)
                                               P_Rpy_Heavenly_Island_Start, // P_Rpy_Heavenly_Island_Start(6119)
                                               P_Rpy_Heavenly_Island_Finish, // P_Rpy_Heavenly_Island_Finish(6120)
                                               P_Rpy_New_User_Attendance, // P_Rpy_New_User_Attendance(6121)
                                               P_Rpy_Friend_Arena_Finish, // P_Rpy_Friend_Arena_Finish(6122)
                                               P_Rpy_Roulette_Gift_Info, // P_Rpy_Roulette_Gift_Info(6123)
                                               P_Rpy_Roulette_Gift_Play, // P_Rpy_Roulette_Gift_Play(6124)
                                               P_Rpy_GuildDungeon_Info, // P_Rpy_GuildDungeon_Info(6125)
                                               P_Rpy_GuildDungeon_Detail_Info, // P_Rpy_GuildDungeon_Detail_Info(6126)
                                               P_Rpy_GuildDungeon_Open, // P_Rpy_GuildDungeon_Open(6127)
                                               P_Rpy_GuildDungeon_DeckSet, // P_Rpy_GuildDungeon_DeckSet(6128)
                                               P_Rpy_GuildDungeon_DeckSet_Back, // P_Rpy_GuildDungeon_DeckSet_Back(6129)
                                               P_Rpy_GuildDungeon_Start, // P_Rpy_GuildDungeon_Start(6130)
                                               P_Rpy_GuildDungeon_Finish, // P_Rpy_GuildDungeon_Finish(6131)
                                               P_Rpy_GuildDungeon_GiveupList, // P_Rpy_GuildDungeon_GiveupList(6132)
                                               P_Rpy_GuildDungeon_Giveup, // P_Rpy_GuildDungeon_Giveup(6133)
                                               P_Rpy_GuildDungeon_Rank_List, // P_Rpy_GuildDungeon_Rank_List(6134)
                                               P_Rpy_Taiwan_Billing_Finish, // P_Rpy_Taiwan_Billing_Finish(6135)
                                               P_Rpy_BM_Product_List, // P_Rpy_BM_Product_List(6136)
                                               };

    }
}
