// Stand-in for ProudNet's RmiContext and ReceivedMessage: how a message is sent, and how one arrived.
namespace Nettention.Proud
{
	public class RmiContext
	{
		public bool reliable = true;
		public EncryptMode encryptMode = EncryptMode.EM_None;
		public CompressMode compressMode = CompressMode.CM_None;
		public object hostTag;
		public bool relayed;
		public HostID sentFrom = HostID.HostID_None;

		public RmiContext()
		{
		}

		public RmiContext(bool reliable, EncryptMode encryptMode)
		{
			this.reliable = reliable;
			this.encryptMode = encryptMode;
		}

		// Each access gives a fresh context, so a caller that changes one does not change the others.
		public static RmiContext ReliableSend { get { return new RmiContext(true, EncryptMode.EM_None); } }
		public static RmiContext UnreliableSend { get { return new RmiContext(false, EncryptMode.EM_None); } }
	}

	public class ReceivedMessage
	{
		private readonly Message m_message;

		public ReceivedMessage(HostID remote, Message message, EncryptMode encryptMode, CompressMode compressMode, bool relayed)
		{
			RemoteHostID = remote;
			m_message = message;
			EncryptMode = encryptMode;
			CompressMode = compressMode;
			IsRelayed = relayed;
		}

		public HostID RemoteHostID { get; private set; }
		public EncryptMode EncryptMode { get; private set; }
		public CompressMode CompressMode { get; private set; }
		public bool IsRelayed { get; private set; }
		public Message ReadOnlyMessage { get { return m_message; } }
	}
}
