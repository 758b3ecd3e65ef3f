/*
 * Handles game-server replies and notifications that arrive through the Nettention.Proud RMI
 * layer, with one public method per message type, and passes each message and its common header to
 * the NetManager_GS singleton. Every handler has the same shape: it builds a log line, calls one
 * NetManager_GS method with a fixed integer literal, and returns. No two handlers here pass the
 * same literal. The log call runs before the dispatch inside the same try block, so anything that
 * throws while the message is built stops the forward and ends in the error log instead. No
 * handler keeps state of its own; the only shared objects are the LogWrite and NetManager_GS
 * instances reached through their static singletons.
 */
using Nettention.Proud;
using UnityEngine;

namespace SRNet
{
	/// <summary>
	/// Reply handlers bound in Start(): each logs the arrival and hands the reply, its header and its
	/// packet number to the matching NetManager_GS.Recv_ method. Like the handlers in NetGS.Rpy_Login_Game_Card.cs,
	/// each returns true even when handling throws; the exception is only logged.
	/// </summary>
	public partial class NetGS : MonoSingleton< NetGS >
	{

		/// <summary>
		/// Passes 6083, which is higher than the 6015 that the long run of handlers below starts
		/// from. A reply's literal therefore can't be worked out from where its handler is
		/// declared, so read it from the call.
		/// </summary>
		public bool P_Rpy_Member_Check( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Member_Check rpy)
		{
			// The try covers both the log call and the dispatch. An exception from either one, or
			// from anything NetManager_GS runs during the call, ends in the catch below and never
			// reaches whatever invoked this handler.
			try
			{
				// Reading rpy.byRet happens before the dispatch, so a null rpy throws a
				// NullReferenceException on this line. Recv_Rpy_Member_Check is then never called,
				// and the catch's error line is the only record that the reply arrived.
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Member_Check도착" + ",byRet:" + rpy.byRet.ToString() );
				// The third argument is the only value this handler adds to what arrived. The
				// receiving method gets it next to the reply and header, and no other handler in
				// this class passes the same number.
				Singleton<NetManager_GS>.instance.Recv_Rpy_Member_Check(rpy,Hd,6083);
			}
			catch (System.Exception e)
			{
				// Exception.ToString includes the exception type, message, stack trace and any
				// inner exceptions. The error line therefore shows where inside the dispatch or
				// logging the failure came from, under this handler's name.
				string errMsg = "### P_Rpy_Member_Check catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6084, one above the 6083 of the handler before it. These two values sit apart
		/// from the consecutive run that starts at P_Rpy_Char_SkillUp.
		/// </summary>
		public bool P_Rpy_User_Create( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_User_Create rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_User_Create도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_User_Create(rpy,Hd,6084);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_User_Create catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Starts a consecutive run of literals at 6015, the smallest in the class. Each handler
		/// from here through P_Rpy_Spell_Enhance passes one more than the handler declared just
		/// above it, ending at 6064.
		/// </summary>
		public bool P_Rpy_Char_SkillUp( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Char_SkillUp rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Char_SkillUp도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Char_SkillUp(rpy,Hd,6015);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Char_SkillUp catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6016. If Recv_Rpy_Artifact_Enhance throws, the error line names this handler
		/// rather than the NetManager_GS method that failed, because the catch text is built from a
		/// fixed string.
		/// </summary>
		public bool P_Rpy_Artifact_Enhance( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Artifact_Enhance rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Artifact_Enhance도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Artifact_Enhance(rpy,Hd,6016);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Artifact_Enhance catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6017. The byRet value is written to the log before forwarding, so the result
		/// field is recorded even when the forward then fails.
		/// </summary>
		public bool P_Rpy_MarketList( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_MarketList rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_MarketList도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_MarketList(rpy,Hd,6017);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_MarketList catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6018, the next value after the market list's 6017. The purchase reply reaches
		/// Recv_Rpy_Market_Buy together with the header exactly as this handler received them.
		/// </summary>
		public bool P_Rpy_Market_Buy( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Market_Buy rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Market_Buy도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Market_Buy(rpy,Hd,6018);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Market_Buy catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6019. The three mail handlers after it take 6020, 6021 and 6022 in declaration
		/// order. Each call has its literal written out, so inserting a handler between them shifts
		/// no numbers.
		/// </summary>
		public bool P_Rpy_MailList( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_MailList rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_MailList도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_MailList(rpy,Hd,6019);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_MailList catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6020. A throw from the log line, such as one caused by a null reply, skips
		/// Recv_Rpy_Mail_Read, and the error line becomes the only trace of this reply.
		/// </summary>
		public bool P_Rpy_Mail_Read( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Mail_Read rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Mail_Read도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Mail_Read(rpy,Hd,6020);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Mail_Read catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6021, between the 6020 of the mail read reply and the 6022 of the take-all reply.
		/// Hd goes through as the second argument, after the reply object.
		/// </summary>
		public bool P_Rpy_Mail_Take( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Mail_Take rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Mail_Take도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Mail_Take(rpy,Hd,6021);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Mail_Take catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6022. This handler and P_Rpy_Mail_Take forward different reply types to different
		/// NetManager_GS methods, so each result is processed by its own receiving method.
		/// </summary>
		public bool P_Rpy_Mail_Take_All( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Mail_Take_All rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Mail_Take_All도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Mail_Take_All(rpy,Hd,6022);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Mail_Take_All catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6023. P_Rpy_Item_Use_Only_Exp further down takes its own reply type and 6097, so
		/// the two replies never share a handler or a literal.
		/// </summary>
		public bool P_Rpy_Item_Use( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Item_Use rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Item_Use도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Item_Use(rpy,Hd,6023);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Item_Use catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6024, one above the item-use handler's 6023. As in every handler in the run,
		/// byRet is logged first and the reply is forwarded only if that logging completes.
		/// </summary>
		public bool P_Rpy_Item_Sell( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Item_Sell rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Item_Sell도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Item_Sell(rpy,Hd,6024);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Item_Sell catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6025, which is not next to 6017 and 6018 used by the other market replies.
		/// Literals follow declaration order in this run, not the grouping suggested by the names.
		/// </summary>
		public bool P_Rpy_Market_Refresh( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Market_Refresh rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Market_Refresh도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Market_Refresh(rpy,Hd,6025);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Market_Refresh catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6026. A separate handler further down, named with an added suffix, passes 6092
		/// and takes its own reply type, so the two list replies arrive through different methods
		/// and literals.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Arena_MatchUserList rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Arena_MatchUserList도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_MatchUserList(rpy,Hd,6026);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Arena_MatchUserList catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6027, and the finish handler that follows passes 6028. A start reply and a finish
		/// reply are logged and forwarded independently, with nothing here linking one to the
		/// other.
		/// </summary>
		public bool P_Rpy_Arena_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Arena_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Arena_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_Start(rpy,Hd,6027);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Arena_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6028. The finish reply goes to Recv_Rpy_Arena_Finish whatever byRet holds,
		/// because no handler in this class branches on the result value.
		/// </summary>
		public bool P_Rpy_Arena_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Arena_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Arena_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_Finish(rpy,Hd,6028);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Arena_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6029 and logs byRet. The suffixed variant of this handler further down logs only
		/// its own name and passes 6091.
		/// </summary>
		public bool P_Rpy_Arena_My_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Arena_My_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Arena_My_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_My_Info(rpy,Hd,6029);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Arena_My_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6030. The ranking reply is forwarded unchanged. This class only adds the literal
		/// and wraps the call in the shared log-then-dispatch try block.
		/// </summary>
		public bool P_Rpy_Rank_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Rank_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Rank_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Rank_List(rpy,Hd,6030);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Rank_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6031. P_Rpy_GuildDungeon_DeckSet further down uses 6128 and a different reply
		/// type, so the two deck replies go to separate receiving methods.
		/// </summary>
		public bool P_Rpy_Deck_Set( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Deck_Set rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Deck_Set도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Deck_Set(rpy,Hd,6031);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Deck_Set catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6032. The reward-item handler that follows passes 6033, continuing the one-step
		/// run from 6015.
		/// </summary>
		public bool P_Rpy_Attendance_RewardList( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Attendance_RewardList rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Attendance_RewardList도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Attendance_RewardList(rpy,Hd,6032);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Attendance_RewardList catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6033, one above the reward list's 6032. Each handler's catch message starts with
		/// "### " and the handler name, so its failures can be found in the error log by that
		/// prefix.
		/// </summary>
		public bool P_Rpy_Attendance_Reward_Item( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Attendance_Reward_Item rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Attendance_Reward_Item도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Attendance_Reward_Item(rpy,Hd,6033);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Attendance_Reward_Item catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6034. This is the first of three farm handlers that take 6034, 6035 and 6036 in
		/// the order they are declared.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Explore_Farm_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Explore_Farm_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Farm_Start(rpy,Hd,6034);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Explore_Farm_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6035. The state reply is logged with its byRet before
		/// Recv_Rpy_Explore_My_Farm_State receives it together with the header.
		/// </summary>
		public bool P_Rpy_Explore_My_Farm_State( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Explore_My_Farm_State rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Explore_My_Farm_State도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_My_Farm_State(rpy,Hd,6035);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Explore_My_Farm_State catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6036. This ends the farm trio; the attack handlers that follow continue at 6037.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Reward( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Explore_Farm_Reward rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Explore_Farm_Reward도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Farm_Reward(rpy,Hd,6036);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Explore_Farm_Reward catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6037. The find, start and finish attack replies that follow take 6037, 6038 and
		/// 6039 in declaration order.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Find( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Explore_Atk_Find rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Explore_Atk_Find도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Atk_Find(rpy,Hd,6037);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Explore_Atk_Find catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6038. This handler is declared between the find and finish handlers, and its
		/// literal sits between theirs as well.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Explore_Atk_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Explore_Atk_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Atk_Start(rpy,Hd,6038);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Explore_Atk_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6039. An exception inside Recv_Rpy_Explore_Atk_Finish is caught here and logged,
		/// and nothing is passed back to the sender of the reply.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Explore_Atk_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Explore_Atk_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Atk_Finish(rpy,Hd,6039);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Explore_Atk_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6040. The mission list reply and the completion reply after it take 6040 and
		/// 6041.
		/// </summary>
		public bool P_Rpy_MissionList( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_MissionList rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_MissionList도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_MissionList(rpy,Hd,6040);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_MissionList catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6041. The separate notification handler P_Ntf_Mission_Complete_Popup passes 6099
		/// and logs no result field, so the two messages are handled apart.
		/// </summary>
		public bool P_Rpy_MissionComplete( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_MissionComplete rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_MissionComplete도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_MissionComplete(rpy,Hd,6041);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_MissionComplete catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6042. The dungeon info reply goes through the same log-then-forward sequence as
		/// the rest of the run.
		/// </summary>
		public bool P_Rpy_WeekDay_Dungeon_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_WeekDay_Dungeon_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_WeekDay_Dungeon_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_WeekDay_Dungeon_Info(rpy,Hd,6042);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_WeekDay_Dungeon_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6043. The stage reply is forwarded to Recv_Rpy_Stage with no checks in this class
		/// on its contents beyond reading byRet for the log.
		/// </summary>
		public bool P_Rpy_Stage( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Stage rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Stage도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Stage(rpy,Hd,6043);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Stage catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6044. Reading byRet for the log is the only access this handler makes to the
		/// reply before handing it on.
		/// </summary>
		public bool P_Rpy_VIP( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_VIP rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_VIP도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_VIP(rpy,Hd,6044);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_VIP catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6045. If byRet cannot be read, the forward does not happen and the catch records
		/// the failure under this handler's name.
		/// </summary>
		public bool P_Rpy_ClearTicket( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_ClearTicket rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_ClearTicket도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_ClearTicket(rpy,Hd,6045);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_ClearTicket catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6046, one above the 6045 before it. The reply goes to Recv_Rpy_Navigation_Comp
		/// along with the header.
		/// </summary>
		public bool P_Rpy_Navigation_Comp( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Navigation_Comp rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Navigation_Comp도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Navigation_Comp(rpy,Hd,6046);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Navigation_Comp catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6047. Nothing in this handler reacts to the result itself, so whatever byRet
		/// holds, the reply still goes to Recv_Rpy_App_Quit.
		/// </summary>
		public bool P_Rpy_App_Quit( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_App_Quit rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_App_Quit도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_App_Quit(rpy,Hd,6047);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_App_Quit catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6048. The arena record reply is handled apart from the other arena replies, which
		/// take 6026 to 6029.
		/// </summary>
		public bool P_Rpy_Arena_Record( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Arena_Record rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Arena_Record도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_Record(rpy,Hd,6048);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Arena_Record catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6049, and the icon change handler that follows passes 6050.
		/// </summary>
		public bool P_Rpy_Icon_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Icon_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Icon_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Icon_List(rpy,Hd,6049);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Icon_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6050. The change reply is logged with byRet and then forwarded. The surrounding
		/// try keeps a throw inside Recv_Rpy_Icon_Change within this method.
		/// </summary>
		public bool P_Rpy_Icon_Change( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Icon_Change rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Icon_Change도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Icon_Change(rpy,Hd,6050);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Icon_Change catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6051. This sits just before the friend handlers, which occupy 6052 through 6059.
		/// </summary>
		public bool P_Rpy_ResetEvent( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_ResetEvent rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_ResetEvent도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_ResetEvent(rpy,Hd,6051);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_ResetEvent catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6052. This is the first friend handler; the friend handlers that follow step up
		/// by one each through the arena start reply at 6059.
		/// </summary>
		public bool P_Rpy_Friend_My_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Friend_My_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Friend_My_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_My_List(rpy,Hd,6052);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Friend_My_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6053. The popup list reply is forwarded whole, and only its byRet is read here.
		/// </summary>
		public bool P_Rpy_Friend_Popup_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Friend_Popup_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Friend_Popup_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Popup_List(rpy,Hd,6053);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Friend_Popup_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6054. The search reply follows the same path as its neighbours: log line,
		/// forward, and catch-and-log on any throw.
		/// </summary>
		public bool P_Rpy_Friend_Find( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Friend_Find rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Friend_Find도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Find(rpy,Hd,6054);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Friend_Find catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6055. The registration reply goes to Recv_Rpy_Friend_Soldier_Reg with its header.
		/// </summary>
		public bool P_Rpy_Friend_Soldier_Reg( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Friend_Soldier_Reg rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Friend_Soldier_Reg도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Soldier_Reg(rpy,Hd,6055);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Friend_Soldier_Reg catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6056. Because Hd travels with every forward, the receiving method gets the common
		/// header even for replies whose body it may not need.
		/// </summary>
		public bool P_Rpy_Friend_Management( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Friend_Management rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Friend_Management도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Management(rpy,Hd,6056);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Friend_Management catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6057. The send reply and the receive reply after it take consecutive literals,
		/// 6057 and 6058.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Send( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Friend_Stamina_Send rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Friend_Stamina_Send도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Stamina_Send(rpy,Hd,6057);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Friend_Stamina_Send catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6058. This handler and the send handler above forward different reply types, each
		/// to its own NetManager_GS method.
		/// </summary>
		public bool P_Rpy_Friend_Stamina_Recv( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Friend_Stamina_Recv rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Friend_Stamina_Recv도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Stamina_Recv(rpy,Hd,6058);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Friend_Stamina_Recv catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6059. Its finish counterpart, P_Rpy_Friend_Arena_Finish, is declared much later
		/// and passes 6122.
		/// </summary>
		public bool P_Rpy_Friend_Arena_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Friend_Arena_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Friend_Arena_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Arena_Start(rpy,Hd,6059);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Friend_Arena_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6060. This is the first of the spell handlers, which take 6060 through 6064 in
		/// declaration order.
		/// </summary>
		public bool P_Rpy_Spell_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Spell_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Spell_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_List(rpy,Hd,6060);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Spell_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6061. The method, reply type and Recv_ target all keep the same Inprint spelling,
		/// so a search on that spelling finds all three.
		/// </summary>
		public bool P_Rpy_Spell_Inprint( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Spell_Inprint rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Spell_Inprint도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_Inprint(rpy,Hd,6061);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Spell_Inprint catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6062. The train reply is logged with its byRet and forwarded unchanged.
		/// </summary>
		public bool P_Rpy_Spell_Train( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Spell_Train rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Spell_Train도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_Train(rpy,Hd,6062);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Spell_Train catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6063, one below the enhance handler's 6064 that closes the run.
		/// </summary>
		public bool P_Rpy_Spell_Evolution( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Spell_Evolution rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Spell_Evolution도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_Evolution(rpy,Hd,6063);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Spell_Evolution catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6064, the last literal of the consecutive run that began at 6015. The next
		/// handler breaks the declaration-order pattern.
		/// </summary>
		public bool P_Rpy_Spell_Enhance( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Spell_Enhance rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Spell_Enhance도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Spell_Enhance(rpy,Hd,6064);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Spell_Enhance catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6066 even though it is declared before P_Rpy_Explore_Farm_Invite, which passes
		/// 6065. These two literals run opposite to the declaration order, so renumbering them by
		/// position would swap them.
		/// </summary>
		public bool P_Rpy_Explore_Invite_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Explore_Invite_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Explore_Invite_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Invite_List(rpy,Hd,6066);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Explore_Invite_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6065, one below the invite-list handler declared just above it.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Invite( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Explore_Farm_Invite rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Explore_Farm_Invite도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Farm_Invite(rpy,Hd,6065);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Explore_Farm_Invite catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6067, and the one-step order by declaration resumes after the pair above. Each
		/// handler from here through P_Rpy_Guild_Activity_List passes one more than the one before,
		/// ending at 6082.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Lookup( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Explore_Farm_Lookup rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Explore_Farm_Lookup도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Explore_Farm_Lookup(rpy,Hd,6067);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Explore_Farm_Lookup catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6068. This is the first of four ruin handlers, which take 6068 to 6071.
		/// </summary>
		public bool P_Rpy_Ruin_My_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Ruin_My_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Ruin_My_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Ruin_My_Info(rpy,Hd,6068);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Ruin_My_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6069, and the finish handler after it passes 6070. The start and finish replies
		/// are logged and forwarded separately.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Ruin_Attack_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Ruin_Attack_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Ruin_Attack_Start(rpy,Hd,6069);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Ruin_Attack_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6070. The finish reply reaches Recv_Rpy_Ruin_Attack_Finish only after its byRet
		/// has been written to the log.
		/// </summary>
		public bool P_Rpy_Ruin_Attack_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Ruin_Attack_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Ruin_Attack_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Ruin_Attack_Finish(rpy,Hd,6070);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Ruin_Attack_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6071. This closes the ruin group; the guild handlers that follow start at 6072.
		/// </summary>
		public bool P_Rpy_Ruin_Reward( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Ruin_Reward rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Ruin_Reward도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Ruin_Reward(rpy,Hd,6071);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Ruin_Reward catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6072. This is the first of the guild handlers, which run one step apart through
		/// the activity list at 6082.
		/// </summary>
		public bool P_Rpy_Guild_Create( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_Create rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_Create도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_Create(rpy,Hd,6072);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_Create catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6073. The list reply is forwarded whole, and only byRet is read for the log.
		/// </summary>
		public bool P_Rpy_Guild_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_List(rpy,Hd,6073);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6074. The search reply and the list reply above go to different Recv_ methods,
		/// even though both handlers have the same shape.
		/// </summary>
		public bool P_Rpy_Guild_Search( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_Search rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_Search도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_Search(rpy,Hd,6074);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_Search catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6075. A failure while forwarding the quit reply is recorded only through the
		/// error log call in the catch.
		/// </summary>
		public bool P_Rpy_Guild_Quit( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_Quit rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_Quit도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_Quit(rpy,Hd,6075);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_Quit catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6076. The info reply goes to Recv_Rpy_Guild_My_Guild_Info with its header.
		/// </summary>
		public bool P_Rpy_Guild_My_Guild_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_My_Guild_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_My_Guild_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_My_Guild_Info(rpy,Hd,6076);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_My_Guild_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6077, one above 6076 and one below the join handler's 6078.
		/// </summary>
		public bool P_Rpy_Guild_Manage( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_Manage rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_Manage도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_Manage(rpy,Hd,6077);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_Manage catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6078. The join reply is logged with byRet and then handed on.
		/// </summary>
		public bool P_Rpy_Guild_Join( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_Join rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_Join도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_Join(rpy,Hd,6078);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_Join catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6079. As with every reply in this class, a non-success byRet is still forwarded,
		/// because nothing here tests the value.
		/// </summary>
		public bool P_Rpy_Guild_Donate( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_Donate rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_Donate도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_Donate(rpy,Hd,6079);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_Donate catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6080, in sequence with the donate handler's 6079 above.
		/// </summary>
		public bool P_Rpy_Guild_Levelup( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_Levelup rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_Levelup도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_Levelup(rpy,Hd,6080);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_Levelup catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6081. The log reply is forwarded to Recv_Rpy_Guild_Log; this handler writes to
		/// LogWrite only to record the arrival.
		/// </summary>
		public bool P_Rpy_Guild_Log( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_Log rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_Log도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_Log(rpy,Hd,6081);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_Log catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6082, which ends the run started at 6067. The next two values, 6083 and 6084,
		/// belong to the two handlers at the top of the class.
		/// </summary>
		public bool P_Rpy_Guild_Activity_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Guild_Activity_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Guild_Activity_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Guild_Activity_List(rpy,Hd,6082);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Guild_Activity_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6085, continuing after the 6083 and 6084 used by the first two handlers in the
		/// class.
		/// </summary>
		public bool P_Rpy_Billing_Check( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Billing_Check rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Billing_Check도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Billing_Check(rpy,Hd,6085);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Billing_Check catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6086 and logs iRet instead of byRet, so Rpy_Verify_Receipt carries its result
		/// under that name. A rename of that field has to be matched in the log line.
		/// </summary>
		public bool P_Rpy_Verify_Receipt( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Verify_Receipt rpy)
		{
			try
			{
				// Reading iRet here is what throws if rpy is null, and the forward below is then
				// skipped.
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Verify_Receipt도착" + ",iRet:" + rpy.iRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Verify_Receipt(rpy,Hd,6086);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Verify_Receipt catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6088. No handler in this class passes 6087, so the literals jump by two between
		/// the receipt handler and this one.
		/// </summary>
		public bool P_Rpy_Event_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Event_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Event_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Event_List(rpy,Hd,6088);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Event_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6089. The event reward reply follows the list reply above with the next literal.
		/// </summary>
		public bool P_Rpy_Event_Reward( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Event_Reward rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Event_Reward도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Event_Reward(rpy,Hd,6089);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Event_Reward catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6090 and logs only the handler name, reading no field of the reply. A null rpy
		/// therefore does not fail in this handler and is passed to Recv_Rpy_C2S_Sync as it is.
		/// </summary>
		public bool P_Rpy_C2S_Sync( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_C2S_Sync rpy)
		{
			try
			{
				// With no field read, this log line cannot throw on a null reply, unlike the byRet
				// lines in most other handlers.
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_C2S_Sync도착" );
				Singleton<NetManager_GS>.instance.Recv_Rpy_C2S_Sync(rpy,Hd,6090);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_C2S_Sync catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6091 and, unlike P_Rpy_Arena_My_Info higher up, logs only the name. The reply
		/// reaches the forward without any field of it being read here.
		/// </summary>
		public bool P_Rpy_Arena_My_Info_Redis( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Arena_My_Info_Redis rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Arena_My_Info_Redis도착" );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_My_Info_Redis(rpy,Hd,6091);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Arena_My_Info_Redis catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6092 and logs byRet, unlike the suffixed info handler just above. A null reply is
		/// therefore caught here instead of being forwarded.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList_Redis( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Arena_MatchUserList_Redis rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Arena_MatchUserList_Redis도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Arena_MatchUserList_Redis(rpy,Hd,6092);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Arena_MatchUserList_Redis catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6093 and logs only the name. Whatever rpy holds, including null, is handed to
		/// Recv_Rpy_Quest_Info unchanged.
		/// </summary>
		public bool P_Rpy_Quest_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Quest_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Quest_Info도착" );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Quest_Info(rpy,Hd,6093);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Quest_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6094. Like the quest handler above, it logs only its name, so the reply object is
		/// forwarded without being touched here.
		/// </summary>
		public bool P_Rpy_Check_XignCode( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Check_XignCode rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Check_XignCode도착" );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Check_XignCode(rpy,Hd,6094);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Check_XignCode catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6095 and takes Rpy_MainShop_List, a type name without the _Info ending that this
		/// method and Recv_Rpy_MainShop_List_Info share. A search by one of these names won't find
		/// the other.
		/// </summary>
		public bool P_Rpy_MainShop_List_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_MainShop_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_MainShop_List_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_MainShop_List_Info(rpy,Hd,6095);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_MainShop_List_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6096, one above the shop list handler's 6095. The purchase reply is logged with
		/// byRet and then forwarded.
		/// </summary>
		public bool P_Rpy_MainShop_Buy( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_MainShop_Buy rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_MainShop_Buy도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_MainShop_Buy(rpy,Hd,6096);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_MainShop_Buy catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6097. This reply type is separate from the plain item-use reply handled by
		/// P_Rpy_Item_Use with 6023.
		/// </summary>
		public bool P_Rpy_Item_Use_Only_Exp( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Item_Use_Only_Exp rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Item_Use_Only_Exp도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Item_Use_Only_Exp(rpy,Hd,6097);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Item_Use_Only_Exp catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6098. The auto-equip reply goes to Recv_Rpy_Item_PutOn_Auto with the header.
		/// </summary>
		public bool P_Rpy_Item_PutOn_Auto( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Item_PutOn_Auto rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Item_PutOn_Auto도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Item_PutOn_Auto(rpy,Hd,6098);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Item_PutOn_Auto catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6099 and takes an Ntf_ message, though the parameter is named rpy. The log line
		/// names only the handler, so no field of the notification is read before it is forwarded.
		/// </summary>
		public bool P_Ntf_Mission_Complete_Popup( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Ntf_Mission_Complete_Popup rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Ntf_Mission_Complete_Popup도착" );
				Singleton<NetManager_GS>.instance.Recv_Ntf_Mission_Complete_Popup(rpy,Hd,6099);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Ntf_Mission_Complete_Popup catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6100. The coupon reply's byRet is written before Recv_Rpy_Coupon runs.
		/// </summary>
		public bool P_Rpy_Coupon( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Coupon rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Coupon도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Coupon(rpy,Hd,6100);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Coupon catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6101. The raid info, start and finish handlers take 6101, 6102 and 6103 in order.
		/// </summary>
		public bool P_Rpy_Raid_MyInfo( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Raid_MyInfo rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Raid_MyInfo도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Raid_MyInfo(rpy,Hd,6101);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Raid_MyInfo catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6102. The raid start reply is forwarded on its own, with no link kept to the
		/// finish handler below.
		/// </summary>
		public bool P_Rpy_Raid_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Raid_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Raid_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Raid_Start(rpy,Hd,6102);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Raid_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6103. This closes the raid trio; the package handlers continue at 6104.
		/// </summary>
		public bool P_Rpy_Raid_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Raid_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Raid_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Raid_Finish(rpy,Hd,6103);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Raid_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6104. The package info reply is logged and handed to
		/// Recv_Rpy_UserCash_Package_Info.
		/// </summary>
		public bool P_Rpy_UserCash_Package_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_UserCash_Package_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_UserCash_Package_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_UserCash_Package_Info(rpy,Hd,6104);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_UserCash_Package_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6105. The level-up package reply uses its own type and receiving method, separate
		/// from the info reply above.
		/// </summary>
		public bool P_Rpy_UserCash_LevelUp_Package_Recv( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_UserCash_LevelUp_Package_Recv rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_UserCash_LevelUp_Package_Recv도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_UserCash_LevelUp_Package_Recv(rpy,Hd,6105);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_UserCash_LevelUp_Package_Recv catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6106. Unlike every other handler here, it calls FuncRecvCommon with only the
		/// header and the literal. The contents of Rpy_Change_Language go no further than the byRet
		/// value written to the log.
		/// </summary>
		public bool P_Rpy_Change_Language( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Change_Language rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Change_Language도착" + ",byRet:" + rpy.byRet.ToString() );
				// Because rpy is not passed, changes to Rpy_Change_Language's fields have no
				// effect beyond this handler's log line.
				Singleton<NetManager_GS>.instance.FuncRecvCommon(Hd,6106);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Change_Language catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6107. The summon training handlers take 6107 to 6113, but two of them are not in
		/// declaration order.
		/// </summary>
		public bool P_Rpy_SummonTraining_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_SummonTraining_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_SummonTraining_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_SummonTraining_Info(rpy,Hd,6107);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_SummonTraining_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6108. The match reply is forwarded with the header after its byRet is logged.
		/// </summary>
		public bool P_Rpy_SummonTraining_MatchUser( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_SummonTraining_MatchUser rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_SummonTraining_MatchUser도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_SummonTraining_MatchUser(rpy,Hd,6108);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_SummonTraining_MatchUser catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6109. The finish handler declared next passes 6111, not 6110.
		/// </summary>
		public bool P_Rpy_SummonTraining_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_SummonTraining_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_SummonTraining_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_SummonTraining_Start(rpy,Hd,6109);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_SummonTraining_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6111 even though it is declared before the card summon handler, which passes
		/// 6110. Their literals run opposite to the order in which they are declared.
		/// </summary>
		public bool P_Rpy_SummonTraining_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_SummonTraining_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_SummonTraining_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_SummonTraining_Finish(rpy,Hd,6111);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_SummonTraining_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6110, one below the finish handler declared just above it.
		/// </summary>
		public bool P_Rpy_SummonTraining_Card_Summon( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_SummonTraining_Card_Summon rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_SummonTraining_Card_Summon도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_SummonTraining_Card_Summon(rpy,Hd,6110);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_SummonTraining_Card_Summon catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6112, and the one-step order resumes after the out-of-order pair above.
		/// </summary>
		public bool P_Rpy_SummonTraining_Reward( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_SummonTraining_Reward rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_SummonTraining_Reward도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_SummonTraining_Reward(rpy,Hd,6112);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_SummonTraining_Reward catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6113. This ends the summon training group; the tower handlers continue at 6114.
		/// </summary>
		public bool P_Rpy_SummonTraining_Reset( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_SummonTraining_Reset rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_SummonTraining_Reset도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_SummonTraining_Reset(rpy,Hd,6113);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_SummonTraining_Reset catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6114. The tower info, start and finish handlers take 6114, 6115 and 6116 in
		/// order.
		/// </summary>
		public bool P_Rpy_ChaosTower_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_ChaosTower_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_ChaosTower_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_ChaosTower_Info(rpy,Hd,6114);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_ChaosTower_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6115. The start reply goes to Recv_Rpy_ChaosTower_Start after its byRet is
		/// logged.
		/// </summary>
		public bool P_Rpy_ChaosTower_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_ChaosTower_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_ChaosTower_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_ChaosTower_Start(rpy,Hd,6115);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_ChaosTower_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6116. This closes the tower trio; the island notification follows with 6117.
		/// </summary>
		public bool P_Rpy_ChaosTower_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_ChaosTower_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_ChaosTower_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_ChaosTower_Finish(rpy,Hd,6116);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_ChaosTower_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6117, and its parameter is named ntf rather than rpy. The log line reads no
		/// field, so the notification is forwarded as received, including when it is null.
		/// </summary>
		public bool P_Ntf_Event_Heavenly_Island_Open( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Ntf_Event_Heavenly_Island_Open ntf)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Ntf_Event_Heavenly_Island_Open도착" );
				Singleton<NetManager_GS>.instance.Recv_Ntf_Event_Heavenly_Island_Open(ntf,Hd,6117);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Ntf_Event_Heavenly_Island_Open catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6118. The island info, start and finish replies take 6118, 6119 and 6120 in
		/// order.
		/// </summary>
		public bool P_Rpy_Heavenly_Island_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Heavenly_Island_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Heavenly_Island_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Heavenly_Island_Info(rpy,Hd,6118);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Heavenly_Island_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6119. The start reply is logged with byRet and forwarded with the header.
		/// </summary>
		public bool P_Rpy_Heavenly_Island_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Heavenly_Island_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Heavenly_Island_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Heavenly_Island_Start(rpy,Hd,6119);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Heavenly_Island_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6120. The next handler declared passes 6122; 6121 is used by the new-user
		/// attendance handler further down.
		/// </summary>
		public bool P_Rpy_Heavenly_Island_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Heavenly_Island_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Heavenly_Island_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Heavenly_Island_Finish(rpy,Hd,6120);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Heavenly_Island_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6122 and skips 6121. Its start counterpart, P_Rpy_Friend_Arena_Start, is declared
		/// far above and passes 6059.
		/// </summary>
		public bool P_Rpy_Friend_Arena_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Friend_Arena_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Friend_Arena_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Friend_Arena_Finish(rpy,Hd,6122);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Friend_Arena_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6123. The roulette info and play handlers take 6123 and 6124.
		/// </summary>
		public bool P_Rpy_Roulette_Gift_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Roulette_Gift_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Roulette_Gift_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Roulette_Gift_Info(rpy,Hd,6123);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Roulette_Gift_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6124. The play reply is forwarded only after its byRet has been logged.
		/// </summary>
		public bool P_Rpy_Roulette_Gift_Play( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Roulette_Gift_Play rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Roulette_Gift_Play도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Roulette_Gift_Play(rpy,Hd,6124);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Roulette_Gift_Play catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6121, lower than both of its neighbours. It takes Rpy_New_User_Attendance, whose
		/// name has an underscore that the method name and Recv_Rpy_NewUser_Attendance do not have.
		/// </summary>
		public bool P_Rpy_NewUser_Attendance( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_New_User_Attendance rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_NewUser_Attendance도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_NewUser_Attendance(rpy,Hd,6121);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_NewUser_Attendance catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6125. The guild dungeon handlers take 6125 to 6134, and two of them are out of
		/// order.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_Info(rpy,Hd,6125);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6126. The detail reply is separate from the info reply above, with its own type
		/// and receiving method.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Detail_Info( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_Detail_Info rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_Detail_Info도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_Detail_Info(rpy,Hd,6126);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_Detail_Info catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6127. The open reply is logged with byRet and forwarded with the header.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Open( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_Open rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_Open도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_Open(rpy,Hd,6127);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_Open catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6128. The deck set-back handler that follows passes 6129.
		/// </summary>
		public bool P_Rpy_GuildDungeon_DeckSet( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_DeckSet rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_DeckSet도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_DeckSet(rpy,Hd,6128);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_DeckSet catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6129. Its reply type is separate from the deck set reply above, so each goes to
		/// its own NetManager_GS method.
		/// </summary>
		public bool P_Rpy_GuildDungeon_DeckSet_Back( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_DeckSet_Back rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_DeckSet_Back도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_DeckSet_Back(rpy,Hd,6129);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_DeckSet_Back catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6130, and the finish handler after it passes 6131.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Start( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_Start rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_Start도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_Start(rpy,Hd,6130);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_Start catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6131. The give-up handler declared next passes 6133, not 6132.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_Finish(rpy,Hd,6131);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6133 even though it is declared before the give-up list handler, which passes
		/// 6132. Their literals run opposite to the order in which they are declared.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Giveup( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_Giveup rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_Giveup도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_Giveup(rpy,Hd,6133);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_Giveup catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6132, one below the give-up handler declared just above it.
		/// </summary>
		public bool P_Rpy_GuildDungeon_GiveupList( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_GiveupList rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_GiveupList도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_GiveupList(rpy,Hd,6132);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_GiveupList catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6134, and the one-step order resumes after the out-of-order pair above.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Rank_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_GuildDungeon_Rank_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_GuildDungeon_Rank_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_GuildDungeon_Rank_List(rpy,Hd,6134);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_GuildDungeon_Rank_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6135. The billing finish reply is logged with byRet and handed to
		/// Recv_Rpy_Taiwan_Billing_Finish.
		/// </summary>
		public bool P_Rpy_Taiwan_Billing_Finish( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_Taiwan_Billing_Finish rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_Taiwan_Billing_Finish도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_Taiwan_Billing_Finish(rpy,Hd,6135);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_Taiwan_Billing_Finish catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}

		/// <summary>
		/// Passes 6136, the largest literal in the class. A handler added after this one needs a
		/// value that no handler here already uses, and 6087 is the only gap inside the range.
		/// </summary>
		public bool P_Rpy_BM_Product_List( HostID remote , RmiContext rmiContext, _CommonHeader Hd , Rpy_BM_Product_List rpy)
		{
			try
			{
				MonoSingleton< LogWrite >.instance.SendLogMessage( "P_Rpy_BM_Product_List도착" + ",byRet:" + rpy.byRet.ToString() );
				Singleton<NetManager_GS>.instance.Recv_Rpy_BM_Product_List(rpy,Hd,6136);
			}
			catch (System.Exception e)
			{
				string errMsg = "### P_Rpy_BM_Product_List catch! e : " + e.ToString();
				MonoSingleton< LogWrite >.instance.SendLogErrorMessage( errMsg );
			}
			return true;
		}
	}
}
