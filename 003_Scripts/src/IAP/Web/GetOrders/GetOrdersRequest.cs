/*
 * Builds a "getOrders" call answered by GetOrdersResponse, passing base PurchaseRequestParams with
 * no added fields.
 */
namespace com.VelteRel.IAP.Web.GetOrders
{
	public class GetOrdersRequest : PurchaseRequest
	{
		public	GetOrdersRequest() : base(typeof(GetOrdersResponse))
		{
			Parameters = new PurchaseRequestParams();
			Method = "getOrders";
		}
	}
}
