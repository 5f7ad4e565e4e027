/// <summary>
/// Seven language members numbered 0 to 6. LANGUAGE_EN is zero and the default.
/// </summary>
public enum enum_Language
    {
        LANGUAGE_EN = 0,
        LANGUAGE_DE = 1,
        LANGUAGE_ES = 2,
        LANGUAGE_FR = 3,
        LANGUAGE_IT = 4,
        LANGUAGE_NL = 5,
        LANGUAGE_PT = 6
    }
