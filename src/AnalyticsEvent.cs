/// <summary>
/// Ten string constants name events, grouped by blank lines. AdVideo's value, video_ads_watch, is
/// worded differently from its member name, and the value, not the name, is the string callers
/// receive. Being const, each value is copied into referencing code.
/// </summary>
public static class AnalyticsEvent
{
    public const string FirstStart = "first_start";
    public const string StartGame = "start_game";
    public const string UserProperty = "user_property";

    public const string AdVideo = "video_ads_watch";

    public const string LevelStarted = "level_started";
    public const string LevelCompleted = "level_completed";
    public const string LevelFailed = "level_failed";
    public const string RateDialogue = "rate_dialogue";
    public const string ShareDialogue = "share_dialogue";
    public const string Purchase = "purchase";
}
