/// <summary>
/// Three time bar states numbered 0 to 2. IDLE is zero and the default.
/// </summary>
public enum enum_TimeBarState
    {
        IDLE        = 0,
        ACTIVATE    = 1,
        UPDATE      = 2

    }
