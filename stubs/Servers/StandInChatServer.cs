// Stand-in for the chat server (CS): logs a player into a channel and passes each chat line to every player in the
// same channel (the sender too); a guild line goes to the members of the sender's guild instead.
using System.Collections.Generic;
using Nettention.Proud;
using SRNet;

internal class StandInChatServer : StandInServer
{
	private class Member
	{
		public long lUserNo;
		public int iChannelNo;
		public byte byLanguage;
	}

	private readonly ChatC2S.Stub m_stub = new ChatC2S.Stub();
	private readonly ChatS2C.Proxy m_proxy = new ChatS2C.Proxy();
	// Touched on the server's dispatch thread only.
	private readonly Dictionary<HostID, Member> m_members = new Dictionary<HostID, Member>();

	public StandInChatServer(StandInServers owner) : base(owner, "CS")
	{
		m_stub.P_Req_CS_Login = Login;
		m_stub.P_Ntf_CS_Chat = Chat;
		m_stub.P_Req_CS_Change_Channel = ChangeChannel;
		m_stub.P_Ntf_CS_Client_Dump = ClientDump;
		m_stub.P_Req_CS_Change_Language = ChangeLanguage;
	}

	protected override void Attach(NetServer server)
	{
		server.AttachStub(m_stub);
		server.AttachProxy(m_proxy);
	}

	protected override void OnLeave(HostID host)
	{
		m_members.Remove(host);
	}

	private static int ValidChannel(int channelNo)
	{
		return channelNo >= 1 && channelNo <= StandInData.ChatChannelCount ? channelNo : 1;
	}

	private static _CommonCSHeader Header(_CommonCSHeader request, int channelNo)
	{
		_CommonCSHeader hd = new _CommonCSHeader();
		hd.iLoginVersion = request != null ? request.iLoginVersion : AppCommon.iLoginVersion;
		hd.byPhone = request != null ? request.byPhone : (byte)0;
		hd.iChannelNo_CS = channelNo;
		return hd;
	}

	private bool Login(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Req_CS_Login req)
	{
		Member m = new Member();
		m.lUserNo = req.lUserNo;
		m.iChannelNo = ValidChannel(req.iChannelNo);
		m.byLanguage = req.byLanguage;
		m_members[remote] = m;

		Rpy_CS_Login rpy = new Rpy_CS_Login();
		rpy.byRet = (byte)_Rpy_CS_Login.SUCCESS;
		rpy.iHostID = (int)remote;
		rpy.iChannelNo = m.iChannelNo;
		rpy.iMaxChannel = StandInData.ChatChannelCount;
		m_proxy.P_Rpy_CS_Login(remote, ReplyContext(rmiContext), Header(Hd, m.iChannelNo), rpy);
		return true;
	}

	private bool Chat(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_Chat ntf)
	{
		Member sender;
		if (!m_members.TryGetValue(remote, out sender))
		{
			Log("chat from host " + (int)remote + " before its login");
			return true;
		}
		// A guild notice keeps its notice number (zero or less); a player's line is theirs.
		if (!(ntf.byChatType == (byte)ECHAT_TYPE.ECHAT_GUILD && ntf.lUserNo <= 0))
			ntf.lUserNo = sender.lUserNo;
		List<HostID> to = new List<HostID>();
		long guildNo = ntf.byChatType == (byte)ECHAT_TYPE.ECHAT_GUILD ? GuildOf(sender.lUserNo) : 0;
		foreach (KeyValuePair<HostID, Member> p in m_members)
		{
			// Guild chat goes to the members of the sender's guild in any channel, other chat to the channel.
			if (ntf.byChatType == (byte)ECHAT_TYPE.ECHAT_GUILD ? guildNo != 0 && GuildOf(p.Value.lUserNo) == guildNo : p.Value.iChannelNo == sender.iChannelNo)
				to.Add(p.Key);
		}
		m_proxy.P_Ntf_CS_Chat(to.ToArray(), ReplyContext(rmiContext), Header(Hd, sender.iChannelNo), ntf);
		return true;
	}

	// The guild a player belongs to (0: none; one who only asked to join belongs to none).
	private long GuildOf(long userNo)
	{
		foreach (StandInAccount a in m_owner.Accounts.All())
			if (a.UserNo == userNo && a.Social != null && a.Social.GuildMemberType != 2)
				return a.Social.GuildNo;
		return 0;
	}

	private bool ChangeChannel(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Req_CS_Change_Channel req)
	{
		Rpy_CS_Change_Channel rpy = new Rpy_CS_Change_Channel();
		Member m;
		if (!m_members.TryGetValue(remote, out m))
			rpy.byRet = (byte)_Rpy_CS_Change_Channel.ERROR_SERVER;
		else if (req.iChannelNo < 1 || req.iChannelNo > StandInData.ChatChannelCount)
			rpy.byRet = (byte)_Rpy_CS_Change_Channel.WRONG_CHANNELNO;
		else
		{
			m.iChannelNo = req.iChannelNo;
			rpy.byRet = (byte)_Rpy_CS_Change_Channel.SUCCESS;
		}
		rpy.iChannelNo = m != null ? m.iChannelNo : req.iChannelNo;
		m_proxy.P_Rpy_CS_Change_Channel(remote, ReplyContext(rmiContext), Header(Hd, rpy.iChannelNo), rpy);
		return true;
	}

	private bool ClientDump(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_Client_Dump ntf)
	{
		Log("client dump from " + ntf.strID + " (" + ntf.strDevice + "): " + ntf.strError);
		return true;
	}

	private bool ChangeLanguage(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Req_CS_Change_Language req)
	{
		Member m;
		if (m_members.TryGetValue(remote, out m))
			m.byLanguage = req.byLanguage;
		Rpy_CS_Change_Language rpy = new Rpy_CS_Change_Language();
		rpy.byRet = (byte)_Rpy_CS_Change_Channel.SUCCESS;
		m_proxy.P_Rpy_CS_Change_Language(remote, ReplyContext(rmiContext), Header(Hd, m != null ? m.iChannelNo : Hd.iChannelNo_CS), rpy);
		return true;
	}
}
