// Stand-in for ProudNet's small value types: host and RMI identifiers, encryption and compression modes,
// error kinds and connection states. Encryption and compression are carried as values only.
namespace Nettention.Proud
{
	// Peers are numbered by the server: the server itself is HostID_Server, clients get numbers from 1000 on.
	public enum HostID
	{
		HostID_None = 0,
		HostID_Server = 1,
	}

	// Message numbers; each generated protocol casts its own numbers to this type.
	public enum RmiID
	{
		RmiID_None = 0,
	}

	public enum EncryptMode
	{
		EM_None = 0,
		EM_Secure = 1,
		Secure = EM_Secure,
	}

	public enum CompressMode
	{
		CM_None = 0,
	}

	public enum ErrorType
	{
		Ok = 0,
		TCPConnectFailure,
		ProtocolVersionMismatch,
		DisconnectFromRemote,
		ConnectServerTimeout,
		InvalidMessageFormat,
		RmiNotImplemented,
		UnreadBytesInMessage,
		UnknownHostID,
	}

	public enum ConnectionState
	{
		Disconnected,
		Connecting,
		Connected,
	}
}
