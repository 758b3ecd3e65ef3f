/*
 * Checks that the project's RMI proxies, stubs and MyMarshaler carry headers, login requests and
 * card lists without change. The first fact starts a NetServer on a free port with the server-side
 * halves, connects a NetClient with the client-side halves, and sends Req_Login. The server's
 * handler answers at once with Rpy_Card_List, and the test compares every field on both ends. The
 * client only receives while PumpUntil calls FrameMove, and its reply handler runs on the test
 * thread. The second fact writes a Rpy_Card_List into a Message by hand, reads it back, and shows
 * that a truncated copy sets ReadFailed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Nettention.Proud;
using SRNet;
using Xunit;

// The game's own RMI code over the ProudNet stand-in: a request from the client's GameC2S.Proxy reaches the
// server's GameC2S.Stub, and a reply from the server's GameS2C.Proxy reaches the client's GameS2C.Stub.
public class RmiRoundTripTests
{
	/// <summary>
	/// Passed as protocolVersion to both the server and the client, so the two sides match.
	/// </summary>
	private static readonly Nettention.Proud.Guid Version = new Nettention.Proud.Guid("{0x11223344,0x5566,0x7788,{0x99,0xaa,0xbb,0xcc,0xdd,0xee,0xff,0x01}}");

	/// <summary>
	/// Fills every header field with a distinct nonzero value, so a field that is dropped or
	/// swapped in marshaling shows up in AssertSameHeader; only the RMI number changes between
	/// calls.
	/// </summary>
	private static _CommonHeader MakeHeader(int rmiNo)
	{
		_CommonHeader hd = new _CommonHeader();
		hd.iLoginVersion = 7;
		hd.byPhone = 11;
		hd.iChannelNo_CS = 2;
		hd.iAlarm = 0x1234;
		hd.lLastLoginTime = 1500000000L;
		hd.lServerTime = 1600000000L;
		hd.lPacketSendTime = 1700000000L;
		hd.iRmiNo = rmiNo;
		hd.iSeqNo = 42;
		return hd;
	}

	/// <summary>
	/// The artifact list depends on pid (pid 10 gives 910 and 911), and the three lists have
	/// different lengths (2, 1, 3), so a count read for the wrong list would misalign every field
	/// after it. A skill level of 250 is above the signed-byte range, which checks that the byte
	/// list keeps its full unsigned range.
	/// </summary>
	private static SCard MakeCard(long uid, int pid)
	{
		SCard card = new SCard();
		card.lCard_UID = uid;
		card.iChar_PID = pid;
		card.byCharType = 3;
		card.iDeckInfo = 5;
		card.iDeckLocationInfo = 1;
		card.byEvolution = 2;
		card.byEnhance = 9;
		card.iExp = 12345;
		card.iSummonTrainExp = 77;
		card.byTrainDeckPos = 4;
		card.list_Artifact_PID = new List<int> { 900 + pid, 901 + pid };
		card.list_Artifact_EnhancePoint = new List<int> { 3 };
		card.list_Skill_Level = new List<byte> { 1, 2, 250 };
		return card;
	}

	/// <summary>
	/// Compares field by field because the two headers are separate objects from the two ends;
	/// comparing the objects themselves would compare references unless the type overrides Equals.
	/// </summary>
	private static void AssertSameHeader(_CommonHeader a, _CommonHeader b)
	{
		Assert.Equal(a.iLoginVersion, b.iLoginVersion);
		Assert.Equal(a.byPhone, b.byPhone);
		Assert.Equal(a.iChannelNo_CS, b.iChannelNo_CS);
		Assert.Equal(a.iAlarm, b.iAlarm);
		Assert.Equal(a.lLastLoginTime, b.lLastLoginTime);
		Assert.Equal(a.lServerTime, b.lServerTime);
		Assert.Equal(a.lPacketSendTime, b.lPacketSendTime);
		Assert.Equal(a.iRmiNo, b.iRmiNo);
		Assert.Equal(a.iSeqNo, b.iSeqNo);
	}

	private static void AssertSameCard(SCard a, SCard b)
	{
		Assert.Equal(a.lCard_UID, b.lCard_UID);
		Assert.Equal(a.iChar_PID, b.iChar_PID);
		Assert.Equal(a.byCharType, b.byCharType);
		Assert.Equal(a.iDeckInfo, b.iDeckInfo);
		Assert.Equal(a.iDeckLocationInfo, b.iDeckLocationInfo);
		Assert.Equal(a.byEvolution, b.byEvolution);
		Assert.Equal(a.byEnhance, b.byEnhance);
		Assert.Equal(a.iExp, b.iExp);
		Assert.Equal(a.iSummonTrainExp, b.iSummonTrainExp);
		Assert.Equal(a.byTrainDeckPos, b.byTrainDeckPos);
		// Assert.Equal on two lists compares them item by item, so both order and length count.
		Assert.Equal(a.list_Artifact_PID, b.list_Artifact_PID);
		Assert.Equal(a.list_Artifact_EnhancePoint, b.list_Artifact_EnhancePoint);
		Assert.Equal(a.list_Skill_Level, b.list_Skill_Level);
	}

	// Pumps the client's FrameMove on this thread until the condition holds or 10 seconds pass.
	private static bool PumpUntil(NetClient client, Func<bool> done)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!done())
		{
			if (sw.ElapsedMilliseconds > 10000)
				return false;
			// FrameMove is what hands received join results and RMI calls to the client's handlers
			// on the calling thread; without it, joined and replied never change.
			client.FrameMove();
			Thread.Sleep(5);
		}
		return true;
	}

	[Fact]
	public void RequestReachesServerStubAndReplyReachesClientStub()
	{
		// Collects warnings from either side's handler. The list is locked because the handlers
		// may be called from other threads, and the test requires it to stay empty.
		List<string> warnings = new List<string>();

		// server: the project's server-side halves
		NetServer server = new NetServer();
		GameC2S.Stub serverStub = new GameC2S.Stub();
		GameS2C.Proxy serverProxy = new GameS2C.Proxy();
		server.AttachStub(serverStub);
		server.AttachProxy(serverProxy);
		server.WarningHandler = (ErrorInfo e) => { lock (warnings) warnings.Add("server: " + e); };

		// replyHd below uses the same RMI number as this request header, so the reply header can
		// be checked against a known value.
		_CommonHeader sentHd = MakeHeader((int)GameC2S.Common.P_Req_Login);
		Req_Login sentReq = new Req_Login();
		sentReq.byLoginType = 1;
		sentReq.strID = "guest-0001";
		// An empty password checks that a zero-length string survives the round trip.
		sentReq.strPW = "";
		sentReq.byLanguage = 3;
		_CheckSum sentSum = new _CheckSum();
		sentSum.lstCheckSum = new List<SCheckSum>();
		sentSum.lstCheckSum.Add(new SCheckSum { byMasterType = 1, iCheckSum = 1111 });
		// The negative checksum -5 in the second entry is checked on the server side, so a sign
		// lost in marshaling would fail the test.
		sentSum.lstCheckSum.Add(new SCheckSum { byMasterType = 9, iCheckSum = -5 });

		Rpy_Card_List sentRpy = new Rpy_Card_List();
		sentRpy.byRet = 1;
		sentRpy.iPageCurCnt = 0;
		sentRpy.iPageMaxCnt = 1;
		sentRpy.CardList = new List<SCard> { MakeCard(1001, 10), MakeCard(1002, 20) };
		_CommonHeader replyHd = MakeHeader((int)GameC2S.Common.P_Req_Login);

		HostID gotRemote = HostID.HostID_None;
		_CommonHeader gotHd = null;
		Req_Login gotReq = null;
		_CheckSum gotSum = null;
		ManualResetEventSlim requestArrived = new ManualResetEventSlim(false);
		// The test blocks on requestArrived instead of pumping the server, so this handler is
		// called from the server's own threads. It stores what arrived, signals the test, then
		// answers the same remote with the card list from inside the handler.
		serverStub.P_Req_Login = (HostID remote, RmiContext ctx, _CommonHeader Hd, Req_Login req, _CheckSum Checksum) =>
		{
			gotRemote = remote;
			gotHd = Hd;
			gotReq = req;
			gotSum = Checksum;
			requestArrived.Set();
			serverProxy.P_Rpy_Card_List(remote, RmiContext.ReliableSend, replyHd, sentRpy);
			return true;
		};

		StartServerParameter param = new StartServerParameter();
		// Port 0 lets the server pick a free port, which is read back later through
		// server.TcpPort.
		param.tcpPort = 0;
		param.protocolVersion = Version;
		server.Start(param);

		// client: the project's client-side halves
		NetClient client = new NetClient();
		GameC2S.Proxy clientProxy = new GameC2S.Proxy();
		GameS2C.Stub clientStub = new GameS2C.Stub();
		client.AttachProxy(clientProxy);
		client.AttachStub(clientStub);
		client.WarningHandler = (ErrorInfo e) => { lock (warnings) warnings.Add("client: " + e); };
		bool joined = false;
		// joined becomes true only for an Ok result; any other result leaves PumpUntil to time out
		// with "no join".
		client.JoinServerCompleteHandler = (ErrorInfo info, ByteArray reply) => { joined = info.errorType == ErrorType.Ok; };

		int testThread = Thread.CurrentThread.ManagedThreadId;
		int handlerThread = -1;
		_CommonHeader gotReplyHd = null;
		Rpy_Card_List gotRpy = new Rpy_Card_List();
		bool replied = false;
		// Records the thread it runs on, so the test can prove that replies are delivered on the
		// thread that calls FrameMove.
		clientStub.P_Rpy_Card_List = (HostID remote, RmiContext ctx, _CommonHeader Hd, Rpy_Card_List rpy) =>
		{
			handlerThread = Thread.CurrentThread.ManagedThreadId;
			gotReplyHd = Hd;
			gotRpy = rpy;
			replied = true;
			return true;
		};

		try
		{
			NetConnectionParam cp = new NetConnectionParam();
			cp.serverIP = "127.0.0.1";
			cp.serverPort = (ushort)server.TcpPort;
			cp.protocolVersion = Version;
			Assert.True(client.Connect(cp));
			Assert.True(PumpUntil(client, () => joined), "no join");
			Assert.True(client.HasServerConnection());

			// Arrival is checked separately through requestArrived, with a ten-second limit.
			Assert.True(clientProxy.P_Req_Login(HostID.HostID_Server, RmiContext.ReliableSend, sentHd, sentReq, sentSum));
			Assert.True(requestArrived.Wait(10000), "the request did not reach the server stub");
			// The server sees the client under the host ID that the client got when it joined.
			Assert.Equal(client.LocalHostID, gotRemote);
			AssertSameHeader(sentHd, gotHd);
			Assert.Equal(sentReq.byLoginType, gotReq.byLoginType);
			Assert.Equal(sentReq.strID, gotReq.strID);
			Assert.Equal(sentReq.strPW, gotReq.strPW);
			Assert.Equal(sentReq.byLanguage, gotReq.byLanguage);
			Assert.Equal(2, gotSum.lstCheckSum.Count);
			Assert.Equal(9, gotSum.lstCheckSum[1].byMasterType);
			Assert.Equal(-5, gotSum.lstCheckSum[1].iCheckSum);

			// The reply reaches the client stub only while FrameMove is pumped here.
			Assert.True(PumpUntil(client, () => replied), "the reply did not reach the client stub");
			Assert.Equal(testThread, handlerThread);
			AssertSameHeader(replyHd, gotReplyHd);
			Assert.Equal(sentRpy.byRet, gotRpy.byRet);
			Assert.Equal(sentRpy.iPageMaxCnt, gotRpy.iPageMaxCnt);
			Assert.Equal(2, gotRpy.CardList.Count);
			AssertSameCard(sentRpy.CardList[0], gotRpy.CardList[0]);
			AssertSameCard(sentRpy.CardList[1], gotRpy.CardList[1]);
			lock (warnings)
				Assert.Empty(warnings);
		}
		finally
		{
			// Runs even when an assertion fails, so the connection and the server are closed
			// before other tests run.
			client.Disconnect();
			server.Stop();
		}
	}

	[Fact]
	public void CardListMessageReadsBackWhatWasWritten()
	{
		Rpy_Card_List sent = new Rpy_Card_List();
		sent.byRet = 1;
		sent.iPageCurCnt = 3;
		sent.iPageMaxCnt = 4;
		sent.CardList = new List<SCard> { MakeCard(7, 1), MakeCard(8, 2), MakeCard(9, 3) };
		// Clearing the middle card's skill list puts a zero-length list between two full ones, so
		// a wrong count there would shift every field of the third card.
		sent.CardList[1].list_Skill_Level.Clear();

		// Writes the RMI id, then the header, then the body, in the same order as they are read
		// back below.
		Message msg = new Message();
		msg.Write(GameS2C.Common.P_Rpy_Card_List);
		MyMarshaler.Write(msg, MakeHeader(5003));
		MyMarshaler.Write(msg, sent);

		Message got = new Message(msg.Data);
		RmiID id;
		Assert.True(got.Read(out id));
		Assert.Equal(GameS2C.Common.P_Rpy_Card_List, id);
		_CommonHeader hd;
		MyMarshaler.Read(got, out hd);
		AssertSameHeader(MakeHeader(5003), hd);
		Rpy_Card_List back;
		MyMarshaler.Read(got, out back);
		Assert.Equal(3, back.iPageCurCnt);
		Assert.Equal(4, back.iPageMaxCnt);
		Assert.Equal(3, back.CardList.Count);
		for (int i = 0; i < 3; i++)
			AssertSameCard(sent.CardList[i], back.CardList[i]);
		// every byte consumed, none missing: the counts and the items agree
		Assert.False(got.ReadFailed);
		// ReadOffset equal to Length shows that no bytes were left unread after the last card.
		Assert.Equal(got.Length, got.ReadOffset);

		// a message cut inside the list is noticed
		byte[] data = msg.Data;
		// Dropping the last three bytes cuts into the tail of the last card. The reads go on
		// anyway, and the failure shows only in ReadFailed.
		Message cut = new Message(data.AsSpan(0, data.Length - 3).ToArray());
		cut.Read(out id);
		MyMarshaler.Read(cut, out hd);
		MyMarshaler.Read(cut, out back);
		Assert.True(cut.ReadFailed);
	}
}
