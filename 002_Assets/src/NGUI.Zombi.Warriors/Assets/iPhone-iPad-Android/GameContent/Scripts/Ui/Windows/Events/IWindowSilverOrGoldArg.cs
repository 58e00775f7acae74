/*
 * Window argument started with a currency type and closed through Close.
 */
using com.VelteRel;

public interface IWindowSilverOrGoldArg : IParameter
{
    void Start(CurrencyType currencyType);
    void Close();
}
