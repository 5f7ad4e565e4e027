/// <summary>
/// Sixteen string constants name event parameters, grouped by blank lines. Callers receive the
/// string value, not the member name. Network's value is spelled netowork, so any data keyed
/// through it carries that spelling. Being const, the values are compiled into each caller, and
/// Level equals AnalyticsAttribute.Level.
/// </summary>
public static class AnalyticsParameter
{
    public const string Level = "level";

    public const string InAppId = "inapp_id";
    public const string Currency = "currency";
    public const string Price = "price";

    public const string Source = "source";
    public const string Placement = "placement";
    public const string Result = "result";
    public const string Network = "netowork";
    public const string AdType = "ad_type";

    public const string RandomLevel = "random_level";
    public const string Time = "time";
    public const string LogoId = "logo_id";
    public const string LevelTime = "level_time";
    public const string ClueNumber = "clue_number";

    public const string UserLocale = "user_locale";
    public const string GameLocale = "game_locale";
}
