/// <summary>
/// This defines what object the PhotonView should synchronize and how.
/// </summary>
/// <remarks>
/// It might be easier to always write transform.position, transform.rotation, etc. but
/// this lets you switch what should be synced with the same script.
/// </remarks>
public enum OnSerializeTransform
{
	/// <summary>
    /// Will serialize only the position of your PhotonView's transform.
    /// </summary>
    OnlyPosition,

	/// <summary>
    /// Will serialize only the rotation of your PhotonView's transform.
    /// </summary>
    OnlyRotation,

	/// <summary>
    /// Will serialize only the scale of your PhotonView's transform.
    /// </summary>
    OnlyScale,

	/// <summary>
    /// Will serialize the position and rotation of your PhotonView's transform.
    /// </summary>
    PositionAndRotation,

	/// <summary>
    /// This is the most expensive serialization element: It synchronizes Position, Rotation and Scale. 
	/// Chances are, you should rather write a smaller ONS just synchronizing the object's position.
    /// </summary>
    All
}
