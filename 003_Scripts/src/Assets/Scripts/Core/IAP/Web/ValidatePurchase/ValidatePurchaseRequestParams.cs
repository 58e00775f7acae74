/*
 * Sets the body for validating a purchase: the transaction "id" plus store proof under "attrs".
 * The identity and platform keys come from PurchaseRequestParams.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.IAP.Web.ValidatePurchase
{
    public class ValidatePurchaseRequestParams : PurchaseRequestParams
    {
        [JsonName(Name = "id")]
        public string ID;

        [JsonName(Name = "attrs")]
        public Attributes Attrs;

        /// <summary>
        /// Attributes is a struct, so Attrs is never null. A field that is not set stays a null
        /// string.
        /// </summary>
        public struct Attributes
        {
            [JsonName(Name = "transactionId")]
            public string AppleTransactionId;
            [JsonName(Name = "receipt")]
            public string Receipt;
            [JsonName(Name = "orderId")]
            public string GooglePlayTransactionId;
        }
    }
}
