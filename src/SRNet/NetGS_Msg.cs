/*
 * Manages the client's game-server connection inside the NetGS partial class. It maps RMI ids to
 * readable names for logs, opens the connection through a coroutine that polls until the connect
 * attempt settles, and then sends the member-check request that begins login. Update pumps NetBase
 * while connected and sends a secure timestamp notice every 20 seconds. When the link is down and
 * bFirstLogin is set, Update drives timed reconnects through ConnectGS or falls back to a
 * retry-or-quit message box. Login, Update, the disconnect path and the message-box retry share
 * the flags on NetBase and its event sink (IsConnected, IsConnectWaiting, m_bConnectTrying), so
 * the order in which those paths set them decides which branch Update takes on the next frame.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using Nettention.Proud;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using UnityEngine;


namespace SRNet
{
	public partial class NetGS : MonoSingleton< NetGS >
	{
		/// <summary>
		/// Returns a readable name for an RMI id, for logging. Request ids and their replies are
		/// listed in pairs. A C# switch needs every RmiList value here to be a distinct
		/// compile-time constant, so two RmiList entries with the same number would stop this
		/// method from compiling.
		/// </summary>
		public string GetRmiName(int iRmi_id)
		{
			// Stays empty for any id without a case, so a new RMI added to RmiList but not here
			// yields an empty name and a log line with nothing after the prefix.
			string str = string.Empty;
			switch (iRmi_id)
			{
			// The returned text is a literal, not derived from the constant, so renaming an
			// RmiList member does not change what is logged.
			case RmiList.Ntf_Chat :					str = "Ntf_Chat";											break; //5001
			case RmiList.P_Req_Member_Check :		str = "P_Req_Member_Check";									break; //5083
			case RmiList.P_Rpy_Member_Check :		str = "P_Rpy_Member_Check";									break; //6083
			case RmiList.P_Req_User_Create :		str = "P_Req_User_Create";									break; //5084
			case RmiList.P_Rpy_User_Create :		str = "P_Rpy_User_Create";									break; //6084
			case RmiList.P_Req_Login :				str = "P_Req_Login";										break; //5002
			case RmiList.P_Rpy_Login :				str = "P_Rpy_Login";										break; //6002
			case RmiList.P_Req_Card_List :			str = "P_Req_Card_List";									break; //5003
			case RmiList.P_Rpy_Card_List :			str = "P_Rpy_Card_List";									break; //6003
			case RmiList.P_Req_Game_Start :			str = "P_Req_Game_Start";									break; //5004
			case RmiList.P_Rpy_Game_Start :			str = "P_Rpy_Game_Start";									break; //6004
			case RmiList.P_Req_Game_Success :		str = "P_Req_Game_Success";									break; //5005
			case RmiList.P_Rpy_Game_Success :		str = "P_Rpy_Game_Success";									break; //6005
			case RmiList.P_Req_Game_Failure :		str = "P_Req_Game_Failure";									break; //5006
			case RmiList.P_Rpy_Game_Failure :		str = "P_Rpy_Game_Failure";									break; //6006
			case RmiList.P_Ntf_TimeStamp:			str = "P_Ntf_TimeStamp";									break;	// 5007
			case RmiList.P_Req_Cheat: 				str = "P_Req_Cheat";										break; //5009
			case RmiList.P_Rpy_Cheat: 				str = "P_Rpy_Cheat";										break; //6009
			case RmiList.P_Req_Inventory: 			str = "P_Req_Inventory";									break; //5010
			case RmiList.P_Rpy_Inventory: 			str = "P_Rpy_Inventory";									break; //6010
			case RmiList.P_Req_Item_PutOn: 			str = "P_Req_Item_PutOn";									break; //5011
			case RmiList.P_Rpy_Item_PutOn: 			str = "P_Rpy_Item_PutOn";									break; //6011
			case RmiList.P_Req_Card_Enhance: 		str = "P_Req_Card_Enhance";									break; //5012
			case RmiList.P_Rpy_Card_Enhance: 		str = "P_Rpy_Card_Enhance";									break; //6012
			case RmiList.P_Req_Card_Evolution: 		str = "P_Req_Card_Evolution";								break; //5013
			case RmiList.P_Rpy_Card_Evolution: 		str = "P_Rpy_Card_Evolution";								break; //6013
			case RmiList.P_Req_Item_Combine: 		str = "P_Req_Item_Combine";									break; //5014
			case RmiList.P_Rpy_Item_Combine: 		str = "P_Rpy_Item_Combine";									break; //6014
			case RmiList.P_Req_Char_SkillUp: 		str = "P_Req_Char_SkillUp";									break; //5015
			case RmiList.P_Rpy_Char_SkillUp: 		str = "P_Rpy_Char_SkillUp";									break; //6015
			case RmiList.P_Req_Artifact_Enhance: 	str = "P_Req_Artifact_Enhance";								break; //5016
			case RmiList.P_Rpy_Artifact_Enhance: 	str = "P_Rpy_Artifact_Enhance";								break; //6016
			case RmiList.P_Req_MarketList: 			str = "P_Req_MarketList";									break; //5017
			case RmiList.P_Rpy_MarketList: 			str = "P_Rpy_MarketList";									break; //6017
			case RmiList.P_Req_Market_Buy: 			str = "P_Req_Market_Buy";									break; //5018
			case RmiList.P_Rpy_Market_Buy: 			str = "P_Rpy_Market_Buy";									break; //6018
			case RmiList.P_Req_MailList: 			str = "P_Req_MailList";										break; //5019
			case RmiList.P_Rpy_MailList: 			str = "P_Rpy_MailList";										break; //6019
			case RmiList.P_Req_Mail_Read: 			str = "P_Req_Mail_Read";									break; //5020
			case RmiList.P_Rpy_Mail_Read: 			str = "P_Rpy_Mail_Read";									break; //6020
			case RmiList.P_Req_Mail_Take: 			str = "P_Req_Mail_Take";									break; //5021
			case RmiList.P_Rpy_Mail_Take: 			str = "P_Rpy_Mail_Take";									break; //6021
			case RmiList.P_Req_Mail_Take_All: 		str = "P_Req_Mail_Take_All";								break; //5022
			case RmiList.P_Rpy_Mail_Take_All: 		str = "P_Rpy_Mail_Take_All";								break; //6022
			case RmiList.P_Req_Item_Use: 			str = "P_Req_Item_Use";										break; //5023
			case RmiList.P_Rpy_Item_Use: 			str = "P_Rpy_Item_Use";										break; //6023
			case RmiList.P_Req_Item_Sell: 			str = "P_Req_Item_Sell";									break; //5024
			case RmiList.P_Rpy_Item_Sell: 			str = "P_Rpy_Item_Sell";									break; //6024
			case RmiList.P_Req_Market_Refresh:		str = "P_Req_Market_Refresh";								break; //5025
			case RmiList.P_Rpy_Market_Refresh:		str = "P_Rpy_Market_Refresh";								break; //6025
			case RmiList.P_Req_Arena_MatchUserList: str = "P_Req_Arena_MatchUserList  ";						break; //5026
			case RmiList.P_Rpy_Arena_MatchUserList: str = "P_Rpy_Arena_MatchUserList";							break; //6026
			case RmiList.P_Req_Arena_Start:			str = "P_Req_Arena_Start";									break; //5027
			case RmiList.P_Rpy_Arena_Start:			str = "P_Rpy_Arena_Start";									break; //6027
			case RmiList.P_Req_Arena_Finish:		str = "P_Req_Arena_Finish";									break; //5028
			case RmiList.P_Rpy_Arena_Finish:		str = "P_Rpy_Arena_Finish";									break; //6028
			case RmiList.P_Req_Arena_My_Info:		str = "P_Req_Arena_My_Info";								break; //5029
			case RmiList.P_Rpy_Arena_My_Info:		str = "P_Rpy_Arena_My_Info";								break; //6029
			case RmiList.P_Req_Rank_List:			str = "P_Req_Rank_List";									break; //5030
			case RmiList.P_Rpy_Rank_List:			str = "P_Rpy_Rank_List";									break; //6030
			case RmiList.P_Req_Deck_Set:			str = "P_Req_Deck_Set";										break; //5031
			case RmiList.P_Rpy_Deck_Set:			str = "P_Rpy_Deck_Set";										break; //6031
			case RmiList.P_Req_Attendance_RewardList:str = "P_Req_Attendance_RewardList";						break; //5032
			case RmiList.P_Rpy_Attendance_RewardList:str = "P_Rpy_Attendance_RewardList";						break; //6032
			case RmiList.P_Req_Attendance_Reward_Item:str = "P_Req_Attendance_Reward_Item";						break; //5033
			case RmiList.P_Rpy_Attendance_Reward_Item:str = "P_Rpy_Attendance_Reward_Item";						break; //6033
			case RmiList.P_Req_Explore_Farm_Start:	str = "P_Req_Explore_Farm_Start";							break; //5034
			case RmiList.P_Rpy_Explore_Farm_Start:	str = "P_Rpy_Explore_Farm_Start";							break; //6034
			case RmiList.P_Req_Explore_My_Farm_State:str = "P_Req_Explore_My_Farm_State";						break; //5035
			case RmiList.P_Rpy_Explore_My_Farm_State:str = "P_Rpy_Explore_My_Farm_State";						break; //6035					
			case RmiList.P_Req_Explore_Farm_Reward:	str = "P_Req_Explore_Farm_Reward";							break; //5036
			case RmiList.P_Rpy_Explore_Farm_Reward:	str = "P_Rpy_Explore_Farm_Reward";							break; //6036	
			case RmiList.P_Req_Explore_Atk_Find:	str = "P_Req_Explore_Atk_Find";								break; //5037
			case RmiList.P_Rpy_Explore_Atk_Find:	str = "P_Rpy_Explore_Atk_Find";								break; //6037
			case RmiList.P_Req_Explore_Atk_Start:	str = "P_Req_Explore_Atk_Start";							break; //5038
			case RmiList.P_Rpy_Explore_Atk_Start:	str = "P_Rpy_Explore_Atk_Start";							break; //6038
			case RmiList.P_Req_Explore_Atk_Finish:	str = "P_Req_Explore_Atk_Finish";							break; //5039
			case RmiList.P_Rpy_Explore_Atk_Finish:	str = "P_Rpy_Explore_Atk_Finish";							break; //6039
			case RmiList.P_Req_MissionList:			str = "P_Req_MissionList";									break; //5040
			case RmiList.P_Rpy_MissionList:			str = "P_Rpy_MissionList";									break; //6040
			case RmiList.P_Req_MissionComplete:		str = "P_Req_MissionComplete";								break; //5041
			case RmiList.P_Rpy_MissionComplete:		str = "P_Rpy_MissionComplete";								break; //6041
			case RmiList.P_Req_WeekDay_Dungeon_Info:str = "P_Req_WeekDay_Dungeon_Info";							break; //5042
			case RmiList.P_Rpy_WeekDay_Dungeon_Info:str = "P_Rpy_WeekDay_Dungeon_Info";							break; //6042
			case RmiList.P_Req_Stage:				str = "P_Req_Stage";										break; //5043
			case RmiList.P_Rpy_Stage:				str = "P_Rpy_Stage";										break; //6043
			case RmiList.P_Req_VIP:					str = "P_Req_VIP";											break; //5044
			case RmiList.P_Rpy_VIP:					str = "P_Rpy_VIP";											break; //6044
			case RmiList.P_Req_Navigation_Comp:		str = "P_Req_Navigation_Comp";								break; //5046
			case RmiList.P_Rpy_Navigation_Comp:		str = "P_Rpy_Navigation_Comp";								break; //6046
			case RmiList.P_Req_App_Quit:			str = "P_Req_App_Quit";										break; //5047
			case RmiList.P_Rpy_App_Quit:			str = "P_Rpy_App_Quit";										break; //6047
			case RmiList.P_Req_Arena_Record:		str = "P_Req_Arena_Record";									break; //5048
			case RmiList.P_Rpy_Arena_Record:		str = "P_Rpy_Arena_Record";									break; //6048
			case RmiList.P_Req_Icon_List:			str = "P_Req_Icon_List";									break; //5049
			case RmiList.P_Rpy_Icon_List:			str = "P_Rpy_Icon_List";									break; //6049
			case RmiList.P_Req_Icon_Change:			str = "P_Req_Icon_Change";									break; //5050
			case RmiList.P_Rpy_Icon_Change:			str = "P_Rpy_Icon_Change";									break; //6050
			case RmiList.P_Rpy_ResetEvent:			str = "P_Rpy_ResetEvent";									break; //6051
			case RmiList.P_Req_Friend_My_List:		str = "P_Req_Friend_My_List";								break; //5052
			case RmiList.P_Rpy_Friend_My_List:		str = "P_Rpy_Friend_My_List";								break; //6052
			case RmiList.P_Req_Friend_Popup_List:	str = "P_Req_Friend_Popup_List";							break; //5053
			case RmiList.P_Rpy_Friend_Popup_List:	str = "P_Rpy_Friend_Popup_List";							break; //6053
			case RmiList.P_Req_Friend_Find:			str = "P_Req_Friend_Find";									break; //5054
			case RmiList.P_Rpy_Friend_Find:			str = "P_Rpy_Friend_Find";									break; //6054
			case RmiList.P_Req_Friend_Soldier_Reg:	str = "P_Req_Friend_Soldier_Reg";							break; //5055
			case RmiList.P_Rpy_Friend_Soldier_Reg:	str = "P_Rpy_Friend_Soldier_Reg";							break; //6055
			case RmiList.P_Req_Friend_Management:	str = "P_Req_Friend_Management";							break; //5056
			case RmiList.P_Rpy_Friend_Management:	str = "P_Rpy_Friend_Management";							break; //6056
			case RmiList.P_Req_Friend_Stamina_Send:	str = "P_Req_Friend_Stamina_Send";							break; //5057
			case RmiList.P_Rpy_Friend_Stamina_Send:	str = "P_Rpy_Friend_Stamina_Send";							break; //6057
			case RmiList.P_Req_Friend_Stamina_Recv:	str = "P_Req_Friend_Stamina_Recv";							break; //5058
			case RmiList.P_Rpy_Friend_Stamina_Recv:	str = "P_Rpy_Friend_Stamina_Recv";							break; //6058
			case RmiList.P_Req_Friend_Arena_Start:	str = "P_Req_Friend_Arena_Start";							break; //5059
			case RmiList.P_Rpy_Friend_Arena_Start:	str = "P_Rpy_Friend_Arena_Start";							break; //6059
			case RmiList.P_Req_Spell_List:			str = "P_Req_Spell_List";									break; //5060
			case RmiList.P_Rpy_Spell_List:			str = "P_Rpy_Spell_List";									break; //6060
			case RmiList.P_Req_Spell_Inprint:		str = "P_Req_Spell_Inprint";								break; //5061
			case RmiList.P_Rpy_Spell_Inprint:		str = "P_Rpy_Spell_Inprint";								break; //6061
			case RmiList.P_Req_Spell_Train:			str = "P_Req_Spell_Train";									break; //5062
			case RmiList.P_Rpy_Spell_Train:			str = "P_Rpy_Spell_Train";									break; //6062
			case RmiList.P_Req_Spell_Evolution:		str = "P_Req_Spell_Evolution";								break; //5063
			case RmiList.P_Rpy_Spell_Evolution:		str = "P_Rpy_Spell_Evolution";								break; //6063
			case RmiList.P_Req_Spell_Enhance:		str = "P_Req_Spell_Enhance";								break; //5064
			case RmiList.P_Rpy_Spell_Enhance:		str = "P_Rpy_Spell_Enhance";								break; //6064
			case RmiList.P_Req_Explore_Invite_List:	str = "P_Req_Explore_Invite_List";							break; //5066
			case RmiList.P_Rpy_Explore_Invite_List:	str = "P_Rpy_Explore_Invite_List";							break; //6066
			case RmiList.P_Req_Explore_Farm_Invite:	str = "P_Req_Explore_Farm_Invite";							break; //5065
			case RmiList.P_Rpy_Explore_Farm_Invite:	str = "P_Rpy_Explore_Farm_Invite";							break; //6065
			case RmiList.P_Req_Explore_Farm_Lookup: str = "P_Req_Explore_Farm_Lookup";							break; //5067
			case RmiList.P_Rpy_Explore_Farm_Lookup:	str = "P_Rpy_Explore_Farm_Lookup";							break; //6067
			case RmiList.P_Req_Guild_List:			str = "P_Req_Guild_List";									break; //5073
			case RmiList.P_Rpy_Guild_List:			str = "P_Rpy_Guild_List";									break; //6073
			case RmiList.P_Req_Guild_Create:		str = "P_Req_Guild_Create";									break; //5072
			case RmiList.P_Rpy_Guild_Create:		str = "P_Rpy_Guild_Create";									break; //6072
			case RmiList.P_Req_Guild_My_Guild_Info:	str = "P_Req_Guild_My_Guild_Info";							break; //5076
			case RmiList.P_Rpy_Guild_My_Guild_Info:	str = "P_Rpy_Guild_My_Guild_Info";							break; //6076
			case RmiList.P_Req_Guild_Search:		str = "P_Req_Guild_Search";									break; //5074
			case RmiList.P_Rpy_Guild_Search:		str = "P_Rpy_Guild_Search";									break; //6074
			case RmiList.P_Req_Guild_Quit:			str = "P_Req_Guild_Quit";									break; //5075
			case RmiList.P_Rpy_Guild_Quit:			str = "P_Rpy_Guild_Quit";									break; //6075
			case RmiList.P_Req_Guild_Manage:		str = "P_Req_Guild_Manage";									break; //5077
			case RmiList.P_Rpy_Guild_Manage:		str = "P_Rpy_Guild_Manage";									break; //6077
			case RmiList.P_Req_Guild_Join:			str = "P_Req_Guild_Join";									break; //5078
			case RmiList.P_Rpy_Guild_Join:			str = "P_Rpy_Guild_Join";									break; //6078
			case RmiList.P_Req_Guild_Donate:		str = "P_Req_Guild_Donate";									break; //5079
			case RmiList.P_Rpy_Guild_Donate:		str = "P_Rpy_Guild_Donate";									break; //6079
			case RmiList.P_Req_Guild_Levelup:		str = "P_Req_Guild_Levelup";								break; //5080
			case RmiList.P_Rpy_Guild_Levelup:		str = "P_Rpy_Guild_Levelup";								break; //6080
			case RmiList.P_Req_Guild_Log:			str = "P_Req_Guild_Log";									break; //5081
			case RmiList.P_Rpy_Guild_Log:			str = "P_Rpy_Guild_Log";									break; //6081
			case RmiList.P_Req_Guild_Activity_List:	str = "P_Req_Guild_Activity_List";							break; //5082
			case RmiList.P_Rpy_Guild_Activity_List:	str = "P_Rpy_Guild_Activity_List";							break; //6082
			case RmiList.P_Req_Billing_Check:		str = "P_Req_Billing_Check";								break; //5085
			case RmiList.P_Rpy_Billing_Check:		str = "P_Rpy_Billing_Check";								break; //6085
			case RmiList.P_Req_Verify_Receipt:		str = "P_Req_Verify_Receipt";								break; //5086
			case RmiList.P_Rpy_Verify_Receipt:		str = "P_Rpy_Verify_Receipt";								break; //6086
			case RmiList.P_Req_Event_List:			str = "P_Req_Event_List";									break; //5088
			case RmiList.P_Rpy_Event_List:			str = "P_Rpy_Event_List";									break; //6088
			case RmiList.P_Req_Event_Reward:		str = "P_Req_Event_Reward";									break; //5089
			case RmiList.P_Rpy_Event_Reward:		str = "P_Rpy_Event_Reward";									break; //6089
			case RmiList.P_Req_C2S_Sync:			str = "P_Req_C2S_Sync";										break; //5090
			case RmiList.P_Rpy_C2S_Sync:			str = "P_Rpy_C2S_Sync";										break; //6090
			case RmiList.P_Rpy_Arena_My_Info_Redis:		str = "P_Rpy_Arena_My_Info_Redis";							break; //6091
			case RmiList.P_Rpy_Arena_MatchUserList_Redis:str = "P_Rpy_Arena_MatchUserList_Redis";				break; //6092
			case RmiList.P_Req_Quest_Info:			str = "P_Req_Quest_Info";									break; //5093
			case RmiList.P_Rpy_Quest_Info:			str = "P_Rpy_Quest_Info";									break; //6093
			case RmiList.P_Req_Check_XignCode:		str = "P_Req_Check_XignCode";								break; //5094
			case RmiList.P_Rpy_Check_XignCode:		str = "P_Rpy_Check_XignCode";								break; //6094
			case RmiList.P_Req_MainShop_List:		str = "P_Req_MainShop_List";								break; //5095
			case RmiList.P_Rpy_MainShop_List:		str = "P_Rpy_MainShop_List";								break; //6095
			case RmiList.P_Req_MainShop_Buy:		str = "P_Req_MainShop_Buy";									break; //5096
			case RmiList.P_Rpy_MainShop_Buy:		str = "P_Rpy_MainShop_Buy";									break; //6096
			case RmiList.P_Req_Item_Use_Only_Exp :	str = "P_Req_Item_Use_Only_Exp";							break; //5097
			case RmiList.P_Rpy_Item_Use_Only_Exp :	str = "P_Rpy_Item_Use_Only_Exp";							break; //6097
			case RmiList.P_Req_Item_PutOn_Auto:		str = "P_Req_Item_PutOn_Auto";								break; //5098
			case RmiList.P_Rpy_Item_PutOn_Auto:		str = "P_Rpy_Item_PutOn_Auto";								break; //6098
			case RmiList.P_Ntf_Mission_Complete_Popup:str = "P_Ntf_Mission_Complete_Popup";						break; //6099
			case RmiList.P_Req_Coupon:				str = "P_Req_Coupon";										break; //5099
			case RmiList.P_Rpy_Coupon:				str = "P_Rpy_Coupon";										break; //6100
			case RmiList.P_Req_SummonTraining_Info:str = "P_Req_SummonTraining_Info";							break; //5106
			case RmiList.P_Rpy_SummonTraining_Info:str = "P_Rpy_SummonTraining_Info";							break; //6107
			case RmiList.P_Req_SummonTraining_MatchUser:str = "P_Req_SummonTraining_MatchUser";					break; //5107
			case RmiList.P_Rpy_SummonTraining_MatchUser:str = "P_Rpy_SummonTraining_MatchUser";					break; //6108
			case RmiList.P_Req_SummonTraining_Start:str = "P_Req_SummonTraining_Start";							break; //5108
			case RmiList.P_Rpy_SummonTraining_Start: str = "P_Rpy_SummonTraining_Start";							break; //6109
			case RmiList.P_Req_SummonTraining_Finish:str = "P_Req_SummonTraining_Finish";						break; //5110
			case RmiList.P_Rpy_SummonTraining_Finish:str = "P_Rpy_SummonTraining_Finish";						break; //6111
			case RmiList.P_Req_SummonTraining_Card_Summon:str = "P_Req_SummonTraining_Card_Summon";				break; //5109
			case RmiList.P_Rpy_SummonTraining_Card_Summon:str = "P_Rpy_SummonTraining_Card_Summon";				break; //6110
			case RmiList.P_Req_SummonTraining_Reward:str = "P_Req_SummonTraining_Reward";						break; //5111
			case RmiList.P_Rpy_SummonTraining_Reward:str = "P_Rpy_SummonTraining_Reward";						break; //6112
			case RmiList.P_Req_SummonTraining_Reset:str = "P_Req_SummonTraining_Reset";							break; //5112
			case RmiList.P_Rpy_SummonTraining_Reset:str = "P_Rpy_SummonTraining_Reset";							break; //6113
			case RmiList.P_Req_ChaosTower_Info:		str = "P_Req_ChaosTower_Info";								break; //5113
			case RmiList.P_Rpy_ChaosTower_Info:		str = "P_Rpy_ChaosTower_Info";								break; //6114
			case RmiList.P_Req_ChaosTower_Start:	str = "P_Req_ChaosTower_Start";								break; //5114
			case RmiList.P_Rpy_ChaosTower_Start:	str = "P_Rpy_ChaosTower_Start";								break; //6115
			case RmiList.P_Req_ChaosTower_Finish:	str = "P_Req_ChaosTower_Finish";							break; //5115
			case RmiList.P_Rpy_ChaosTower_Finish:	str = "P_Rpy_ChaosTower_Finish";							break; //6116
			case RmiList.P_Ntf_Event_Heavenly_Island_Open:str = "P_Ntf_Event_Heavenly_Island_Open";				break; //6117
			case RmiList.P_Req_Heavenly_Island_Info:str = "P_Req_Heavenly_Island_Info";							break; //5116
			case RmiList.P_Rpy_Heavenly_Island_Info:str = "P_Rpy_Heavenly_Island_Info";							break; //6118
			case RmiList.P_Req_Heavenly_Island_Start:str = "P_Req_Heavenly_Island_Start";						break; //5117
			case RmiList.P_Rpy_Heavenly_Island_Start:str = "P_Rpy_Heavenly_Island_Start";						break; //6119
			case RmiList.P_Req_Heavenly_Island_Finish:str = "P_Req_Heavenly_Island_Finish";						break; //5118
			case RmiList.P_Rpy_Heavenly_Island_Finish:str = "P_Rpy_Heavenly_Island_Finish";						break; //6120
			case RmiList.P_Rpy_New_User_Attendance:	str = "P_Rpy_New_User_Attendance";							break; //6121
			case RmiList.P_Req_Friend_Arena_Finish:	str = "P_Req_Friend_Arena_Finish";							break; //5121
			case RmiList.P_Rpy_Friend_Arena_Finish:	str = "P_Rpy_Friend_Arena_Finish";							break; //6122
			case RmiList.P_Req_Roulette_Gift_Info:	str = "P_Req_Roulette_Gift_Info";							break; //5122
			case RmiList.P_Rpy_Roulette_Gift_Info:	str = "P_Rpy_Roulette_Gift_Info";							break; //6123
			case RmiList.P_Req_Roulette_Gift_Play:	str = "P_Req_Roulette_Gift_Play";							break; //5123
			case RmiList.P_Rpy_Roulette_Gift_Play:	str = "P_Rpy_Roulette_Gift_Play";							break; //6124
			case RmiList.P_Req_GuildDungeon_Info:	str = "P_Req_GuildDungeon_Info";							break; //5124
			case RmiList.P_Rpy_GuildDungeon_Info:	str = "P_Rpy_GuildDungeon_Info";							break; //6125
			case RmiList.P_Req_GuildDungeon_Detail_Info:str = "P_Req_GuildDungeon_Detail_Info";					break; //5125
			case RmiList.P_Rpy_GuildDungeon_Detail_Info:str = "P_Rpy_GuildDungeon_Detail_Info";					break; //6126
			case RmiList.P_Req_GuildDungeon_Open:	str = "P_Req_GuildDungeon_Open";							break; //5126
			case RmiList.P_Rpy_GuildDungeon_Open:	str = "P_Rpy_GuildDungeon_Open";							break; //6127
			case RmiList.P_Req_GuildDungeon_DeckSet:str = "P_Req_GuildDungeon_DeckSet";							break; //5127
			case RmiList.P_Rpy_GuildDungeon_DeckSet:str = "P_Rpy_GuildDungeon_DeckSet";							break; //6128
			case RmiList.P_Req_GuildDungeon_DeckSet_Back:str = "P_Req_GuildDungeon_DeckSet_Back";				break; //5128
			case RmiList.P_Rpy_GuildDungeon_Open_Back:str = "P_Rpy_GuildDungeon_Open_Back";						break; //6129
			case RmiList.P_Req_GuildDungeon_Start:	str = "P_Req_GuildDungeon_Start";							break; //5129
			case RmiList.P_Rpy_GuildDungeon_Start:	str = "P_Rpy_GuildDungeon_Start";							break; //6130
			case RmiList.P_Req_GuildDungeon_Finish:	str = "P_Req_GuildDungeon_Finish";							break; //5130
			case RmiList.P_Rpy_GuildDungeon_Finish:	str = "P_Rpy_GuildDungeon_Finish";							break; //6131
			case RmiList.P_Req_GuildDungeon_Giveup:	str = "P_Req_GuildDungeon_Giveup";							break; //5132
			case RmiList.P_Rpy_GuildDungeon_Giveup:	str = "P_Rpy_GuildDungeon_Giveup";							break; //6133
			case RmiList.P_Req_GuildDungeon_GiveupList:	str = "P_Req_GuildDungeon_GiveupList";					break; //5131
			case RmiList.P_Rpy_GuildDungeon_GiveupList:	str = "P_Rpy_GuildDungeon_GiveupList";					break; //6132
			case RmiList.P_Req_GuildDungeon_Rank_List:str = "P_Req_GuildDungeon_Rank_List";									break; //5133
			case RmiList.P_Rpy_GuildDungeon_Rank_List:str = "P_Rpy_GuildDungeon_Rank_List";						break; //6134
			case RmiList.P_Req_Taiwan_Billing_Finish: str = "P_Req_Taiwan_Billing_Finish";						break; //5134
			case RmiList.P_Rpy_Taiwan_Billing_Finish: str = "P_Rpy_Taiwan_Billing_Finish";						break; //6135
			case RmiList.P_Req_BM_Product_List: str = "P_Req_BM_Product_List";									break; //5135
			case RmiList.P_Rpy_BM_Product_List: str = "P_Rpy_BM_Product_List";									break; //6136

			// Unknown ids fall through with str still empty and raise no exception.
			default:
				break;
			}

			// Logs on every call, including the unknown-id case, so each lookup adds one log
			// message.
			MonoSingleton<LogWrite>.instance.SendLogMessage("rmi name : " + str);
			return str;			
		}

		/// <summary>
		/// Coroutine started by ConnectGS. It points NetBase at the configured game server, starts
		/// a connect, polls until the attempt settles or 15 seconds pass, and on success sends the
		/// member-check request. When Connect returns false it never yields, so it finishes inside
		/// the StartCoroutine call.
		/// </summary>
		IEnumerator Login()
		{
			// Runs before SetDomain and Connect so the attempt uses the address and port held in
			// DefAddr.
			NetBase.AfterSelect_IP(Singleton<DefAddr>.instance.NET_GAME_SERVER_ADDR, (ushort)Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT);
			// Picks which DefAddr live domain to pass to SetDomain by comparing the configured
			// address with one fixed literal: a match picks DEF_LIVE_SERVER_GAME_DOMAIN, anything
			// else DEF_LIVE_SERVER_GAME_DOMAIN2.
			if(Singleton<DefAddr>.instance.NET_GAME_SERVER_ADDR == "203.0.113.10")
			{
				NetBase.SetDomain(Singleton<DefAddr>.instance.DEF_LIVE_SERVER_GAME_DOMAIN, "www.nettention.com");
			}
			else
			{
				NetBase.SetDomain(Singleton<DefAddr>.instance.DEF_LIVE_SERVER_GAME_DOMAIN2, "www.nettention.com");
			}
            
			MonoSingleton<LogWrite>.instance.SendLogMessage("GS,Login 처리시작, IsConnectWaiting:" + NetBase.m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:" + NetBase.m_eventSink.IsConnected.ToString() + ",bConnectTrying:" + NetBase.m_bConnectTrying.ToString()
				+ " [ " + NetBase.m_connectionParam.serverIP + " / " + NetBase.m_connectionParam.serverPort.ToString() + " ]");

			// On a false return, the else branch at the end only clears m_bConnectTrying, so
			// Update may schedule another try.
			bool bConnect = NetBase.Connect();
			if (bConnect)
			{
				// Start of the wait in DateTime ticks of 100 nanoseconds each, compared against
				// the elapsed limit inside the loop.
				long time = DateTime.Now.Ticks;

				MonoSingleton<LogWrite>.instance.SendLogMessage("GS, 코루틴,Connect응답대기중, IsConnectWaiting:" + NetBase.m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:" + NetBase.m_eventSink.IsConnected.ToString()
					+ " [ " + NetBase.m_connectionParam.serverIP + " / " + NetBase.m_connectionParam.serverPort.ToString() + " ]");

				// The loop ends when IsConnectWaiting is cleared or when the timeout breaks out.
				// Each pass first waits m_WaitTime seconds, so the timeout is only noticed at
				// those intervals.
				while (NetBase.m_eventSink.IsConnectWaiting)
				{
					yield return new WaitForSeconds(m_WaitTime);
					// Pumps NetBase on each pass while waiting, because Update only calls
					// FrameMove once IsConnected is true.
					NetBase.FrameMove();

					long currentTime = DateTime.Now.Ticks;
					// 150,000,000 ticks × 100 ns is 15 seconds. For example, a start at tick T and
					// a check at T + 150,000,001 breaks out of the loop.
					if (currentTime - time > 150000000)
					{
						// Clearing m_bConnectTrying on timeout lets Update's reconnect branch,
						// which requires it to be false, run again.
						NetBase.m_bConnectTrying = false;
						MonoSingleton<LogWrite>.instance.SendLogMessage("LS, 15초 시간초과 break");
						break;
					}
				}
                
				MonoSingleton<LogWrite>.instance.SendLogMessage("GS, 코루틴,Connect결과, IsConnectWaiting:" + NetBase.m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:" + NetBase.m_eventSink.IsConnected.ToString());

				// IsConnected is read after the loop ends, so a timeout with IsConnected still
				// false goes to the else branch.
				if (NetBase.m_eventSink.IsConnected)
				{
					MonoSingleton<LogWrite>.instance.SendLogMessage("GS ,Connect결과,로그인패킷 전송 IsConnectWaiting:" + NetBase.m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:" + NetBase.m_eventSink.IsConnected.ToString() + ",bConnectTrying:" + NetBase.m_bConnectTrying.ToString());

					// The value is overwritten in both branches below.
					byte byLoginType = (byte)0;// 앱실행후 최초로그인 요청
					// When NetManager_GS.m_bLogin is set, type 1 is sent and the packet sequence
					// is left as it is. Otherwise type 0 is sent after InitSeqNo.
					if(Singleton<NetManager_GS>.instance.m_bLogin)
					{
						byLoginType = (byte)1; //GS perform check login에서 접속이 종료된 경우
						MonoSingleton<LogWrite>.instance.SendLogMessage("###### 로그인상태에서 reconnect성공후, 재로그인 요청! ###### byLoginType: " + byLoginType.ToString());
					}
					else
					{
						byLoginType = (byte)0;// 앱실행후 최초로그인 요청
						MonoSingleton<LogWrite>.instance.SendLogMessage("##### 앱실행후 최초로그인 요청! ######byLoginType: " + byLoginType.ToString());
						// Resets the packet sequence before this login's request goes out, so
						// later GetSeqNo calls, such as the one in Send_TimeStamp, continue from
						// the reset value.
						InitSeqNo();
					}
					// User type and id are read from Info_Manager, so they must be filled in
					// before the coroutine gets here.
					byte byUserType = (byte)MonoSingleton<Info_Manager>.instance.User.sUser.eUserType;
					string strUserID = MonoSingleton<Info_Manager>.instance.User.sUser.strUserID;

					// Sends the member check as the first request after connecting, with login
					// type, user type and user id as its arguments.
					Singleton<NetManager_GS>.instance.Send_Req_Member_Check(byLoginType, byUserType, strUserID);

					// Queries the Proud client's server connection state only to include it in the
					// log line below.
					Nettention.Proud.ServerConnectionState tempInfo = new ServerConnectionState();
					Nettention.Proud.ConnectionState conn = NetBase.m_client.GetServerConnectionState(tempInfo);

					MonoSingleton<LogWrite>.instance.SendLogMessage("GS,로그인전송" + conn.ToString() + " [ " + Singleton<DefAddr>.instance.NET_GAME_SERVER_ADDR + " / " + Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT.ToString() + " ]");
				}
				else
				{
					MonoSingleton<LogWrite>.instance.SendLogMessage("GS,Connect결과,접속중아님 IsConnectWaiting:" + NetBase.m_eventSink.IsConnectWaiting.ToString() + ",IsConnected:" + NetBase.m_eventSink.IsConnected.ToString() + ",bConnectTrying:" + NetBase.m_bConnectTrying.ToString());

					// 최초 로그인에서는 팝업 표시 안함. 커넥션 재시도가 있기때문에.
					if (!bFirstLogin)
					{
						// Reached only when bFirstLogin is false. Update's automatic reconnect
						// also requires bFirstLogin, so in this state the message box's retry is
						// what starts the next ConnectGS.
						if (NetBase.Check_Reconnect_OnPopup())
						{
							// This callback only turns the loading indicator on;
							// openMsgBoxNetworkError itself restarts the connection after it runs.
							openMsgBoxNetworkError(() =>
							{
								MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
							});
						}
					}
				}
			}
			else
			{
				// Clearing m_bConnectTrying here lets Update's reconnect branch pick up on a later
				// frame, provided bFirstLogin is set.
				NetBase.m_bConnectTrying = false;
				MonoSingleton<LogWrite>.instance.SendLogMessage("GS, bConnect is fail, m_bConnectTrying : " + NetBase.m_bConnectTrying + "  재연결시도!!");
			}
		}

		//-----------------------------------------------------------------------------
		// 수동으로 연결해제
		//-----------------------------------------------------------------------------
		public void NetDisconnect(bool serverkick)
		{
			// Clearing bFirstLogin stops both Update's automatic reconnect and its packet-delay
			// popup. After a manual disconnect nothing reconnects unless ConnectGS is called or
			// bFirstLogin is set again.
			bFirstLogin = false;
			// Read by Update's reconnect branch, where a set flag quits the application instead of
			// reconnecting.
			m_bServerKick = serverkick;
			GS_Disconnect();
		}

		private void GS_Disconnect()
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("GS, 연결해제 처리 시작 =====================================");

			// The flags change before the client disconnects, so Update stops taking its connected
			// branch (FrameMove and timestamps) from the next frame.
			NetBase.m_eventSink.IsConnectWaiting = true;
			NetBase.m_eventSink.IsConnected = false;
			NetBase.m_client.Disconnect();

			// Cleared so that, once bFirstLogin is set again, Update's reconnect branch is not
			// blocked by a stale attempt flag.
			NetBase.m_bConnectTrying = false;
			m_bDisconnect = false;

			MonoSingleton<LogWrite>.instance.SendLogMessage("GS, 연결해제 처리 끝 =====================================");
		}

		//-----------------------------------------------------------------------------
		// 연결상태는 Update에서 체크된다. 네트웍 에러시 바로 발생. 예: 에뮬레이션, 단말 오프라인, 간헐적 접속지연
		//-----------------------------------------------------------------------------
		private bool Check_Update()
		{
			// Guards Update, which dereferences NetBase and its event sink every frame. A false
			// result skips that frame, so while either is null one log line is written per frame.
			if( NetBase == null ) {
				MonoSingleton<LogWrite>.instance.SendLogMessage("GS, Update, NetBase == null!");
				return false;
			}

			if( NetBase.m_eventSink == null ) {
				MonoSingleton<LogWrite>.instance.SendLogMessage("GS, Update, m_eventSink == null!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs each frame while the component is enabled, and ConnectGS sets enabled. When
		/// connected it pumps NetBase and sends keep-alive timestamps. When disconnected it
		/// attempts a timed reconnect, but only after bFirstLogin is set and while no attempt is in
		/// flight.
		/// </summary>
		void Update()
		{
			if( !Check_Update() ) return;
			if( NetBase.m_eventSink.IsConnected )
			{
				// Pumps NetBase every frame while connected; Login's polling loop does the same
				// while it waits.
				NetBase.FrameMove();
				// 200,000,000 ticks is 20 seconds, so a timestamp notice goes out at most once
				// every 20 seconds. time_stamp is updated before Send_TimeStamp is called.
				if (DateTime.Now.Ticks - time_stamp > 200000000)
				{
					time_stamp = DateTime.Now.Ticks;
					MonoSingleton<LogWrite>.instance.SendLogMessage("time stamp");
					Send_TimeStamp();
				}

				// 패킷 송수신중 여부, 송수신 경과시간 체크 해서 알림팝업 처리(유저가 대기상태가 되지않도록 알림)
				if (bFirstLogin && NetBase.Check_Connected_Reconnect(Singleton<NetManager_GS>.instance.iPacketStartTime.Ticks, Singleton<NetManager_GS>.instance.isPacketSend))
				{
					// Reached when NetBase.Check_Connected_Reconnect reports an overdue reply,
					// based on the last packet's start time and the pending flag from
					// NetManager_GS. Check_Reconnect_OnPopup then chooses between a retry box and
					// turning the indicator off.
					if (NetBase.Check_Reconnect_OnPopup())
					{
						openMsgBoxNetworkError(() =>
						{
							// Restarting iPacketStartTime on retry makes the elapsed time passed
							// to Check_Connected_Reconnect count from the retry rather than from
							// the original send.
							Singleton<NetManager_GS>.instance.iPacketStartTime = DateTime.Now;
							MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
						});
					}
					else
					{
						NetBase.NetworkPopupOnToIndicatorOFF();
					}
				}
			}
			else if (bFirstLogin && !NetBase.m_bConnectTrying) // 주의: 최초 로그인 성공이후부터 사용자에게 반복 연결 시도한다.
			{
				// This branch runs only after bFirstLogin is set and while m_bConnectTrying is
				// false, so Login's timeout and failure paths, which clear that flag, hand control
				// back here. Check_UnConnected_Reconnect decides whether this frame acts.
				if (NetBase.Check_UnConnected_Reconnect())
				{
					// Records, as ticks, when this reconnect decision was made.
					NetBase.time_connect = DateTime.Now.Ticks;

					// A server-kick flag stored through NetDisconnect ends the application here
					// instead of reconnecting.
					if (m_bServerKick)
					{
						MonoSingleton<LogWrite>.instance.SendLogMessage("LS,서버킥대상자, 종료처리!");
						GameManager.ApplicationQuit(true);
					}
					else if(NetBase.Try_UnConnected_Reconnect())
					{
						MonoSingleton<LogWrite>.instance.SendLogMessage("###### GS,설정된 시간마다 재접속시도!, iConnectTryCnt:" + NetBase.iConnectTryCnt
							+ ",m_NetMsgList: " + m_NetMsgList.Count + ",m_eventSink.IsConnected: " + NetBase.m_eventSink.IsConnected);
						// Starts Login again; the log line above records the try count and the
						// m_NetMsgList size at this moment.
						ConnectGS();
					}
					else  // 팝업 타이밍 초과.
					{
						// Reached when Try_UnConnected_Reconnect returns false, so automatic
						// retries stop. The user gets a retry-or-quit box, or, when
						// Check_Reconnect_OnPopup declines, the network indicator is switched off
						// instead.
						if (NetBase.Check_Reconnect_OnPopup())
						{
							openMsgBoxNetworkError(() =>
							{
								MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
							});
						}
						else
						{
							NetBase.NetworkPopupOnToIndicatorOFF();
						}
					}
				}
			}
		}

		/// <summary>
		/// Disconnects the Proud client, when both NetBase and its client exist, before the
		/// MonoSingleton base cleanup runs.
		/// </summary>
		protected override void OnDestroy()
		{
			// 게임 강제 종료시 연결 해제한다. 만일, 게임이 내려가도 연결을 유지하면 재기동후 최초 로그인에서 문제가 발생할 수 있다.
			// 예: 최초 로그인은 로그인 시퀀스 번호가 0 으로 초기화 후 NetGS 최초 로그인 패킷을 보낸다.
			//     온라인 상태일때 게임을 강제 종료후 재시작할 경우 서버의 온라인 시퀀스 번호 확인에서 명령 스캠으로 판단하여 게임을 강제 종료시킨다.
			if (NetBase != null && NetBase.m_client != null) {
				NetBase.m_client.Disconnect();
			}
			base.OnDestroy();
		}

		// 패킷 전송 real time delay.
		private void openMsgBoxNetworkError(UI_MsgBoxManager.MSGBOX_EVENT funcRetry)
		{
			// Wraps funcRetry so the retry button always reconnects. The caller's action runs
			// first, then the indicator is shown if a packet is still pending, the sink is marked
			// as waiting, Login is restarted and the try counter is reset.
			MonoSingleton<GameManager>.instance.OpenMsgBoxNetworkErrorRetryOrQuit (() => {
				funcRetry();
				if(Singleton<NetManager_GS>.instance.isPacketSend)
				{
					MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
				}
				MonoSingleton<LogWrite>.instance.SendLogMessage("###### [메시지박스]GS,설정된 시간마다 재접속시도! iConnectTryCnt:" + NetBase.iConnectTryCnt);
				// Marks the sink as waiting before ConnectGS, so Login's polling loop, which runs
				// while IsConnectWaiting is true, starts in the waiting state.
				NetBase.m_eventSink.IsConnectWaiting = true;
				
				ConnectGS();
				// Reset after ConnectGS has started the coroutine, so the try count logged by
				// Update starts again from zero for the new round.
				NetBase.iConnectTryCnt = 0;
				
			}, null);
		}
		
		//-----------------------------------------------------------------------------
		// 연결 처리
		//-----------------------------------------------------------------------------
		public void ConnectGS() {
			// Re-enables the component so Unity calls Update again, which pumps the connection and
			// handles later reconnects.
			enabled = true;
			// StartCoroutine runs Login synchronously up to its first yield, so these handlers
			// only see exceptions thrown before that point, such as from Connect. Exceptions after
			// a yield surface through Unity's coroutine scheduler instead.
			try {
				StartCoroutine(Login());
			}
			catch (SocketException e)
			{
				string msg = "### ConnectGS SocketException catch! e : " + e.ToString();
				MonoSingleton<LogWrite>.instance.SendLogErrorMessage(msg);
			}
			catch (Exception e)
			{
				string msg = "### ConnectGS catch! e : " + e.ToString();
				MonoSingleton<LogWrite>.instance.SendLogErrorMessage(msg);
			}
		}

		/// <summary>
		/// Builds a timestamp notice plus common header and sends it to the server through the
		/// generated proxy under secure encryption. Update calls this every 20 seconds while
		/// connected.
		/// </summary>
		public void Send_TimeStamp()
		{
			Ntf_TimeStamp stTimestamp;
			stTimestamp = new Ntf_TimeStamp();
			// iHostID goes in the first reserve field; the other two carry fixed values.
			stTimestamp.iReserve1 = iHostID;
			stTimestamp.iReserve2 = 222;
			stTimestamp.iReserve3 = 333;

			_CommonHeader stCommon;
			stCommon = new _CommonHeader();
			// The phone field holds the Unity RuntimePlatform enum value cast to a byte.
			stCommon.byPhone = (byte)Application.platform;
			stCommon.iLoginVersion = AppCommon.iLoginVersion;
			stCommon.iChannelNo_CS = Singleton<NetManager_GS>.instance.m_iChannel; // 서버에서 받은 채널번호 ( 최초 login 전송시 0 )
			stCommon.lLastLoginTime = 0;
			stCommon.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp( DateTime.Now.ToLocalTime() ); //  timestamp 형식 10 자리 유닉스 시간.

			stCommon.iRmiNo = RmiList.P_Ntf_TimeStamp;
			// Takes the next packet sequence value from the NetGS singleton. Login's first-login
			// path resets this sequence with InitSeqNo before the member check.
			stCommon.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo(); // 실제 네트웍 전송 패킷 시퀀스

			// Asks NetBase for an RmiContext with EncryptMode.EM_Secure, so this message goes out
			// encrypted.
			Nettention.Proud.RmiContext rmiContext = NetBase.GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure);
			// Sends to HostID_Server, the Proud host id that addresses the server.
			m_c2sProxy.P_Ntf_TimeStamp(HostID.HostID_Server, rmiContext, stCommon, stTimestamp);
		}

		/// <summary>
		/// Handler for the server's chat notice: it logs the text and passes it on to
		/// NetManager_GS.Recv_Ntf_Chat.
		/// </summary>
		public bool Rpy_Ntf_Chat(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, string msg)
		{
			try{
				string MSG = "[Client] Rpy_Ntf_Chat : msg= " + msg;
				MonoSingleton<LogWrite>.instance.SendLogMessage(MSG);

				Singleton<NetManager_GS>.instance.Recv_Ntf_Chat(msg);
			}
			catch (Exception e)
			{
				string msg1 = "### Rpy_Ntf_Chat catch! e : " + e.ToString();
				MonoSingleton<LogWrite>.instance.SendLogErrorMessage(msg1);
			}
			// Returns true whether or not Recv_Ntf_Chat threw, since the catch only logs the
			// error.
			return true;
		}

		/// <summary>
		/// Converts Unix seconds to a DateTime. For example, 90 becomes one minute thirty seconds
		/// past the epoch, which is then passed through the current time zone's ToLocalTime.
		/// </summary>
		public DateTime UNIXtoDateTime(long seconds)
		{
			double dSecond = Convert.ToDouble(seconds);
			DateTime _date = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(dSecond);
			return TimeZone.CurrentTimeZone.ToLocalTime(_date);
		}
	}
}
