/// <summary>
/// Settings handed to ActivateWithConfiguration.
/// </summary>
public class YandexAppMetricaConfig
{
    /// <summary>
    /// A location for SetLocation.
    /// </summary>
    public struct Coordinates
    {
    }
}
