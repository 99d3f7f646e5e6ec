/// <summary>Possible states for a PhotonNetwork network connection.</summary>
public enum ConnectionState
{
	/// <summary>The peer is not connected to any Photon.</summary>
	Disconnected,

	/// <summary>The network client is connecting to the the defined server.</summary>
	Connecting,

	/// <summary>The client is connected to a Photon instance and ready to operate.</summary>
	Connected,

	/// <summary>The client disconnects (from any state) and will put the state to Disconnected when done.</summary>
	Disconnecting,
    
    /// <summary>
    /// Has no doc comment. Checks against Connected or Disconnected treat it as neither.
    /// </summary>
    InitializingApplication
}
