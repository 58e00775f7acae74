/*
 * Reply to an enrollPurchase call; the "result" field is read into a TransactionResult.
 */
using com.VelteRel.IAP.Web.InitPurchase;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web.Enroll
{
	public class EnrollResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public TransactionResult Transaction;
	}
}
