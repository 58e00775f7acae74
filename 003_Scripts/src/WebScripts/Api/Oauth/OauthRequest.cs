/*
 * Base for requests to the users endpoint; subclasses supply the response type and the method
 * name.
 */
namespace com.VelteRel.Account.Web.Oauth
{
    using System;

    using com.VelteRel.Web;

    class OauthRequest : RequestBase
    {
        public OauthRequest(Type typeResponse)
            : base("/api/v1/users", typeResponse)
        {
        }
    }
}
