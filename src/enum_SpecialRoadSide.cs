/// <summary>
/// SPECIAL_NONE is 0 and the default. SPECIAL_TYPE_01 to SPECIAL_TYPE_08 take the values 1 to 8,
/// matching their suffix numbers.
/// </summary>
public enum enum_SpecialRoadSide
    {
        SPECIAL_NONE            = 0,
        SPECIAL_TYPE_01         = 1,
        SPECIAL_TYPE_02         = 2,
        SPECIAL_TYPE_03         = 3,
        SPECIAL_TYPE_04         = 4,
        SPECIAL_TYPE_05         = 5,
        SPECIAL_TYPE_06         = 6,
        SPECIAL_TYPE_07         = 7,
        SPECIAL_TYPE_08         = 8
    }
