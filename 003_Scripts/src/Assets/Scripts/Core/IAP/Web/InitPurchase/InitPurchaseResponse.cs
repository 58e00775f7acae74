/*
 * Maps the reply to an init-purchase call. The "result" object is read into a TransactionResult.
 * That type is an IDataSource, and ValidatePurchaseResponse reuses it.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web.InitPurchase
{
    public class InitPurchaseResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public TransactionResult Transaction;
    }

    /// <summary>
    /// Its setters are internal. Outside this assembly the transaction id, product, name, quantity
    /// and state can be read but not changed.
    /// </summary>
    public class TransactionResult : IDataSource
    {
        [JsonName(Name = "id")]
        public string ID { get; internal set; }

        [JsonName(Name = "prod")]
        public string ProductID { get; internal set; }

        [JsonName(Name = "name")]
        public string ProductName { get; internal set; }

        [JsonName(Name = "quant")]
        public int ProductQuant { get; internal set; }

        [JsonName(Name = "state")]
        public string State { get; internal set; }
    }
}
