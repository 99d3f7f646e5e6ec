namespace AnimationOrTween
{
/// <summary>
/// Animation[] direction to play.
/// </summary>
public enum Direction
{
    /// <summary>
    /// Reverse and Forward are -1 and +1, the same numbers as DisableAfterReverse and
    /// DisableAfterForward.
    /// </summary>
    Reverse = -1,
    /// <summary>
    /// Zero carries no sign, unlike the two fixed directions.
    /// </summary>
    Toggle = 0,
    Forward = 1,
}

/// <summary>
/// What to do with the tweened game objects when the tween finishes.
/// </summary>
public enum DisableCondition
{
    /// <summary>
    /// The game object will be disabled if the tween finishes in reverse.
    /// </summary>
    DisableAfterReverse = -1,

    /// <summary>
    /// The tweened game object will never be disabled.
    /// </summary>
    DoNotDisable = 0,

    /// <summary>
    /// The tweened game object will be disabled if the tween finishes in the forward direction.
    /// </summary>
    DisableAfterForward = 1,
}

/// <summary>
/// What to do with a disabled object when the tween starts.
/// </summary>
public enum EnableCondition
{
    // Do nothing
    DoNothing = 0,

    // The game object will be re-enabled and the tween played as usual
    EnableThenPlay,
}
}
