using System;
using System.Diagnostics;
using System.Threading;
using Nettention.Proud;
using SRNet;
using UnityEngine;
using Xunit;

// The engine stand-in is one static loop; tests that drive it must not run side by side.
[Collection("EngineHost")]
public class NetLoginTests
{
	// Steps the engine one frame at a time until the condition holds or the real-time limit passes;
	// the network threads need real time between frames.
	static bool StepUntil(Func<bool> cond, int timeoutMs)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!cond())
		{
			if (sw.ElapsedMilliseconds > timeoutMs)
				return false;
			EngineHost.Step(1);
			Thread.Sleep(2);
		}
		return true;
	}

	[Fact]
	public void MemberCheckGoesOutAndItsReplyReachesNetManagerGS()
	{
		// The setting that points every server address at the local stand-ins.
		Environment.SetEnvironmentVariable("SRNET_SERVER_ADDR", "127.0.0.1");
		EngineHost.Reset();
		EngineHost.LogToConsole = false;
		// GameManager (first touched by the send) needs the InGameManager object of the first scene.
		EngineHost.RegisterScene("NetLoginTest", 0, () => { new GameObject("InGameManager"); });
		EngineHost.Start("NetLoginTest");

		// A game server from the project's own server-side stub and proxy.
		object gate = new object();
		_CommonHeader reqHd = null;
		Req_Member_Check req = null;
		NetServer server = new NetServer();
		GameC2S.Stub c2sStub = new GameC2S.Stub();
		GameS2C.Proxy s2cProxy = new GameS2C.Proxy();
		c2sStub.P_Req_Member_Check = (remote, rmiContext, Hd, r) =>
		{
			lock (gate)
			{
				reqHd = Hd;
				req = r;
			}
			_CommonHeader hd = new _CommonHeader();
			hd.iLoginVersion = Hd.iLoginVersion;
			hd.byPhone = Hd.byPhone;
			hd.iChannelNo_CS = Hd.iChannelNo_CS;
			hd.iAlarm = 0;
			hd.lServerTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			hd.lPacketSendTime = Hd.lPacketSendTime;
			// A reply repeats the request's RMI number, which clears the client's resend queue.
			hd.iRmiNo = Hd.iRmiNo;
			hd.iSeqNo = Hd.iSeqNo;
			Rpy_Member_Check rpy = new Rpy_Member_Check();
			rpy.byRet = (byte)MEMBER_CHECK_RET.REF_MUST_GOTO_USER_CREATE;
			rpy.strUserID = r.strLoginToken;
			rpy.strNickName = "Tester";
			rpy.strCountryCode = "TW";
			rpy.iSvrVersion = 1;
			s2cProxy.P_Rpy_Member_Check(remote, RmiContext.ReliableSend, hd, rpy);
			return true;
		};
		server.AttachStub(c2sStub);
		server.AttachProxy(s2cProxy);
		StartServerParameter param = new StartServerParameter();
		param.tcpPort = 0;
		param.protocolVersion = AppCommon.m_Version;
		server.Start(param);

		NetGS gs = null;
		try
		{
			DefAddr addr = Singleton<DefAddr>.instance;
			addr.SetAddr();
			Assert.Equal("127.0.0.1", addr.NET_GAME_SERVER_ADDR);
			Assert.Equal("127.0.0.1", addr.NET_ACCOUNT_SERVER_ADDR);
			// The port the server list reply would give.
			addr.NET_GAME_SERVER_PORT = server.TcpPort;

			GameManager gm = MonoSingleton<GameManager>.instance;
			Info_Manager im = MonoSingleton<Info_Manager>.instance;
			if (im.User == null)
				im.Init();
			im.User.sUser.strUserID = "user01";

			gs = MonoSingleton<NetGS>.instance;
			// NetGS builds its connection in Start, on the next frame.
			EngineHost.Step(1);
			Assert.NotNull(gs.NetBase);

			NetManager_GS mgr = Singleton<NetManager_GS>.instance;
			DateTime before = DateTime.Now;
			gs.ConnectGS();

			Assert.True(StepUntil(() => { lock (gate) return req != null; }, 10000), "the server got no Member_Check");
			lock (gate)
			{
				Assert.Equal(5083, reqHd.iRmiNo);
				Assert.Equal(AppCommon.iLoginVersion, reqHd.iLoginVersion);
				Assert.Equal("user01", req.strLoginToken);
				Assert.Equal((byte)0, req.byLoginType);
			}
			Assert.True(gs.NetBase.m_eventSink.IsConnected);

			// Recv_Rpy_Member_Check starts with FuncRecvCommon, the only place that ends the pending send.
			Assert.True(StepUntil(() => !mgr.isPacketSend && mgr.iPacketEndTime >= before, 10000), "the reply did not reach NetManager_GS");
		}
		finally
		{
			if (gs != null && gs.NetBase != null)
				gs.NetDisconnect(false);
			server.Stop();
			EngineHost.Reset();
			Environment.SetEnvironmentVariable("SRNET_SERVER_ADDR", null);
		}
	}
}
