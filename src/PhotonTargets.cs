/// <summary>
/// Extension to RPC calls, this enumeration lets you define which group of clients receive the RPC.
/// </summary>
public enum PhotonTargets
{
	/// <summary>
    /// Sends the RPC to everyone else and executes it immediately on this client. Players who join later will not execute this RPC.
    /// </summary>
    All,

	/// <summary>
    /// Sends the RPC to everyone else. This client does not execute the RPC.
    /// </summary>
    Others,

	/// <summary>
    /// Sends the RPC to the MasterClient only.
    /// </summary>
    MasterClient,

	/// <summary>
    /// Sends the RPC to everyone (including this client) and buffers it for players joining later.
    /// </summary>
    AllBuffered,

	/// <summary>
    /// Sends the RPC to everyone else (not executed locally) and buffers it for players joining later. Those receive the RPC when they join. 
    /// </summary>
    OthersBuffered
}
