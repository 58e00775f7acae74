/*
 * Builds the validate-purchase call. It posts to the purchase endpoint with Method "validate", and
 * its reply is read as ValidatePurchaseResponse.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.IAP.Web.ValidatePurchase
{
    public class ValidatePurchaseRequest : PurchaseRequest
    {
        public ValidatePurchaseRequest()
            : base(typeof(ValidatePurchaseResponse))
        {
            // Method is set after the base constructor, which shares the "/api/v1/purchase" path
            // with other purchase requests.
            Method = "validate";
        }
    }
}
