namespace AnimationOrTween
{
    /// <summary>
    /// This enum determines in which cases should a game object be disabled.
    /// </summary>

    [DoNotObfuscateNGUI]
    public enum DisableCondition
    {
        /// <summary>
        /// The sign matches Direction: minus one disables after reverse, one after forward.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
