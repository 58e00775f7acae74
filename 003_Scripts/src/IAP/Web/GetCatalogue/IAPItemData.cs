/*
 * One catalogue product as sent by the server; price, amount and currency code all arrive as
 * strings, alongside internal and external ids.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.IAP.Web.GetCatalogue
{
	public class IAPItemData : IDataSource
	{
		[JsonName(Name = "id")]
		public string ID;

		[JsonName(Name = "extId")]
		public string ExternalID;

		[JsonName(Name = "name")]
		public string Name;

		[JsonName(Name = "price")]
		public string Price;

		[JsonName(Name = "amount")]
		public string Amount;

		[JsonName(Name = "currencycode")]
		public string CurrencyCode;
	}
}
