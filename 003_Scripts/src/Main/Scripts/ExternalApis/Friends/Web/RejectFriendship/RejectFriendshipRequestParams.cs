/*
 * Parameters for rejectFriendship: the friend's id is sent under friendId, beside the inherited
 * identity.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RejectFriendship
{
    internal class RejectFriendshipRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
    }
}
