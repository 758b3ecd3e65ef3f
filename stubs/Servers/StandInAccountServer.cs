// Stand-in for the account server (AS): the version check names this machine's account server and an empty CDN
// (or, per StandInData, refuses an old app version or reports maintenance); the login gives a member id its user id,
// which the game server's Member_Check then looks up.
using Nettention.Proud;
using SRNet;

internal class StandInAccountServer : StandInServer
{
	private readonly AccountC2S.Stub m_stub = new AccountC2S.Stub();
	private readonly AccountS2C.Proxy m_proxy = new AccountS2C.Proxy();

	public StandInAccountServer(StandInServers owner) : base(owner, "AS")
	{
		m_stub.P_Req_AS_Version_Check = VersionCheck;
		m_stub.P_Req_AS_Login = Login;
		m_stub.P_Req_AS_Change_Account = ChangeAccount;
		m_stub.P_Req_AS_GMT_Change_Service_State = ChangeServiceState;
	}

	protected override void Attach(NetServer server)
	{
		server.AttachStub(m_stub);
		server.AttachProxy(m_proxy);
	}

	private static _CommonASHeader Header(_CommonASHeader request)
	{
		_CommonASHeader hd = new _CommonASHeader();
		hd.iLoginVersion = request != null ? request.iLoginVersion : AppCommon.iLoginVersion;
		hd.byPhone = request != null ? request.byPhone : (byte)0;
		return hd;
	}

	private bool VersionCheck(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Version_Check req)
	{
		Rpy_AS_Version_Check rpy = new Rpy_AS_Version_Check();
		rpy.byRet = 1;
		rpy.byPlatform = req.byPlatform;
		rpy.strAppVer = req.strAppVer ?? string.Empty;
		rpy.iBundleVer = req.iBundleVer;
		rpy.ulIPAddress = StandInServers.LoopbackNumber();
		rpy.strIPAdress = "127.0.0.1";
		rpy.wTcpPort = (short)Port;
		rpy.strCdnPath = m_owner.CdnPath ?? string.Empty;
		rpy.iRemain_ServerCheckEndTime = 0;
		rpy.byPathCDN = 0;
		long now = StandInServers.Now();
		if (StandInData.MaintenanceEndTime > now)
		{
			rpy.byRet = 0;
			rpy.iRemain_ServerCheckEndTime = (int)(StandInData.MaintenanceEndTime - now);
		}
		else if (IsOlder(req.strAppVer, StandInData.MinAppVersion))
		{
			rpy.byRet = UpdateRequired;
		}
		m_proxy.P_Rpy_AS_Version_Check(remote, ReplyContext(rmiContext), Header(Hd), rpy);
		return true;
	}

	// A version check result other than pass (1), fail (0) and guest-only (2): the client must update.
	private const byte UpdateRequired = 3;

	// Dotted versions compared part by part; an empty minimum lets every version pass.
	private static bool IsOlder(string version, string minimum)
	{
		if (string.IsNullOrEmpty(minimum))
			return false;
		System.Version v, min;
		if (!System.Version.TryParse(minimum, out min))
			return false;
		return !System.Version.TryParse(version, out v) || v < min;
	}

	private bool Login(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Login req)
	{
		Rpy_AS_Login rpy = new Rpy_AS_Login();
		rpy.byRet = 1;
		rpy.byMemberType = req.byMemberType;
		rpy.strUserID = m_owner.Accounts.UserOf(req.strMemberID);
		rpy.strAuthString = string.Empty;
		m_proxy.P_Rpy_AS_Login(remote, ReplyContext(rmiContext), Header(Hd), rpy);
		return true;
	}

	// Links the current account to another sign-in: refused with "already in use" (12) when that sign-in has an
	// account of its own.
	private bool ChangeAccount(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Change_Account req)
	{
		Rpy_AS_Change_Account rpy = new Rpy_AS_Change_Account();
		bool linked = m_owner.Accounts.LinkMember(req.strMemberID_Cur, req.strMemberID_New);
		rpy.byRet = (byte)(linked ? 1 : 12);
		rpy.byMemberType = linked ? req.byMemberType_New : req.byMemberType_Cur;
		rpy.strUserID = m_owner.Accounts.UserOf(req.strMemberID_Cur);
		rpy.strMemberID = (linked ? req.strMemberID_New : req.strMemberID_Cur) ?? string.Empty;
		m_proxy.P_Rpy_AS_Change_Account(remote, ReplyContext(rmiContext), Header(Hd), rpy);
		return true;
	}

	// An operator's service switch: the stand-in has no service state to change and answers plainly.
	private bool ChangeServiceState(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_GMT_Change_Service_State req)
	{
		Rpy_AS_GMT_Change_Service_State rpy = new Rpy_AS_GMT_Change_Service_State();
		rpy.byRet = 1;
		m_proxy.P_Rpy_AS_GMT_Change_Service_State(remote, ReplyContext(rmiContext), Header(Hd), rpy);
		return true;
	}
}
