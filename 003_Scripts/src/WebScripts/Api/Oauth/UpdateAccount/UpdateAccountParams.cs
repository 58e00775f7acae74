/*
 * Parameters for updating an account: the identity naming the account and the new nickname.
 */
namespace com.VelteRel.Account.Web.Oauth.UpdateAccount
{
    using Pathfinding.Serialization.JsonFx;

    using VelteRel.Web;

    class UpdateAccountParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;

        [JsonName(Name = "nickname")]
        public string Nickname;
    }
}
