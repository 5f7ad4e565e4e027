namespace AnimationOrTween
{
    /// <summary>
    /// This enum determines what happens when the game object happens to be disabled when the animation begins to play.
    /// </summary>

    [DoNotObfuscateNGUI]
    public enum EnableCondition
    {
        /// <summary>
        /// What to do if the object is inactive when playback starts.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
}
