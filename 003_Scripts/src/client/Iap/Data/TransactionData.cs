/*
 * Holds one in-app purchase transaction. The four-argument constructor fills id, product id, name
 * and quantity, while the JsonName-mapped properties let JsonFx read and write the store fields
 * under their wire names. ID has a private setter, so outside this class only the constructor sets
 * it; product id, state, product, attrs and the two times can be set only from inside the
 * assembly.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.IAP.Data
{
    public class TransactionData : IIapTransaction
    {
        public readonly string ProductName;
        /// <summary>
        /// Defaults to 1 when the four-argument constructor is called without a quantity, and stays
        /// 0 after the parameterless constructor.
        /// </summary>
        public readonly int ProductQuant;
        
        public TransactionData(string id, string productID, string productName, int productQuant = 1)
        {
            ID = id;
            ProductID = productID;
            ProductName = productName;
            ProductQuant = productQuant;
        }

        /// <summary>
        /// Leaves every member at its default so the properties can be filled one by one
        /// afterwards.
        /// </summary>
        public TransactionData()
        {
        }

        [JsonName(Name = "id")]
        public string ID { get; private set; }

        [JsonName(Name = "iapID")]
        public string IapID { get; set; }

        [JsonName(Name = "receipt")]
        public string Receipt { get; set; }

        /// <summary>
        /// Serialized under the key "oderId" exactly as written; changing the key changes which
        /// JSON field JsonFx reads and writes.
        /// </summary>
        [JsonName(Name = "oderId")]
        public string OrderId { get; set; }

        [JsonName(Name = "purchaseToken")]
        public string PurchaseToken { get; set; }

        [JsonName(Name = "signature")]
        public string Signature { get; set; }

        [JsonName(Name = "packageName")]
        public string PackageName { get; set; }

        [JsonName(Name = "originalJson")]
        public string OriginalJson { get; set; }

        [JsonName(Name = "productID")]
        public string ProductID { get; internal set; }

        [JsonName(Name = "state")]
        public PurchaseTransactionState State { get; internal set; }

        /// <summary>
        /// These four have no JsonName mapping and are set only through their internal setters.
        /// </summary>
        public IIapProduct Product { get; internal set; }
        public object Attrs { get; internal set; }
        public int TimeOfBegin { get; internal set; }
        public int TimeOfLastState { get; internal set; }

        /// <summary>
        /// Returns the same hand-built text as ToJson, so logging a transaction shows those six
        /// fields.
        /// </summary>
        public override string ToString()
        {
            return ToJson();
        }

        /// <summary>
        /// Builds the text by concatenation rather than through the serializer: only id, iapID,
        /// productID, orderId, state and receipt appear, values are inserted as-is without quoting,
        /// and state is written as its integer value.
        /// </summary>
        public string ToJson()
        {
            return "{\"id\":" + ID + ",\"iapID\":" + IapID + "\"productID\":" + ProductID + ",\"orderId\":" + OrderId + "\"state\":" + (int) State + "\"receipt\":" + Receipt + "}";
        }

    }
}
