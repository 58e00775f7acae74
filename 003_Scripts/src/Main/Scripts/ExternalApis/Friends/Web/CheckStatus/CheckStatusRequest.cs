/*
 * Defines the checkStatus matcher call; its reply is read as CheckStatusResponse, which has the
 * same shape as the enterMatching reply.
 */
using com.VelteRel.Matching.Web.EnterMatching;

namespace com.VelteRel.Matching.Web.CheckStatus
{
    internal class CheckStatusRequest : ClientMatchingRequest
    {
        public CheckStatusRequest() : base(typeof(CheckStatusResponse))
        {
            this.Method = "checkStatus";
        }
    }
}
