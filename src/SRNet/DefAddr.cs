/*
 * Holds the shared table of server addresses and ports that the network classes read and that
 * server replies overwrite. SetAddr() fills one fixed set and DEF_ADDR, and can then redirect it
 * through environment variables. SelectAddr picks the channel and account endpoints by server
 * number. SetAddr(ip, port) points both of those at a single host. Every field is public and
 * mutable, so the last write wins.
 */
namespace SRNet
{
	public class DefAddr : Singleton<SRNet.DefAddr>
	{
		/// <summary>
		/// Addresses start empty and ports start at zero until one of the setters runs.
		/// </summary>
		public string NET_GAME_SERVER_ADDR = string.Empty;

		public int NET_GAME_SERVER_PORT = 0;

		public string NET_CHAT_SERVER_ADDR = string.Empty;

		public int NET_CHAT_SERVER_PORT = 0;

		public string NET_LOADBALANCE_SERVER_ADDR = string.Empty;

		public int NET_LOADBALANCE_SERVER_PORT = 0;

		public string NET_CHANNEL_SERVER_ADDR = string.Empty;

		public int NET_CHANNEL_SERVER_PORT = 0;

		public string NET_ACCOUNT_SERVER_ADDR = string.Empty;

		public int NET_ACCOUNT_SERVER_PORT = 0;

		public string NET_REVIEW_SERVER_ADDR = string.Empty;

		public int NET_REVIEW_SERVER_PORT = 0;

		public int DEF_ADDR = 0;

		public string DEF_REVIEW_SERVER_DOMAIN = "review.gameservers.example";

		public string DEF_LIVE_SERVER_CHANNEL_DOMAIN = "ch01.gameservers.example";

		public string DEF_LIVE_SERVER_GAME_DOMAIN = "game01.gameservers.example";

		public string DEF_LIVE_SERVER_GAME_DOMAIN2 = "game02.gameservers.example";

		public string DEF_LIVE_SERVER_LOADBALANCE_DOMAIN = "lb01.gameservers.example";

		public void SetAddr()
		{
			DEF_ADDR = 4;
			NET_GAME_SERVER_ADDR = "203.0.113.10";
			NET_CHAT_SERVER_ADDR = "203.0.113.10";
			NET_LOADBALANCE_SERVER_ADDR = "203.0.113.10";
			NET_CHANNEL_SERVER_ADDR = "203.0.113.10";
			NET_ACCOUNT_SERVER_ADDR = "203.0.113.10";

			NET_GAME_SERVER_PORT = 7351;
			NET_CHAT_SERVER_PORT = 9521;
			NET_LOADBALANCE_SERVER_PORT = 4721;
			NET_CHANNEL_SERVER_PORT = 6310;
			NET_ACCOUNT_SERVER_PORT = 21452;

			// Local runs: the environment variable SRNET_SERVER_ADDR (e.g. 127.0.0.1) replaces every
			// address above; the servers' replies then give the later ones.
			// SRNET_ACCOUNT_PORT and SRNET_CHANNEL_PORT, when set, replace the two ports known before any reply.
			string strServerAddr = System.Environment.GetEnvironmentVariable("SRNET_SERVER_ADDR");
			// An unset or empty variable leaves every fixed value above in place.
			if (!string.IsNullOrEmpty(strServerAddr))
			{
				NET_GAME_SERVER_ADDR = NET_CHAT_SERVER_ADDR = NET_LOADBALANCE_SERVER_ADDR = NET_CHANNEL_SERVER_ADDR = NET_ACCOUNT_SERVER_ADDR = strServerAddr;
				NET_ACCOUNT_SERVER_PORT = LocalPort("SRNET_ACCOUNT_PORT", NET_ACCOUNT_SERVER_PORT);
				NET_CHANNEL_SERVER_PORT = LocalPort("SRNET_CHANNEL_PORT", NET_CHANNEL_SERVER_PORT);
			}
		}

		static int LocalPort(string strName, int iPort)
		{
			string strPort = System.Environment.GetEnvironmentVariable(strName);
			// An unset or empty variable returns iPort unchanged; a non-numeric value makes
			// int.Parse throw.
			return string.IsNullOrEmpty(strPort) ? iPort : int.Parse(strPort);
		}

		public void SelectAddr(int ServerNo)
		{
			// Each branch sets the same two ports and changes only the host. A number outside 0–7
			// changes nothing. No environment variable is read here, so calling this after
			// SetAddr() replaces any local redirection of these two endpoints.
			if (ServerNo == 0)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.11";
				NET_CHANNEL_SERVER_PORT = 6310;
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.11";
				NET_ACCOUNT_SERVER_PORT = 21452;
			}
			else if (ServerNo == 1)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.12";
				NET_CHANNEL_SERVER_PORT = 6310;
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.12";
				NET_ACCOUNT_SERVER_PORT = 21452;
			}
			else if (ServerNo == 2)
			{
				NET_CHANNEL_SERVER_ADDR = "127.0.0.1";
				NET_CHANNEL_SERVER_PORT = 6310;
				NET_ACCOUNT_SERVER_ADDR = "127.0.0.1";
				NET_ACCOUNT_SERVER_PORT = 21452;
			}
			else if (ServerNo == 3)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.13";
				NET_CHANNEL_SERVER_PORT = 6310;
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.13";
				NET_ACCOUNT_SERVER_PORT = 21452;
			}
			else if (ServerNo == 4)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.10";
				NET_CHANNEL_SERVER_PORT = 6310;
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.10";
				NET_ACCOUNT_SERVER_PORT = 21452;
			}
			else if (ServerNo == 5)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.14";
				NET_CHANNEL_SERVER_PORT = 6310;
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.14";
				NET_ACCOUNT_SERVER_PORT = 21452;
			}
			else if (ServerNo == 6)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.15";
				NET_CHANNEL_SERVER_PORT = 6310;
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.15";
				NET_ACCOUNT_SERVER_PORT = 21452;
			}
			else if (ServerNo == 7)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.16";
				NET_CHANNEL_SERVER_PORT = 6310;
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.16";
				NET_ACCOUNT_SERVER_PORT = 21452;
			}
		}

		/// <summary>
		/// Game, chat and load-balance entries are left as they are.
		/// </summary>
		public void SetAddr(string ip, short port)
		{
			NET_ACCOUNT_SERVER_ADDR = ip;
			NET_ACCOUNT_SERVER_PORT = port;
			NET_CHANNEL_SERVER_ADDR = ip;
			// The channel port comes from SRNET_CHANNEL_PORT when set, otherwise 6310; the port
			// argument applies only to the account entry.
			NET_CHANNEL_SERVER_PORT = LocalPort("SRNET_CHANNEL_PORT", 6310);
		}
	}
}
