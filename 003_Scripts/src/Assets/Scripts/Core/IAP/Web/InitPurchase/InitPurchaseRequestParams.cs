/*
 * Sets the JSON body for starting a purchase. It adds product, quantity and nested finance
 * attributes to the identity and platform keys that PurchaseRequestParams already carries. JsonFx
 * writes each member under its JsonName key. For example, a body could be
 * {"prod":"p1","quant":1,"attrs":{"fin":{"price":0.99,"cur":"USD"}}}, along with identity and
 * platf.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.IAP.Web.InitPurchase
{
    public class InitPurchaseRequestParams : PurchaseRequestParams
    {
        [JsonName(Name = "prod")]
        public string ProdID;

        [JsonName(Name = "quant")]
        public int Quant;

        [JsonName(Name = "attrs")]
        public Attributes Attrs;

        public InitPurchaseRequestParams()
        {
            // Quantity defaults to 1, so a caller that sets only ProdID still asks for one unit.
            Quant = 1;
        }

        /// <summary>
        /// Attrs holds one nested object, "attrs", and inside it "fin" holds the price and the
        /// currency code.
        /// </summary>
        public class Attributes
        {
            [JsonName(Name = "fin")]
            public FinanceInfo Finance;

            public class FinanceInfo
            {
                [JsonName(Name = "price")]
                public float Price;

                [JsonName(Name = "cur")]
                public string Currency;
            }
        }
    }
}
