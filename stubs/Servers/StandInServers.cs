// Stand-in for the game's account (AS), channel (CHS), login/load-balancer (LS), game (GS) and chat (CS) servers:
// all five run in this process on 127.0.0.1 over the ProudNet stand-in's NetServer, share one set of accounts (in
// memory, or kept in a folder the host names), and answer through the project's own server-side proxies. They never
// contact any other address.
using System;
using System.IO;
using Nettention.Proud;

public sealed class StandInServers : IDisposable
{
	private readonly StandInAccountServer m_as;
	private readonly StandInChannelServer m_chs;
	private readonly StandInLoadBalanceServer m_ls;
	private readonly StandInGameServer m_gs;
	private readonly StandInChatServer m_cs;

	// The accounts that User_Create made.
	public StandInAccounts Accounts { get; private set; }

	// The chat server, which the game server has announce what players got.
	internal StandInChatServer Chat { get { return m_cs; } }

	// An account's place in the game server's arena ranking (1 = best).
	public long ArenaRank(StandInAccount a)
	{
		lock (Accounts.SyncRoot)
			return m_gs.ArenaRankOf(a);
	}

	// Bound ports (the given ones, or the free ones picked for 0).
	public int AccountPort { get { return m_as.Port; } }
	public int ChannelPort { get { return m_chs.Port; } }
	public int LoadBalancePort { get { return m_ls.Port; } }
	public int GamePort { get { return m_gs.Port; } }
	public int ChatPort { get { return m_cs.Port; } }

	// The CDN path the version check names: a folder with an empty bundle manifest and bundle list per platform.
	public string CdnPath { get; set; }

	// Where the servers write what they did not expect; Console.Error until replaced.
	public Action<string> Log { get; set; }

	private StandInServers()
	{
		Accounts = new StandInAccounts();
		Log = Console.Error.WriteLine;
		m_as = new StandInAccountServer(this);
		m_chs = new StandInChannelServer(this);
		m_ls = new StandInLoadBalanceServer(this);
		m_gs = new StandInGameServer(this);
		m_cs = new StandInChatServer(this);
	}

	// Starts all five servers on 127.0.0.1; a port of 0 picks a free one. The client reaches the account server at the
	// port DefAddr.SetAddr() names and the channel server at the fixed channel port, so a host passes those two.
	// Throws when a port cannot be bound (nothing stays running then). folder: where the accounts are kept between
	// runs (null: in memory only).
	public static StandInServers Start(int accountPort, int channelPort, int loadBalancePort, int gamePort, int chatPort, string folder = null)
	{
		StandInServers s = new StandInServers();
		try
		{
			if (folder != null)
				s.Accounts.UseFolder(folder);
			s.CdnPath = MakeEmptyCdn();
			s.m_cs.Start(chatPort, SRNet.AppCommon.m_Version_CS);
			s.m_gs.Start(gamePort, SRNet.AppCommon.m_Version);
			s.m_ls.Start(loadBalancePort, SRNet.AppCommon.m_Version_LS);
			s.m_chs.Start(channelPort, SRNet.AppCommon.m_Version_CHS);
			s.m_as.Start(accountPort, SRNet.AppCommon.m_Version_AS);
		}
		catch
		{
			s.Stop();
			throw;
		}
		return s;
	}

	public void Stop()
	{
		m_as.Stop();
		m_chs.Stop();
		m_ls.Stop();
		m_gs.Stop();
		m_cs.Stop();
	}

	public void Dispose()
	{
		Stop();
	}

	// An operator's notice to every client on the game server (Ntf_Notice: the notice type, and close = the client
	// quits after reading it).
	public void SendNotice(byte noticeType, bool close, string text = null)
	{
		m_gs.SendNotice(noticeType, close, text);
	}

	// Clients connected to the game server now.
	public int GameClientCount
	{
		get { return m_gs.ClientCount; }
	}

	// Drops every game-server connection, as a network fault does; returns how many there were.
	public int DropGameClients()
	{
		return m_gs.DropClients();
	}

	// The next game-server request of this RMI name (e.g. "P_Req_MailList") is lost on its way, as a network fault
	// loses one: it gets no answer, and cutLink also cuts that client's link.
	public void LoseGameRequest(string requestName, bool cutLink)
	{
		m_gs.LoseRequest(requestName, cutLink);
	}

	// How many requests of this RMI name the game server has received from all clients.
	public int GameRequestCount(string requestName)
	{
		return m_gs.ArrivedCount(requestName);
	}

	// Unix seconds, the servers' clock (header lServerTime and the time fields).
	public static long Now()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	// 127.0.0.1 as the number the client turns back into an address with new IPAddress(long): network byte order.
	internal static uint LoopbackNumber()
	{
		return BitConverter.ToUInt32(System.Net.IPAddress.Loopback.GetAddressBytes(), 0);
	}

	internal void Write(string server, string text)
	{
		Action<string> log = Log;
		if (log != null)
			log("[stand-in " + server + "] " + text);
	}

	private static string MakeEmptyCdn()
	{
		string root = Path.Combine(Path.GetTempPath(), "standin-cdn");
		foreach (string platform in new string[] { "Android", "iOS", "Standalones", "WebPlayer" })
		{
			string dir = Path.Combine(root, platform);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, platform), string.Empty);
			File.WriteAllText(Path.Combine(dir, "BundleInfo.txt"), "{}");
		}
		return new Uri(root).AbsoluteUri;
	}
}

// One listening server: the NetServer with the project's proxy and stub attached.
internal abstract class StandInServer
{
	protected readonly StandInServers m_owner;
	protected readonly NetServer m_server = new NetServer();
	private readonly string m_name;

	protected StandInServer(StandInServers owner, string name)
	{
		m_owner = owner;
		m_name = name;
		m_server.WarningHandler = info => Log(info.ToString());
		m_server.ErrorHandler = info => Log(info.ToString());
		m_server.ExceptionHandler = (remote, e) => Log("host " + (int)remote + ": " + e);
		m_server.NoRmiProcessedHandler = id => Log("no handler for RMI " + (int)id);
		m_server.ClientLeaveHandler = (info, error, comment) => OnLeave(info.hostID);
	}

	public int Port { get; private set; }

	public void Start(int port, Nettention.Proud.Guid protocolVersion)
	{
		Attach(m_server);
		StartServerParameter param = new StartServerParameter();
		param.tcpPort = port;
		param.protocolVersion = protocolVersion;
		m_server.Start(param);
		Port = m_server.TcpPort;
	}

	public void Stop()
	{
		m_server.Stop();
	}

	protected abstract void Attach(NetServer server);

	protected virtual void OnLeave(HostID host)
	{
	}

	protected void Log(string text)
	{
		m_owner.Write(m_name, text);
	}

	// Replies go back the way the request came.
	protected static RmiContext ReplyContext(RmiContext request)
	{
		return new RmiContext(true, request != null ? request.encryptMode : EncryptMode.EM_None);
	}
}
