/*
 * Abstract base for server matching requests; it fixes the endpoint string to "battle" and passes
 * the response type through.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web
{
    public abstract class ServerMatchingRequest : RequestBase
    {
        public ServerMatchingRequest(Type typeResponse)
               : base("battle", typeResponse)
        {
        }
    }
}
