/*
 * AuthRequest sends requests to the sessions endpoint "/api/v1/sessions". The caller supplies the
 * response Type, and it is passed unchanged to RequestBase.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web
{
    internal class AuthRequest : RequestBase
    {
        public AuthRequest(Type typeResponse)
            : base("/api/v1/sessions", typeResponse)
        {
        }
    }
}
