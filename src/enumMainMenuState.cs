/// <summary>
/// Four menu states numbered 0 to 3. GAME_START is zero and the default.
/// </summary>
public enum enumMainMenuState
    {
        GAME_START      = 0,
        GAME_START_MENU = 1,
        GAME_PLAY_MENU  = 2,
        GAME_REPLAY     = 3,

    }
