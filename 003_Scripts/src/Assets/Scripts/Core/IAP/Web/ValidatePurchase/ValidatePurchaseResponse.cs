/*
 * Maps the validate reply's "result" to the same TransactionResult type that InitPurchaseResponse
 * uses. Both calls therefore give the same transaction fields.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;
using com.VelteRel.IAP.Web.InitPurchase;

namespace com.VelteRel.IAP.Web.ValidatePurchase
{
    public class ValidatePurchaseResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public TransactionResult Transaction;

    }
}
