namespace GameC2S
{
    public partial class Stub
    : Nettention.Proud.RmiStub
    {
        /// <summary>
        /// Runs after each received call has been handed to its handler. The default body is empty,
        /// so nothing happens unless this field is replaced. It is a public field rather than an
        /// event: assigning it replaces the previous hook instead of adding to it. Setting it to
        /// null leaves nothing here to invoke.
        /// </summary>
        public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = new Nettention.Proud.RmiStub.AfterRmiInvocationDelegate((summary) =>
        {

        }
        );

        /// <summary>
        /// Counterpart of the hook above, run before each received call reaches its handler. It has
        /// the same empty default and the same rule that assigning it overwrites rather than adds.
        /// </summary>
        public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = new Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate((summary) =>
        {

        }
        );

        /// <summary>
        /// This is the only handler whose parameters are just a plain string after the remote and
        /// context. It gets no _CommonHeader, so code that reads a header for every message has to
        /// treat this one separately.
        /// </summary>
        public delegate bool Ntf_ChatDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String msg);
        /// <summary>
        /// Every handler field in this class starts as a lambda that does nothing and returns
        /// false. Returning false reports the message as not handled, so a message type stays
        /// unhandled until its field is replaced. A replacement should return true once it has
        /// dealt with the message.
        /// </summary>
        public Ntf_ChatDelegate Ntf_Chat = new Ntf_ChatDelegate((remote, rmiContext, msg) => { return false; });
        /// <summary>
        /// The login request carries a trailing _CheckSum after the request body. Only some
        /// requests do: game start, success and failure; arena start and finish; clear ticket;
        /// explore attack start and finish; ruin attack start and finish; and chaos tower start and
        /// finish. A replacement handler must match the exact delegate signature, so checksum and
        /// non-checksum handlers cannot be swapped between fields.
        /// </summary>
        public delegate bool P_Req_LoginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Login req, SRNet._CheckSum Checksum);
        /// <summary>
        /// Left as the default, login is reported as not handled like every other message here.
        /// </summary>
        public P_Req_LoginDelegate P_Req_Login = new P_Req_LoginDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        /// <summary>
        /// Most requests use this shape: remote, context, the common header, then one request body
        /// named req.
        /// </summary>
        public delegate bool P_Req_Card_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_List req);
        public P_Req_Card_ListDelegate P_Req_Card_List = new P_Req_Card_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Game_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Start req, SRNet._CheckSum Checksum);
        public P_Req_Game_StartDelegate P_Req_Game_Start = new P_Req_Game_StartDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_Game_SuccessDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Success req, SRNet._CheckSum Checksum);
        public P_Req_Game_SuccessDelegate P_Req_Game_Success = new P_Req_Game_SuccessDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_Game_FailureDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Game_Failure req, SRNet._CheckSum Checksum);
        public P_Req_Game_FailureDelegate P_Req_Game_Failure = new P_Req_Game_FailureDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        /// <summary>
        /// Messages that start with Ntf use the same header-plus-body shape as the Req messages,
        /// and their body parameter is also named req.
        /// </summary>
        public delegate bool P_Ntf_TimeStampDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_TimeStamp req);
        public P_Ntf_TimeStampDelegate P_Ntf_TimeStamp = new P_Ntf_TimeStampDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// This notice also takes a header and a body named req. Its field is replaced like any
        /// other handler.
        /// </summary>
        public delegate bool P_Ntf_Notice_Req_TempDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Notice_Req_Temp req);
        public P_Ntf_Notice_Req_TempDelegate P_Ntf_Notice_Req_Temp = new P_Ntf_Notice_Req_TempDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_CheatDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Cheat req);
        public P_Req_CheatDelegate P_Req_Cheat = new P_Req_CheatDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_InventoryDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Inventory req);
        public P_Req_InventoryDelegate P_Req_Inventory = new P_Req_InventoryDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Item_PutOnDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_PutOn req);
        public P_Req_Item_PutOnDelegate P_Req_Item_PutOn = new P_Req_Item_PutOnDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Card_EnhanceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_Enhance req);
        public P_Req_Card_EnhanceDelegate P_Req_Card_Enhance = new P_Req_Card_EnhanceDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Card_EvolutionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_Evolution req);
        public P_Req_Card_EvolutionDelegate P_Req_Card_Evolution = new P_Req_Card_EvolutionDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Item_CombineDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Combine req);
        public P_Req_Item_CombineDelegate P_Req_Item_Combine = new P_Req_Item_CombineDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Char_SkillUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Char_SkillUp req);
        public P_Req_Char_SkillUpDelegate P_Req_Char_SkillUp = new P_Req_Char_SkillUpDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Artifact_EnhanceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Artifact_Enhance req);
        public P_Req_Artifact_EnhanceDelegate P_Req_Artifact_Enhance = new P_Req_Artifact_EnhanceDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_MarketListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MarketList req);
        public P_Req_MarketListDelegate P_Req_MarketList = new P_Req_MarketListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Market_BuyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Market_Buy req);
        public P_Req_Market_BuyDelegate P_Req_Market_Buy = new P_Req_Market_BuyDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_MailListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MailList req);
        public P_Req_MailListDelegate P_Req_MailList = new P_Req_MailListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Mail_ReadDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Read req);
        public P_Req_Mail_ReadDelegate P_Req_Mail_Read = new P_Req_Mail_ReadDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Mail_TakeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Take req);
        public P_Req_Mail_TakeDelegate P_Req_Mail_Take = new P_Req_Mail_TakeDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Mail_Take_AllDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Take_All req);
        public P_Req_Mail_Take_AllDelegate P_Req_Mail_Take_All = new P_Req_Mail_Take_AllDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Item_UseDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Use req);
        public P_Req_Item_UseDelegate P_Req_Item_Use = new P_Req_Item_UseDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Item_SellDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Sell req);
        public P_Req_Item_SellDelegate P_Req_Item_Sell = new P_Req_Item_SellDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Market_RefreshDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Market_Refresh req);
        public P_Req_Market_RefreshDelegate P_Req_Market_Refresh = new P_Req_Market_RefreshDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Arena_MatchUserListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_MatchUserList req);
        public P_Req_Arena_MatchUserListDelegate P_Req_Arena_MatchUserList = new P_Req_Arena_MatchUserListDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// Arena start and finish both carry the trailing _CheckSum. The other arena requests
        /// (match list, my info, record and the _Redis variants) do not.
        /// </summary>
        public delegate bool P_Req_Arena_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Start req, SRNet._CheckSum Checksum);
        public P_Req_Arena_StartDelegate P_Req_Arena_Start = new P_Req_Arena_StartDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_Arena_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Finish req, SRNet._CheckSum Checksum);
        public P_Req_Arena_FinishDelegate P_Req_Arena_Finish = new P_Req_Arena_FinishDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_Arena_My_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_My_Info req);
        public P_Req_Arena_My_InfoDelegate P_Req_Arena_My_Info = new P_Req_Arena_My_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Rank_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Rank_List req);
        public P_Req_Rank_ListDelegate P_Req_Rank_List = new P_Req_Rank_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Deck_SetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Deck_Set req);
        public P_Req_Deck_SetDelegate P_Req_Deck_Set = new P_Req_Deck_SetDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Attendance_RewardListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Attendance_RewardList req);
        public P_Req_Attendance_RewardListDelegate P_Req_Attendance_RewardList = new P_Req_Attendance_RewardListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Attendance_Reward_ItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Attendance_Reward_Item req);
        public P_Req_Attendance_Reward_ItemDelegate P_Req_Attendance_Reward_Item = new P_Req_Attendance_Reward_ItemDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Explore_Farm_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Start req);
        public P_Req_Explore_Farm_StartDelegate P_Req_Explore_Farm_Start = new P_Req_Explore_Farm_StartDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Explore_My_Farm_StateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_My_Farm_State req);
        public P_Req_Explore_My_Farm_StateDelegate P_Req_Explore_My_Farm_State = new P_Req_Explore_My_Farm_StateDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Explore_Farm_RewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Reward req);
        public P_Req_Explore_Farm_RewardDelegate P_Req_Explore_Farm_Reward = new P_Req_Explore_Farm_RewardDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Explore_Atk_FindDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Atk_Find req);
        public P_Req_Explore_Atk_FindDelegate P_Req_Explore_Atk_Find = new P_Req_Explore_Atk_FindDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// Of the explore requests, only attack start and finish take a _CheckSum. The farm, find,
        /// invite and lookup requests do not.
        /// </summary>
        public delegate bool P_Req_Explore_Atk_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Atk_Start req, SRNet._CheckSum Checksum);
        public P_Req_Explore_Atk_StartDelegate P_Req_Explore_Atk_Start = new P_Req_Explore_Atk_StartDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_Explore_Atk_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Atk_Finish req, SRNet._CheckSum Checksum);
        public P_Req_Explore_Atk_FinishDelegate P_Req_Explore_Atk_Finish = new P_Req_Explore_Atk_FinishDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_MissionListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MissionList req);
        public P_Req_MissionListDelegate P_Req_MissionList = new P_Req_MissionListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_MissionCompleteDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MissionComplete req);
        public P_Req_MissionCompleteDelegate P_Req_MissionComplete = new P_Req_MissionCompleteDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_WeekDay_Dungeon_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_WeekDay_Dungeon_Info req);
        public P_Req_WeekDay_Dungeon_InfoDelegate P_Req_WeekDay_Dungeon_Info = new P_Req_WeekDay_Dungeon_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_StageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Stage req);
        public P_Req_StageDelegate P_Req_Stage = new P_Req_StageDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_VIPDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_VIP req);
        public P_Req_VIPDelegate P_Req_VIP = new P_Req_VIPDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// This request carries a _CheckSum even though it is not a start/finish pair.
        /// </summary>
        public delegate bool P_Req_ClearTicketDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ClearTicket req, SRNet._CheckSum Checksum);
        public P_Req_ClearTicketDelegate P_Req_ClearTicket = new P_Req_ClearTicketDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_Navigation_CompDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Navigation_Comp req);
        public P_Req_Navigation_CompDelegate P_Req_Navigation_Comp = new P_Req_Navigation_CompDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_App_QuitDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_App_Quit req);
        public P_Req_App_QuitDelegate P_Req_App_Quit = new P_Req_App_QuitDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Arena_RecordDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Record req);
        public P_Req_Arena_RecordDelegate P_Req_Arena_Record = new P_Req_Arena_RecordDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Icon_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Icon_List req);
        public P_Req_Icon_ListDelegate P_Req_Icon_List = new P_Req_Icon_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Icon_ChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Icon_Change req);
        public P_Req_Icon_ChangeDelegate P_Req_Icon_Change = new P_Req_Icon_ChangeDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_ResetEventDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ResetEvent req);
        public P_Req_ResetEventDelegate P_Req_ResetEvent = new P_Req_ResetEventDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Friend_My_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_My_List req);
        public P_Req_Friend_My_ListDelegate P_Req_Friend_My_List = new P_Req_Friend_My_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Friend_Popup_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Popup_List req);
        public P_Req_Friend_Popup_ListDelegate P_Req_Friend_Popup_List = new P_Req_Friend_Popup_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Friend_FindDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Find req);
        public P_Req_Friend_FindDelegate P_Req_Friend_Find = new P_Req_Friend_FindDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Friend_Soldier_RegDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Soldier_Reg req);
        public P_Req_Friend_Soldier_RegDelegate P_Req_Friend_Soldier_Reg = new P_Req_Friend_Soldier_RegDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Friend_ManagementDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Management req);
        public P_Req_Friend_ManagementDelegate P_Req_Friend_Management = new P_Req_Friend_ManagementDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Friend_Stamina_SendDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Stamina_Send req);
        public P_Req_Friend_Stamina_SendDelegate P_Req_Friend_Stamina_Send = new P_Req_Friend_Stamina_SendDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Friend_Stamina_RecvDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Stamina_Recv req);
        public P_Req_Friend_Stamina_RecvDelegate P_Req_Friend_Stamina_Recv = new P_Req_Friend_Stamina_RecvDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// Friend arena start and finish take no _CheckSum, unlike the ranked arena start and
        /// finish above.
        /// </summary>
        public delegate bool P_Req_Friend_Arena_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Arena_Start req);
        public P_Req_Friend_Arena_StartDelegate P_Req_Friend_Arena_Start = new P_Req_Friend_Arena_StartDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Spell_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_List req);
        public P_Req_Spell_ListDelegate P_Req_Spell_List = new P_Req_Spell_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Spell_InprintDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_Inprint req);
        public P_Req_Spell_InprintDelegate P_Req_Spell_Inprint = new P_Req_Spell_InprintDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Spell_TrainDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_Train req);
        public P_Req_Spell_TrainDelegate P_Req_Spell_Train = new P_Req_Spell_TrainDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Spell_EvolutionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_Evolution req);
        public P_Req_Spell_EvolutionDelegate P_Req_Spell_Evolution = new P_Req_Spell_EvolutionDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Spell_EnhanceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Spell_Enhance req);
        public P_Req_Spell_EnhanceDelegate P_Req_Spell_Enhance = new P_Req_Spell_EnhanceDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Explore_Farm_InviteDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Invite req);
        public P_Req_Explore_Farm_InviteDelegate P_Req_Explore_Farm_Invite = new P_Req_Explore_Farm_InviteDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Explore_Invite_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Invite_List req);
        public P_Req_Explore_Invite_ListDelegate P_Req_Explore_Invite_List = new P_Req_Explore_Invite_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Explore_Farm_LookupDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Explore_Farm_Lookup req);
        public P_Req_Explore_Farm_LookupDelegate P_Req_Explore_Farm_Lookup = new P_Req_Explore_Farm_LookupDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Ruin_My_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Ruin_My_Info req);
        public P_Req_Ruin_My_InfoDelegate P_Req_Ruin_My_Info = new P_Req_Ruin_My_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// Ruin attack start and finish carry _CheckSum; ruin info and reward do not.
        /// </summary>
        public delegate bool P_Req_Ruin_Attack_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Attack_Start req, SRNet._CheckSum Checksum);
        public P_Req_Ruin_Attack_StartDelegate P_Req_Ruin_Attack_Start = new P_Req_Ruin_Attack_StartDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_Ruin_Attack_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Attack_Finish req, SRNet._CheckSum Checksum);
        public P_Req_Ruin_Attack_FinishDelegate P_Req_Ruin_Attack_Finish = new P_Req_Ruin_Attack_FinishDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_Ruin_RewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Ruin_Reward req);
        public P_Req_Ruin_RewardDelegate P_Req_Ruin_Reward = new P_Req_Ruin_RewardDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_CreateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Create req);
        public P_Req_Guild_CreateDelegate P_Req_Guild_Create = new P_Req_Guild_CreateDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_List req);
        public P_Req_Guild_ListDelegate P_Req_Guild_List = new P_Req_Guild_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_SearchDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Search req);
        public P_Req_Guild_SearchDelegate P_Req_Guild_Search = new P_Req_Guild_SearchDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_QuitDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Quit req);
        public P_Req_Guild_QuitDelegate P_Req_Guild_Quit = new P_Req_Guild_QuitDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_My_Guild_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_My_Guild_Info req);
        public P_Req_Guild_My_Guild_InfoDelegate P_Req_Guild_My_Guild_Info = new P_Req_Guild_My_Guild_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_ManageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Manage req);
        public P_Req_Guild_ManageDelegate P_Req_Guild_Manage = new P_Req_Guild_ManageDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_JoinDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Join req);
        public P_Req_Guild_JoinDelegate P_Req_Guild_Join = new P_Req_Guild_JoinDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_DonateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Donate req);
        public P_Req_Guild_DonateDelegate P_Req_Guild_Donate = new P_Req_Guild_DonateDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_LevelupDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Levelup req);
        public P_Req_Guild_LevelupDelegate P_Req_Guild_Levelup = new P_Req_Guild_LevelupDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_LogDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Log req);
        public P_Req_Guild_LogDelegate P_Req_Guild_Log = new P_Req_Guild_LogDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Guild_Activity_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Guild_Activity_List req);
        public P_Req_Guild_Activity_ListDelegate P_Req_Guild_Activity_List = new P_Req_Guild_Activity_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Member_CheckDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Member_Check req);
        public P_Req_Member_CheckDelegate P_Req_Member_Check = new P_Req_Member_CheckDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_User_CreateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_User_Create req);
        public P_Req_User_CreateDelegate P_Req_User_Create = new P_Req_User_CreateDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Billing_CheckDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Billing_Check req);
        public P_Req_Billing_CheckDelegate P_Req_Billing_Check = new P_Req_Billing_CheckDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Verify_ReceiptDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Verify_Receipt req);
        public P_Req_Verify_ReceiptDelegate P_Req_Verify_Receipt = new P_Req_Verify_ReceiptDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// Ping is the only handler with no header and no body, just remote and context. A
        /// replacement lambda therefore takes exactly two parameters.
        /// </summary>
        public delegate bool P_Req_PingDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
        /// <summary>
        /// Ping also defaults to returning false. A ping counts as not handled until this field is
        /// set.
        /// </summary>
        public P_Req_PingDelegate P_Req_Ping = new P_Req_PingDelegate((remote, rmiContext) => { return false; });
        public delegate bool P_Req_Event_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Event_List req);
        public P_Req_Event_ListDelegate P_Req_Event_List = new P_Req_Event_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Event_RewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Event_Reward req);
        public P_Req_Event_RewardDelegate P_Req_Event_Reward = new P_Req_Event_RewardDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_C2S_SyncDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_C2S_Sync req);
        public P_Req_C2S_SyncDelegate P_Req_C2S_Sync = new P_Req_C2S_SyncDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// The _Redis variants are separate message types with their own body types and fields.
        /// Replacing the non-_Redis arena handler has no effect on these.
        /// </summary>
        public delegate bool P_Req_Arena_My_Info_RedisDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_My_Info_Redis req);
        public P_Req_Arena_My_Info_RedisDelegate P_Req_Arena_My_Info_Redis = new P_Req_Arena_My_Info_RedisDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Arena_MatchUserList_RedisDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_MatchUserList_Redis req);
        public P_Req_Arena_MatchUserList_RedisDelegate P_Req_Arena_MatchUserList_Redis = new P_Req_Arena_MatchUserList_RedisDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Quest_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Quest_Info req);
        public P_Req_Quest_InfoDelegate P_Req_Quest_Info = new P_Req_Quest_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Check_XignCodeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Check_XignCode req);
        public P_Req_Check_XignCodeDelegate P_Req_Check_XignCode = new P_Req_Check_XignCodeDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_MainShop_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MainShop_List req);
        public P_Req_MainShop_ListDelegate P_Req_MainShop_List = new P_Req_MainShop_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_MainShop_BuyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MainShop_Buy req);
        public P_Req_MainShop_BuyDelegate P_Req_MainShop_Buy = new P_Req_MainShop_BuyDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Item_Use_Only_ExpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Use_Only_Exp req);
        public P_Req_Item_Use_Only_ExpDelegate P_Req_Item_Use_Only_Exp = new P_Req_Item_Use_Only_ExpDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Item_PutOn_AutoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_PutOn_Auto req);
        public P_Req_Item_PutOn_AutoDelegate P_Req_Item_PutOn_Auto = new P_Req_Item_PutOn_AutoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_CouponDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Coupon req);
        public P_Req_CouponDelegate P_Req_Coupon = new P_Req_CouponDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Raid_MyInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Raid_MyInfo req);
        public P_Req_Raid_MyInfoDelegate P_Req_Raid_MyInfo = new P_Req_Raid_MyInfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// Raid start and finish take no _CheckSum, unlike the chaos tower start and finish further
        /// down.
        /// </summary>
        public delegate bool P_Req_Raid_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Raid_Start req);
        public P_Req_Raid_StartDelegate P_Req_Raid_Start = new P_Req_Raid_StartDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Raid_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Raid_Finish req);
        public P_Req_Raid_FinishDelegate P_Req_Raid_Finish = new P_Req_Raid_FinishDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_UserCash_Package_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_UserCash_Package_Info req);
        public P_Req_UserCash_Package_InfoDelegate P_Req_UserCash_Package_Info = new P_Req_UserCash_Package_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_UserCash_LevelUp_Package_RecvDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_UserCash_LevelUp_Package_Recv req);
        public P_Req_UserCash_LevelUp_Package_RecvDelegate P_Req_UserCash_LevelUp_Package_Recv = new P_Req_UserCash_LevelUp_Package_RecvDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Change_LanguageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Change_Language req);
        public P_Req_Change_LanguageDelegate P_Req_Change_Language = new P_Req_Change_LanguageDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_SummonTraining_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Info req);
        public P_Req_SummonTraining_InfoDelegate P_Req_SummonTraining_Info = new P_Req_SummonTraining_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_SummonTraining_MatchUserDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_MatchUser req);
        public P_Req_SummonTraining_MatchUserDelegate P_Req_SummonTraining_MatchUser = new P_Req_SummonTraining_MatchUserDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_SummonTraining_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Start req);
        public P_Req_SummonTraining_StartDelegate P_Req_SummonTraining_Start = new P_Req_SummonTraining_StartDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_SummonTraining_Card_SummonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Card_Summon req);
        public P_Req_SummonTraining_Card_SummonDelegate P_Req_SummonTraining_Card_Summon = new P_Req_SummonTraining_Card_SummonDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_SummonTraining_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Finish req);
        public P_Req_SummonTraining_FinishDelegate P_Req_SummonTraining_Finish = new P_Req_SummonTraining_FinishDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_SummonTraining_RewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Reward req);
        public P_Req_SummonTraining_RewardDelegate P_Req_SummonTraining_Reward = new P_Req_SummonTraining_RewardDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_SummonTraining_ResetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_SummonTraining_Reset req);
        public P_Req_SummonTraining_ResetDelegate P_Req_SummonTraining_Reset = new P_Req_SummonTraining_ResetDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_ChaosTower_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ChaosTower_Info req);
        public P_Req_ChaosTower_InfoDelegate P_Req_ChaosTower_Info = new P_Req_ChaosTower_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// Chaos tower start and finish carry a _CheckSum; chaos tower info does not.
        /// </summary>
        public delegate bool P_Req_ChaosTower_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ChaosTower_Start req, SRNet._CheckSum Checksum);
        public P_Req_ChaosTower_StartDelegate P_Req_ChaosTower_Start = new P_Req_ChaosTower_StartDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_ChaosTower_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_ChaosTower_Finish req, SRNet._CheckSum Checksum);
        public P_Req_ChaosTower_FinishDelegate P_Req_ChaosTower_Finish = new P_Req_ChaosTower_FinishDelegate((remote, rmiContext, Hd, req, Checksum) => { return false; });
        public delegate bool P_Req_Heavenly_Island_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Heavenly_Island_Info req);
        public P_Req_Heavenly_Island_InfoDelegate P_Req_Heavenly_Island_Info = new P_Req_Heavenly_Island_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// Heavenly island start and finish take no _CheckSum.
        /// </summary>
        public delegate bool P_Req_Heavenly_Island_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Heavenly_Island_Start req);
        public P_Req_Heavenly_Island_StartDelegate P_Req_Heavenly_Island_Start = new P_Req_Heavenly_Island_StartDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Heavenly_Island_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Heavenly_Island_Finish req);
        public P_Req_Heavenly_Island_FinishDelegate P_Req_Heavenly_Island_Finish = new P_Req_Heavenly_Island_FinishDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// This is the only handler whose body parameter is named ntf instead of req. The name
        /// matters only to lambdas that refer to it. The delegate type still fixes the order:
        /// remote, context, header, body.
        /// </summary>
        public delegate bool P_Ntf_Billing_StepDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Billing_Step ntf);
        public P_Ntf_Billing_StepDelegate P_Ntf_Billing_Step = new P_Ntf_Billing_StepDelegate((remote, rmiContext, Hd, ntf) => { return false; });
        public delegate bool P_Req_New_User_AttendanceDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_New_User_Attendance req);
        public P_Req_New_User_AttendanceDelegate P_Req_New_User_Attendance = new P_Req_New_User_AttendanceDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Friend_Arena_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Friend_Arena_Finish req);
        public P_Req_Friend_Arena_FinishDelegate P_Req_Friend_Arena_Finish = new P_Req_Friend_Arena_FinishDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Roulette_Gift_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Roulette_Gift_Info req);
        public P_Req_Roulette_Gift_InfoDelegate P_Req_Roulette_Gift_Info = new P_Req_Roulette_Gift_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_Roulette_Gift_PlayDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Roulette_Gift_Play req);
        public P_Req_Roulette_Gift_PlayDelegate P_Req_Roulette_Gift_Play = new P_Req_Roulette_Gift_PlayDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_GuildDungeon_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Info req);
        public P_Req_GuildDungeon_InfoDelegate P_Req_GuildDungeon_Info = new P_Req_GuildDungeon_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_GuildDungeon_Detail_InfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Detail_Info req);
        public P_Req_GuildDungeon_Detail_InfoDelegate P_Req_GuildDungeon_Detail_Info = new P_Req_GuildDungeon_Detail_InfoDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_GuildDungeon_OpenDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Open req);
        public P_Req_GuildDungeon_OpenDelegate P_Req_GuildDungeon_Open = new P_Req_GuildDungeon_OpenDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// The deck-set request and its _Back variant are distinct message types, each with its own
        /// handler field. Each must be replaced on its own.
        /// </summary>
        public delegate bool P_Req_GuildDungeon_DeckSetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_DeckSet req);
        public P_Req_GuildDungeon_DeckSetDelegate P_Req_GuildDungeon_DeckSet = new P_Req_GuildDungeon_DeckSetDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_GuildDungeon_DeckSet_BackDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_DeckSet_Back req);
        public P_Req_GuildDungeon_DeckSet_BackDelegate P_Req_GuildDungeon_DeckSet_Back = new P_Req_GuildDungeon_DeckSet_BackDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_GuildDungeon_StartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Start req);
        public P_Req_GuildDungeon_StartDelegate P_Req_GuildDungeon_Start = new P_Req_GuildDungeon_StartDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_GuildDungeon_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Finish req);
        public P_Req_GuildDungeon_FinishDelegate P_Req_GuildDungeon_Finish = new P_Req_GuildDungeon_FinishDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_GuildDungeon_GiveupListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_GiveupList req);
        public P_Req_GuildDungeon_GiveupListDelegate P_Req_GuildDungeon_GiveupList = new P_Req_GuildDungeon_GiveupListDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// Giveup and GiveupList are separate messages with separate body types, and neither
        /// carries a _CheckSum.
        /// </summary>
        public delegate bool P_Req_GuildDungeon_GiveupDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Giveup req);
        public P_Req_GuildDungeon_GiveupDelegate P_Req_GuildDungeon_Giveup = new P_Req_GuildDungeon_GiveupDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_GuildDungeon_Rank_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_GuildDungeon_Rank_List req);
        public P_Req_GuildDungeon_Rank_ListDelegate P_Req_GuildDungeon_Rank_List = new P_Req_GuildDungeon_Rank_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
        /// <summary>
        /// The body type here is specific to this message. It has no shared handler with
        /// P_Req_Billing_Check or P_Req_Verify_Receipt, so each billing path is wired separately.
        /// </summary>
        public delegate bool P_Req_Taiwan_Billing_FinishDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Taiwan_Billing_Finish req);
        public P_Req_Taiwan_Billing_FinishDelegate P_Req_Taiwan_Billing_Finish = new P_Req_Taiwan_Billing_FinishDelegate((remote, rmiContext, Hd, req) => { return false; });
        public delegate bool P_Req_BM_Product_ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_BM_Product_List req);
        /// <summary>
        /// This is the last handler in the class. Like all the others, it returns false until
        /// replaced.
        /// </summary>
        public P_Req_BM_Product_ListDelegate P_Req_BM_Product_List = new P_Req_BM_Product_ListDelegate((remote, rmiContext, Hd, req) => { return false; });
    }
}
