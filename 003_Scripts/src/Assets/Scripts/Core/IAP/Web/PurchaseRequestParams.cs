/*
 * PurchaseRequestParams is the shared body for purchase calls. Every purchase parameter type gets
 * the "identity" and "platf" keys from here.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web
{
    public class PurchaseRequestParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;

        [JsonName(Name = "platf")]
        public string PlatformType;
    }
}
