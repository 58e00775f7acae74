/*
 * Parameters for getFriendshipList: a FriendState value, declared as an auto-property rather than
 * a field, is sent under the key state beside the inherited identity.
 */
using Pathfinding.Serialization;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CreateFriendship
{
    internal class GetFriendshipListRequestParams : FriendRequestParams
    {
        [JsonName(Name = "state")]
        public com.VelteRel.Friends.Data.FriendState State
        {
            get;
            set;
        }

        public GetFriendshipListRequestParams()
        {
        }
    }
}
