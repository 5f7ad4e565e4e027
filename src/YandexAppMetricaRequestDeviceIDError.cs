/// <summary>
/// Three failure reasons. UNKNOWN is value 0, so it is the default.
/// </summary>
public enum YandexAppMetricaRequestDeviceIDError
    {
        UNKNOWN,
        NETWORK,
        INVALID_RESPONSE,
    }
