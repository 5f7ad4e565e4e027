/// <summary>
/// Eight player AI states numbered 0 to 7, matching enum_NpcAiState member for member. Converting
/// between the two types still needs an explicit cast.
/// </summary>
public enum enum_PlayerAiState
    {
        PLAYER_AI_DEFAULT       = 0,
        PLAYER_AI_WAIT          = 1,
        PLAYER_AI_LOOK_AROUND   = 2,
        PLAYER_AI_WALK          = 3,
        PLAYER_AI_SET_WALK      = 4,
        PLAYER_AI_SET_HI        = 5,
        PLAYER_AI_RUN           = 6,
        PLAYER_AI_WIN           = 7

    } 
