/*
 * Request for the updateAccount method at the users endpoint, expecting an UpdateAccountResponse.
 */
namespace com.VelteRel.Account.Web.Oauth.UpdateAccount
{
    class UpdateAccountRequest : OauthRequest
    {
        public UpdateAccountRequest()
            : base(typeof(UpdateAccountResponse))
        {
            Method = "updateAccount";
        }
    }
}
