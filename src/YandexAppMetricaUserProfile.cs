/// <summary>
/// A user profile for ReportUserProfile.
/// </summary>
public class YandexAppMetricaUserProfile
{
}
