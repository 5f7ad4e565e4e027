namespace AnimationOrTween
{
    /// <summary>
    /// Animation direction. Doesn't necessarily mean forward or backwards -- it can mean that the animation
    /// will be disabled, or the other way around.
    /// </summary>

    [DoNotObfuscateNGUI]
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward are minus one and one, so the sign carries the direction and zero
        /// means toggle.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
