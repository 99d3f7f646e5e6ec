/// <summary>Master Server or Game Server disconnection causes.</summary>
public enum DisconnectCause
{
	/// <summary>
	/// Connection could no be established in the first place.
	/// </summary>
	ExceptionOnConnect = 1023,

	/// <summary>
	/// TimedOut disconnect. The server didn't respond in time.
	/// </summary>
	TimeoutDisconnect = 1040,

	/// <summary>
	/// Internal Receive Exception. Disconnect due to an exception while reading incoming data.
	/// </summary>
	InternalReceiveException = 1039,

	/// <summary>
	/// Disconnect by server.
	/// </summary>
	DisconnectByServer = 1041,

	/// <summary>
	/// Disconnect by server logic.
	/// </summary>
	DisconnectByServerLogic = 1043,

	/// <summary>
	/// Disconnect by server after connecting in a instance where the user limit was already reached.
	/// </summary>
	DisconnectByServerUserLimit = 1042,

	/// <summary>
	/// Internal Send Exception. Disconnect due to an exception while sending outgoing data.
	/// </summary>
	Exception = 1026,
}
