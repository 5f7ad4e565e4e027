/// <summary>
/// Nine level states numbered 0 to 8. LEVEL_IDLE is zero, so an unset field holds LEVEL_IDLE.
/// </summary>
public enum enumLevelHandlerState
    {
        LEVEL_IDLE          = 0,
        LEVEL_START         = 1,
        LEVEL_PLAY          = 2,
        LEVEL_WIN           = 3,
        LEVEL_FINISH        = 4,
        LEVEL_CRASH         = 5,
        LEVEL_LOSE          = 6,
        LEVEL_WAIT_RECOVERY = 7,
        LEVEL_RECOVERY      = 8,
    }
