// Stand-in for the login/load-balancer server (LS): the server list names the stand-in game server and chat server
// on 127.0.0.1.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using SRNet;

internal class StandInLoadBalanceServer : StandInServer
{
	private const byte GameServerType = 0;
	private const byte ChatServerType = 1;

	private readonly LSC2S.Stub m_stub = new LSC2S.Stub();
	private readonly LSS2C.Proxy m_proxy = new LSS2C.Proxy();

	public StandInLoadBalanceServer(StandInServers owner) : base(owner, "LS")
	{
		m_stub.P_Req_LS_ServerList = ServerList;
		m_stub.P_Ntf_LS_TimeStamp = (remote, rmiContext, Hd, req) => true;
		m_stub.P_Req_Ping_LS = Ping;
	}

	protected override void Attach(NetServer server)
	{
		server.AttachStub(m_stub);
		server.AttachProxy(m_proxy);
	}

	private static TServerList Entry(byte serverType, int port)
	{
		TServerList entry = new TServerList();
		entry.iMSIndex = 1;
		entry.byServerType = serverType;
		entry.ulIPAddress = StandInServers.LoopbackNumber();
		entry.wTCPPort = (short)port;
		entry.wCurrentUser = 0;
		entry.wMaxUser = StandInData.MaxUsers;
		entry.wUniqueServerIndex = 1;
		return entry;
	}

	private bool ServerList(HostID remote, RmiContext rmiContext, _CommonLSHeader Hd, Req_LS_GameServer_List req)
	{
		Rpy_LS_GameServer_List rpy = new Rpy_LS_GameServer_List();
		rpy.byRet = 1;
		rpy.list_tGSList = new List<TServerList>();
		rpy.list_tGSList.Add(Entry(GameServerType, m_owner.GamePort));
		rpy.list_tCSList = new List<TServerList>();
		rpy.list_tCSList.Add(Entry(ChatServerType, m_owner.ChatPort));

		_CommonLSHeader hd = new _CommonLSHeader();
		hd.iLoginVersion = Hd.iLoginVersion;
		hd.byPhone = Hd.byPhone;
		hd.iChannelNo_LS = Hd.iChannelNo_LS;
		m_proxy.P_Rpy_LS_ServerList(remote, ReplyContext(rmiContext), hd, rpy);
		return true;
	}

	private bool Ping(HostID remote, RmiContext rmiContext)
	{
		Rpy_Ping_LS rpy = new Rpy_Ping_LS();
		rpy.iProcessPID = Environment.ProcessId;
		rpy.szFileRoute = string.Empty;
		m_proxy.P_Rpy_Ping_LS(remote, ReplyContext(rmiContext), rpy);
		return true;
	}
}
