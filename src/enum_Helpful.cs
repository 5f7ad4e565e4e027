/// <summary>
/// Nine members map HELPFUL_01 to HELPFUL_09 onto 0 to 8, each one less than its suffix.
/// </summary>
public enum enum_Helpful
    {
        HELPFUL_01      = 0,
        HELPFUL_02      = 1,
        HELPFUL_03      = 2,
        HELPFUL_04      = 3,
        HELPFUL_05      = 4,
        HELPFUL_06      = 5,
        HELPFUL_07      = 6,
        HELPFUL_08      = 7,
        HELPFUL_09      = 8

    }
