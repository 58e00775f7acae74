/*
 * Builds a "getCatalogue" call whose reply is read as GetCatalogueResponse.
 */
namespace com.VelteRel.IAP.Web.GetCatalogue
{
	public class GetCatalogueRequest : PurchaseRequest
	{
		public	GetCatalogueRequest() : base(typeof(GetCatalogueResponse))
		{
			Method = "getCatalogue";
		}
	}
}
