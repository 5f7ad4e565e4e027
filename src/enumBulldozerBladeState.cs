/// <summary>
/// Eight blade states numbered 0 to 7 in declaration order. BLADE_IDLE is zero and the default.
/// </summary>
public enum enumBulldozerBladeState
    {
        BLADE_IDLE = 0,
        BLADE_START = 1,
        BLADE_DOWN = 2,
        BLADE_WORK = 3,
        BLADE_STOP = 4,
        BLADE_UP = 5,
        BLADE_CRUSH = 6,
        BLADE_RECOVERY = 7
    }
