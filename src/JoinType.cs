/// <summary>
/// Defines how a client enters a room.
/// </summary>
public enum JoinType
{
	/// <summary>
	/// Create the room, fail if existing.
	/// </summary>
	/// <remarks>
	///  Default option.
	/// </remarks>
	CreateGame,

	/// <summary>
	/// Join the room, fail if not existing.
	/// </summary>
	JoinGame,

	/// <summary>
	/// Pick one of a set roomlist or fail if none fits.
	/// </summary>
	JoinRandomGame,
}
