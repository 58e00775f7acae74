/*
 * Wraps the OAuth login response, mapping its JSON result key to the login results.
 */
namespace com.VelteRel.Account.Web.Oauth.OauthLogin
{
    using Pathfinding.Serialization.JsonFx;

    using VelteRel.Web;

    class OauthLoginResponse : ResponseBase
    {
        [JsonName (Name = "result")]
        public OauthLoginResults Result;
    }
}
