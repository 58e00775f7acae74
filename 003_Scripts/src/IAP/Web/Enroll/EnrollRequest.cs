/*
 * Builds an "enrollPurchase" call answered by EnrollResponse; its params pass a transaction id
 * together with the original JSON text as a string.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.IAP.Web.Enroll
{
	public class EnrollRequest : PurchaseRequest
	{
		public EnrollRequest() : base(typeof(EnrollResponse))
		{
			Method = "enrollPurchase";
		}
	}

	public class EnrollRequestParams : PurchaseRequestParams
	{
		[JsonName(Name = "id")]
		public string ID;

		[JsonName(Name = "originalJson")]
		public string OriginalJson;

		public EnrollRequestParams ()
		{

		}
	}
}
