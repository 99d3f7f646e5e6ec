/// <summary>
/// Turn on/off the automatic synchronisation of a PhotonView and choose how it is sent.
/// </summary>
public enum ViewSynchronization
{
	/// <summary> This instance will do nothing for synchronization.</summary>
    Off,

	/// <summary>
    /// Synchronizes reliably, sending only changed values.
    /// </summary>
    ReliableDeltaCompressed,

	/// <summary>
    /// Synchronizes unreliably.
    /// </summary>
    Unreliable
}
