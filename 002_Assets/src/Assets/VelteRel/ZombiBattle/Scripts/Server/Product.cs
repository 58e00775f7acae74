#if UNITY_ANDROID && !UNITY_EDITOR
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetCatalogue;

public class Product : IIapProduct
{
    public Product(IAPItemData product)
    {
        ProductId = product.ExternalID;
        Title = product.Name;
        Price = product.Price;
		Amount = product.Amount;
        CurrencyCode = product.CurrencyCode;
    }

    public string ProductId { get; private set; }
    public string Title { get; private set; }
    public string Price { get; private set; }
    public string Amount { get; private set; }
    public string CurrencyCode { get; private set; }
	
    public override string ToString()
    {
        return string.Format("[IAPProduct[: productId: {0}, title: {1}, price: {2}, priceCurrencyCode: {3}]",
                ProductId, Title, Price, CurrencyCode);
    }
}
#endif
