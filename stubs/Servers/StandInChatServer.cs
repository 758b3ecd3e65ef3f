// Stand-in for the chat server (CS): logs a player into a channel and passes each chat line to every player in the
// same channel (the sender too); a guild line goes to the members of the sender's guild instead, and a line the client
// broadcasts (a friend match's result) to the players whose nicknames it names. The game server has it announce to
// every player what a player got (Ntf_CS_PlayerGet).
using System.Collections.Generic;
using System.Text.RegularExpressions;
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
	// Touched on the server's dispatch thread, and read by the game server's announcements: under its own lock, never
	// held while the accounts are read.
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
		lock (m_members)
			m_members.Remove(host);
	}

	private Member MemberOf(HostID host)
	{
		Member m;
		lock (m_members)
			return m_members.TryGetValue(host, out m) ? m : null;
	}

	private List<KeyValuePair<HostID, Member>> Members()
	{
		lock (m_members)
			return new List<KeyValuePair<HostID, Member>>(m_members);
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
		lock (m_members)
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
		Member sender = MemberOf(remote);
		if (sender == null)
		{
			Log("chat from host " + (int)remote + " before its login");
			return true;
		}
		// A guild notice keeps its notice number (zero or less); a player's line is theirs.
		if (!(ntf.byChatType == (byte)ECHAT_TYPE.ECHAT_GUILD && ntf.lUserNo <= 0))
			ntf.lUserNo = sender.lUserNo;
		List<HostID> to = new List<HostID>();
		long guildNo = ntf.byChatType == (byte)ECHAT_TYPE.ECHAT_GUILD ? GuildOf(sender.lUserNo) : 0;
		foreach (KeyValuePair<HostID, Member> p in Members())
		{
			// Guild chat goes to the members of the sender's guild in any channel, a broadcast to the players it names
			// in any channel, other chat to the channel.
			if (ntf.byChatType == (byte)ECHAT_TYPE.ECHAT_GUILD ? guildNo != 0 && GuildOf(p.Value.lUserNo) == guildNo
				: ntf.byChatType == (byte)ECHAT_TYPE.ECHAT_BROADCAST ? Names(ntf.strMsg, p.Value.lUserNo)
				: p.Value.iChannelNo == sender.iChannelNo)
				to.Add(p.Key);
		}
		m_proxy.P_Ntf_CS_Chat(to.ToArray(), ReplyContext(rmiContext), Header(Hd, sender.iChannelNo), ntf);
		return true;
	}

	// Whether the text names the player (their nickname as a whole word).
	private bool Names(string text, long userNo)
	{
		foreach (StandInAccount a in m_owner.Accounts.All())
			if (a.UserNo == userNo && !string.IsNullOrEmpty(a.NickName))
				return Regex.IsMatch(text ?? string.Empty, @"(?<![\p{L}\p{N}_])" + Regex.Escape(a.NickName) + @"(?![\p{L}\p{N}_])");
		return false;
	}

	// Tells every player in chat what a player got (the notice type, the grade or level reached, the card's PID).
	public void PlayerGet(ENoticeType type, byte value, int pid, string name)
	{
		Ntf_CS_PlayerGet ntf = new Ntf_CS_PlayerGet();
		ntf.byNoticeType = (byte)type;
		ntf.byValue = value;
		ntf.iPID = pid;
		ntf.strName = name ?? string.Empty;
		foreach (KeyValuePair<HostID, Member> p in Members())
			m_proxy.P_Ntf_CS_PlayerGet(p.Key, RmiContext.ReliableSend, Header(null, p.Value.iChannelNo), ntf);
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
		Member m = MemberOf(remote);
		if (m == null)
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
		Member m = MemberOf(remote);
		if (m != null)
			m.byLanguage = req.byLanguage;
		Rpy_CS_Change_Language rpy = new Rpy_CS_Change_Language();
		rpy.byRet = (byte)_Rpy_CS_Change_Channel.SUCCESS;
		m_proxy.P_Rpy_CS_Change_Language(remote, ReplyContext(rmiContext), Header(Hd, m != null ? m.iChannelNo : Hd.iChannelNo_CS), rpy);
		return true;
	}
}
