// Stand-in for the game server (GS), the system group's part: stamina that refills with time (one point every
// Info_User.MAX_STAMIAN_REFILL seconds up to the level's cap; replies carry the time of the next point), a count of
// the requests that arrived, by name, and a request lost on its way, as a network fault loses one: unanswered, with
// the link cut or kept up.
using System.Collections.Generic;

internal partial class StandInGameServer
{
	// Requests arrived, by RMI name, from any client.
	private readonly Dictionary<string, int> m_arrived = new Dictionary<string, int>();
	// Requests whose next arrival is not answered, by name: true cuts the sender's link as well.
	private readonly Dictionary<string, bool> m_lose = new Dictionary<string, bool>();

	public void LoseRequest(string requestName, bool cutLink)
	{
		lock (m_arrived)
			m_lose[requestName] = cutLink;
	}

	public int ArrivedCount(string requestName)
	{
		lock (m_arrived)
		{
			int n;
			return m_arrived.TryGetValue(requestName, out n) ? n : 0;
		}
	}

	partial void BeforeRequest(Session s, string name, ref bool dropped)
	{
		bool lose, cut = false;
		lock (m_arrived)
		{
			int n;
			m_arrived.TryGetValue(name, out n);
			m_arrived[name] = n + 1;
			lose = m_lose.TryGetValue(name, out cut);
			m_lose.Remove(name);
		}
		if (lose)
		{
			Log(name + " of host " + (int)s.Host + " lost" + (cut ? ", link cut" : ""));
			if (cut)
				m_server.CloseConnection(s.Host);
			dropped = true;
			return;
		}
		// What the time since the last request refilled counts for the request (a stage start's cost).
		if (s.Account != null)
			lock (m_accounts.SyncRoot)
				RefillStamina(s.Account);
	}

	// After the handler: the refill (a spent point starts the clock) and the next refill time in the reply.
	static partial void SyncStamina(object rpy, StandInAccount a)
	{
		RefillStamina(a);
		StandInReplies.SetField(rpy, "IStaminaNextTime", a.StaminaNextTime);
		StandInReplies.SetField(rpy, "IStamina_NextTime", a.StaminaNextTime);
	}

	// The cap is the client's (Info_User): MAX_STAMINA at level 1, level + MAX_STAMINA above it; at or over the cap no
	// refill is due (next time 0).
	private static void RefillStamina(StandInAccount a)
	{
		int level = UserLevel(a.Exp);
		int cap = level > 1 ? level + Info_User.MAX_STAMINA : Info_User.MAX_STAMINA;
		long now = StandInServers.Now();
		if (a.Stamina < cap && a.StaminaNextTime == 0)
			a.StaminaNextTime = now + Info_User.MAX_STAMIAN_REFILL;
		while (a.Stamina < cap && a.StaminaNextTime <= now)
		{
			a.Stamina++;
			a.StaminaNextTime += Info_User.MAX_STAMIAN_REFILL;
		}
		if (a.Stamina >= cap)
			a.StaminaNextTime = 0;
	}

	// The user level of an experience total, as the client's user level table (Exp_User_Table) has it: level L takes
	// 20 * L more experience and one more point reaches L + 1, up to level 50.
	private static int UserLevel(int exp)
	{
		int level = 1;
		while (exp > 20 * level && level < 50)
		{
			exp -= 20 * level;
			level++;
		}
		return level;
	}
}
