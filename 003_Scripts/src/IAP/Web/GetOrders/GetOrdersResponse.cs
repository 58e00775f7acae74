/*
 * Reply to getOrders; the "result" field is read into a TransactiosResult holding the order list.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;
using com.VelteRel.IAP.Web.InitPurchase;

namespace com.VelteRel.IAP.Web.GetOrders
{
	public class GetOrdersResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public TransactiosResult Result;
	}
}
