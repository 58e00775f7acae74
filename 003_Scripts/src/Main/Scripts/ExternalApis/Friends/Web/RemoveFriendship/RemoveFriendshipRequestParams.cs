/*
 * Parameters for removeFriendship: the friend's id is sent under friendId, alongside the inherited
 * identity.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RemoveFriendship
{
    internal class RemoveFriendshipRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
    }
}
