using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Nettention.Proud;
using SRNet;
using Xunit;

// The stand-in game server driven by the project's own client proxy and stub over loopback.
public class StandInServerTests
{
	/// <summary>
	/// Holds one connection. LastHd and the reply fields are written by stub handlers during Pump,
	/// so they are read only after Pump returns true.
	/// </summary>
	class Client : IDisposable
	{
		public readonly NetClient Net = new NetClient();
		public readonly GameC2S.Proxy Proxy = new GameC2S.Proxy();
		public readonly GameS2C.Stub Stub = new GameS2C.Stub();
		public _CommonHeader LastHd;
		public Rpy_Member_Check MemberCheck;
		public Rpy_User_Create UserCreate;
		public Rpy_Login Login;
		/// <summary>
		/// Counts requests, so each header gets a new sequence number starting at 1.
		/// </summary>
		int m_seq;

		public Client(int port)
		{
			Net.AttachProxy(Proxy);
			Net.AttachStub(Stub);
			Stub.P_Rpy_Member_Check = (remote, ctx, Hd, rpy) => { LastHd = Hd; MemberCheck = rpy; return true; };
			Stub.P_Rpy_User_Create = (remote, ctx, Hd, rpy) => { LastHd = Hd; UserCreate = rpy; return true; };
			Stub.P_Rpy_Login = (remote, ctx, Hd, rpy) => { LastHd = Hd; Login = rpy; return true; };
			bool joined = false;
			ErrorInfo joinError = null;
			// joined turns true on any join result, so the constructor can report the error type
			// instead of only timing out.
			Net.JoinServerCompleteHandler = (info, reply) => { joined = true; joinError = info; };
			NetConnectionParam param = new NetConnectionParam();
			param.serverIP = "127.0.0.1";
			param.serverPort = (ushort)port;
			param.protocolVersion = AppCommon.m_Version;
			Assert.True(Net.Connect(param));
			Assert.True(Pump(() => joined), "no join result");
			Assert.Equal(ErrorType.Ok, joinError.errorType);
		}

		public bool Pump(Func<bool> done)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!done())
			{
				if (sw.ElapsedMilliseconds > 10000)
					return false;
				Net.FrameMove();
				Thread.Sleep(2);
			}
			return true;
		}

		public _CommonHeader Header(int rmiNo)
		{
			_CommonHeader hd = new _CommonHeader();
			hd.iLoginVersion = AppCommon.iLoginVersion;
			hd.iRmiNo = rmiNo;
			hd.iSeqNo = ++m_seq;
			// Cleared with each new header, so a check cannot read the header of an earlier reply.
			LastHd = null;
			return hd;
		}

		public Rpy_Member_Check SendMemberCheck(string userID)
		{
			Req_Member_Check req = new Req_Member_Check();
			req.strLoginToken = userID;
			// Cleared before sending, so Pump waits for this request's reply and not for one left
			// over from an earlier request.
			MemberCheck = null;
			Proxy.P_Req_Member_Check(HostID.HostID_Server, RmiContext.ReliableSend, Header(5083), req);
			Assert.True(Pump(() => MemberCheck != null), "no Member_Check reply");
			return MemberCheck;
		}

		public Rpy_User_Create SendUserCreate(string userID, string nickName, int summonerPID)
		{
			Req_User_Create req = new Req_User_Create();
			req.strUserID = userID;
			req.strUserPassword = string.Empty;
			req.strNickName = nickName;
			req.iCardPID = summonerPID;
			UserCreate = null;
			Proxy.P_Req_User_Create(HostID.HostID_Server, RmiContext.ReliableSend, Header(5084), req);
			Assert.True(Pump(() => UserCreate != null), "no User_Create reply");
			return UserCreate;
		}

		public Rpy_Login SendLogin(string userID)
		{
			Req_Login req = new Req_Login();
			req.strID = userID;
			req.strPW = string.Empty;
			_CheckSum checksum = new _CheckSum();
			// An empty checksum list, so the request carries no entries.
			checksum.lstCheckSum = new List<SCheckSum>();
			Login = null;
			Proxy.P_Req_Login(HostID.HostID_Server, RmiContext.ReliableSend, Header(5002), req, checksum);
			Assert.True(Pump(() => Login != null), "no Login reply");
			return Login;
		}

		public void Dispose()
		{
			Net.Disconnect();
		}
	}

	[Fact]
	public void NewUserIsCreatedThenLogsIn()
	{
		using (StandInServers servers = StandInServers.Start(0, 0, 0, 0, 0))
		using (Client c = new Client(servers.GamePort))
		{
			servers.Log = null;
			Assert.NotEqual(0, servers.GamePort);

			Rpy_Member_Check check = c.SendMemberCheck("member-1");
			// An ID the server has not seen gets REF_MUST_USER_CREATE; after User_Create, the same
			// ID gets REF_MUST_GOTO_USER_CREATE along with the stored nickname.
			Assert.Equal((byte)MEMBER_CHECK_RET.REF_MUST_USER_CREATE, check.byRet);
			Assert.Equal(5083, c.LastHd.iRmiNo);
			Assert.Equal(0, c.LastHd.iAlarm);
			Assert.True(c.LastHd.lServerTime > 0);

			Rpy_User_Create created = c.SendUserCreate("member-1", "Hero", 7);
			Assert.Equal((byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_OK, created.byRet);
			Assert.Equal("Hero", created.strNickName);
			Assert.Equal(5084, c.LastHd.iRmiNo);
			// Exactly one account exists after the create.
			Assert.Equal(1, servers.Accounts.Count);

			check = c.SendMemberCheck("member-1");
			Assert.Equal((byte)MEMBER_CHECK_RET.REF_MUST_GOTO_USER_CREATE, check.byRet);
			Assert.Equal("Hero", check.strNickName);

			Rpy_Login login = c.SendLogin("member-1");
			Assert.Equal((byte)ERROR_LOGIN.REF_ERROR_LOGIN_OK, login.byRet);
			Assert.Equal("Hero", login.strNickname);
			Assert.Equal(StandInData.StartGold, login.iGold);
			Assert.Equal(StandInData.StartDia, login.iDia);
			Assert.NotNull(login.list_Unique_Icon);
			Assert.NotNull(login.lst_PackageProduct);
			Assert.Equal(5002, c.LastHd.iRmiNo);
			// The gold in the login reply matches the account the server stores.
			Assert.Equal(StandInData.StartGold, servers.Accounts.Find("member-1").Gold);
		}
	}

	[Fact]
	public void EmptyOrTakenNicknameIsRefused()
	{
		using (StandInServers servers = StandInServers.Start(0, 0, 0, 0, 0))
		using (Client c = new Client(servers.GamePort))
		{
			servers.Log = null;
			c.SendMemberCheck("member-2");
			// A nickname made only of spaces is refused with Name_Syntax, and no account is
			// created.
			Rpy_User_Create refused = c.SendUserCreate("member-2", "  ", 7);
			Assert.Equal((byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_Name_Syntax, refused.byRet);
			Assert.Equal(0, servers.Accounts.Count);

			Assert.Equal((byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_OK, c.SendUserCreate("member-2", "Taken", 7).byRet);
			c.SendMemberCheck("member-3");
			// "taken" differs from the stored "Taken" only in case and is still refused as
			// Name_Overlap, so the name check ignores case.
			Assert.Equal((byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_Name_Overlap, c.SendUserCreate("member-3", "taken", 7).byRet);
			Assert.Null(servers.Accounts.Find("member-3"));

			// A user that was never created cannot log in.
			Assert.Equal((byte)ERROR_LOGIN.REF_ERROR_LOGIN_NotUser, c.SendLogin("member-3").byRet);
		}
	}
}
