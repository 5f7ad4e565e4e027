using System;
using System.Collections.Generic;

[System.Serializable]
public struct YandexAppMetricaPreloadInfo
{
    /// <summary>
    /// Идентификатор для отслеживания. Обязательное поле
    /// </summary>
    public string TrackingId { get; private set; }

    /// <summary>
    /// Дополнительные поля.
    /// </summary>
    public Dictionary<String, String> AdditionalInfo { get; private set; }

    /// <param name="trackingId">Идентификатор для отслеживания. Обязательное поле</param>
    public YandexAppMetricaPreloadInfo(string trackingId)
    {
        TrackingId = trackingId;
        // AdditionalInfo starts as an empty dictionary rather than null, so entries can be added
        // right after construction.
        AdditionalInfo = new Dictionary<string, string>();
    }
}
