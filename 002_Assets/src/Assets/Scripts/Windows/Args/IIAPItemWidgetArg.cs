/// <summary>
/// Shop item contract: availability, price, amount and currency code as strings, plus Buy.
/// </summary>
public interface IIAPItemWidgetArg : IParameter
{
    bool IsAvailable { get; }
    string ProductPrice { get; }
    string ProductAmount { get; }
    string CurrencyCode { get; }

    void Buy();
}
