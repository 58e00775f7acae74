/*
 * Empty result type: updateAccount returns no fields that this code reads.
 */
namespace com.VelteRel.Account.Web.Oauth.UpdateAccount
{
    using Pathfinding.Serialization.JsonFx;

    using VelteRel.Web;

    class UpdateAccountResults : IDataSource
    {
    }
}
