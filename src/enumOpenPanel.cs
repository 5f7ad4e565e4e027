/// <summary>
/// Six panel selections numbered 0 to 5. PANEL_SELECT_DEFAULT is zero, the value a new field holds.
/// </summary>
public enum enumOpenPanel
    {
        PANEL_SELECT_DEFAULT    = 0,
        PANEL_SELECT_OPTIONS    = 1,
        PANEL_SET_MAIN_MENU     = 2,
        PANEL_SELECT_PAUSE      = 3,
        PANEL_SELECT_AN_PAUSE   = 4,
        PANEL_SELECT_MARKET     = 5

    }
