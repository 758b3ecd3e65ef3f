using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

namespace SRNet
{
	/// <summary>
	/// Game-server session state: the connection, its proxy and stub, the packet sequence number and
	/// the queue of sent requests that still wait for their reply.
	/// </summary>
	public partial class NetGS : MonoSingleton< NetGS >
	{
		/// <summary>
		/// One sent request, kept as written (RMI id, header, body) until a reply with the same
		/// iRmiNo removes it.
		/// </summary>
		private class NetMsg
		{
			public int iRmiNo;
			public Message msg;

			public NetMsg(int iRmiNo, Message msg)
			{
				this.iRmiNo = iRmiNo;
				this.msg = msg;
			}
		}

		/// <summary>
		/// Sends an already packed request again; attached to the same client as m_c2sProxy.
		/// </summary>
		private class ResendProxy : RmiProxy
		{
			public override RmiID[] GetRmiIDList()
			{
				return GameC2S.Common.RmiIDList;
			}

			public bool Resend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
			{
				return RmiSend(remotes, rmiContext, msg, rmiName, rmiID);
			}
		}

		public NetBase NetBase;
		public GameC2S.Proxy m_c2sProxy;
		public GameS2C.Stub m_s2cStub;

		// Set by the first successful login; from then on Update() reconnects a dropped link.
		public bool bFirstLogin = false;
		public bool m_bServerKick = false;
		private bool m_bDisconnect = false;

		// Host id the server gave this client in the login reply.
		public int iHostID = 0;

		// Developer login: the account server address is typed in by hand.
		public bool bOneself_IP = false;

		// Last timestamp notice, in DateTime ticks.
		private long time_stamp = DateTime.Now.Ticks;

		// Seconds between FrameMove calls while Login() waits for the connect result.
		private float m_WaitTime = 0.1f;

		private int m_iSeqNo = 0;

		private List< NetMsg > m_NetMsgList = new List< NetMsg >();

		private ResendProxy m_resendProxy = null;

		protected override void Awake()
		{
			base.Awake();
			// The session lives from the login scene to the end of the game.
			DontDestroyOnLoad(gameObject);
		}

		public void InitSeqNo()
		{
			m_iSeqNo = 0;
		}

		public int GetSeqNo()
		{
			return m_iSeqNo++;
		}

		/// <summary>
		/// Keeps a copy of a sent request until its reply arrives (NetMsg_Pop).
		/// </summary>
		public void Process_Enqueue(Message msg, int iRmiNo)
		{
			m_NetMsgList.Add(new NetMsg(iRmiNo, msg));
		}

		/// <summary>
		/// Removes the oldest queued request with this RMI number; a reply to nothing queued changes
		/// nothing.
		/// </summary>
		public void NetMsg_Pop(int iRmiNo)
		{
			int idx = m_NetMsgList.FindIndex(m => m.iRmiNo == iRmiNo);
			if (idx >= 0)
			{
				m_NetMsgList.RemoveAt(idx);
			}
		}

		public void NetMsg_Clear()
		{
			m_NetMsgList.Clear();
		}

		/// <summary>
		/// After a reconnect, sends the queued requests again in their order. They stay queued until
		/// their replies arrive; a chat notice gets no reply, so it leaves the queue once sent.
		/// </summary>
		public void Process_SendPacket()
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("GS, Process_SendPacket, m_NetMsgList: " + m_NetMsgList.Count);
			if (NetBase == null || !NetBase.m_eventSink.IsConnected)
				return;

			if (m_resendProxy == null)
			{
				m_resendProxy = new ResendProxy();
				NetBase.m_client.AttachProxy(m_resendProxy);
			}

			HostID[] remotes = new HostID[] { HostID.HostID_Server };
			RmiContext rmiContext = NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			List< NetMsg > lstSend = new List< NetMsg >(m_NetMsgList);
			for (int i = 0; i < lstSend.Count; i++)
			{
				NetMsg netMsg = lstSend[i];
				m_resendProxy.Resend(remotes, rmiContext, netMsg.msg, GetRmiName(netMsg.iRmiNo), (RmiID)netMsg.iRmiNo);
				if (netMsg.iRmiNo == RmiList.Ntf_Chat)
				{
					m_NetMsgList.Remove(netMsg);
				}
			}
		}
	}
}
