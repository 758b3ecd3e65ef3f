// Stand-in for the channel server (CHS): one channel, in use, whose load balancer is the stand-in's on 127.0.0.1,
// and the channels StandInData.MoreChannels adds (same load balancer).
using System.Collections.Generic;
using Nettention.Proud;
using SRNet;

internal class StandInChannelServer : StandInServer
{
	private readonly CHSC2S.Stub m_stub = new CHSC2S.Stub();
	private readonly CHSS2C.Proxy m_proxy = new CHSS2C.Proxy();

	public StandInChannelServer(StandInServers owner) : base(owner, "CHS")
	{
		m_stub.P_Req_CHS_Login = Login;
	}

	protected override void Attach(NetServer server)
	{
		server.AttachStub(m_stub);
		server.AttachProxy(m_proxy);
	}

	private bool Login(HostID remote, RmiContext rmiContext, _CommonCHSHeader Hd, Req_CHS_Login req)
	{
		Info_Channel.ChannelInfo channel = new Info_Channel.ChannelInfo();
		channel.iGroupNo = 1;
		channel.szGroupName = StandInData.ChannelName;
		channel.szLSIP = "127.0.0.1";
		channel.wPort = (short)m_owner.LoadBalancePort;
		channel.byState = (byte)UI_Server.ESERVER_STATE.GOOD;
		channel.byUse = 1;

		Rpy_CHS_Login rpy = new Rpy_CHS_Login();
		rpy.byRet = 1;
		rpy.lstServerState = new List<Info_Channel.ChannelInfo>();
		rpy.lstServerState.Add(channel);
		for (int i = 0; i < StandInData.MoreChannels.GetLength(0); i++)
		{
			Info_Channel.ChannelInfo more = new Info_Channel.ChannelInfo();
			more.iGroupNo = i + 2;
			more.szGroupName = StandInData.ChannelName + " " + more.iGroupNo;
			more.szLSIP = channel.szLSIP;
			more.wPort = channel.wPort;
			more.byUse = StandInData.MoreChannels[i, 0];
			more.byState = StandInData.MoreChannels[i, 1];
			rpy.lstServerState.Add(more);
		}

		_CommonCHSHeader hd = new _CommonCHSHeader();
		hd.iLoginVersion = Hd.iLoginVersion;
		hd.byPhone = Hd.byPhone;
		hd.iChannelNo_CHS = channel.iGroupNo;
		m_proxy.P_Rpy_CHS_Login(remote, ReplyContext(rmiContext), hd, rpy);
		return true;
	}
}
