/// <summary>
/// Eight NPC AI states numbered 0 to 7 in declaration order. NPC_AI_DEFAULT is zero, the default
/// value.
/// </summary>
public enum enum_NpcAiState
    {
        NPC_AI_DEFAULT      = 0,
        NPC_AI_WAIT         = 1,
        NPC_AI_LOOK_AROUND  = 2,
        NPC_AI_WALK         = 3,
        NPC_AI_SET_WALK     = 4,
        NPC_AI_SET_HI       = 5,
        NPC_AI_RUN          = 6,
        NPC_AI_WIN          = 7
    }
