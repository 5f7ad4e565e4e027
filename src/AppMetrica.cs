/// <summary>
/// Entry point for analytics. Off a phone no AppMetrica library is present, so Instance is
/// YandexAppMetricaDummy.
/// </summary>
public static class AppMetrica
{
    private static BaseYandexAppMetrica s_Instance;

    public static BaseYandexAppMetrica Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new YandexAppMetricaDummy();
            }
            return s_Instance;
        }
    }
}
