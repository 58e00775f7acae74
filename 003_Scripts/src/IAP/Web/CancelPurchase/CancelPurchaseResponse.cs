/*
 * Reply to a cancel call; its "result" JSON field is read into a TransactionResult.
 */
using com.VelteRel.IAP.Web.InitPurchase;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web.CancelPurchase
{
	public class CancelPurchaseResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public TransactionResult Transaction;
	}
}
