/*
 * Response for updateAccount whose result field maps to an UpdateAccountResults object.
 */
namespace com.VelteRel.Account.Web.Oauth.UpdateAccount
{
    using Pathfinding.Serialization.JsonFx;

    using VelteRel.Web;

    class UpdateAccountResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public UpdateAccountResults Result;
    }
}
