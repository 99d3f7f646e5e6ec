/// <summary>
/// This enumeration defines which rigidbody values the OnSerialize method ships.
/// </summary>
public enum OnSerializeRigidBody
{
	/// <summary>
	/// Synchronizes only velocity.
    /// </summary>
    OnlyVelocity,

	/// <summary>
    /// Synchronizes only angularVelocity (rare).
    /// </summary>
    OnlyAngularVelocity,

	/// <summary>
    /// Synchronizes velocity and angularVelocity in one call (less individual updates).
    /// </summary>
    All,
}
