/// <summary>
/// Five string constants name attribute keys in one place. Being const, their values are compiled
/// into each caller, and the level value equals AnalyticsParameter.Level.
/// </summary>
public static class AnalyticsAttribute
{
    public const string Level = "level";
    public const string Segment = "segment";
    public const string Purchaser = "purchaser";
    public const string RewardedAdsWatched = "rewarded_ads_watched";
    public const string InterstitialAdsWatched = "interstitial_ads_watched";
}
