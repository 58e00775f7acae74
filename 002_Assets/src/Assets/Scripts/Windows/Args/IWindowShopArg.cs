/*
 * Shop window contract: the PurchaseModel to buy through, and Close.
 */
using com.VelteRel.IAP;

public interface IWindowShopArg : IParameter
{
    PurchaseModel Purchase { get; }

    void Close();
}
