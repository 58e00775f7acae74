/*
 * Request for the oauthLogin method, sent to the users endpoint through OauthRequest.
 */
namespace com.VelteRel.Account.Web.Oauth.OauthLogin
{
    class OauthLoginRequest : OauthRequest
    {
        public OauthLoginRequest()
            : base(typeof(OauthLoginResponse))
        {
            Method = "oauthLogin";
        }
    }
}
