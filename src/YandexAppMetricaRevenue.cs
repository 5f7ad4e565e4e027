using System;

/// <summary>
/// Model object for sending revenue.
/// <code>
/// try
/// {
///		var revenue = new YandexAppMetricaRevenue(249, "RUB");
///		revenue.Quantity = 1;
///		revenue.ProductID = "cucumbers";
///
///		var receipt = new YandexAppMetricaReceipt();
///		receipt.Data = YOUR_STORE_RECEIPT_DATA;
///		receipt.Signature = PURCHASE_SIGNATURE;
///		revenue.Receipt = receipt;
///
///		YandexAppMetrica.Instance.ReportRevenue(revenue);
/// }
/// catch (Exception e)
/// {
///		Debug.Log("Couldn't report revenue " + e.Message);
/// }
/// </code>
/// </summary>
[Serializable]
public struct YandexAppMetricaRevenue
{
    /// <summary>
    /// Price and Currency are set only by the constructor; a default struct value has Price 0 and
    /// Currency null.
    /// </summary>
    public double Price { get; private set; }
    public Nullable<int> Quantity { get; set; }
    public string Currency { get; private set; }

    public string ProductID { get; set; } // Product ID in the application.
    public Nullable<YandexAppMetricaReceipt> Receipt { get; set; }
    public string Payload { get; set; }

    /// <param name="price">Price of product</param>
    /// <param name="currency">ISO 4217 currency code</param>
    public YandexAppMetricaRevenue(double price, string currency)
    {
        Price = price;
        // The optional fields start null, meaning not supplied, until the caller assigns them.
        Quantity = null;
        Currency = currency;
        ProductID = null;
        Receipt = null;
        Payload = null;
    }
}
