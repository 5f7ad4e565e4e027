/// <summary>
/// Delegate type taking one YandexAppMetricaConfig and returning nothing; any matching method fits
/// it.
/// </summary>
public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);
