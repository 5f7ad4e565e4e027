/// <summary>
/// Three waypoint kinds numbered 0 to 2. WAIPOINT_DEFAULT is zero and the default.
/// </summary>
public enum enum_WayPointType
    {
        WAIPOINT_DEFAULT    = 0,
        WAIPOINT_BREATHER   = 1,
        WAIPOINT_WAITING    = 2
        
    }
