/*
 * Names the "serverStarted" method on the "battle" base, with ServerStartedResponse as its
 * response type.
 */
namespace com.VelteRel.Matching.Web.ServerStarted
{
    internal class ServerStartedRequest : ServerMatchingRequest
    {
        public ServerStartedRequest()
               : base(typeof(ServerStartedResponse))
        {
            this.Method = "serverStarted";
        }
    }
}
