// Stand-in for the game server (GS), the boot group's part: what an operator does to the connected clients, a
// notice to all of them (the server's Ntf_Notice push) and a dropped link (the clients reconnect and log in again).
using Nettention.Proud;
using SRNet;

internal partial class StandInGameServer
{
	// Ntf_Notice to every connected client: the notice type the client turns into a message, and whether the client
	// must quit after reading it.
	public void SendNotice(byte noticeType, bool close, string text)
	{
		Ntf_Notice ntf = new Ntf_Notice();
		ntf.byNoticeType = noticeType;
		ntf.byIsClose = (byte)(close ? 1 : 0);
		ntf.strNotice = text ?? string.Empty;
		foreach (HostID host in m_server.GetClientHostIDs())
		{
			_CommonHeader hd = new _CommonHeader();
			hd.lServerTime = StandInServers.Now();
			m_proxy.P_Ntf_Notice(host, new RmiContext(true, EncryptMode.EM_None), hd, ntf);
		}
	}

	public int ClientCount
	{
		get { return m_server.GetClientHostIDs().Length; }
	}

	// Closes every client connection; returns how many there were.
	public int DropClients()
	{
		int count = 0;
		foreach (HostID host in m_server.GetClientHostIDs())
			if (m_server.CloseConnection(host))
				count++;
		return count;
	}
}
