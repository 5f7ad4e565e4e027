/// <summary>
/// Two locations: LOCATION_START is 0 and the default, and LOCATION_MAIN is 1.
/// </summary>
public enum enum_MenuQuestLocation
    {
        LOCATION_START      = 0,
        LOCATION_MAIN       = 1

    }
