/*
 * Base for matcher calls: each subclass passes its reply type, and the base forwards it to
 * RequestBase with the fixed target matcher.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web
{
    public abstract class ClientMatchingRequest : RequestBase
    {
        public ClientMatchingRequest(Type typeResponse) : base("matcher", typeResponse)
        {
        }
    }
}
