/*
 * Defines the enterMatching matcher call; its reply is parsed as EnterMatchingResponse, which
 * CheckStatusResponse also extends.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.EnterMatching
{
    internal class EnterMatchingRequest : ClientMatchingRequest
    {
        public EnterMatchingRequest() : base(typeof(EnterMatchingResponse))
        {
            this.Method = "enterMatching";
        }
    }
}
