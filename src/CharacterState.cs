// an easy enumeration of character states
public enum CharacterState
{
	/// <summary>
	/// Numbers follow declaration order, so add new states only at the end.
	/// </summary>
	Idle,
	Walking,
	Trotting,
	Running,
	Jumping,
}
