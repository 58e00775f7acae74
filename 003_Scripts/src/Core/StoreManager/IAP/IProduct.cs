/*
 * Read-only store product listing; price and amount are exposed as strings.
 */
namespace com.VelteRel.IAP.Data
{
	public interface IIapProduct
	{
		string ProductId { get; }
		string Title { get; }
		string Price { get; }
		string CurrencyCode { get; }
		string Amount { get; }
		
	}
}
