/// <summary>
/// Six road kinds numbered 0 to 5. ROAD_CLEAN is zero, so unset values read as ROAD_CLEAN.
/// </summary>
public enum enum_RoadType
    {
        ROAD_CLEAN              = 0,
        ROAD_CLEAN_END          = 1,
        ROAD_CLEAN_START        = 2,
        ROAD_CLEAN_CENTER       = 3,
        ROAD_SNOW               = 4,
        ROAD_FINISH             = 5
    }
