using System;

/// <summary>
/// With no constructor, a new receipt has all three strings null until they are assigned.
/// </summary>
[Serializable]
public struct YandexAppMetricaReceipt
{
    /// <summary>
    /// Данные чека лицензирования
    /// </summary>
    public string Data { get; set; } // Transaction data with developer's payload.
    /// <summary>
    /// Подпись для проверки транзакции
    /// </summary>
    public string Signature { get; set; } // Purchase transaction sign.

    /// <summary>
    /// ID транзакции, использующийся для фильтрации дубликатов транзакций
    /// </summary>
    public string TransactionID { get; set; } // Purchase transaction ID.
}
