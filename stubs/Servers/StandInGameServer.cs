// Stand-in for the game server (GS): every request the project's GameC2S.Stub decodes is answered through the
// project's GameS2C.Proxy. Requests with a handler (StandInGameServer.*.cs) answer from the player's in-memory
// account; every other request gets the plain reply: result "success", empty lists, what was asked repeated, and
// the account's current totals. Every reply header repeats the request's iRmiNo, carries lServerTime and iAlarm 0.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Nettention.Proud;
using SRNet;

internal partial class StandInGameServer : StandInServer
{
	// What the server knows about one connected client.
	private class Session
	{
		public HostID Host;
		public string UserID;
		public StandInAccount Account;
		public List<DeckSlot> BattleDeck = new List<DeckSlot>();
		public byte BattleMode;
		public int BattleStage;
	}

	private delegate void Handler<TReq, TRpy>(Session s, TReq req, ref TRpy rpy);

	private class Route
	{
		public Func<Session, object, object, object> Run;
		public bool NeedsAccount;
		public bool NoReply;
	}

	private readonly GameC2S.Stub m_stub = new GameC2S.Stub();
	private readonly GameS2C.Proxy m_proxy = new GameS2C.Proxy();
	// Touched on the server's dispatch thread only.
	private readonly Dictionary<HostID, Session> m_sessions = new Dictionary<HostID, Session>();
	private readonly Dictionary<string, Route> m_routes = new Dictionary<string, Route>();
	private readonly Dictionary<string, MethodInfo> m_replies = new Dictionary<string, MethodInfo>();
	private readonly Dictionary<string, Type[]> m_requestTypes = new Dictionary<string, Type[]>();
	private readonly HashSet<string> m_loggedPlain = new HashSet<string>();
	private readonly StandInAccounts m_accounts;

	public StandInGameServer(StandInServers owner) : base(owner, "GS")
	{
		m_accounts = owner.Accounts;
		foreach (MethodInfo m in typeof(GameS2C.Proxy).GetMethods(BindingFlags.Public | BindingFlags.Instance))
		{
			ParameterInfo[] ps = m.GetParameters();
			if (m.ReturnType == typeof(bool) && ps.Length >= 3 && ps[0].ParameterType == typeof(HostID) && ps[1].ParameterType == typeof(RmiContext))
				m_replies[m.Name] = m;
		}
		InstallDefaults();
		RegisterLogin();
		RegisterLobby();
		RegisterLobbyShell();
		RegisterCollection();
		RegisterModes();
		RegisterEconomySocial();
		RegisterExplore();
		RegisterGuildJourney();
		RegisterHeavenlyIsland();
		RegisterChaosTower();
	}

	// The handlers of each group of the game's jobs, each in its own StandInGameServer.<Group>.cs.
	partial void RegisterLobbyShell();
	partial void RegisterCollection();
	partial void RegisterModes();
	partial void RegisterEconomySocial();
	partial void RegisterExplore();
	partial void RegisterGuildJourney();
	partial void RegisterHeavenlyIsland();
	partial void RegisterChaosTower();

	// Before a request is handled (StandInGameServer.System.cs): dropped = the link was cut and it gets no answer.
	partial void BeforeRequest(Session s, string name, ref bool dropped);
	// The stamina refill and its next time, into every reply (StandInGameServer.System.cs).
	static partial void SyncStamina(object rpy, StandInAccount a);
	// The clear tickets' refill time (StandInGameServer.Modes.cs).
	static partial void SyncClearTickets(object rpy, StandInAccount a);
	// The lobby shell's part of every reply (StandInGameServer.LobbyShell.cs): amends a reply and its header before
	// it goes out, and pushes what the server sends on its own after it.
	partial void LobbyShellReplying(Session s, string name, ref object rpy, _CommonHeader hd);
	partial void LobbyShellReplied(Session s, string name);
	// The economy and social part of a reply (StandInGameServer.EconomySocial.cs): the login's VIP, market and guild state.
	partial void EconomySocialReplying(Session s, string name, object rpy);
	// The heavenly island's part after a reply (StandInGameServer.HeavenlyIsland.cs): the open notice of a new opening.
	partial void HeavenlyIslandReplied(Session s, string name);
	// The modes' part after a reply (StandInGameServer.Modes.cs): the arena's rank after the arena info.
	partial void ModesReplied(Session s, string name);

	protected override void Attach(NetServer server)
	{
		server.AttachStub(m_stub);
		server.AttachProxy(m_proxy);
	}

	protected override void OnLeave(HostID host)
	{
		m_sessions.Remove(host);
	}

	// Points every request handler of the stub at OnRequest, with the request's name.
	private void InstallDefaults()
	{
		MethodInfo onRequest = typeof(StandInGameServer).GetMethod("OnRequest", BindingFlags.NonPublic | BindingFlags.Instance);
		foreach (FieldInfo field in typeof(GameC2S.Stub).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
				continue;
			MethodInfo invoke = field.FieldType.GetMethod("Invoke");
			ParameterInfo[] ps = invoke.GetParameters();
			if (invoke.ReturnType != typeof(bool) || ps.Length < 2 || ps[0].ParameterType != typeof(HostID) || ps[1].ParameterType != typeof(RmiContext))
				continue;
			ParameterExpression[] args = new ParameterExpression[ps.Length];
			Type[] types = new Type[ps.Length - 2];
			List<Expression> boxed = new List<Expression>();
			for (int i = 0; i < ps.Length; i++)
			{
				args[i] = Expression.Parameter(ps[i].ParameterType, ps[i].Name);
				if (i >= 2)
				{
					types[i - 2] = ps[i].ParameterType;
					boxed.Add(Expression.Convert(args[i], typeof(object)));
				}
			}
			Expression call = Expression.Call(Expression.Constant(this), onRequest, Expression.Constant(field.Name), args[0], args[1],
				Expression.NewArrayInit(typeof(object), boxed));
			field.SetValue(m_stub, Expression.Lambda(field.FieldType, call, args).Compile());
			m_requestTypes[field.Name] = types;
		}
	}

	// A handler that answers from the account; the reply it gets is already the plain reply.
	private void On<TReq, TRpy>(string name, Handler<TReq, TRpy> handler, bool needsAccount = true)
	{
		CheckRoute(name, typeof(TReq));
		Route r = new Route();
		r.NeedsAccount = needsAccount;
		r.Run = (s, req, rpy) =>
		{
			TRpy typed = (TRpy)rpy;
			handler(s, (TReq)req, ref typed);
			return typed;
		};
		m_routes[name] = r;
	}

	// A notice that gets no reply.
	private void OnNotice<TReq>(string name, Action<Session, TReq> handler)
	{
		CheckRoute(name, typeof(TReq));
		Route r = new Route();
		r.NoReply = true;
		r.Run = (s, req, rpy) =>
		{
			handler(s, (TReq)req);
			return null;
		};
		m_routes[name] = r;
	}

	private void CheckRoute(string name, Type requestType)
	{
		Type[] types;
		if (!m_requestTypes.TryGetValue(name, out types) || Array.IndexOf(types, requestType) < 0)
			throw new InvalidOperationException("GameC2S.Stub has no request " + name + " carrying " + requestType.Name);
	}

	// The reply method of a request: P_Req_X -> P_Rpy_X, Ntf_Chat -> Rpy_Ntf_Chat.
	private MethodInfo ReplyOf(string requestName)
	{
		string name = requestName.StartsWith("P_Req_") ? "P_Rpy_" + requestName.Substring(6) : "Rpy_" + requestName;
		MethodInfo m;
		return m_replies.TryGetValue(name, out m) ? m : null;
	}

	private Session SessionOf(HostID remote)
	{
		Session s;
		if (!m_sessions.TryGetValue(remote, out s))
		{
			s = new Session();
			s.Host = remote;
			m_sessions.Add(remote, s);
		}
		return s;
	}

	private bool OnRequest(string name, HostID remote, RmiContext rmiContext, object[] args)
	{
		Session s = SessionOf(remote);
		bool dropped = false;
		BeforeRequest(s, name, ref dropped);
		if (dropped)
			return true;
		_CommonHeader hd = null;
		object req = null;
		foreach (object a in args)
		{
			if (a is _CommonHeader)
				hd = (_CommonHeader)a;
			else if (!(a is _CheckSum) && req == null)
				req = a;
		}

		Route route;
		m_routes.TryGetValue(name, out route);
		MethodInfo reply = ReplyOf(name);
		if (route != null && route.NoReply || reply == null)
		{
			if (route != null)
				lock (m_accounts.SyncRoot)
				{
					route.Run(s, req, null);
					m_accounts.Save();
				}
			else
				LogOnce(name, name + " has no reply; ignored");
			return true;
		}

		ParameterInfo[] ps = reply.GetParameters();
		Type rpyType = ps[ps.Length - 1].ParameterType;
		object rpy;
		if (rpyType == typeof(string))
		{
			rpy = req as string ?? string.Empty;
		}
		else
		{
			rpy = StandInReplies.Create(rpyType);
			StandInReplies.Echo(req, rpy);
			lock (m_accounts.SyncRoot)
			{
				if (route == null)
					LogOnce(name, name + " answered with the plain reply");
				else if (route.NeedsAccount && s.Account == null)
					StandInReplies.SetResult(rpy, (int)ERROR_COMMON.REF_ERROR_COMMON_Login_First);
				else
					rpy = route.Run(s, req, rpy);
				if (s.Account != null)
					SyncTotals(rpy, s.Account);
				m_accounts.Save();
			}
			rpy = StandInReplies.Complete(rpy, rpyType, 0);
		}

		object[] callArgs = new object[ps.Length];
		callArgs[0] = remote;
		callArgs[1] = ReplyContext(rmiContext);
		if (ps.Length == 4)
			callArgs[2] = ReplyHeader(hd, s);
		lock (m_accounts.SyncRoot)
		{
			LobbyShellReplying(s, name, ref rpy, callArgs[2] as _CommonHeader);
			EconomySocialReplying(s, name, rpy);
		}
		callArgs[ps.Length - 1] = rpy;
		reply.Invoke(m_proxy, callArgs);
		lock (m_accounts.SyncRoot)
		{
			LobbyShellReplied(s, name);
			HeavenlyIslandReplied(s, name);
			ModesReplied(s, name);
		}
		return true;
	}

	private static _CommonHeader ReplyHeader(_CommonHeader rq, Session s)
	{
		_CommonHeader hd = new _CommonHeader();
		if (rq != null)
		{
			hd.iLoginVersion = rq.iLoginVersion;
			hd.byPhone = rq.byPhone;
			hd.iChannelNo_CS = rq.iChannelNo_CS;
			hd.lLastLoginTime = rq.lLastLoginTime;
			hd.lPacketSendTime = rq.lPacketSendTime;
			hd.iRmiNo = rq.iRmiNo;
			hd.iSeqNo = rq.iSeqNo;
		}
		if (s.Account != null)
			hd.lLastLoginTime = s.Account.LastLoginTime;
		hd.iAlarm = 0;
		hd.lServerTime = StandInServers.Now();
		return hd;
	}

	// The totals a reply carries are the account's (gold, diamonds, stamina, user exp ...), after the handler ran.
	private static void SyncTotals(object rpy, StandInAccount a)
	{
		SyncStamina(rpy, a);
		SyncClearTickets(rpy, a);
		StandInReplies.SetField(rpy, "iGold", a.Gold);
		StandInReplies.SetField(rpy, "iDia", a.Dia);
		StandInReplies.SetField(rpy, "iStamina", a.Stamina);
		StandInReplies.SetField(rpy, "iUserStamina", a.Stamina);
		StandInReplies.SetField(rpy, "iUserExp", a.Exp);
		StandInReplies.SetField(rpy, "iUser_Exp", a.Exp);
		StandInReplies.SetField(rpy, "iSkillPoint", a.SkillPoint);
		StandInReplies.SetField(rpy, "iUser_SkillPoint", a.SkillPoint);
		StandInReplies.SetField(rpy, "iClearTicket", a.ClearTicket);
		StandInReplies.SetField(rpy, "iArenaCoin", a.ArenaCoin);
		StandInReplies.SetField(rpy, "iSummonTrainingCoin", a.SummonTrainingCoin);
		StandInReplies.SetField(rpy, "lRaidCoin", a.RaidCoin);
		StandInReplies.SetField(rpy, "iMileage", a.Mileage);
		StandInReplies.SetField(rpy, "iMiliege", a.Mileage);
	}

	private void LogOnce(string key, string text)
	{
		if (m_loggedPlain.Add(key))
			Log(text);
	}
}
