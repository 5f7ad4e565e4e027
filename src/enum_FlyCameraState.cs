/// <summary>
/// Three camera states numbered 0 to 2. IDLE is zero and therefore the default.
/// </summary>
public enum enum_FlyCameraState
    {
        IDLE    = 0,
        FLY     = 1,
        GLUE    = 2

    }
