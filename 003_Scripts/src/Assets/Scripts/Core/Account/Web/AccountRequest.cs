/*
 * AccountRequest sends requests to the users endpoint "/api/v1/users". The caller chooses which
 * response type the reply maps to, because the constructor passes that Type straight to
 * RequestBase.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web
{
    internal class AccountRequest : RequestBase
    {
        public AccountRequest(Type typeResponse)
                : base("/api/v1/users", typeResponse)
        {
        }
    }
}
