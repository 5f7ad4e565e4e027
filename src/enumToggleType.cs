/// <summary>
/// Three toggle kinds numbered 0 to 2. DEFAULT is zero and the default value.
/// </summary>
public enum enumToggleType
    {
        DEFAULT         = 0,
        TIME_BAR        = 1,
        SHOW_HELP       = 2

    }
