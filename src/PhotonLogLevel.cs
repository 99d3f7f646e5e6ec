/// <summary>
/// Lets you choose what PhotonNetwork logs to the Unity console (if anything).
/// </summary>
public enum PhotonLogLevel
{
	/// <summary>
    /// Only error are logged to the console. Default.
    /// </summary>
    ErrorsOnly,

	/// <summary>
    /// Logs some of the workflow and our messages to the console.
    /// </summary>
    Informational,

	/// <summary>
    /// Logs almost everything, including per-message and per-operation calls to the console.
    /// </summary>
    Full
}
