/// <summary>
/// Three members numbered 0 to 2. PANEL_MEMORY_LEVEL_NONE is zero and the default.
/// </summary>
public enum enumMemoryPanel
    {
        PANEL_MEMORY_LEVEL_NONE   = 0,
        PANEL_MEMORY_LEVEL_01     = 1,
        PANEL_MEMORY_LEVEL_02     = 2,

    }
