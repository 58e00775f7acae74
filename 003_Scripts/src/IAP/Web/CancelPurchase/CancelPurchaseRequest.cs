/*
 * Builds a purchase-service call with method name "cancel", whose reply is read as
 * CancelPurchaseResponse; its params type carries the transaction id and a reason string.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.IAP.Web;

namespace com.VelteRel.IAP.Web.CancelPurchase
{
	public class CancelPurchaseRequest : PurchaseRequest
	{
		public CancelPurchaseRequest() : base(typeof(CancelPurchaseResponse))
		{
			Method = "cancel";
		}
	}

	public class CancelPurchaseRequestParams : PurchaseRequestParams
	{
		[JsonName(Name = "id")]
		public string ID;

		[JsonName(Name = "reason")]
		public string Reason;

		public CancelPurchaseRequestParams ()
		{

		}
	}
}
