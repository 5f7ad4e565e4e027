/// <summary>
/// LEVEL_MUSIK_NULL is -1, so the default value 0 is LEVEL_MUSIK_START_AMBIENT rather than NULL.
/// </summary>
public enum enumLevelMusikType
    {
        LEVEL_MUSIK_NULL        = -1,
        LEVEL_MUSIK_START_AMBIENT  =  0,
        LEVEL_MUSIK_AMBIENT        =  1,
        LEVEL_MUSIK_THEME_01        =  2,
        LEVEL_MUSIK_LAST          =  3

    }
