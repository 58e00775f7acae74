/*
 * Builds an "initPurchase" call whose reply is read as InitPurchaseResponse; it sets no parameters
 * here.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.IAP.Web;

namespace com.VelteRel.IAP.Web.InitPurchase
{
	public class InitPurchaseRequest : PurchaseRequest
	{
		public InitPurchaseRequest() : base(typeof(InitPurchaseResponse))
		{
			Method = "initPurchase";
		}
	}
}
